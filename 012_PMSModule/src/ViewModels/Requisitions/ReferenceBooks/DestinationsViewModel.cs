/*
 * Holds the requisition destination reference list as a ListCollectionView and keeps a
 * DestinationModifyViewModel in step with its current item. The constructor builds the commands
 * and the modify view model, passing DestinationsList_Initialize as its callback, then loads the
 * list. Each rebuild fetches all destinations, restores a selection where it can, and reports the
 * current item to the modify view model. Edit and Delete are enabled only while an item is
 * current. Add and Edit only start the matching action on the modify view model, while Delete asks
 * for confirmation and reloads after a successful delete.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Services.Requisitions;
using UIMessager.Services.Message;
using PMSModule.Properties;

namespace PMSModule.ViewModels.Requisitions.ReferenceBooks
{
    internal class DestinationsViewModel : NotificationObject
    {
        #region AddNewCommand
        public DelegateCommand AddNewCommand { get; private set; }
        #endregion
        #region EditCommand
        public DelegateCommand EditCommand { get; private set; }
        #endregion
        #region DeleteCommand
        public DelegateCommand DeleteCommand { get; private set; }
        #endregion
        #region ShowChageInfoPopupCommand
        public DelegateCommand ShowChageInfoPopupCommand { get; set; }
        #endregion



        #region DestinationModifyVM
        DestinationModifyViewModel _DestinationModifyVM;
        public DestinationModifyViewModel DestinationModifyVM
        {
            get { return _DestinationModifyVM; }
            private set
            {
                _DestinationModifyVM = value;
                RaisePropertyChanged(() => DestinationModifyVM);
            }
        }
        #endregion

        #region DestinationsList
        ListCollectionView _DestinationsList;
        public ListCollectionView DestinationsList
        {
            get { return _DestinationsList; }
            private set
            {
                _DestinationsList = value;
                RaisePropertyChanged(() => DestinationsList);
            }
        }
        /// <summary>
        /// Null when there is no list, or when the current item is missing or is not a destination.
        /// </summary>
        private UI_RequisitionDestination CurrentDestination { get { return DestinationsList != null ? DestinationsList.CurrentItem as UI_RequisitionDestination : null; } }
        #endregion




        #region ShowChangeInfoPopup
        bool _ShowChangeInfoPopup;
        public bool ShowChangeInfoPopup
        {
            get { return _ShowChangeInfoPopup; }
            set
            {
                _ShowChangeInfoPopup = value;
                RaisePropertyChanged(() => ShowChangeInfoPopup);
            }
        }
        #endregion






        public DestinationsViewModel()
        {
            AddNewCommand = new DelegateCommand(OnAddNew);
            // These CanExecute checks are read again only when DestinationsList_CurrentChanged
            // calls RaiseCanExecuteChanged.
            EditCommand = new DelegateCommand(OnEdit, () => CurrentDestination != null);
            DeleteCommand = new DelegateCommand(OnDelete, () => CurrentDestination != null);
            ShowChageInfoPopupCommand = new DelegateCommand(OnShowChageInfoPopup);
            // Must be created before DestinationsList_Initialize runs, because that method calls
            // DestinationModifyVM.Destination_CurrentChanged.
            DestinationModifyVM = new DestinationModifyViewModel(DestinationsList_Initialize);

            DestinationsList_Initialize();
        }
        private void DestinationsList_Initialize(UI_RequisitionDestination destination = null)
        {
            // A destination that is passed in wins. Otherwise the current item of the list being
            // replaced is read here, before DestinationsList is reassigned.
            UI_RequisitionDestination select = destination == null ? CurrentDestination : destination;

            List<UI_RequisitionDestination> list = new RequisitionDestinationService().GetAll();
            DestinationsList = new ListCollectionView(list);
            // If select is not found in the new list, MoveCurrentTo leaves the view with no
            // current item. If select is null, the new view keeps its default current item, the
            // first one.
            if (select != null) DestinationsList.MoveCurrentTo(select);

            // Called by hand because the handler is subscribed only on the next line, so the
            // initial selection raises no event. This refreshes Edit and Delete and passes the
            // current item to the modify view model.
            DestinationsList_CurrentChanged(DestinationsList, null);
            // The handler is attached to the new view only. Each rebuild creates a fresh view and
            // attaches to it again.
            DestinationsList.CurrentChanged += DestinationsList_CurrentChanged;
        }

        private void DestinationsList_CurrentChanged(object sender, EventArgs e)
        {
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            DestinationModifyVM.Destination_CurrentChanged(CurrentDestination);
        }



        private void OnAddNew()
        {
            DestinationModifyVM.Initialize_ActionAdd();
        }
        private void OnEdit()
        {
            DestinationModifyVM.Initialize_ActionEdit();
        }
        private void OnDelete()
        {
            if (CurrentDestination == null) return;
            // Answering No leaves the list untouched.
            if (MsgConfirm.Show(ResourcesMsg.mConfirmDelRequisitionDestination) == System.Windows.MessageBoxResult.No) return;
            // The list is rebuilt only when the service reports success.
            if (new RequisitionDestinationService().DeleteOrSetUnactive(CurrentDestination))
                DestinationsList_Initialize();
        }
        private void OnShowChageInfoPopup()
        {
            // The popup opens only when a destination is current and the change info loaded.
            if (CurrentDestination != null && new RequisitionDestinationService().LoadChangeInfo(CurrentDestination)) ShowChangeInfoPopup = true;
        }
    }
}
