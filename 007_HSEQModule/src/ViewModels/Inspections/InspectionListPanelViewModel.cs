/*
 * Shows a filterable list of inspections and runs the commands that act on the selected one. The
 * list comes from a delegate supplied by the caller and is wrapped in a ListCollectionView. Its
 * Filter predicate is the IsInFilter method of an InspectionFilterConditionViewModel, which calls
 * back into filter whenever its conditions change. Each change of the view's current item
 * re-evaluates the commands' can-execute state and sets NeedScrolling. Add and edit open another
 * view and pass ReloadWhenAddOrEdit as its callback, so the list is rebuilt around the saved
 * inspection. Delete and the watched flag go through InspectionService.
 */
using BaseLib;
using DBServices.UsualEntity;
using HSEQModule.Properties;
using HSEQModule.UI;
using HSEQModule.ViewModels.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using UIMessager.Services.Message;

namespace HSEQModule.ViewModels.Inspections
{
    class InspectionListPanelViewModel : NotificationObject
    {
        /// <summary>
        /// Supplies the inspections to display; if it returns null or is not given, InspectionList
        /// stays null and filter does nothing.
        /// </summary>
        public delegate List<UI_Inspection> OnGetInspectionList();
        public DelegateCommand AddNewCommand { get; private set; }
        public DelegateCommand EditCommand { get; private set; }
        public DelegateCommand ViewCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand ShowChangeInfoPopupCommand { get; private set; }
        public DelegateCommand ShowInspectionReportCommand { get; private set; }
        public DelegateCommand SetNotWatchedCommand { get; private set; }

        private OnGetInspectionList _GetInspectionList;

        private ListCollectionView _InspectionList;
        public ListCollectionView InspectionList
        {
            get { return _InspectionList; }
            private set
            {
                _InspectionList = value;
                RaisePropertyChanged(() => InspectionList);
            }
        }

        /// <summary>
        /// Null when there is no view or its current item is not a UI_Inspection; every command
        /// guard relies on this.
        /// </summary>
        private UI_Inspection CurrentInspection
        {
            get { return InspectionList == null ? null : InspectionList.CurrentItem as UI_Inspection; }
        }

        private bool _ShowChangeInfoPopup;
        public bool ShowChangeInfoPopup
        {
            get { return _ShowChangeInfoPopup; }
            set
            {
                _ShowChangeInfoPopup = value;
                RaisePropertyChanged(() => ShowChangeInfoPopup);
            }
        }

        private bool _NeedScrolling;
        /// <summary>
        /// Set to true after each current-item change and each filter pass; nothing in this class
        /// sets it back to false.
        /// </summary>
        public bool NeedScrolling
        {
            get { return _NeedScrolling; }
            set
            {
                _NeedScrolling = value;
                RaisePropertyChanged(() => NeedScrolling);
            }
        }

        private InspectionFilterConditionViewModel _CurrentSearchConditionVM;
        public InspectionFilterConditionViewModel CurrentSearchConditionVM
        {
            get { return _CurrentSearchConditionVM; }
            set
            {
                _CurrentSearchConditionVM = value;
                RaisePropertyChanged(() => CurrentSearchConditionVM);
            }
        }

        public bool IsCompanyModule { get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company; } }

        /// <summary>
        /// Passed unchanged to the filter view model and to every ViewCreator call.
        /// </summary>
        public bool IsForFleet { get; private set; }


        public bool IsHistory { get; private set; }

        public bool IsEditButtonVisible{
            get
            {
                // Если журнал истории инспекций и мы в составе судна, тогда кнопка редактирования скрыта
                return !IsHistory || !AppManager.CommonInfo.Module_IsShip;
            } 
        }


        public InspectionListPanelViewModel(bool forFleet, List<Ship> selectedShipsForFilter, OnGetInspectionList getInspectionList, bool isHistory)
        {
            IsForFleet = forFleet;
            _GetInspectionList = getInspectionList;
            IsHistory = isHistory;
            
            AddNewCommand = new DelegateCommand(OnAddNew);
            EditCommand = new DelegateCommand(OnEdit, () => CurrentInspection != null);
            ViewCommand = new DelegateCommand(OnView, () => CurrentInspection != null);
            DeleteCommand = new DelegateCommand(OnDelete, CanDelete);
            ShowInspectionReportCommand = new DelegateCommand(OnShowInspectionReport, () => CurrentInspection != null);
            ShowChangeInfoPopupCommand = new DelegateCommand(OnShowChangeInfoPopup);
            SetNotWatchedCommand = new DelegateCommand(OnSetNotWatched, () => CurrentInspection != null && !CurrentInspection.HasChanges);

            // The callback wires condition changes to filter, which reassigns the view's
            // predicate.
            CurrentSearchConditionVM = new InspectionFilterConditionViewModel(IsForFleet, selectedShipsForFilter,
                new InspectionFilterConditionViewModel.OnPropertiesConditionChanged(filter));

            // Must run after the commands are created, because initializing the list raises their
            // CanExecuteChanged.
            Reload();
        }

