/*
 * Drives one inspection window, for either a new inspection or a saved one, and switches it
 * between a read-only view panel and a full or limited edit panel. Child view models for the view,
 * edit, observation list and attached files are created here and given callbacks into this class.
 * A save in an edit panel comes back through Reload or ReloadWithObservationChange, and a change
 * in the observation list comes back through UpdateObservationCount. Each of those paths updates
 * SourceInspection and then hands it to the caller's onCommitChanges callback.
 * CanEditInspectionElements true means view mode; false means an edit panel is shown.
 */
using System;

using MVVMHelper.WindowExtension;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;
using System.Windows;

using HSEQModule.UI;
using HSEQModule.Properties;
using UIMessager.Services;
using Message = UIMessager.Services.Message;
using HSEQModule.ViewModels.Services;

namespace HSEQModule.ViewModels.Inspections
{
    internal class InspectionViewModel : NotificationObject
    {
        #region fieldNProp
        /// <summary>
        /// Caller's callback, invoked with the current inspection after each saved change; it may
        /// be null, so every call here is guarded.
        /// </summary>
        private Action<UI_Inspection> _OnCommitChanges;

        public DelegateCommand CloseInspectionCommand { get; private set; }

        protected UI_Inspection _SourceInspection;
        public UI_Inspection SourceInspection
        {
            get => _SourceInspection;
            set
            {
                _SourceInspection = value;
                // Every property computed from the inspection is re-raised, or bound panels and
                // buttons would keep the previous inspection's state.
                RaisePropertyChanged(() => SourceInspection);
                RaisePropertyChanged(() => CanShowFullEditPanel);
                RaisePropertyChanged(() => CanShowLimitEditPanel);
                RaisePropertyChanged(() => ReadyForExportVM);
                RaisePropertyChanged(() => CanCloseInspection);
            }
        }

        public bool ReadyForExportVM
        {
            get => (SourceInspection != null) && SourceInspection.InspectionState == UI_InspectionState.ReadyForExport;
            // The new state is saved first, and the local inspection changes only when that save
            // succeeds, so a failed save leaves everything as it was. The file list is then
            // rebuilt because CreateFileListVM picks its flags from the inspection state, and the
            // view and observation panels re-evaluate their visibility.
            set
            {
                if (new InspectionService().SaveReadyForExportOrEditInspectionState(SourceInspection, value))
                {
                    if (value)
                        SourceInspection.SetInspectionState_ReadyForExport();
                    else
                        SourceInspection.SetInspectionState_Editing();

                    CreateFileListVM();
                    FileListManagedVM.FileList_Initialize();

                    InspectionOnlyViewVM.UpdateVisibility();
                    ObservationListPanelVM.UpdateVisibility();

                    RaisePropertyChanged(() => ReadyForExportVM);

                    _OnCommitChanges?.Invoke(SourceInspection);
                }
            }
        }

        /// <summary>
        /// Passed unchanged to the observation, view and edit panels this class creates.
        /// </summary>
        public bool IsForFleet { get; private set; }

        private bool _IsCloseView;
        public bool IsCloseView
        {
            get => _IsCloseView;
            set
            {
                _IsCloseView = value;
                RaisePropertyChanged(() => IsCloseView);
            }
        }

        private bool _CanEditInspectionElements;
        /// <summary>
        /// Both edit-panel flags below depend on this value, so they are re-raised with it.
        /// </summary>
        public bool CanEditInspectionElements
        {
            get => _CanEditInspectionElements;
            set
            {
                _CanEditInspectionElements = value;
                RaisePropertyChanged(() => CanEditInspectionElements);

                RaisePropertyChanged(() => CanShowFullEditPanel);
                RaisePropertyChanged(() => CanShowLimitEditPanel);
            }
        }

        /// <summary>
        /// With CanEditInspectionElements false, exactly one of this and CanShowLimitEditPanel is
        /// true: the full panel for the company module, a new inspection or a state of Edit, the
        /// limited panel otherwise. In view mode both are false. For example, outside the company
        /// module with a state of ReadyForExport, only the limited panel applies.
        /// </summary>
        public bool CanShowFullEditPanel
        { 
            get => (IsCompanyModule || (SourceInspection == null) || (SourceInspection != null && SourceInspection.InspectionState == UI_InspectionState.Edit)) && !CanEditInspectionElements;
        }

