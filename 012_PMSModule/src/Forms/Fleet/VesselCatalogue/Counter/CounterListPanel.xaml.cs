/*
 * Lists the counters of the current ship, filtered by partition, and edits one counter at a time
 * in a side panel. Load fills the partition filter. Each change of SelectPartition reloads
 * CounterList through CounterManager, and each change of SelectCounter puts that counter into
 * EditPanel in View mode. Add and Edit prepare EditingCounter and set Action. Adding or saving
 * then persists the counter and moves the filter and selection to it through
 * SetFilterByPartitionOfCounter. Command bindings are attached on Loaded and removed on Unloaded,
 * and failures are shown to the user and returned as false.
 */
using DBServices;
using DBServices.EDM;
using DBServices.PMS;
using Resources;
using Resources.Services;
using Resources.Validators;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UIMessager;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;
using BaseLib;
using BaseLib.Services;
using Shared;
using EntityState = DBServices.UsualEntity.EntityState;



namespace PMSModule.Forms.Fleet.VesselCatalogue.Counter
{
    /// <summary>
    /// Interaction logic for CounterListPanel.xaml
    /// </summary>
    public partial class CounterListPanel : UserControl
    {
        #region SelectCounter
        /// <summary>
        /// Its change callback rebinds the edit panel to the newly selected counter and resets the
        /// panel to View or None.
        /// </summary>
        public static DependencyProperty SelectCounterProperty = DependencyProperty.Register("SelectCounter", typeof(PMS_Counter), typeof(CounterListPanel),
            new FrameworkPropertyMetadata(null, SelectCounterProperty_OnChanged));

        /// <summary>
        /// Its change callback reloads the counter grid. This is how the list gets filled, because
        /// Load itself only fills the partition filter.
        /// </summary>
        public static DependencyProperty SelectPartitionProperty = DependencyProperty.Register("SelectPartition", typeof(EntityItem<PMS_Partition>), typeof(CounterListPanel),
            new FrameworkPropertyMetadata(null, SelectPartitionProperty_OnChanged));

        private ObservableCollection<PMS_Counter> CounterList //List of counters for select partition
        {
            get { return (ObservableCollection<PMS_Counter>)GridOfCounters.ItemsSource; }
            set { GridOfCounters.ItemsSource = value; }
        }

        /// <summary>
        /// Filter - for view
        /// </summary>
        private ObservableCollection<EntityItem<PMS_Partition>> PartitionsFilter
        {
            get { return (ObservableCollection<EntityItem<PMS_Partition>>)cmb_Partitions_Filter.ItemsSource; }
            set { cmb_Partitions_Filter.ItemsSource = value; }
        }

        private ObservableCollection<PMS_CounterType> CounterTypeList
        {
            get { return (ObservableCollection<PMS_CounterType>)cmb_CounterTypes.ItemsSource; }
            set { cmb_CounterTypes.ItemsSource = value; }
        }
        /// <summary>
        /// This is the panel's DataContext. It holds the row object in View mode, a new counter in
        /// Add mode and a separately built counter in Edit mode.
        /// </summary>
        private PMS_Counter EditingCounter
        {
            get { return (PMS_Counter)EditPanel.DataContext; }
            set { EditPanel.DataContext = value; }
        }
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
        /// <summary>
        /// Becomes true once a save actually changed an existing counter; it is never reset here.
        /// </summary>
        public bool WasChangedExistedCounters { get; private set; }
        #endregion