        /// <summary>
        /// Rebuilds the view from a fresh list and tries to keep a selection: a passed inspection
        /// takes priority, otherwise the item that was current in the previous view.
        /// </summary>
        private void InspectionList_Initialize(UI_Inspection inspection = null)
        {
            UI_Inspection tempCurrentInspection = inspection == null ? CurrentInspection : inspection;
            List<UI_Inspection> list = GetInspectionList();
            InspectionList = (list == null ? null : new ListCollectionView(list));
            if (InspectionList == null)
                return;

            if (tempCurrentInspection != null)
                InspectionList.MoveCurrentTo(tempCurrentInspection);

            // Invoked by hand because the handler is attached only afterwards, so the restored
            // position would otherwise leave the command states unrefreshed.
            InspectionList_CurrentChanged(InspectionList, null);

            InspectionList.CurrentChanged += new EventHandler(InspectionList_CurrentChanged);
        }

        private void InspectionList_CurrentChanged(object sender, EventArgs e)
        {
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            SetNotWatchedCommand.RaiseCanExecuteChanged();
            ShowInspectionReportCommand.RaiseCanExecuteChanged();
            ViewCommand.RaiseCanExecuteChanged();
            NeedScrolling = true;
        }

        internal void Reload(UI_Inspection inspection = null)
        {
            InspectionList_Initialize(inspection);
            filter();
        }

        /// <summary>
        /// Keeps a just-saved inspection visible. If the current conditions would hide it, they are
        /// cleared. Otherwise the existing filter is reapplied to the new view.
        /// </summary>
        private void ReloadWhenAddOrEdit(UI_Inspection inspection)
        {
            InspectionList_Initialize(inspection);
            if (_CurrentSearchConditionVM != null && !_CurrentSearchConditionVM.IsInFilter(inspection))
            {
                _CurrentSearchConditionVM.Clear();
            }
            else
                filter();
        }

        private List<UI_Inspection> GetInspectionList()
        {
            if (_GetInspectionList == null)
                return null;

            return _GetInspectionList();
        }

        private void filter()
        {
            if (InspectionList == null) return;
            if (CurrentSearchConditionVM != null)
                InspectionList.Filter = new Predicate<object>(CurrentSearchConditionVM.IsInFilter);
            
            NeedScrolling = true;
        }

        #region commands
        private void OnAddNew()
        {
            ViewCreator.InspectionResultsView_ShowForAdd(IsForFleet, ReloadWhenAddOrEdit);
        }

        private void OnEdit()
        {
            // Passing false only reaches the service when HasChanges is true, so opening an
            // inspection marks its changes as seen.
            SetWatchedValue(false);
            ViewCreator.InspectionResultsView_ShowForEdit(IsForFleet, CurrentInspection, ReloadWhenAddOrEdit);
        }

        private void OnView()
        {
            SetWatchedValue(false);
            ViewCreator.InspectionResultsView_ShowForView(IsForFleet, CurrentInspection);
        }

        private void OnSetNotWatched()
        {
            SetWatchedValue(true);
        }

        private void OnDelete()
        {
            MessageBoxResult res = MsgConfirm.Show(ResourcesMsg.mConfirmDelInspection);
            // Only an explicit No cancels; any other dialog result goes on to delete.
            if (res == MessageBoxResult.No) return;

            InspectionService iService = new InspectionService();
            // Reload is called only when the service reports success, and with no argument it
            // tries to keep the current item selected.
            if (iService.Delete(CurrentInspection))
                Reload();
        }

        private void OnShowChangeInfoPopup()
        {
            if (CurrentInspection != null)
            {
                InspectionService serv = new InspectionService();

                if (serv.LoadChangeInfo(CurrentInspection))
                    ShowChangeInfoPopup = true;
            }
        }

        private void OnShowInspectionReport()
        {
            if (CurrentInspection != null)
                ViewCreator.ReportInspectionView_Show(IsForFleet, CurrentInspection);
        }

        private bool CanDelete()
        {
            // In the ship module an inspection can be deleted only while in Edit state; in other
            // modules any state qualifies. A closed inspection can never be deleted.
            return CurrentInspection != null 
                && (!AppManager.CommonInfo.Module_IsShip ||  CurrentInspection.InspectionState == UI_InspectionState.Edit)                
                && (CurrentInspection.InspectionState != UI_InspectionState.InspectionClosed);
                
        }

        private void SetWatchedValue(bool value)
        {
            // With true the service is always called. With false it is called only when there are
            // unseen changes. HasChanges is updated only after the service succeeds. For example,
            // OnSetNotWatched sets HasChanges to true, which then disables SetNotWatchedCommand.
            if (value || CurrentInspection.HasChanges)
                if (new InspectionService().SetWatchedValue(CurrentInspection, value))
                {
                    CurrentInspection.HasChanges = value;
                }

            // Runs even when the service call fails or is skipped, so the button state matches the
            // current HasChanges.
            SetNotWatchedCommand.RaiseCanExecuteChanged();
        }
        #endregion
    }
}
