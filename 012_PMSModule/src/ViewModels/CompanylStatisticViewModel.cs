/*
 * Holds company-level dashboard counters and fills them by querying store, document and inspection
 * services. CalculateAllCompanyStatistic always runs the store and document counts, but runs the
 * company and fleet inspection counts only when the running module is not the Terminal type. Each
 * counter is an int whose setter raises a Prism property-change notification, so a bound view
 * updates as soon as a count is assigned. Dates passed to the services are today's date with no
 * time part.
 */
using Microsoft.Practices.Prism.ViewModel;
using System;
using BaseLib;
using DMSModule.ViewModels.Services.DMS;
using System.Linq;
using DBServices.PMS;
using HSEQModule.ViewModels.Services;

namespace PMSModule.ViewModels
{
    public class CompanylStatisticViewModel : NotificationObject
    {
        private int _StoreInsufficientCount;
        private int _CriticalStoreInsufficientCount;
        private int _DocExpOverdueCount;
        private int _DocConfirmOverdueCount;
        private int _CompanyInspectionOverdueCount;
        private int _CompanyInspectionNotifyCount;
        private int _FleetInspectionOverdueCount;
        private int _FleetInspectionNotifyCount;


        /// <summary>
        /// Store counters have public setters, while the document and inspection counters can only
        /// be set by the Calculate methods below.
        /// </summary>
        public int StoreInsufficientCount
        {
            get { return _StoreInsufficientCount; }
            set
            {
                _StoreInsufficientCount = value;
                RaisePropertyChanged(() => StoreInsufficientCount);
            }
        }

        public int CriticalStoreInsufficientCount
        {
            get { return _CriticalStoreInsufficientCount; }
            set
            {
                _CriticalStoreInsufficientCount = value;
                RaisePropertyChanged(() => CriticalStoreInsufficientCount);
            }
        }

        public int DocExpOverdueCount
        {
            get { return _DocExpOverdueCount; }
            private set
            {
                _DocExpOverdueCount = value;
                RaisePropertyChanged(() => DocExpOverdueCount);
            }
        }

        public int DocConfirmOverdueCount
        {
            get { return _DocConfirmOverdueCount; }
            private set
            {
                _DocConfirmOverdueCount = value;
                RaisePropertyChanged(() => DocConfirmOverdueCount);
            }
        }

        public int CompanyInspectionOverdueCount
        {
            get { return _CompanyInspectionOverdueCount; }
            private set
            {
                _CompanyInspectionOverdueCount = value;
                RaisePropertyChanged(() => CompanyInspectionOverdueCount);
            }
        }

        public int CompanyInspectionNotifyCount
        {
            get { return _CompanyInspectionNotifyCount; }
            private set
            {
                _CompanyInspectionNotifyCount = value;
                RaisePropertyChanged(() => CompanyInspectionNotifyCount);
            }
        }

        public int FleetInspectionOverdueCount
        {
            get { return _FleetInspectionOverdueCount; }
            private set
            {
                _FleetInspectionOverdueCount = value;
                RaisePropertyChanged(() => FleetInspectionOverdueCount);
            }
        }

        public int FleetInspectionNotifyCount
        {
            get { return _FleetInspectionNotifyCount; }
            private set
            {
                _FleetInspectionNotifyCount = value;
                RaisePropertyChanged(() => FleetInspectionNotifyCount);
            }
        }

        public void CalculateAllCompanyStatistic()
        {
            CalculateStoreStatistic();
            CalculateDocumentsOverdue();
            // In the Terminal module the inspection counts are skipped, so those properties keep
            // their previous values, zero at first.
            if (AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Terminal)
            {
                CalculateCompanyInspectionStatistic();
                CalculateFleetInspectionStatistic();   
            }
        }

        public void CalculateStoreStatistic()
        {
            // Does nothing on ship-type modules, leaving both store counters unchanged.
            if (AppManager.CommonInfo.Module_IsTypeShip) return;

            var storeList = StoreManager.LoadAllCompanyStoreForStatisticsCount();
            // A null store list counts as zero; each item flagged IsInsufficient counts once.
            StoreInsufficientCount = storeList != null ?
                storeList.Where(j => j.IsInsufficient).Count() : 0;
            // The critical count is a subset of the one above; e.g. 10 insufficient items, 3 of
            // them with a critical spare library, give 10 and 3.
            CriticalStoreInsufficientCount = storeList != null ?
                storeList.Where(j => j.SpareLib.IsCritical && j.IsInsufficient).Count() : 0;
        }

        public void CalculateDocumentsOverdue()
        {
            // Today's date at midnight is the cut-off for both document counts.
            DateTime date = DateTime.Today;

            DocExpOverdueCount =
                    new DocumentService().GetCompanyDocumentsExpOvedueCount(date);

            DocConfirmOverdueCount =
                    new DocumentService().GetCompanyDocumentsConfirmOvedueCount(date);
        }

        public void CalculateCompanyInspectionStatistic()
        {
            DateTime date = DateTime.Today;

            int overDue = 0, notify = 0;
            // One service call returns both counts through out parameters, which are then assigned
            // to the notifying properties.
            InspectionService.CountInspectionOverdueAndNotifyStatusForCompany(date, out overDue, out notify);

            CompanyInspectionOverdueCount = overDue;
            CompanyInspectionNotifyCount = notify;
        }

        public void CalculateFleetInspectionStatistic()
        {
            DateTime date = DateTime.Today;

            int overDue = 0, notify = 0;
            // The fleet variant takes a nullable date, so today is cast to DateTime?.
            InspectionService.CountInspectionOverdueAndNotifyStatusForFleet((DateTime?)date, out overDue, out notify);

            FleetInspectionOverdueCount = overDue;
            FleetInspectionNotifyCount = notify;
        }
    }
}
