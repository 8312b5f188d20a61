/*
 * Base for the observation list panels of an inspection: loads its observations into a sorted
 * ListCollectionView, tracks the selected one and exposes a view command enabled only while an
 * observation is selected. Derived panels decide which add, edit and delete buttons show and may
 * add their own commands.
 */
using System;
using System.Windows.Data;

using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;

using HSEQModule.UI;
using HSEQModule.ViewModels.Services;
using BaseLib;

namespace HSEQModule.ViewModels.Inspections
{
    internal abstract class ObservationListPanelViewModel : NotificationObject
    {
        #region fieldNProp
        private ListCollectionView _ObservationList;
        public DelegateCommand ViewCommand { get; protected set; }
        public ListCollectionView ObservationList
        {
            get => _ObservationList;
            private set
            {
                _ObservationList = value;
                RaisePropertyChanged(() => ObservationList);
            }
        }

        protected UI_Inspection _Inspection;
        public UI_Inspection Inspection
        {
            get => _Inspection;
            set
            {
                _Inspection = value;
                RaisePropertyChanged(() => Inspection);
            }
        }
        public bool IsForFleet { get; protected set; }
        #endregion


        #region property
        public abstract bool CanViewAddButton { get; }

        public abstract bool CanViewEditButton { get; }

        public abstract bool CanViewDeleteButton { get; }

        /// <summary>
        /// Null unless the current item is a UI_Observation.
        /// </summary>
        private UI_Observation CurrentObservation => (ObservationList != null) && (ObservationList.CurrentItem is UI_Observation) ? ObservationList.CurrentItem as UI_Observation : null;
        
        /// <summary>
        /// Always true in the company module; elsewhere only for a selected observation with no
        /// ClosedDate.
        /// </summary>
        public bool IsEditingEnable => IsCompanyModule || (!IsCompanyModule && CurrentObservation != null && !CurrentObservation.ClosedDate.HasValue);

        public string CompanyComment => IsForFleet ? Properties.Resources.txtCompanyComment : Properties.Resources.txtComment;

        public bool IsCompanyModule => (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company);
        #endregion


        #region constructor
        /// <summary>
        /// Leaves all setup, including ViewCommand and the first list load, to the derived
        /// constructor.
        /// </summary>
        public ObservationListPanelViewModel()
        { }

        /// <summary>
        /// ViewCommand is created before the list loads because ObservationList_Initialize raises
        /// its CanExecuteChanged.
        /// </summary>
        public ObservationListPanelViewModel(UI_Inspection inspection, bool isForFleet)
        {
            Inspection = inspection;
            IsForFleet = isForFleet;
            
            ViewCommand = new DelegateCommand(OnView, delegate { return CurrentObservation != null; });

            ObservationList_Initialize();
        }
        #endregion


        #region methods
        /// <summary>
        /// A new view is built on each call, so the selection to restore is captured first;
        /// MoveCurrentTo selects it only if the new list holds an equal item. With no inspection
        /// the list is empty; a null service result leaves ObservationList null. The handler runs
        /// once by hand before it is attached, and sorting by number comes last.
        /// </summary>
        public void ObservationList_Initialize(UI_Observation observation = null)
        {
            UI_Observation selectedInternalObservation = observation ?? CurrentObservation;

            var iList = Inspection != null ? ObservationService.GetForInspection(Inspection.Id) : new System.Collections.Generic.List<UI_Observation>();
            ObservationList = iList != null ? new ListCollectionView(iList) : null;
            if (ObservationList == null) return;

            if (selectedInternalObservation != null)
                ObservationList.MoveCurrentTo(selectedInternalObservation);

            ObservationList_CurrentChanged(ObservationList, null);
            ObservationList.CurrentChanged += new EventHandler(ObservationList_CurrentChanged);

            SortList();
        }

        private void SortList()
        {
            ObservationList.CustomSort = new ObservationService.ObservationComparerByNumber();
            RaisePropertyChanged(() => ObservationList);
        }

        protected virtual void ObservationList_CurrentChanged(object sender, EventArgs e)
        {
            ViewCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => IsEditingEnable);
        }

        private void OnView()
        {
            ViewCreator.ObservationView_ShowForView(IsForFleet, CurrentObservation);
        }
        #endregion
    }
}
