/*
 * Lists requisition types for a reference book screen and feeds the selection to a
 * TypeModifyViewModel. The list is rebuilt from RequisitionTypeService on construction, after a
 * successful delete, and when the modify view model calls back. TypesList_Initialize is passed to
 * it as that callback. Each rebuild pushes the current item to the modify view model and refreshes
 * the edit and delete commands. Add and edit only switch the modify view model's mode, delete asks
 * for confirmation first, and the change-info popup opens only once the service loads the info.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.Properties;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels.Services.Requisitions;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using UIMessager.Services.Message;



namespace PMSModule.ViewModels.Requisitions.ReferenceBooks
{
    internal class TypesViewModel : NotificationObject
    {
        #region Commands
        public DelegateCommand AddNewCommand { get; private set; }
        public DelegateCommand EditCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        /// <summary>
        /// Unlike the other commands, its setter is public.
        /// </summary>
        public DelegateCommand ShowChageInfoPopupCommand { get; set; }
        #endregion


        #region Properties
        private TypeModifyViewModel _TypeModifyVM;
        public TypeModifyViewModel TypeModifyVM
        {
            get { return _TypeModifyVM; }
            private set
            {
                _TypeModifyVM = value;
                RaisePropertyChanged(() => TypeModifyVM);
            }
        }

        private ListCollectionView _TypesList;
        public ListCollectionView TypesList
        {
            get { return _TypesList; }
            private set
            {
                _TypesList = value;
                RaisePropertyChanged(() => TypesList);
            }
        }
        /// <summary>
        /// Null when nothing is selected or the current item is not a UI_RequisitionType.
        /// </summary>
        private UI_RequisitionType CurrentType => TypesList?.CurrentItem as UI_RequisitionType;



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

        #endregion



        #region Constructors
        public TypesViewModel()
        {
            AddNewCommand = new DelegateCommand(OnAddNew);
            EditCommand = new DelegateCommand(OnEdit, () => CurrentType != null);
            DeleteCommand = new DelegateCommand(OnDelete, () => CurrentType != null);
            ShowChageInfoPopupCommand = new DelegateCommand(OnShowChageInfoPopup);

            // TypeModifyVM must exist before the first list build, because that build passes the
            // current item to it.
            TypeModifyVM = new TypeModifyViewModel(TypesList_Initialize);
            TypesList_Initialize();
        }
        #endregion


        /// <summary>
        /// Rebuilds the view from the service. With no argument the old current item is reselected,
        /// otherwise the given one is, matched by Equals through MoveCurrentTo.
        /// </summary>
        private void TypesList_Initialize(UI_RequisitionType type = null)
        {

            // Read before TypesList is replaced, since CurrentType reads the old view.
            UI_RequisitionType currentTypee = type == null ? CurrentType : type;

            List<UI_RequisitionType> types = new RequisitionTypeService().GetAll();
            TypesList = new ListCollectionView(types);
            if (currentTypee != null) TypesList.MoveCurrentTo(currentTypee);

            // Called by hand because the handler is attached only after the move, so the new
            // position would otherwise not reach the commands or the modify view model.
            TypesList_CurrentChanged(TypesList, null);
            TypesList.CurrentChanged += TypesList_CurrentChanged;
        }
        /// <summary>
        /// Re-evaluates the edit and delete guards and passes the selection, possibly null, on to
        /// the modify view model.
        /// </summary>
        private void TypesList_CurrentChanged(object sender, System.EventArgs e)
        {
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            TypeModifyVM.Type_CurrentChanged(CurrentType);
        }


        private void OnAddNew()
        {
            TypeModifyVM.Initialize_ActionAdd();
        }
        private void OnEdit()
        {
            TypeModifyVM.Initialize_ActionEdit();
        }
        private void OnDelete()
        {
            if (CurrentType == null) return;
            // Any answer other than No counts as consent.
            if (MsgConfirm.Show(ResourcesMsg.mConfirmDelRequisitionType) == MessageBoxResult.No) return;
            // The list is refreshed only when the service reports success.
            if (new RequisitionTypeService().DeleteOrSetUnactive(CurrentType)) TypesList_Initialize();
        }

        private void OnShowChageInfoPopup()
        {
            if (CurrentType == null) return;
            // If loading fails, the popup stays closed.
            if (!new RequisitionTypeService().LoadChangeInfo(CurrentType)) return;

            ShowChangeInfoPopup = true;
        }
    }
}