        #region Init
        public CounterListPanel()
        {
            InitializeComponent();

            // Visibility depends on the running module, and this check skips it in the XAML
            // designer.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                SetControlVisibility();
            }
        }
        /// <summary>
        /// Returns only whether the partition filter could be loaded; the counter list follows once
        /// SelectPartition is set.
        /// </summary>
        public bool Load()
        {
            return LoadPartitionList();
        }
        public bool LoadCounterList(PMS_Counter selectCounter = null)
        {
            // With no argument, the current selection is reused, so it survives the reload.
            if (selectCounter == null && SelectCounter != null)
                selectCounter = SelectCounter;
            CounterList = CounterManager.GetCountersForSelectPartitionOfShip(SelectPartition);
            // The check comes before Select because Select queries CounterList and would fail on a
            // null list.
            if (CounterList == null)
                return false;

             Select(selectCounter);
            return true;
        }
        private bool LoadPartitionList()
        {
            ObservableCollection<EntityItem<PMS_Partition>> filter;
            ObservableCollection<EntityItem<PMS_Partition>> partitions;//for select
            // Only the filter collection is kept. Success is judged by whether the returned
            // partition list is non-null.
            ObservableCollection<PMS_Partition> partitionList = DirectoriesManager.GetPartitionCollectionsItems(out filter, out partitions, PMSModuleManager.EntityItemNoneType.Common);

            PartitionsFilter = filter;

            return partitionList != null;
        }
        /// <summary>
        /// Fills the partition combo of the edit panel. For an existing counter, the list comes
        /// from GetLimitedPartitionsItems with the counter's IdPartition; for a new one, the full
        /// list without a None entry is used.
        /// </summary>
        private bool LoadPartitionListForSelect(PMS_Counter counter = null)
        {
            ObservableCollection<EntityItem<PMS_Partition>> partitions;
            if (counter != null)
                partitions = DirectoriesManager.GetLimitedPartitionsItems(counter.IdPartition, PMSModuleManager.EntityItemNoneType.Common);
            else
                partitions = DirectoriesManager.GetPartitionsItems(false, PMSModuleManager.EntityItemNoneType.Common);

            cmb_Partitions.ItemsSource = partitions;
            return partitions != null;
           
        }
        private bool LoadCounterTypeList()
        {
            try
            {
                // Called lazily from GetReadyForAdding, only while the list is still null, so the
                // types are fetched once per control.
                CounterTypeList = new ObservableCollection<PMS_CounterType>(PMS_CounterType.GetAll());
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.UnknownOperation, e, true); }
            return false;
        }
        #endregion




        #region Filter
        private void Select(PMS_Counter counter)
        {
            // The lookup is by Id, not by reference. After a reload, the selection therefore lands
            // on the matching entry of the new list, or becomes null if that counter is gone.
            SelectCounter = counter != null ? CounterList.Where(p => p.Id == counter.Id).FirstOrDefault() : null;
            if (SelectCounter != null)
                GridOfCounters.ScrollIntoView(SelectCounter);
        }
        private void ShowSelectCounter()
        {
            EditingCounter = SelectCounter;
            Action = SelectCounter == null ? ActionMode.None : ActionMode.View;
            CanEditPartitionForCounter = false;
        }
        /// <summary>
        /// After an add or save, makes sure the counter is visible. For example, if the filter
        /// shows partition 5 and the counter was saved into partition 7, the else branch sets
        /// SelectPartition to the filter item with IdItem 7. That reloads the grid for partition 7,
        /// and then Select picks the counter.
        /// </summary>
        private void SetFilterByPartitionOfCounter(PMS_Counter counter)
        {
            // No filter switch is needed when the filter is All, when it is None and the counter
            // has no partition, or when it already matches the counter's partition.
            if ((SelectPartition.Type == TypeItem.All) ||
                ((SelectPartition.Type == TypeItem.None) && (counter.IdPartition == null))
                || (SelectPartition.IdItem == counter.IdPartition))
            {
                LoadCounterList(counter);
            }
            else
            {
                // Setting SelectPartition fires its change callback, which reloads the list before
                // the Select call below.
                SelectPartition = counter.IdPartition != null ?
                    PartitionsFilter.Where(i => i.IdItem == counter.IdPartition.Value).FirstOrDefault() :
                    PartitionsFilter.Where(i => i.Type == TypeItem.None).FirstOrDefault();

                // Falls back to the All entry when the filter has no item for the counter's
                // partition, so the counter can still be shown.
                if (SelectPartition == null)
                    SelectPartition = PartitionsFilter.Where(i => i.Type == TypeItem.All).FirstOrDefault();

                Select(counter);
            }
        }
        #endregion


        #region Action
        public ActionMode Action
        {
            get { return (ActionMode)GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }
        public static DependencyProperty ActionProperty;
        #endregion

        #region CompanyOrFleet->Helicopter
        public bool IsHelicopter
        {
            get { return (bool)GetValue(IsHelicopterProperty); }
            set { SetValue(IsHelicopterProperty, value); }
        }
        public static DependencyProperty IsHelicopterProperty;
        #endregion

        public bool CanEditPartitionForCounter
        {
            get { return (bool)GetValue(CanEditPartitionForCounterProperty); }
            set { SetValue(CanEditPartitionForCounterProperty, value); }
        }
        public static DependencyProperty CanEditPartitionForCounterProperty;








        /// <summary>
        /// Action defaults to None. IsHelicopter and CanEditPartitionForCounter are registered
        /// without metadata, so they default to false.
        /// </summary>
        static CounterListPanel()
        {
            var metaAction = new FrameworkPropertyMetadata(ActionMode.None);

            ActionProperty = DependencyProperty.Register("Action", typeof(ActionMode), typeof(CounterListPanel), metaAction);
            IsHelicopterProperty = DependencyProperty.Register("IsHelicopter", typeof(bool), typeof(CounterListPanel));

            CanEditPartitionForCounterProperty = DependencyProperty.Register("CanEditPartitionForCounter", typeof(bool), typeof(CounterListPanel));
        }
        #region Command
        /// <summary>
        /// Add has no CanExecute handler and is always enabled. Edit and Delete are enabled only
        /// through their CanExecute checks. Each binding goes on both the toolbar and the context
        /// menu.
        /// </summary>
        private void InitializeCommands()
        {
            var bindAdd = new CommandBinding(MenuCommands.Add);
            bindAdd.Executed += cmdAdd_Executed;

            Menu.CommandBindings.Add(bindAdd);     //панель инструментов
            contextMenu.CommandBindings.Add(bindAdd);  //контекстное меню

            var bindEdit = new CommandBinding(MenuCommands.Edit);
            bindEdit.Executed += cmdEdit_Executed;
            bindEdit.CanExecute += cmdEdit_CanExecute;
            Menu.CommandBindings.Add(bindEdit);     //панель инструментов
            contextMenu.CommandBindings.Add(bindEdit);  //контекстное меню

            var bindDelete = new CommandBinding(MenuCommands.Delete);
            bindDelete.Executed += cmdDel_Executed;
            bindDelete.CanExecute += cmdDel_CanExecute;
            Menu.CommandBindings.Add(bindDelete);     //панель инструментов
            contextMenu.CommandBindings.Add(bindDelete);  //контекстное меню


        }
        /// <summary>
        /// Called on Unloaded, so that a later Loaded does not add a second set of bindings.
        /// </summary>
        private void ClearCommands()
        {
            Menu.CommandBindings.Clear();
            contextMenu.CommandBindings.Clear();
        }
        private void cmdAdd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            GetReadyForAdding();
        }
        private void cmdEdit_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectCounter == null)
                return;
            GetReadyForEditing();
        }
        private void cmdDel_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectCounter == null)
                return;
            // The list is reloaded only when the manager reports success. The reload keeps the
            // selection by Id, so a deleted counter drops out of the selection, while a
            // deactivated one may still match.
            if (CounterManager.DeleteOrSetUnActive(SelectCounter))
                LoadCounterList();
        }
        #endregion








        /// <summary>
        /// Prepares a blank counter for the current ship. Counter types and the selectable
        /// partitions must load first, or the panel stays in its current mode.
        /// </summary>
        private bool GetReadyForAdding()
        {
            // Counter types are loaded only on the first add.
            if ((CounterTypeList == null) && (!LoadCounterTypeList()))
                return false;
            if (!LoadPartitionListForSelect())
                return false;
 
            CanEditPartitionForCounter = true;
            // A filter of All or None gives the new counter no partition; otherwise it starts in
            // the filtered partition.
            EditingCounter = new PMS_Counter()
            {
                IdPartition = SelectPartition.Type == TypeItem.All || SelectPartition.Type == TypeItem.None ? (int?)null : SelectPartition.IdItem,
                IdType = -1,
                IdShip = Module.CurrentShipId,
                IsActive = true
            };
            // The change info is stamped before the user fills anything in, while Save later
            // updates it through UpdateChangeInfo.
            PMSModuleManager.SetChangeInfoForNewEntity(EditingCounter);
            Action = ActionMode.Add;
            cmb_Partitions.Focus();
            return true;
        }
        /// <summary>
        /// Action switches to Edit before anything loads. The panel then gets a separate
        /// PMS_Counter built from the selected Id rather than the grid's row object, and Cancel
        /// rebinds the panel to that row object.
        /// </summary>
        private bool GetReadyForEditing()
        {
            try
            {
                Action = ActionMode.Edit;
                var tempCounter = new PMS_Counter(SelectCounter.Id);
                if (!LoadPartitionListForSelect(tempCounter))
                    return false;
                // Outside the Fleet module the partition can always be changed. In Fleet it can be
                // changed only if the counter has not been exported.
                CanEditPartitionForCounter = tempCounter != null && (AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Fleet || (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Fleet && !tempCounter.HasBeenExported));
                EditingCounter = tempCounter;
                cmb_Partitions.Focus();
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.UnknownOperation, e, true); }
            return false;
        }
        /// <summary>
        /// Runs on each counter-type selection change. Only in Add mode does it copy the chosen
        /// type's name into the counter name and move focus to the name box; existing counters keep
        /// their names.
        /// </summary>
        private void SetDefaultCounterName()
        {
            if (EditingCounter == null || Action != ActionMode.Add)
                return;
            if (cmb_CounterTypes.SelectedItem != null)
            {
                EditingCounter.Name = ((PMS_CounterType)cmb_CounterTypes.SelectedItem).Name;
            }
            txt_Name.Focus();
        }
        private bool Add()
        {
            // Checks the validation state of the edit panel's bindings before AddComplex is
            // called.
            if (ValidateHelper.HasErrors(EditPanel))
            {
                MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }
            try
            {
                EditingCounter.AddComplex();
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.AddDataDb, e, true); }
            return false;
        }
        /// <summary>
        /// A true return means no error occurred. WasSaved additionally tells whether Save reported
        /// that something was written.
        /// </summary>
        private bool Save(out bool WasSaved)
        {
            WasSaved = false;
            if (ValidateHelper.HasErrors(EditPanel, false))
            {
                MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }
            try
            {
                PMSModuleManager.UpdateChangeInfo(EditingCounter, true);
                WasSaved = EditingCounter.Save(); //because there is a check if something has changed
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (System.Exception e) { new UserMsg().Show(MsgError.BaseType.SaveDataDb, e, true); }
            return false;
        }


        /// <summary>
        /// The copy button is shown only in company mode. The state column is shown in the Fleet
        /// and Company modules.
        /// </summary>
        private void SetControlVisibility()
        {
            BtnCopy.Visibility = AppManager.CommonInfo.Module_IsTypeCompany ? Visibility.Visible : Visibility.Collapsed;
            col_State.Visibility = (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Fleet || AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company) ? Visibility.Visible : Visibility.Collapsed;
        }




        #region Event
        private void CounterListPan_Loaded(object sender, RoutedEventArgs e)
        {
            // Recomputed on every load: true only in the Ship module with a helicopter craft.
            IsHelicopter = AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship && AppManager.CommonInfo.Craft == CommonProgrammInfo.TypeCraft.Helicopter;
            InitializeCommands();
        }
        private void CounterListPan_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }

        /// <summary>
        /// Static callback required by the dependency property metadata; it forwards to the
        /// instance that changed.
        /// </summary>
        private static void SelectCounterProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((CounterListPanel)obj).ShowSelectCounter();
        }
        /// <summary>
        /// Reloads without an argument, so the current SelectCounter is kept if it exists in the
        /// newly filtered list.
        /// </summary>
        private static void SelectPartitionProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((CounterListPanel)obj).LoadCounterList();
        }


        /// <summary>
        /// A successful add moves the filter and selection to the new counter.
        /// </summary>
        private bool AddingExecute()
        {
            if (Add())
            {
                SetFilterByPartitionOfCounter(EditingCounter);
                return true;
            }
            return false;
        }
        private bool SavingExecute()
        {
            bool wasSaved;
            if (Save(out wasSaved))
            {
                // When nothing was written, the list is not refreshed and the flag stays
                // unchanged, yet the call still counts as success.
                if (wasSaved)
                {
                    SetFilterByPartitionOfCounter(EditingCounter);
                    WasChangedExistedCounters = true;
                }
                return true;
            }
            return false;
        }


        #region Edit
        private void SaveBtn_Click(object sender, RoutedEventArgs e)
        {
            SavingExecute();
        }
        #endregion

        #region Add
        private void AddBtn_Click(object sender, RoutedEventArgs e)
        {
            AddingExecute();            
        }
        /// <summary>
        /// Adds the counter, then at once prepares another blank counter, so several counters can
        /// be entered in a row.
        /// </summary>
        private void BtnAply_Click(object sender, RoutedEventArgs e)
        {
            if (AddingExecute())
                GetReadyForAdding();
        }
        #endregion

        /// <summary>
        /// Discards the panel's edits by rebinding it to the selected row, in View or None mode.
        /// </summary>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            ShowSelectCounter();
        }

        private void BtnShowChangeInfo_Click(object sender, RoutedEventArgs e)
        {
            // The popup opens only when the change info loads and LoadChangeInfo returns true.
            if (SelectCounter != null && PMSModuleManager.LoadChangeInfo<PMS_Counter>(SelectCounter, true) == true)
                popupForViewChangeInfo.IsOpen = true;
        }
        #endregion

        private void cmb_CounterTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetDefaultCounterName();
        }
        private void CopyBtn_Click(object sender, RoutedEventArgs e)
        {
            // The check repeats the button's visibility rule. CurrentShipId must have a value
            // here.
            if (AppManager.CommonInfo.Module_IsTypeCompany)
                ViewCreator.CopyCountersView_Show(Module.CurrentShipId.Value);
        }

        /// <summary>
        /// Editing is allowed only for a selected counter whose state is Normal or NormalOnlyEdit.
        /// </summary>
        private void cmdEdit_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SelectCounter != null && (SelectCounter.State == EntityState.Normal || SelectCounter.State == EntityState.NormalOnlyEdit);
        }
        private void cmdDel_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Delete also requires the counter not to be given to any object.
            e.CanExecute = SelectCounter != null && (SelectCounter.State == EntityState.Normal || SelectCounter.State == EntityState.NormalOnlyEdit) && (SelectCounter.IsUsedByObject == false);
        }
    }
}
