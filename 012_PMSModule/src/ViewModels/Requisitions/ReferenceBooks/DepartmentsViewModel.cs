/*
 * Maintains the requisition department reference list by loading every department from
 * RequisitionDepartmentService into a ListCollectionView and tracking its current item. A
 * DepartmentModifyViewModel handles adding and editing. It receives DepartmentsList_Initialize as
 * its callback, so it can reload the list and select a given department. Each reload and each
 * selection change re-evaluates Edit and Delete and pushes the current department into the modify
 * view-model. Delete asks for confirmation and reloads only when the service reports success. The
 * change-info popup opens only after the service loads that information.
 */
using PMSModule.ViewModels.Services.Requisitions;
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;

namespace PMSModule.ViewModels.Requisitions.ReferenceBooks
{
    class DepartmentsViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        #region ===================================== Свойства и локальные переменные ====================================

        public Microsoft.Practices.Prism.Commands.DelegateCommand AddNewCommand { get; private set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand EditCommand { get; private set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand DeleteCommand { get; private set; }


        public Microsoft.Practices.Prism.Commands.DelegateCommand ShowChageInfoPopupCommand { get; set; }
        private bool _ShowChangeInfoPopup;

        private DepartmentModifyViewModel _DepartmentModifyVM;
        public DepartmentModifyViewModel DepartmentModifyVM
        {
            get { return _DepartmentModifyVM; }
            private set
            {
                _DepartmentModifyVM = value;
                RaisePropertyChanged(() => DepartmentModifyVM);
            }
        }

        private ListCollectionView _DepartmentsList;
        public ListCollectionView DepartmentsList
        {
            get { return _DepartmentsList; }
            private set
            {
                _DepartmentsList = value;
                RaisePropertyChanged(() => DepartmentsList);
            }
        }

        /// <summary>
        /// Null while the list is unset or its current item is not a department. Edit and Delete
        /// are enabled only when this is non-null.
        /// </summary>
        private UI.Requisition.UI_RequisitionDepartment CurrentDepartment { get { return DepartmentsList != null ? DepartmentsList.CurrentItem as UI.Requisition.UI_RequisitionDepartment : null; } }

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

        #region ============================================= Конструктор ============================================

        public DepartmentsViewModel()
        {
            AddNewCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(() => OnAddNew());
            // The CanExecute predicates are re-queried only when DepartmentsList_CurrentChanged
            // raises CanExecuteChanged.
            EditCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(() => OnEdit(), () => CurrentDepartment != null);
            DeleteCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(() => OnDelete(), () => CurrentDepartment != null);

            ShowChageInfoPopupCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(() => OnShowChageInfoPopup());

            // Must be created before the first list load, because DepartmentsList_CurrentChanged
            // calls into it; in the opposite order that call would throw a NullReferenceException.
            DepartmentModifyVM = new DepartmentModifyViewModel(DepartmentsList_Initialize);

            DepartmentsList_Initialize();
        }

        /// <summary>
        /// With no argument, the previous current item is re-selected; with an argument, that
        /// department is selected after the reload.
        /// </summary>
        private void DepartmentsList_Initialize(UI.Requisition.UI_RequisitionDepartment department = null)
        {
            // Read before DepartmentsList is replaced, because afterwards CurrentDepartment refers
            // to the new view.
            UI.Requisition.UI_RequisitionDepartment selItem = department == null ? CurrentDepartment : department;

            var dc = new RequisitionDepartmentService().GetAll();
            DepartmentsList = new ListCollectionView(dc);
            // Matches with the item type's equality. A freshly loaded instance is found only if
            // that type compares equal by value rather than by reference.
            if (selItem != null) DepartmentsList.MoveCurrentTo(selItem);

            // Called by hand because the handler is attached only after MoveCurrentTo. This syncs
            // the commands and the modify view-model even when no item was re-selected.
            DepartmentsList_CurrentChanged(DepartmentsList, null);

            // Attached to the new view only. The previous view is dropped together with its
            // subscription.
            DepartmentsList.CurrentChanged += DepartmentsList_CurrentChanged;
        }

        #endregion

        #region ======================================== Методы и обработчики ========================================

        private void DepartmentsList_CurrentChanged(object sender, EventArgs e)
        {
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();

            DepartmentModifyVM.Department_CurrentChanged(CurrentDepartment);
        }

        private void OnAddNew()
        {
            DepartmentModifyVM.Initialize_ActionAdd();
        }
        private void OnEdit()
        {
            DepartmentModifyVM.Initialize_ActionEdit();
        }

        private void OnDelete()
        {
            // Repeats the CanExecute guard so a direct call with no selection does nothing.
            if (CurrentDepartment == null) return;

            // Only an explicit No aborts, and any other dialog result continues to the delete.
            if (UIMessager.Services.Message.MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelRequisitionDepartment) == System.Windows.MessageBoxResult.No)
                return;

            // The service either deletes the department or marks it inactive. The list reloads
            // with no argument only when the service returns true.
            if (new RequisitionDepartmentService().DeleteOrSetUnactive(CurrentDepartment))
                DepartmentsList_Initialize();
        }

        private void OnShowChageInfoPopup()
        {
            // The && short-circuit keeps the service from being called without a department. The
            // popup opens only when LoadChangeInfo returns true.
            if (CurrentDepartment != null && new RequisitionDepartmentService().LoadChangeInfo(CurrentDepartment))
                ShowChangeInfoPopup = true;
        }

        #endregion
    }
}