        public bool CanShowLimitEditPanel
        { 
            get => !IsCompanyModule && (SourceInspection != null) && (SourceInspection.InspectionState != UI_InspectionState.Edit) && !CanEditInspectionElements;
        }

        private int _ObservationCount;
        public int ObservationCount
        {
            get => _ObservationCount;
            set
            {
                _ObservationCount = value;
                RaisePropertyChanged(() => ObservationCount);
            }
        }

        private int _ClosedObservationCount;
        public int ClosedObservationCount
        {
            get => _ClosedObservationCount;
            set
            {
                _ClosedObservationCount = value;
                RaisePropertyChanged(() => ClosedObservationCount);
            }
        }

        private ObservationListPanelForModifyViewModel _ObservationListPanelVM;
        public ObservationListPanelForModifyViewModel ObservationListPanelVM
        {
            get => _ObservationListPanelVM;
            set
            {
                _ObservationListPanelVM = value;
                RaisePropertyChanged(() => ObservationListPanelVM);
            }
        }

        private InspectionFullModifyViewModel _InspectionFullModifyVM;
        public InspectionFullModifyViewModel InspectionFullModifyVM
        {
            get => _InspectionFullModifyVM;
            set
            {
                _InspectionFullModifyVM = value;
                RaisePropertyChanged(() => InspectionFullModifyVM);
            }
        }

        private InspectionLimitModifyViewModel _InspectionLimitModifyVM;
        public InspectionLimitModifyViewModel InspectionLimitModifyVM
        {
            get => _InspectionLimitModifyVM;
            set
            {
                _InspectionLimitModifyVM = value;
                RaisePropertyChanged(() => InspectionLimitModifyVM);
            }
        }

        private InspectionOnlyViewViewModel _InspectionOnlyViewVM;
        public InspectionOnlyViewViewModel InspectionOnlyViewVM
        {
            get => _InspectionOnlyViewVM;
            set
            {
                _InspectionOnlyViewVM = value;
                RaisePropertyChanged(() => InspectionOnlyViewVM);
            }
        }

        private InspectionFileListViewModel _FileListManagedVM;
        public InspectionFileListViewModel FileListManagedVM
        {
            get => _FileListManagedVM;
            set
            {
                _FileListManagedVM = value;
                RaisePropertyChanged(() => FileListManagedVM);
            }
        }

        public ClosingWindowEventHandler OnClosingWindow { get; private set; }
        /// <summary>
        /// Cleared by CloseView so that Do_OnClosingWindow skips the edit panel's
        /// ComplateActionIfInspectionChanged check.
        /// </summary>
        private bool _NeedDoSometihingOnWindowClosing { get; set; }
        #endregion

        #region properties
        public bool IsCompanyModule => (BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Company);

        /// <summary>
        /// In the company module an inspection with no observations can be closed; in any module,
        /// one whose state is ObservationsClosed can. With no inspection this is false.
        /// </summary>
        public bool CanCloseInspection => SourceInspection != null && ((IsCompanyModule && ObservationCount == 0) || SourceInspection.InspectionState == UI_InspectionState.ObservationsClosed);
        #endregion


        #region constructor
        /// <summary>
        /// There is no SourceInspection yet, so the observation panel starts empty and no file list
        /// is built until the first save reaches Reload.
        /// </summary>
        public InspectionViewModel(bool isForFleet, Action<UI_Inspection> onCommitChanges) // for new Inspection
        {
            IsForFleet = isForFleet;
            
            _NeedDoSometihingOnWindowClosing = true;
            CanEditInspectionElements = false;
            _OnCommitChanges = onCommitChanges;

            CloseInspectionCommand = new DelegateCommand(OnCloseInspectionCommand);

            ObservationCount = 0;
            ClosedObservationCount = 0;
            ObservationListPanelVM = new ObservationListPanelForModifyViewModel
                                                    (
                                                        inspection: null,
                                                        isForFleet: IsForFleet,
                                                        updateObservationCount: UpdateObservationCount
                                                    );

            SetInspectionForEdit();
            InitializeViewModel();
        }

