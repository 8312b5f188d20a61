/*
 * Lists spare manufacturer catalogs and drives add, edit, delete and change-info actions on the
 * selected one. The catalogs come from SpareManufacturerCatalogService and are wrapped in a
 * ListCollectionView whose current item is the selection. Each change of selection refreshes the
 * Edit and Delete enabled state and passes the selected catalog to a companion modify view model.
 * That modify view model also receives the list-refresh method, so it can reload the list after
 * saving.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.Properties;
using PMSModule.UI.Directories;
using PMSModule.ViewModels.Services.Directories;
using System.Windows.Data;
using UIMessager.Services;
using Message = UIMessager.Services.Message;

namespace PMSModule.ViewModels.Directories
{
    internal class SpareManufacturerCatalogsViewModel : NotificationObject
    {
        public DelegateCommand AddNewCommand { get; private set; }
        public DelegateCommand EditCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand ShowChageInfoPopupCommand { get; set; }
        private SpareManufacturerCatalogModifyViewModel _SpareManufacturerCatalogModifyVM;
        public SpareManufacturerCatalogModifyViewModel SpareManufacturerCatalogModifyVM
        {
            get { return _SpareManufacturerCatalogModifyVM; }
            private set
            {
                _SpareManufacturerCatalogModifyVM = value;
                RaisePropertyChanged(() => SpareManufacturerCatalogModifyVM);
            }
        }

        private ListCollectionView _SpareManufacturerCatalogsList;
        public ListCollectionView SpareManufacturerCatalogsList
        {
            get { return _SpareManufacturerCatalogsList; }
            private set
            {
                _SpareManufacturerCatalogsList = value;
                RaisePropertyChanged(() => SpareManufacturerCatalogsList);
            }
        }

        /// <summary>
        /// Null when no list exists yet, nothing is selected, or the current item is not a
        /// UI_SpareManufacturerCatalog; Edit and Delete are disabled in that case.
        /// </summary>
        private UI_SpareManufacturerCatalog CurrentSpareManufacturerCatalog { get { return SpareManufacturerCatalogsList?.CurrentItem as UI_SpareManufacturerCatalog; } }

        private bool _ShowChangeInfoPopup;
        public bool ShowChangeInfoPopup
        {
            get { return _ShowChangeInfoPopup; }
            set { _ShowChangeInfoPopup = value; RaisePropertyChanged(() => ShowChangeInfoPopup); }
        }


        public SpareManufacturerCatalogsViewModel()
        {
            AddNewCommand = new DelegateCommand(OnAddNew);
            EditCommand = new DelegateCommand(OnEdit, () => CurrentSpareManufacturerCatalog != null);
            DeleteCommand = new DelegateCommand(OnDelete, () => CurrentSpareManufacturerCatalog != null);
            ShowChageInfoPopupCommand = new DelegateCommand(OnShowChageInfoPopup);
            // Created before the first load, because loading calls into this view model to push
            // the initial selection; it gets the refresh method as a callback.
            SpareManufacturerCatalogModifyVM = new SpareManufacturerCatalogModifyViewModel(SpareManufacturerCatalogsList_Initialize);
            SpareManufacturerCatalogsList_Initialize();
        }

        #region SpareManufacturerCatalogsList Methods
        /// <summary>
        /// Replaces the whole view with fresh data from the service rather than updating the old
        /// one. A caller may pass the catalog to select; otherwise the previous selection is kept.
        /// </summary>
        private void SpareManufacturerCatalogsList_Initialize(UI_SpareManufacturerCatalog cat = null)
        {
            // Captured before the view is replaced, since CurrentSpareManufacturerCatalog reads
            // from the view and would then point at the new list.
            var i = cat ?? CurrentSpareManufacturerCatalog;
            var All = new SpareManufacturerCatalogService().GetAll();
            SpareManufacturerCatalogsList = new ListCollectionView(All);
            if (i != null) SpareManufacturerCatalogsList.MoveCurrentTo(i);
            // Called by hand because the new view was built and positioned before the handler
            // below was attached, so no CurrentChanged event reached this class for that position.
            SpareManufacturerCatalogsList_CurrentChanged(SpareManufacturerCatalogsList, null);
            // Each reload makes a new view object, so the handler has to be attached again to that
            // view.
            SpareManufacturerCatalogsList.CurrentChanged += SpareManufacturerCatalogsList_CurrentChanged;
        }

        private void SpareManufacturerCatalogsList_CurrentChanged(object sender, System.EventArgs e)
        {
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            SpareManufacturerCatalogModifyVM.SpareManufacturerCatalog_CurrentChanged(CurrentSpareManufacturerCatalog);
        }
        #endregion

        #region Commands Implementation
        private void OnAddNew()
        {
            SpareManufacturerCatalogModifyVM.Initialize_ActionAdd();
        }

        private void OnEdit()
        {
            SpareManufacturerCatalogModifyVM.Initialize_ActionEdit();
        }

        private void OnDelete()
        {
            if (CurrentSpareManufacturerCatalog == null) return;
            // Stops without deleting if the user answers No.
            if (Message.MsgConfirm.Show(ResourcesMsg.mConfirmDelRequisitionManCatalog) == System.Windows.MessageBoxResult.No) return;
            // The list reloads only when the service reports success, and the previous selection
            // is kept if that item is still there.
            if (new SpareManufacturerCatalogService().DeleteOrSetUnactive(CurrentSpareManufacturerCatalog))
                SpareManufacturerCatalogsList_Initialize();
        }
        private void OnShowChageInfoPopup()
        {
            // The popup opens only when a catalog is selected and its change info loads
            // successfully; the bound view is expected to set the flag back to false.
            if (CurrentSpareManufacturerCatalog != null && new SpareManufacturerCatalogService().LoadChangeInfo(CurrentSpareManufacturerCatalog))
                ShowChangeInfoPopup = true;
        }
        #endregion
    }
}
