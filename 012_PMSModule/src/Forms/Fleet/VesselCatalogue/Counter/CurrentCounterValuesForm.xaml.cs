/*
 * Shows counters with their current values for the partition chosen in a filter combo box, and
 * lets the user enter a new readout or reset a counter by saving a new log record. On load, the
 * window binds the reset, average, history and report commands to both the main menu and the
 * context menu, sets control visibility by module type, and loads the partition list. Changing
 * SelectPartition triggers a reload of the counter grid, and the selection is restored by Id. New
 * values are staged in NewLogRecord, saved through AddRecord, and then the selected counter's
 * current value is refreshed. WasEntryNewValues tells the caller whether anything was saved.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using PMSModule.Services;
using System;
using PMSModule.Reports;
using DBServices.PMS;
using Shared.SpecialUnit;
using DBServices;
using Resources.Validators;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Counter
{
    /// <summary>
    /// Interaction logic for CurrentCounterValuesForm.xaml
    /// </summary>
    public partial class CurrentCounterValuesForm : Window
    {
        #region static DependencyProperty
        public static DependencyProperty SelectCounterProperty;
        public static DependencyProperty SelectPartitionProperty;
        public static DependencyProperty NewLogRecordProperty;
        #endregion

        #region DependencyProperty

        public PMS_Counter SelectCounter
        {
            get { return (PMS_Counter)GetValue(SelectCounterProperty); }
            set { SetValue(SelectCounterProperty, value); }
        }

        public EntityItem<PMS_Partition> SelectPartition
        {
            get { return (EntityItem<PMS_Partition>)GetValue(SelectPartitionProperty); }
            set { SetValue(SelectPartitionProperty, value); }
        }

        public PMS_CounterLogRecord NewLogRecord
        {
            get { return (PMS_CounterLogRecord)GetValue(NewLogRecordProperty); }
            set { SetValue(NewLogRecordProperty, value); }
        }

        #endregion

        #region properties

        /// <summary>
        /// Uses the grid's ItemsSource as its only storage, so reading it returns whatever was last
        /// bound, including null after a failed load.
        /// </summary>
        private ObservableCollection<PMS_Counter> CounterList
        {
            get { return (ObservableCollection<PMS_Counter>)GridOfCounters.ItemsSource; }
            set { GridOfCounters.ItemsSource = value; }
        }

        private ObservableCollection<EntityItem<PMS_Partition>> PartitionsFilter
        {
            get { return (ObservableCollection<EntityItem<PMS_Partition>>)cmb_Partitions_Filter.ItemsSource; }
            set { cmb_Partitions_Filter.ItemsSource = value; }
        }
        #endregion

        public bool WasEntryNewValues { get; private set; }

        public CurrentCounterValuesForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registers the three dependency properties; only SelectPartition gets a change callback,
        /// so choosing a partition is what drives the counter list reload.
        /// </summary>
        static CurrentCounterValuesForm()
        {
            var metadata = new FrameworkPropertyMetadata() { };
            SelectCounterProperty = DependencyProperty.Register("SelectCounter", typeof(PMS_Counter), typeof(CurrentCounterValuesForm), metadata);

            metadata = new FrameworkPropertyMetadata() { };
            NewLogRecordProperty = DependencyProperty.Register("NewLogRecord", typeof(PMS_CounterLogRecord), typeof(CurrentCounterValuesForm), metadata);

            metadata = new FrameworkPropertyMetadata() { PropertyChangedCallback = SelectPartitionProperty_OnChanged };
            SelectPartitionProperty = DependencyProperty.Register("SelectPartition", typeof(EntityItem<PMS_Partition>), typeof(CurrentCounterValuesForm), metadata);
        }

        private void InitializeCommands()
        {
            // Each binding is added to both the menu and the context menu so the command is
            // handled whichever one invokes it.
            var resetCommandBinding = new CommandBinding(Services.PMSMenuCommands.ResetCounter);
            resetCommandBinding.Executed += cmdResetCounter_Executed;
            resetCommandBinding.CanExecute += cmdResetCounter_CanExecute;
            Menu.CommandBindings.Add(resetCommandBinding);
            contextMenu.CommandBindings.Add(resetCommandBinding);

            var averageCounterBinding = new CommandBinding(Services.PMSMenuCommands.AverageCounters);
            averageCounterBinding.Executed += cmdAverageCounter_Executed;
            averageCounterBinding.CanExecute += cmdAverageCounter_CanExecute;
            Menu.CommandBindings.Add(averageCounterBinding);
            contextMenu.CommandBindings.Add(averageCounterBinding);

            var counterHistoryCommandBinding = new CommandBinding(Services.PMSMenuCommands.CounterHistory);
            counterHistoryCommandBinding.Executed += cmdCounterHistory_Executed;
            counterHistoryCommandBinding.CanExecute += cmdCounterHistory_CanExecute;
            Menu.CommandBindings.Add(counterHistoryCommandBinding);
            contextMenu.CommandBindings.Add(counterHistoryCommandBinding);

            var counterReportCommandBinding = new CommandBinding(Services.PMSMenuCommands.CounterReport);
            counterReportCommandBinding.Executed += cmdCounterReport_Executed;
            counterReportCommandBinding.CanExecute += cmdCounterReport_CanExecute;
            Menu.CommandBindings.Add(counterReportCommandBinding);
            contextMenu.CommandBindings.Add(counterReportCommandBinding);
        }

        private void ClearCommands()
        {
            // Called on unload so the bindings and their handlers are dropped together with the
            // panel.
            Menu.CommandBindings.Clear();
            contextMenu.CommandBindings.Clear();
        }

        private void SetComponentVisibility()
        {
            // Skipped in the designer so that runtime module information is not evaluated there.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // In the Terminal module, reset buttons and the value-entry column are collapsed;
                // every other module shows them.
                btnM_Reset.Visibility = btnCM_Reset.Visibility = col_EntryValue.Visibility
                    = BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Terminal
                    ? Visibility.Collapsed : Visibility.Visible;

                contextMenu.Visibility
                    = BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Terminal
                    ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public bool Load()
        {
            return LoadPartitionList();
        }

        public bool LoadCounterList(PMS_Counter selectCounter = null)
        {
            // With no explicit counter, the current selection is kept so a reload does not lose
            // it.
            if (selectCounter == null && SelectCounter != null) selectCounter = this.SelectCounter;
            CounterList = CounterManager.GetCountersWithCurrentValueForSelectPartitionOfShip(SelectPartition, false);
            // A null list means the manager failed to load the counters, and the caller gets
            // false.
            if (CounterList == null) return false;

            this.Select(selectCounter);
            return true;
        }

        private bool LoadPartitionList()
        {
            // A null result marks a failed load; Window_Loaded then closes the window.
            PartitionsFilter = DirectoriesManager.GetPartitionsItems(true, PMSModuleManager.EntityItemNoneType.Common);
            return PartitionsFilter != null;
        }

        private void Select(PMS_Counter counter)
        {
            // Matching by Id rather than by reference lets the selection survive a reload that
            // returns new counter objects; if no counter matches, the selection becomes null.
            this.SelectCounter = counter != null ? this.CounterList.Where(p => p.Id == counter.Id).FirstOrDefault() : null;
            if (this.SelectCounter != null) this.GridOfCounters.ScrollIntoView(SelectCounter);
        }

        private void CreateLogRecord(bool resetValue)
        {
            // A reset record has value 0 and reuses the counter's last readout date, so it needs
            // ReadoutValue to hold a value; a normal entry starts from today's date and the
            // counter's current value.
            this.NewLogRecord = new PMS_CounterLogRecord()
            {
                IdCounter = SelectCounter.Id,
                ReadoutDate = resetValue ? SelectCounter.ReadoutValue.Value : DateTime.Today.Date,
                LastLogRecord = SelectCounter.LastLogRecord,
                IsReset = resetValue,
                Value = resetValue ? 0 : SelectCounter.Value,
                Counter = SelectCounter,
            };
        }

        private void ClearLogRecord()
        {
            this.NewLogRecord = null;
        }

        #region action with db

        private bool AddRecord(bool validate)
        {
            // Validation is skipped when validate is false, which is the reset path, since a reset
            // has no user-entered date or value to check.
            if (validate && HasErrors()) return false;

            try
            {
                // If the increase looks too large, the user must confirm it. The value is shown
                // with up to ten decimals and no trailing zeros, for example 12.5 prints as
                // "12.5".
                if (CounterUtils.HasErrorIncrease(SelectCounter, NewLogRecord.Value, NewLogRecord.ReadoutDate))
                {
                    if (UIMessager.Services.Message.MsgConfirm.Show(
                        string.Format(Properties.ResourcesMsg.mConfirmTooLargeCounterValue
                            , string.Format("{0:0.##########}", NewLogRecord.Value))) == MessageBoxResult.No)
                        return false;
                }

                // Only reached after validation and confirmation, so the record is written to the
                // database last.
                this.NewLogRecord.AddComplex();
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException exMsg)
            {
                // User-facing message exceptions display themselves; any other exception is
                // reported as a database error. Both paths return false, so the popup stays open.
                exMsg.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.AdoNetException, ex, true);
            }
            return false;
        }

        #endregion

        #region actions

        private void CounterListPan_Unloaded(object sender, RoutedEventArgs e)
        {
            this.ClearCommands();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.InitializeCommands();
            this.SetComponentVisibility();

            // If the partitions cannot be loaded, the window closes straight away.
            if (!Load()) this.Close();
        }

        private void cmdCounterHistory_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
        }
        
        private void cmdResetCounter_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Declining the confirmation leaves the counter untouched and creates no log record.
            if (UIMessager.Services.Message.MsgConfirm.Show(Properties.ResourcesMsg.mConfirmResetCounter) == MessageBoxResult.No)
                return;

            this.CreateLogRecord(true);

            // The success message appears only if the record was saved and the counter refreshed.
            if (this.SaveNewValueForCounter(true))
                UIMessager.Services.Message.MsgInformation.Show(Properties.ResourcesMsg.mOkResetCounter);
        }
       
        private void cmdCounterReport_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            var wnd = new ReportCounterForm();
            wnd.ShowDialog();
        }

        private void cmdAverageCounter_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Opens the averages view with a null argument, so no counter is preselected.
            ViewCreator.AverageCounterValuesForm_Show(null);
        }

        #endregion

        #region enter new value

        private void BtnEntryCounterValue_Click(object sender, RoutedEventArgs e)
        {
            if (SelectCounter == null) return;

            CreateLogRecord(false);
            // The popup opens only when the date picker range can be set from the last readout;
            // the picker is passed by ref so the helper can adjust its limits.
            this.popupForEnterCounterValue.IsOpen = JobPlanHistoryManager.SetAvailabilePeriodToDatePickerForEnterLogDate(ref dp_ReadoutDate, SelectCounter.ReadoutValue, true);
        }

        private void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            if (NewLogRecord == null) return;

            // The popup closes only on a successful save, so the user can correct invalid input
            // and retry.
            if (this.SaveNewValueForCounter(false)) this.popupForEnterCounterValue.IsOpen = false;
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            this.popupForEnterCounterValue.IsOpen = false;
            // Dropping the staged record keeps a cancelled entry from being reused by the next
            // save.
            this.ClearLogRecord();
        }

        private void BtnInfoAboutDataEntry_Click(object sender, RoutedEventArgs e)
        {
            if (SelectCounter != null)
            {
                if (SelectCounter.LastLogRecord != null)
                {
                    // Change info is loaded only when the counter has a previous log record; the
                    // popup opens in either case.
                    CounterManager.LoadChangeInfoForLastLogRecord(SelectCounter);
                }

                this.popupForViewDataEntry.IsOpen = true;
            }
        }

        private bool SaveNewValueForCounter(bool isReset)
        {
            // Resets are saved without form validation, while normal entries are validated first.
            var res = AddRecord(!isReset);
            if (res)
            {
                // Set for the caller to check after the dialog closes.
                WasEntryNewValues = true;

                // Refreshes the selected counter's current value in place instead of reloading the
                // whole grid.
                CounterManager.LoadCounterCurrentValue(SelectCounter);
                ClearLogRecord();
            }
            return res;
        }
        #endregion

        #region commad states

        private void cmdCounterHistory_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
        }

        private void cmdResetCounter_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // A reset is allowed only when the counter has a last log record that is not itself a
            // reset, so two resets cannot follow each other.
            e.CanExecute = SelectCounter != null && SelectCounter.LastLogRecord != null && !SelectCounter.LastLogRecord.IsReset;
        }

        private void cmdCounterReport_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void cmdAverageCounter_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        #endregion

        #region others

        /// <summary>
        /// Reports an error when the entered base value is missing or lower than the counter's
        /// current value, with the current value formatted in the entry's special unit.
        /// </summary>
        private bool HasErrorInValue(out string errorText, ComplexNumber complexNumber)
        {
            errorText = null;
            if (!complexNumber.BaseValue.HasValue || SelectCounter.Value > complexNumber.BaseValue.Value)
            {
                errorText = string.Format(global::Resources.Properties.Resources.txtEnterNotLessValue
                    , ComplexNumber.ToText(SelectCounter.Value, complexNumber.SpecialUnitType));
                return true;
            }

            return false;
        }

        private bool HasErrors()
        {
            // The date picker is always validated; after that, only the input for the checked mode
            // (increase or absolute value) is checked.
            var flag = ValidateHelper.HasErrors(dp_ReadoutDate, true);

            if (rBtnIncrease.IsChecked.Value)
            {
                if (unitList_Increase.CurrentValue == 0) unitList_Increase.CurrentValue = 0;
                flag |= unitList_Increase.HasErrors();
            }
            else if (rBtnValue.IsChecked.Value)
            {
                flag |= unitList_Value.HasErrors();
            }
            return flag;
        }

        #endregion

        /// <summary>
        /// Reloads the counter list for the new partition and keeps the current selection if that
        /// counter is still present.
        /// </summary>
        private static void SelectPartitionProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((CurrentCounterValuesForm)obj).LoadCounterList();
        }
    }
}
