/*
 * A modal window that links a counter to a catalogue object, either with an existing counter
 * picked from a list or with a new counter entered in a popup. The link record is a
 * PMS_Object_Counter held as the DataContext of ObjCounterPanel. The constructor chooses Edit or
 * Add mode depending on whether a link is passed in. On load, Add mode fills the counter types and
 * creates an empty link, while Edit mode reloads the link by Id and sets its counter type. Changes
 * to SelectCounterType or IsHideLinkedCounters reload the candidate counters through property
 * callbacks. Selecting adds or saves the link, can push it down to child objects, calls the host
 * refresh callbacks and closes the window.
 */
using BaseLib;
using BaseLib.Services;
using DBServices.PMS;
using ImportExport;
using PMSModule.Forms.Templates;
using Resources;
using Resources.Services;
using Resources.Validators;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;
using static UIMessager.Services.Message.MsgError;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Object
{
    /// <summary>
    /// Логика взаимодействия для SelectCounterForObjForm.xaml
    /// </summary>
    public partial class SelectCounterForObjForm : Window
    {
        #region Depend object
        /// <summary>
        /// The constructor assigns the host's methods straight to both events, so each holds
        /// exactly the delegate that was passed in, which may be null.
        /// </summary>
        public delegate void OnSavingChanges();
        public event OnSavingChanges RefreshObjCounters;
        public event OnSavingChanges RefreshObjJobsPeriods;

        /// <summary>
        /// Setting this runs SelectCounterTypeProperty_OnChanged, which reloads the candidate
        /// counter list for the new type.
        /// </summary>
        public static DependencyProperty SelectCounterTypeProperty;
        public PMS_CounterType SelectCounterType
        {
            get { return (PMS_CounterType)GetValue(SelectCounterTypeProperty); }
            set { SetValue(SelectCounterTypeProperty, value); }
        }
        /// <summary>
        /// Stored in the combo box's ItemsSource, so the control itself holds the list.
        /// </summary>
        private ObservableCollection<PMS_CounterType> CounterTypeList 
        {
            get { return (ObservableCollection<PMS_CounterType>)cmbCounterTypes.ItemsSource; }
            set { cmbCounterTypes.ItemsSource = value; }
        }
        /// <summary>
        /// Stored in CounterList.ItemsSource. LoadCounter replaces it as a whole.
        /// </summary>
        private ObservableCollection<PMS_Counter> CountersForObj 
        {
            get { return (ObservableCollection<PMS_Counter>)CounterList.ItemsSource; }
            set { CounterList.ItemsSource = value; }
        }

        private PMS_Object CurrentObj { get; set; }
        /// <summary>
        /// The object-counter link being added or edited. It lives as ObjCounterPanel's
        /// DataContext, so bindings in that panel edit it directly.
        /// </summary>
        private PMS_Object_Counter CurrentMaket 
        {
            get { return (PMS_Object_Counter)ObjCounterPanel.DataContext; }
            set { ObjCounterPanel.DataContext = value; }
        }
        /// <summary>
        /// The counter typed into the add popup, held as AddingCounterPanel's DataContext. It is
        /// null until BtnAddCounter_Click creates one.
        /// </summary>
        private PMS_Counter NewCounter
        {
            get { return (PMS_Counter)AddingCounterPanel.DataContext; }
            set { AddingCounterPanel.DataContext = value; }
        }

        /// <summary>
        /// When true, a successful add or save also runs ChangeRefCounterForChildObject over the
        /// object's descendants.
        /// </summary>
        public static DependencyProperty IsChangeForChildObjProperty;
        public bool IsChangeForChildObj
        {
            get { return (bool)GetValue(IsChangeForChildObjProperty); }
            set { SetValue(IsChangeForChildObjProperty, value); }
        }
        /// <summary>
        /// Its change callback reloads the list and writes the value back to the user settings.
        /// </summary>
        public static DependencyProperty IsHideLinkedCountersProperty;
        public bool IsHideLinkedCounters
        {
            get { return (bool)GetValue(IsHideLinkedCountersProperty); }
            set { SetValue(IsHideLinkedCountersProperty, value); }
        }
        /// <summary>
        /// Does nothing until both a counter type and an object are known. If the manager returns
        /// null, the window closes.
        /// </summary>
        private void LoadCounter (bool hideLinkedCounters)
        {
            if ((SelectCounterType == null) ||
                (CurrentObj == null))
                return;
            CountersForObj = CounterManager.GetCountersForAddingToObj(SelectCounterType, CurrentObj, hideLinkedCounters);
            if (CountersForObj == null)
                Close();
        }
        #endregion

        #region Data Init
        private bool ReloadMaket()
        {
            try
            {
                // Rebuilds the link from the database by the Id of the link passed to the
                // constructor, so editing works on fresh data.
                CurrentMaket = new PMS_Object_Counter(CurrentMaket.Id);
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(BaseType.Error, ex);
            }
            // Either kind of exception is shown to the user and gives false, which makes
            // Window_Loaded close the window.
            return false;
        }
        private void CreateNewMaket()
        {
            // The new link knows only its object. The counter type and counter are filled in by
            // AddRefCounterToObj.
            CurrentMaket = new PMS_Object_Counter()
            {
                IdObject = CurrentObj.Id
            };

            PMSModuleManager.SetChangeInfoForNewEntity(CurrentMaket);
        }
        private void CreateNewCounter()
        {
            // IdType takes the link's counter type when it is positive, otherwise -1. For example,
            // IdCounterType 0 becomes -1, and 4 stays 4.
            NewCounter = new PMS_Counter()
            {
                IdShip = CurrentObj.IdShip,
                IdPartition = CurrentObj.IdPartition,
                IdType = (CurrentMaket.IdCounterType > 0) ? CurrentMaket.IdCounterType : -1,
                IsActive = true
            };
            PMSModuleManager.SetChangeInfoForNewEntity(NewCounter);
            SetDefaultCounterName();
        }
        /// <summary>
        /// Builds the name as type name, a space, then object name. It prefers the popup combo's
        /// type and falls back to SelectCounterType; for example, type "Hours" and object "Pump"
        /// give "Hours Pump". If neither type is set, the name is left as it is.
        /// </summary>
        private void SetDefaultCounterName()
        {
            if (NewCounter == null)
                return;
            if (cmbCounterTypesForAdd.SelectedItem != null)
            {
                NewCounter.Name = string.Format("{0} {1}",
                    ((PMS_CounterType)cmbCounterTypesForAdd.SelectedItem).Name,
                    CurrentObj.Name);
            }
            else if (SelectCounterType != null)
            {
                NewCounter.Name = string.Format("{0} {1}",
                    SelectCounterType.Name,
                    CurrentObj.Name);
            }
                
            txtCounterName.Focus();
        }
        #endregion

        public BaseLib.Services.ActionMode Action
        {
            get { return (ActionMode)GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }
        public static DependencyProperty ActionProperty;
        public static DependencyProperty SelectedCounterIdProperty;
        public int? SelectedCounterId
        {
            get { return (int?)GetValue(SelectedCounterIdProperty); }
            set { SetValue(SelectedCounterIdProperty, value); }
        }
        /// <summary>
        /// A non-null maket means Edit mode and a null one means Add mode. A null obj is not
        /// rejected here; Window_Loaded closes the window instead.
        /// </summary>
        public SelectCounterForObjForm(PMS_Object obj, PMS_Object_Counter maket, OnSavingChanges MethodToRefreshObjCounters, OnSavingChanges MethodToRefreshObjJobsPeriods)
        {
            InitializeComponent();
            NewCounter = null;
            CurrentObj = obj;

            RefreshObjCounters = MethodToRefreshObjCounters;
            RefreshObjJobsPeriods = MethodToRefreshObjJobsPeriods;

            if (maket != null)
            {
                CurrentMaket = maket;
                Action = ActionMode.Edit;
            }
            else
                Action = ActionMode.Add;
            // Setting this fires the property callback. LoadCounter returns early at that point,
            // because SelectCounterType is still null.
            IsHideLinkedCounters = ModuleSettings.UserSettings.HideLinkedCounters;
            
        }
        #region Commands init
        /// <summary>
        /// Binds the Select command on BtnPanel. Its CanExecute enables it only when a link and a
        /// chosen counter id both exist.
        /// </summary>
        private void InitializeCommands()
        {
            //AddCommands
            CommandBinding cmdSelect = new CommandBinding(MenuCommands.Select);
            cmdSelect.Executed += cmdSelect_Executed;
            cmdSelect.CanExecute += cmdSelect_CanExecute;
            BtnPanel.CommandBindings.Add(cmdSelect);
        }
        private void ClearCommands()
        {
            BtnPanel.CommandBindings.Clear();
        }
        #endregion
        #region Form Events
        /// <summary>
        /// Kept for the whole life of the window. Once the replace question has been asked, its
        /// answer applies to every later child update, including updates from later selections.
        /// </summary>
        private bool changeCounterInChildMaket = true;
        private bool needQuest = true;
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();
            if (CurrentObj == null)
            {
                Close();
            }
            else if (Action == ActionMode.Add)
            {
                // Add mode needs the counter types for the object. A null result closes the window
                // before any link is created.
                CounterTypeList = CounterManager.GetCounterTypesForObj(CurrentObj);
                if (CounterTypeList == null)
                {
                    Close();
                    return;
                }
                CreateNewMaket();
            }
            else
            {
                if (!ReloadMaket())
                {
                    Close();
                    return;
                }
                // In Edit mode, setting the type fires its callback, and that loads the counters
                // of this type.
                SelectCounterType = CurrentMaket.CounterType;
            }
        }
        private void SelectCountersForm_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }
        /// <summary>
        /// The path for an existing counter, reached by the Select command or a double-click. The
        /// add-counter panel is not validated on this path.
        /// </summary>
        private void SelectExistedCounter()
        {
            switch (Action)
            {
                case ActionMode.Add:
                    if (AddRefCounterToObj(false))
                    {
                        if (RefreshObjCounters != null)
                            RefreshObjCounters();
                        Close();
                    }
                    break;
                case ActionMode.Edit:
                    bool WasSaved;
                    // The refresh callbacks run only if Save reported a change. The window closes
                    // whenever SaveRefCounterToObj returns true, even when nothing was saved.
                    if (SaveRefCounterToObj(false, out WasSaved))
                    {
                        if (WasSaved && RefreshObjCounters != null)
                            RefreshObjCounters();
                        if (WasSaved && RefreshObjJobsPeriods != null)
                            RefreshObjJobsPeriods();
                        Close();
                    }
                    break;
            }
        }
        private void SelectNewCounter()
        {
            // Attaches the new counter to the link before it is added or saved.
            CurrentMaket.Counter = NewCounter;
            switch (Action)
            {
                case ActionMode.Add:
                    if (AddRefCounterToObj(true, NewCounter))
                    {
                        if (RefreshObjCounters != null)
                            RefreshObjCounters();
                        Close();
                    }
                    break;
                case ActionMode.Edit:
                    bool WasSaved;
                    // On this path only RefreshObjCounters is called after a save;
                    // RefreshObjJobsPeriods is not invoked.
                    if (SaveRefCounterToObj(true, out WasSaved))
                    {
                        if (WasSaved && RefreshObjCounters != null)
                            RefreshObjCounters();
                        Close();
                    }
                    break;
            }
        }
        /// <summary>
        /// Validates AddingCounterPanel only when asked. With a new counter, the link takes that
        /// counter and its type. Otherwise the type comes from SelectCounterType, when set, and the
        /// counter id comes from SelectedCounterId. Exceptions are shown and give false.
        /// </summary>
        private bool AddRefCounterToObj(bool NeedValidate, PMS_Counter withNewCounter = null)
        {
            if (NeedValidate && ValidateHelper.HasErrors(AddingCounterPanel))
                return false;
            if (withNewCounter != null)
            {
                CurrentMaket.IdCounterType = NewCounter.IdType;
                CurrentMaket.Counter = withNewCounter;
            }
            else
            {
                if (SelectCounterType != null)
                    CurrentMaket.IdCounterType = SelectCounterType.Id;

                CurrentMaket.IdCounter = SelectedCounterId;
            }
            try
            {
                CurrentMaket.Add();
                // Child propagation runs only after the link was added without an exception.
                if (IsChangeForChildObj)
                    ChangeRefCounterForChildObject(CurrentObj, CurrentMaket.IdCounter);
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(BaseType.Add, ex);
            }
            return false;

        }
        /// <summary>
        /// Saves only when the chosen id differs from the link's id or no id is chosen. For
        /// example, a link on 5 with 5 chosen skips the save and returns true with WasSaved false.
        /// Choosing 7 sets the id to 7 and saves. With nothing chosen, the id is kept and the link
        /// is still saved.
        /// </summary>
        private bool SaveRefCounterToObj(bool NeedValidate, out bool WasSaved)
        {
            WasSaved = false;
            if (NeedValidate && ValidateHelper.HasErrors(AddingCounterPanel))
                return false;
            try
            {
                if ((CurrentMaket.IdCounter != SelectedCounterId) ||
                     (!SelectedCounterId.HasValue))
                {
                    if (SelectedCounterId.HasValue)
                        CurrentMaket.IdCounter = SelectedCounterId;
                    PMSModuleManager.UpdateChangeInfo(CurrentMaket);
                    WasSaved = CurrentMaket.Save();
                }
                // Child propagation runs whether or not a save happened.
                if (IsChangeForChildObj)
                    ChangeRefCounterForChildObject(CurrentObj, CurrentMaket.IdCounter);
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(BaseType.Save, ex);
            }
            return false;
        }
        #endregion
        #region Children Object
        /// <summary>
        /// Walks ObjectChildren depth-first and recurses into every child, whether or not that
        /// child was updated. A child's link for the same counter type is changed only if it is in
        /// the Normal or NormalOnlyEdit state and its counter is null or differs from
        /// SelectedCounterId.
        /// </summary>
        private void ChangeRefCounterForChildObject(PMS_Object Obj, int? idCounter)
        {
            foreach (PMS_Object ChildObj in Obj.ObjectChildren)
            {
                PMS_Object_Counter ChildObjCounter =
                    PMS_Object_Counter.GetByCounterTypeForObject(CurrentMaket.IdCounterType, ChildObj.Id, true);
                if ((ChildObjCounter != null) &&
                    (ChildObjCounter.ChangeInfo.State == DBServices.UsualEntity.EntityState.NormalOnlyEdit ||
                    ChildObjCounter.ChangeInfo.State == DBServices.UsualEntity.EntityState.Normal)) 
                {
                    if (ChildObjCounter.IdCounter != SelectedCounterId ||
                        ChildObjCounter.IdCounter == null)
                    {
                        // The question is asked once, when the first existing counter would be
                        // replaced. Children with a null counter are updated without asking,
                        // unless an earlier answer was No.
                        if (ChildObjCounter.IdCounter != null && needQuest)
                        {
                            changeCounterInChildMaket = UIMessager.Services.Message.MsgConfirm.Show(String.Format(Properties.ResourcesMsg.mConfirmReplaceCounters)) == MessageBoxResult.Yes;
                            needQuest = false;
                        }
                            
                        if (changeCounterInChildMaket)
                        {
                            // Reloads the child's link by Id, then copies the counter id, the
                            // counter object and the type from the parent link.
                            ChildObjCounter = new PMS_Object_Counter(ChildObjCounter.Id);
                            ChildObjCounter.IdCounter = idCounter;
                            ChildObjCounter.Counter = CurrentMaket.Counter;
                            ChildObjCounter.IdCounterType = CurrentMaket.IdCounterType;
                            // A failure on one child is shown, and the walk moves on to the
                            // remaining children.
                            try
                            {
                                PMSModuleManager.UpdateChangeInfo(ChildObjCounter);
                                ChildObjCounter.Save();
                            }
                            catch (UserMsgException ex)
                            {
                                ex.Show();
                            }
                            catch (Exception ex)
                            {
                                (new UserMsg()).Show(BaseType.Save, ex);
                            }
                        }
                    }
                }
                ChangeRefCounterForChildObject(ChildObj, idCounter);
            }
        }
        #endregion
        #region BtnEvents
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }        
        private void BtnAddCounter_Click(object sender, RoutedEventArgs e)
        {
            // A fresh counter is created every time the popup opens, so earlier input in the popup
            // is thrown away.
            CreateNewCounter();
            popupForAddCounter.IsOpen = true;
            txtCounterName.Focus();
        }
        private void cmdSelect_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SelectExistedCounter();
        }
        private void CounterList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SelectExistedCounter();
        }
        private void BtnSelectAddCounter_Click(object sender, RoutedEventArgs e)
        {
            SelectNewCounter();
        }
        private void BtnCancelAddCounter_Click(object sender, RoutedEventArgs e)
        {
            popupForAddCounter.IsOpen = false;
        }
        #endregion
        #region Else Events
        private void cmbCounterTypesForAdd_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetDefaultCounterName();
        }
        private void cmdSelect_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Both a link and a chosen counter id are required, and that is the same condition
            // SelectExistedCounter relies on.
            e.CanExecute = (CurrentMaket != null) && (SelectedCounterId != null);
        }
        #endregion

        /// <summary>
        /// Reloads the candidates using the current hide-linked setting.
        /// </summary>
        private static void SelectCounterTypeProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((SelectCounterForObjForm)obj).LoadCounter(((SelectCounterForObjForm)obj).IsHideLinkedCounters);
        }
        /// <summary>
        /// Reloads the list first and then stores the choice in the user settings, so it carries
        /// over to the next time the window opens.
        /// </summary>
        private static void IsHideLinkedCountersProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((SelectCounterForObjForm)obj).LoadCounter(((SelectCounterForObjForm)obj).IsHideLinkedCounters);
            ModuleSettings.UserSettings.HideLinkedCounters = ((SelectCounterForObjForm)obj).IsHideLinkedCounters;
        }
        
        /// <summary>
        /// Action defaults to None until the constructor sets it. Only SelectCounterType and
        /// IsHideLinkedCounters carry change callbacks.
        /// </summary>
        static SelectCounterForObjForm()
        {
            FrameworkPropertyMetadata ActionPropertyMetadata = new FrameworkPropertyMetadata(ActionMode.None);
            ActionProperty = DependencyProperty.Register("Action",
                typeof(ActionMode), typeof(SelectCounterForObjForm), ActionPropertyMetadata);

            FrameworkPropertyMetadata SelectCounterTypePropertyMetadata = new FrameworkPropertyMetadata(null,
                new PropertyChangedCallback(SelectCounterTypeProperty_OnChanged));
            SelectCounterTypeProperty = DependencyProperty.Register("SelectCounterType",
                typeof(PMS_CounterType), typeof(SelectCounterForObjForm), SelectCounterTypePropertyMetadata);

            FrameworkPropertyMetadata SelectedCounterIdPropertyMetadata = new FrameworkPropertyMetadata(null);
            SelectedCounterIdProperty = DependencyProperty.Register("SelectedCounterId",
                typeof(int?), typeof(SelectCounterForObjForm), SelectedCounterIdPropertyMetadata);

            FrameworkPropertyMetadata IsChangeForChildObjPropertyMetadata = new FrameworkPropertyMetadata(false);
            IsChangeForChildObjProperty = DependencyProperty.Register("IsChangeForChildObj",
                typeof(bool), typeof(SelectCounterForObjForm), IsChangeForChildObjPropertyMetadata);

            FrameworkPropertyMetadata IsHideLinkedCountersPropertyMetadata = new FrameworkPropertyMetadata(false, 
                new PropertyChangedCallback(IsHideLinkedCountersProperty_OnChanged));
            IsHideLinkedCountersProperty = DependencyProperty.Register("IsHideLinkedCounters",
                typeof(bool), typeof(SelectCounterForObjForm), IsHideLinkedCountersPropertyMetadata);
        }
    }
}