        /// <summary>
        /// SourceInspection is set before the file list is created because CreateFileListVM reads
        /// its state; the counts come from the inspection until the observation panel reports fresh
        /// ones.
        /// </summary>
        public InspectionViewModel(bool isForFleet, UI_Inspection inspection, Action<UI_Inspection> onCommitChanges) // for existing Inspection
        {
            IsForFleet = isForFleet;

            _NeedDoSometihingOnWindowClosing = true;
            SourceInspection = inspection;
            CanEditInspectionElements = true;
            _OnCommitChanges = onCommitChanges;

            CloseInspectionCommand = new DelegateCommand(OnCloseInspectionCommand);

            ObservationCount = inspection.ObservationCount;
            ClosedObservationCount = inspection.ClosedObservationCount;
            ObservationListPanelVM = new ObservationListPanelForModifyViewModel
                                                    (
                                                        inspection: SourceInspection,
                                                        isForFleet: IsForFleet,
                                                        updateObservationCount: UpdateObservationCount
                                                    );
            CreateFileListVM();
            FileListManagedVM.FileList_Initialize();

            SetInspectionForView();
            InitializeViewModel();
        }

        protected virtual void InitializeViewModel()
        {
            // Runs last in both constructors and is virtual, so an override runs after all panels
            // exist.
            OnClosingWindow = OnClosingWindow += Do_OnClosingWindow;
        }
        #endregion


        #region methods

        /// <summary>
        /// CanEditInspectionElements is cleared first because both panel flags are forced false
        /// while it is true, which would always route to the limited panel. A saved full edit
        /// returns through ReloadWithObservationChange, a limited edit through Reload; cancelling
        /// either returns to view mode.
        /// </summary>
        public void SetInspectionForEdit()
        {
            CanEditInspectionElements = false;
            // With no inspection the full panel is built in add mode, and cancelling the add
            // closes the window through CloseView.
            if (SourceInspection != null)
                if (CanShowFullEditPanel)
                    InspectionFullModifyVM = new InspectionFullModifyViewModel
                                                    (
                                                        inspection: SourceInspection,
                                                        observationCount: ObservationCount,
                                                        closedObservationCount: ClosedObservationCount,
                                                        isForFleet: IsForFleet,
                                                        onCancelEdit: SetInspectionForView,
                                                        OnModifyCommandExecuted: ReloadWithObservationChange
                                                    );
                else
                    InspectionLimitModifyVM = new InspectionLimitModifyViewModel
                                                    (
                                                        inspection: SourceInspection,
                                                        observationCount: ObservationCount,
                                                        closedObservationCount: ClosedObservationCount,
                                                        isForFleet: IsForFleet,
                                                        onCancelEdit: SetInspectionForView,
                                                        OnModifyCommandExecute: Reload
                                                    );
            else
                InspectionFullModifyVM = new InspectionFullModifyViewModel
                                                (
                                                    isForFleet: IsForFleet,
                                                    onCancelAdd: CloseView,
                                                    OnModifyCommandExecuted: ReloadWithObservationChange
                                                );
        }

        /// <summary>
        /// A fresh read-only panel is built with the current inspection and counts; its edit
        /// request calls back into SetInspectionForEdit.
        /// </summary>
        public void SetInspectionForView()
        {
            CanEditInspectionElements = true;

            InspectionOnlyViewVM = new InspectionOnlyViewViewModel
                                            (
                                                inspection: SourceInspection,
                                                observationCount: ObservationCount,
                                                closedObservationCount: ClosedObservationCount,
                                                isForFleet: IsForFleet,
                                                setInspectionForEdit: SetInspectionForEdit
                                            ); 
        }

        /// <summary>
        /// Assigning SourceInspection re-raises every state-dependent flag. The file list is
        /// created here on the first save of a new inspection, then refreshed before switching to
        /// view mode and notifying the caller.
        /// </summary>
        public void Reload(UI_Inspection inspection)
        {
            SourceInspection = inspection;

            if (FileListManagedVM == null)
                CreateFileListVM();
            FileListManagedVM.FileList_Initialize();

            SetInspectionForView();

            if (_OnCommitChanges != null)
                _OnCommitChanges(SourceInspection);
        }

