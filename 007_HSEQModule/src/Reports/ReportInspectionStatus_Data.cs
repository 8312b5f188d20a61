/*
 * Builds the bindable, filtered list of inspections or audits for a status report. The constructor
 * fixes fleet or company mode and picks the window title from it. It wraps the supplied filter
 * conditions in a new view model and hands that view model its own filter method. It then calls
 * Load, which fetches the full list from InspectionService and runs filter. Each filter run wraps
 * the fetched list in a fresh ListCollectionView with the condition view model's IsInFilter
 * predicate and assigns it to InspectionList, which raises change notification.
 */
using BaseLib.Services;
using HSEQModule.Properties;
using HSEQModule.UI;
using HSEQModule.ViewModels.Inspections;
using HSEQModule.ViewModels.Services;
using System.Collections.Generic;
using System.Windows.Data;

namespace HSEQModule.Reports
{
    class ReportInspectionStatus_Data : NotifyPropertyChanged
    {
        #region Fields
        private ListCollectionView _InspectionList;
        /// <summary>
        /// Full, unfiltered result of the last fetch; each filtered view wraps this same list.
        /// </summary>
        private List<UI_Inspection> _OriginalInspectionList;
        private InspectionFilterConditionViewModel _CurrentFilterConditionVM;
        #endregion

        #region Properties
        public ListCollectionView InspectionList
        {
            get { return _InspectionList; }
            private set
            {
                _InspectionList = value;
                RaisePropertyChanged(() => InspectionList);
            }
        }

        public string WindowName { get; set; }
        public bool IsForFleet { get; private set; }
        /// <summary>
        /// Computed on every read with no change notification; true only in fleet mode when the
        /// running module is the company type.
        /// </summary>
        public bool ShowShipColumn { get { return IsForFleet && BaseLib.AppManager.CommonInfo.Module_IsTypeCompany; } }

        public InspectionFilterConditionViewModel CurrentFilterConditionVM
        {
            get { return _CurrentFilterConditionVM; }
            set
            {
                _CurrentFilterConditionVM = value;
                RaisePropertyChanged(() => CurrentFilterConditionVM);
            }
        }
        #endregion

        #region Constructor
        public ReportInspectionStatus_Data(bool forFleet, InspectionFilterConditionViewModel filterConditionVM)
        {
            IsForFleet = forFleet;
            WindowName = (IsForFleet) ? Properties.Resources.fInspectionStatus : Properties.Resources.fAuditStatus;
            // Must be assigned before Load, so that the first filter run already finds a
            // predicate.
            CurrentFilterConditionVM = new InspectionFilterConditionViewModel(filterConditionVM, filter);

            Load();
        }
        #endregion

        #region Methods
        internal void Load()
        {
            InspectionList_Initialize();
            filter();
        }

        private void InspectionList_Initialize()
        {
            _OriginalInspectionList = (IsForFleet) ? InspectionService.GetFlotInspectionList() : InspectionService.GetCompanyInspectionList();
        }

        private void filter()
        {
            // If the fetch returned null, filter returns early and InspectionList keeps its
            // previous value, which is null on the first load.
            var tmpLCV = (_OriginalInspectionList != null) ? new ListCollectionView(_OriginalInspectionList) : null;
            if (tmpLCV == null) return;

            // With no condition view model the new view has no Filter, so every fetched inspection
            // is shown.
            if (_CurrentFilterConditionVM != null)
                tmpLCV.Filter = _CurrentFilterConditionVM.IsInFilter;

            // Assigning a new view instead of refreshing the old one makes bindings pick up both a
            // re-fetched list and changed conditions.
            InspectionList = tmpLCV;
        }
        #endregion
    }
}
