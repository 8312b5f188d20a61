using BaseLib;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using MRVModule.UI.Directories;
using MRVModule.UI.VoyageManagement;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;
using UIMessager.Services.Message;

namespace MRVModule.ViewModels.VoyageManagement
{
    /// <summary>
    /// Backs the list of periods for one voyage. The owner builds the sorted period wrappers and
    /// pushes them in through PeriodList_Initialize, which rebuilds the ListCollectionView and
    /// keeps the selection. Add and edit open modal dialogs via ViewCreator and pass them the
    /// owner's callbacks, so saving a period makes the owner call PeriodList_Initialize again.
    /// Delete goes straight to the owner's delete callback. Command availability follows the view's
    /// current item, refreshed from its CurrentChanged event.
    /// </summary>
    class VoyagePeriodListViewModel : NotificationObject
    {
        private ListCollectionView _PeriodList;
        private bool _IsShowingRequirements;

        private UI_Voyage _Voyage;
        private List<UI_Port> _PortList;

        private List<UI_FuelType> _FuelTypeList;

        public DelegateCommand AddNewCommand { get; private set; }
        public DelegateCommand EditCommand { get; private set; }
        public DelegateCommand DeleteCommand { get; private set; }

        public DelegateCommand ShowRequirementsCommand { get; private set; }
        public DelegateCommand AutoCheckMRVPeriodsCommand { get; private set; }

        public ListCollectionView PeriodList
        {
            get { return _PeriodList; }
            private set
            {
                _PeriodList = value;
                RaisePropertyChanged(() => PeriodList);
            }
        }

        /// <summary>
        /// CurrentPeriod is not raised when the selection moves; OnShowRequirements raises it
        /// explicitly.
        /// </summary>
        public VoyagePeriodWithRequirementsViewModel CurrentPeriod
        {
            get { return PeriodList != null ? PeriodList.CurrentItem as VoyagePeriodWithRequirementsViewModel : null; }
        }

        #region Column header

        /// <summary>
        /// Appends the ship's cargo unit when one is known, giving "&lt;txtCargo&gt;,
        /// &lt;unit&gt;"; with a null unit the plain resource text is used.
        /// </summary>
        public string GridColumnHeader_Cargo
        {
            get
            {
                string cargoUnit = Shared.ShipManager.GetShipUnitOfCargoAsString(Shared.Module.CurrentShip.ID);

                return cargoUnit != null ? string.Format("{0}, {1}", MRVModule.Properties.Resources.txtCargo, cargoUnit) : MRVModule.Properties.Resources.txtCargo;
            }
        }

        #endregion
        #region Check type of module

        /// <summary>
        /// Chooses which edit dialog OnEdit opens: company module gets the company editor, any
        /// other module the ship editor.
        /// </summary>
        public bool IsCompanyModule
        {
            get
            {
                return (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company);
            }
        }

        public bool IsShowingRequirements
        {
            get { return _IsShowingRequirements; }

            set
            {
                _IsShowingRequirements = value;
                RaisePropertyChanged(() => IsShowingRequirements);
            }
        }

        #endregion
        #region External actions

        private Action<UI_VoyagePeriod> _AddPeriod { get; set; }
        private Action<VoyagePeriodWithRequirementsViewModel> _DeletePeriod { get; set; }
        /// <summary>
        /// Holds the owner's reload callback; it is passed to every add and edit dialog as their
        /// commit callback.
        /// </summary>
        private Action<UI_VoyagePeriod> _RefreshPeriodListAfterSaveChanged { get; set; }

        /// <summary>
        /// The stored data and callbacks are only read later by the command handlers; commands are
        /// created here so bindings find them at once, while PeriodList stays null until
        /// PeriodList_Initialize runs.
        /// </summary>
        public VoyagePeriodListViewModel(UI_Voyage voyage, List<UI_FuelType> fuelTypeList, Action<UI_VoyagePeriod> addPeriod, Action<VoyagePeriodWithRequirementsViewModel> deletePeriod, Action<UI_VoyagePeriod> initializeVoyagePeriodList, List<UI_Port> portList)
        {
            _Voyage = voyage;
            _FuelTypeList = fuelTypeList;

            _AddPeriod = addPeriod;
            _DeletePeriod = deletePeriod;
            _RefreshPeriodListAfterSaveChanged = initializeVoyagePeriodList;
            _PortList = portList;

            Commands_Initialize();
        }

        #endregion
        #region Commands actions