        /// <summary>
        /// After Reload, the observation panel is pointed at the new inspection object and may
        /// offer to copy a changed perform-to date or notification onto its observations. The
        /// caller's callback runs twice: inside Reload and again here.
        /// </summary>
        public void ReloadWithObservationChange(UI_Inspection inspection, bool isPerformToDateChanged, bool isNotificationChanged)
        {
            Reload(inspection);

            ObservationListPanelVM.Inspection = SourceInspection;
            ObservationListPanelVM.SetDataFromInspection(isPerformToDateChanged, isNotificationChanged);
            ObservationListPanelVM.UpdateVisibility();

            if (_OnCommitChanges != null)
                _OnCommitChanges(SourceInspection);
        }

        /// <summary>
        /// Callback from the observation panel after its list reloads. For example, 5 observations
        /// with 2 closed set the counts to 5 and 2, which go to the view panel and whichever edit
        /// panels exist. DefineInspectionState then receives the inspection with the counts and
        /// approved flag, and CanCloseInspection is re-raised afterwards.
        /// </summary>
        public void UpdateObservationCount(int observationCount, int closedObservationCount, bool hasApprovedObservations)
        {
            ObservationCount = observationCount;
            ClosedObservationCount = closedObservationCount;

            InspectionOnlyViewVM.UpdateObservationCount(ObservationCount, ClosedObservationCount);

            if (InspectionFullModifyVM != null)
                InspectionFullModifyVM.UpdateObservationCount(ObservationCount, ClosedObservationCount);

            if (InspectionLimitModifyVM != null)
                InspectionLimitModifyVM.UpdateObservationCount(ObservationCount, ClosedObservationCount);

            InspectionService.DefineInspectionState(SourceInspection, observationCount, closedObservationCount, hasApprovedObservations);

            RaisePropertyChanged(() => CanCloseInspection);
            if (_OnCommitChanges != null)
                _OnCommitChanges(SourceInspection);
        }

        /// <summary>
        /// Used both when cancelling a new inspection and after closing one; the flag is cleared
        /// before IsCloseView is raised, so Do_OnClosingWindow returns true at once.
        /// </summary>
        public void CloseView()
        {
            _NeedDoSometihingOnWindowClosing = false;
            IsCloseView = true;
        }

        /// <summary>
        /// Returns true without checks in view mode or after CloseView. In edit mode it defers to
        /// the panel shown: the full panel when it exists and CanShowFullEditPanel holds, else the
        /// limited panel if one exists; with neither, true.
        /// </summary>
        public bool Do_OnClosingWindow()
        {
            if (CanEditInspectionElements == false && _NeedDoSometihingOnWindowClosing)
            {
                if (InspectionFullModifyVM != null && CanShowFullEditPanel) 
                    return InspectionFullModifyVM.ComplateActionIfInspectionChanged();
                else if (InspectionLimitModifyVM != null)
                    return InspectionLimitModifyVM.ComplateActionIfInspectionChanged();
            }
            return true;
        }

        /// <summary>
        /// Outside the company module, an inspection past the Edit state gets a file list with its
        /// last two flags false; otherwise all three are true. SourceInspection must not be null
        /// here.
        /// </summary>
        private void CreateFileListVM()
        {
            if (!IsCompanyModule && SourceInspection.InspectionState != UI_InspectionState.Edit)
                FileListManagedVM = new InspectionFileListViewModel(SourceInspection, true, false, false);
            else
                FileListManagedVM = new InspectionFileListViewModel(SourceInspection, true, true, true);
        }
        
        /// <summary>
        /// Answering No returns at once. Only a successful save closes the window, notifies the
        /// caller and shows the message; a failed save leaves the window open.
        /// </summary>
        private void OnCloseInspectionCommand()
        {
            if (UIMessager.Services.Message.MsgConfirm.Show(ResourcesMsg.mConfirmCloseInspection) == MessageBoxResult.No)
                return;

            if (new InspectionService().SaveClosedInspectionState(SourceInspection))
            {
                CloseView();
                if (_OnCommitChanges != null)
                    _OnCommitChanges(SourceInspection);
                Message.MsgInformation.Show(ResourcesMsg.mInspectionClosed);
            }
        }
        #endregion
    }
}
