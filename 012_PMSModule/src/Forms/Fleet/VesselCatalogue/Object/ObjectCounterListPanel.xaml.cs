/*
 * Lists the counters attached to a PMS object and lets the user edit, detach, replace or add them.
 * Any change to CurrentObject runs DecideToLoad, which asks CounterManager to load the counters
 * and records whether that worked. The Edit and MissedCounters command bindings are attached to
 * the right toolbar on Loaded and removed on Unloaded. Row buttons take their counter from the
 * clicked element's DataContext. Dialogs opened from them receive DecideToLoad as a callback, so
 * the list can reload after their changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PMSModule.Forms.SpareLibrary;
using DBServices.PMS;
using DBServices.EDM;
using DBServices.UsualEntity;
using Shared;
using PMSModule.Services;
using Resources;
using Resources.Services;
using PMSModule.Forms.Fleet.Panels;
using Shared.Forms.ChangeInfo;


namespace PMSModule.Forms.Fleet.VesselCatalogue.Object
{
	public partial class ObjectCounterListPanel : UserControl
    {
        public static DependencyProperty IsConstructorModeProperty;
        public bool IsConstructorMode
        {
            get { return (bool)this.GetValue(IsConstructorModeProperty); }
            set { this.SetValue(IsConstructorModeProperty, value); }
        }

        public static DependencyProperty CanEditProperty;
        public bool CanEdit
        {
            get { return (bool)this.GetValue(CanEditProperty); }
            set { SetValue(CanEditProperty, value); }
        }

        public static DependencyProperty CurrentObjectProperty;
        public DBServices.PMS.PMS_Object CurrentObject
        {
            get { return (DBServices.PMS.PMS_Object)this.GetValue(CurrentObjectProperty); }
            set { SetValue(CurrentObjectProperty, value); }
        }



        /// <summary>
        /// Handed on to SelectCounterForObjForm and ObjectCounterListForm; the add button passes
        /// null instead.
        /// </summary>
        public SelectCounterForObjForm.OnSavingChanges MethodToRefreshObjJobsPeriods;
        /// <summary>
        /// Passed to the missed counters form when that command runs.
        /// </summary>
        public Action<int> OnGotoMissedCounterObject;


        /// <summary>
        /// Set only by DecideToLoad; a null CurrentObject leaves the previous value in place.
        /// </summary>
        public bool WasSuccessfulLoad { get; private set; }


        public ObjectCounterListPanel()
		{
		 	this.InitializeComponent();
		 }



        #region Initializing Dependency Properties
        static ObjectCounterListPanel()
        {
            var opt1 = new FrameworkPropertyMetadata(false);
            IsConstructorModeProperty = DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(ObjectCounterListPanel), opt1);

            var opt2 = new FrameworkPropertyMetadata(false);
            CanEditProperty = DependencyProperty.Register("CanEdit", typeof(bool), typeof(ObjectCounterListPanel), opt2);

            // The change callback is what ties loading to the object; the other two properties
            // have no callbacks, so changing them alone triggers no reload.
            var opt4 = new FrameworkPropertyMetadata(null, new PropertyChangedCallback(CurrentObjectProperty_OnChanged));
            CurrentObjectProperty = DependencyProperty.Register("CurrentObject", typeof(DBServices.PMS.PMS_Object), typeof(ObjectCounterListPanel), opt4);
        }
        #endregion


        #region Initializing Commands

        private void InitializeCommands()
        {
            var cmdEdit = new CommandBinding(MenuCommands.Edit);
            cmdEdit.Executed += new ExecutedRoutedEventHandler(cmdEdit_Executed);
            cmdEdit.CanExecute += new CanExecuteRoutedEventHandler(cmdEdit_CanExecute);
            // Bindings sit on the toolbar, so the commands are handled only when raised from
            // within it.
            this.rigthToolBar.CommandBindings.Add(cmdEdit);

            var cmdMissed = new CommandBinding(PMSMenuCommands.MissedCounters);
            cmdMissed.Executed += new ExecutedRoutedEventHandler(cmd_MissedCounters_Executed);
            this.rigthToolBar.CommandBindings.Add(cmdMissed);
        }
        private void ClearCommands()
        {
            // Loaded can fire again after the control is re-added to the visual tree, and clearing
            // here keeps InitializeCommands from adding duplicate bindings.
            this.rigthToolBar.CommandBindings.Clear();
        }

        

        #endregion

        #region Event Handlers
        private void CounterListPan_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();
        }
        private void CounterListPan_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }


        public void DecideToLoad()
        {
            if (this.CurrentObject == null) 
                return;

            // CanEdit wins over mode and always passes (false, true), the same arguments as
            // constructor mode. Only outside constructor mode without CanEdit are they (true,
            // false).
            if(CanEdit)
            {
                WasSuccessfulLoad = CounterManager.LoadCountersForObj(CurrentObject, false, true);
                return;
            }


            WasSuccessfulLoad = CounterManager.LoadCountersForObj(CurrentObject, 
                    !IsConstructorMode, 
                    IsConstructorMode);
        }

        private void cmdEdit_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The form loads the same object in its constructor, and the dialog is shown only when
            // that load succeeded.
            var res = new ObjectCounterListForm(CurrentObject, MethodToRefreshObjJobsPeriods);
            if (res.WasSuccessfulLoad)
                res.ShowDialog();
        }


      
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            var counter = (sender as FrameworkElement).DataContext as PMS_Object_Counter;
            if (counter == null)
                return;


            // Reloads only when the detach reports success.
            if (CounterManager.DetachCounterFromObj(counter, CurrentObject))
                DecideToLoad();

        }
        private void BtnSelectCounter_Click(object sender, RoutedEventArgs e)
        {

            var c = (sender as FrameworkElement).DataContext as PMS_Object_Counter;
            if (c == null)
                return;

            // Passes the clicked counter along with DecideToLoad, so the dialog can refresh this
            // list after saving.
            var selectCountForm = 
                new SelectCounterForObjForm(CurrentObject, c, DecideToLoad, MethodToRefreshObjJobsPeriods);
            selectCountForm.ShowDialog();

        }
        private void BtnAddCounter_Click(object sender, RoutedEventArgs e)
        {

            // Unlike the row button, no counter and no jobs-period refresh method are passed.
            var selectCountForm = new SelectCounterForObjForm(CurrentObject, null, DecideToLoad, null);
            selectCountForm.ShowDialog();
        }



        private void BtnShowChangeInfo_Click(object sender, RoutedEventArgs e)
        {
            var counter = (sender as FrameworkElement).DataContext as PMS_Object_Counter;
            // The && means LoadChangeInfo runs only for a real counter, and the popup opens only
            // when it returns true.
            if (counter != null 
                && PMSModuleManager.LoadChangeInfo(counter, true))
            {
                this.changeInfoPanel.ChangeInfo = counter.ChangeInfo;
                this.popupForViewChangeInfo.IsOpen = true;
            }
        }

        private void BtnInfoAboutDataEntry_Click(object sender, RoutedEventArgs e)
        {

            var counter = (sender as FrameworkElement).DataContext as PMS_Object_Counter;
            if (counter != null)
            {
                // With no last log record, the popup still opens, and the entry panel keeps
                // whatever ChangeInfo it was last given.
                if (counter.Counter.LastLogRecord != null)
                {
                    // Called before the next line reads LastLogRecord.ChangeInfo.
                    CounterManager.LoadChangeInfoForLastLogRecord(counter.Counter);
                    this.changeInfoEntryPanel.ChangeInfo = counter.Counter.LastLogRecord.ChangeInfo;
                }

                this.popupForViewDataEntry.IsOpen = true;
            }

        }



        private void cmd_MissedCounters_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ViewCreator.MissedCountersForm_Show(OnGotoMissedCounterObject);
        }



        /// <summary>
        /// WPF calls this only when the value actually changes, so setting the same object twice
        /// does not reload.
        /// </summary>
        private static void CurrentObjectProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            (obj as ObjectCounterListPanel).DecideToLoad();

        }

        #endregion

        #region Can Execute
        private void cmdEdit_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Editing is enabled only for an object whose State is set and is Normal or
            // NormalOnlyEdit; a null object or null State disables it.
            if (CurrentObject != null
                && CurrentObject.State != null
                && ( CurrentObject.State.Value == EntityState.NormalOnlyEdit ||
                    CurrentObject.State.Value == EntityState.Normal ))
                e.CanExecute = true;
            else
                e.CanExecute = false;
        }
        #endregion


    }
}