        private void Commands_Initialize()
        {
            AddNewCommand = new DelegateCommand(OnAddNew);
            // Edit and Delete need a selected row, and AutoCheck needs at least one period;
            // RefreshCommandsCanExecuteProperty re-evaluates all three.
            EditCommand = new DelegateCommand(OnEdit, () => { return (PeriodList != null && PeriodList.CurrentItem != null); });
            DeleteCommand = new DelegateCommand(OnDelete, () => { return (PeriodList != null && PeriodList.CurrentItem != null); });

            ShowRequirementsCommand = new DelegateCommand(OnShowRequirements);
            AutoCheckMRVPeriodsCommand = new DelegateCommand(OnAutoCheckMRVPeriods, () => { return (PeriodList != null && PeriodList.Count > 0); });
        }

        private void RefreshCommandsCanExecuteProperty()
        {
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            AutoCheckMRVPeriodsCommand.RaiseCanExecuteChanged();
        }

        #endregion
        #region PeriodList actions

        /// <summary>
        /// A null list clears the view. Otherwise the row to reselect is taken first, either a new
        /// wrapper around the given period or the old view's current item, because replacing
        /// PeriodList discards the old view. MoveCurrentTo finds the row by item equality; a null
        /// or unmatched item leaves the view with no current row.
        /// </summary>
        public void PeriodList_Initialize(List<VoyagePeriodWithRequirementsViewModel> sortPeriodList, UI_VoyagePeriod period = null)
        {
            if (sortPeriodList == null)
                PeriodList = null;

            else
            {
                VoyagePeriodWithRequirementsViewModel currentItem = null;
                if (period != null)
                    currentItem = new VoyagePeriodWithRequirementsViewModel(period, _Voyage);

                else if (PeriodList != null)
                    currentItem = PeriodList.CurrentItem as VoyagePeriodWithRequirementsViewModel;

                PeriodList = new ListCollectionView(sortPeriodList);
                // Subscribing before MoveCurrentTo means the selection change below also refreshes
                // command availability.
                PeriodList.CurrentChanged += PeriodList_CurrentChanged;

                PeriodList.Refresh();
                PeriodList.MoveCurrentTo(currentItem);
            }
        }

        void PeriodList_CurrentChanged(object sender, EventArgs e)
        {
            RefreshCommandsCanExecuteProperty();
        }

        #endregion
        #region Action for commands

        private void OnAddNew()
        {
            // The voyage's PeriodEnd is passed as the previous period, so a new period follows the
            // voyage's current end.
            ViewCreator.VoyagePeriodForm_ShowForAdd(_Voyage, _FuelTypeList, _Voyage.PeriodEnd, _AddPeriod, _RefreshPeriodListAfterSaveChanged, _PortList);
        }

        private void OnEdit()
        {
            if (IsCompanyModule)
                ViewCreator.PeriodModifyByCompanyView_ShowForEdit((PeriodList.CurrentItem as VoyagePeriodWithRequirementsViewModel).Period, _RefreshPeriodListAfterSaveChanged);

            else
                ViewCreator.PeriodModifyByShipView_ShowForEdit((PeriodList.CurrentItem as VoyagePeriodWithRequirementsViewModel).Period, _RefreshPeriodListAfterSaveChanged, _PortList);
        }

        private void OnDelete()
        {
            // Answering No to the confirmation leaves the list untouched; removal and reload are
            // left to the owner's callback.
            if (MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelPeriodFromVoyage) == MessageBoxResult.No)
                return;

            if (_DeletePeriod != null)
                _DeletePeriod(PeriodList.CurrentItem as VoyagePeriodWithRequirementsViewModel);
        }

        private void OnShowRequirements()
        {
            IsShowingRequirements = true;
            RaisePropertyChanged(() => CurrentPeriod);
        }

        private void OnAutoCheckMRVPeriods()
        {
            // The source is the List given to PeriodList_Initialize, so the cast holds for views
            // built there.
            List<VoyagePeriodWithRequirementsViewModel> list = PeriodList.SourceCollection as List<VoyagePeriodWithRequirementsViewModel>;

            foreach (VoyagePeriodWithRequirementsViewModel item in list)
            {
                // A period is MRV when either its start or end port has the EC flag; e.g. start
                // true, end false gives true.
                bool check = item.Period.IsPortStartECForViewing || item.Period.IsPortEndECForViewing;

                // Only periods whose flag differs are written, so unchanged periods are not
                // touched.
                if (item.Period.IsMRV != check)
                    item.Period.IsMRV = check;
            }

            MsgInformation.Show(Properties.ResourcesMsg.mDefineMRVPeriodsForVoyage);
        }

        #endregion
    }
}
