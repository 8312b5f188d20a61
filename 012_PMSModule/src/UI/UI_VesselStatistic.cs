/*
 * Collects per-vessel alert counters for a statistics view. Each Calculate method queries one
 * source and stores its counts in notifying properties. A check date, set by the constructor or by
 * LoadCreateDateLastPackageByShip, drives the date-dependent counts; ranks, jobs, missed plan
 * items and documents become zero while CheckDate is null. Store, waiting-entity and requisition
 * counts ignore the date, and inspection counts always use today. The Calculate methods do not
 * depend on each other, but the date has to be in place before the date-based ones are called, or
 * they report zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Practices.Prism.ViewModel;
using UIMessager;
using DBServices.PMS;
using DBServices.UsualEntity;
using DMSModule.ViewModels.Services.DMS;
using HSEQModule.ViewModels.Services;

using EQUIPAGEModule.UI;
using EQUIPAGEModule.ViewModels.Services;
using ImportExport.Managers;
using PMSModule.ViewModels.Services.Requisitions;
using DBServices.PMS.Requisition;

namespace PMSModule.UI
{
    public class UI_VesselStatistic : NotificationObject
    {        
        Ship _Vessel = null;
        DateTime? _CheckDate = null;
        /// <summary>
        /// Records whether CheckDate comes from the last imported package date rather than from
        /// today.
        /// </summary>
        Boolean _UseLastExportDate;
        DateTime? _CheckDateLastExport;

        int _RanksWithoutActiveTermPersonCount = 0;
        /// <summary>
        /// Holds the text RankService builds for the missed ranks; it starts empty until ranks are
        /// calculated.
        /// </summary>
        string _ToolTipMissedRanks = "";

        int _JobOverdueCount = 0;
        int _JobPostponedCount = 0;

        int _StoreInsufficientCount = 0;
        int _CriticalStoreInsufficientCount = 0;

        int _WaitingEntitiesCount = 0;

        int _PlanItemMissedCount = 0;

        int _DocExpOverdueCount = 0;
        int _DocConfirmOverdueCount = 0;

        int _SpareRequsitionNotClosedByCompanyCount = 0;
        
        int _JobRequsitionNotClosedByCompanyCount = 0;

        int _SpareRequsitionWithChangesCount = 0;

        int _JobRequsitionWithChangesCount = 0;

        int _InspectionOverdueCount = 0;
        int _InspectionNotifyCount = 0;

        /// <summary>
        /// Every setter in this class raises PropertyChanged on each assignment, even when the
        /// value does not change.
        /// </summary>
        public Ship Vessel
        {
            get { return _Vessel; }
            private set
            {
                _Vessel = value;
                RaisePropertyChanged(() => Vessel);
            }
        }
        public DateTime? CheckDate
        {
            get { return _CheckDate; }
            private set 
            { 
                _CheckDate = value;
                RaisePropertyChanged(() => CheckDate);
            }
        }

        public Boolean UseLastExportDate
        {
            get { return _UseLastExportDate; }
            private set
            {
                _UseLastExportDate = value;
                RaisePropertyChanged(() => UseLastExportDate);                
            }
        }
        public DateTime? CheckDateLastExport
        {
            get { return _CheckDateLastExport; }
            private set 
            { 
                _CheckDateLastExport = value;
                RaisePropertyChanged(() => CheckDateLastExport);
            }
        }

        public int RanksWithoutActiveTermPersonCount
        {
            get { return _RanksWithoutActiveTermPersonCount; }
            private set 
            { 
                _RanksWithoutActiveTermPersonCount = value;
                RaisePropertyChanged(() => RanksWithoutActiveTermPersonCount);
            }
        }
        public string ToolTipMissedRanks
        {
            get { return _ToolTipMissedRanks; }
            private set
            {
                _ToolTipMissedRanks = value;
                RaisePropertyChanged(() => ToolTipMissedRanks);
            }
        }

        public int JobOverdueCount
        {
            get { return _JobOverdueCount; }
            private set
            {
                _JobOverdueCount = value;
                RaisePropertyChanged(() => JobOverdueCount);                
            }
        }
        public int JobPostponedCount
        {
            get { return _JobPostponedCount; }
            private set
            {
                _JobPostponedCount = value;
                RaisePropertyChanged(() => JobPostponedCount);                
            }
        }

        /// <summary>
        /// Unlike most counters, the store, waiting-entity and plan-item counts have public
        /// setters, so code outside the class can also assign them.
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

        public int WaitingEntitiesCount
        {
            get { return _WaitingEntitiesCount; }
            set
            {
                _WaitingEntitiesCount = value;
                RaisePropertyChanged(() => WaitingEntitiesCount);
            }
        }

        public int PlanItemMissedCount
        {
            get { return _PlanItemMissedCount; }
            set
            {
                _PlanItemMissedCount = value;
                RaisePropertyChanged(() => PlanItemMissedCount);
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

        public int SpareRequsitionNotClosedByCompanyCount
        {
            get { return _SpareRequsitionNotClosedByCompanyCount; }
            private set
            {
                _SpareRequsitionNotClosedByCompanyCount = value;
                RaisePropertyChanged(() => SpareRequsitionNotClosedByCompanyCount);
            }
        }
        public int JobRequsitionNotClosedByCompanyCount
        {
            get { return _JobRequsitionNotClosedByCompanyCount; }
            private set
            {
                _JobRequsitionNotClosedByCompanyCount = value;
                RaisePropertyChanged(() => JobRequsitionNotClosedByCompanyCount);
            }
        }

        public int SpareRequsitionWithChangesCount
        {
            get { return _SpareRequsitionWithChangesCount; }
            private set
            {
                _SpareRequsitionWithChangesCount = value;
                RaisePropertyChanged(() => SpareRequsitionWithChangesCount);
            }
        }
        public int JobRequsitionWithChangesCount
        {
            get { return _JobRequsitionWithChangesCount; }
            private set
            {
                _JobRequsitionWithChangesCount = value;
                RaisePropertyChanged(() => JobRequsitionWithChangesCount);
            }
        }

        public int InspectionOverdueCount
        {
            get { return _InspectionOverdueCount; }
            private set
            {
                _InspectionOverdueCount = value;
                RaisePropertyChanged(() => InspectionOverdueCount);
            }
        }

        public int InspectionNotifyCount
        {
            get { return _InspectionNotifyCount; }
            private set
            {
                _InspectionNotifyCount = value;
                RaisePropertyChanged(() => InspectionNotifyCount);
            }
        }

        public UI_VesselStatistic(Ship vessel)
        {
            Vessel = vessel;
        }
        /// <summary>
        /// This constructor takes the date and the flag directly, without reading the last package.
        /// </summary>
        public UI_VesselStatistic(Ship vessel, DateTime? checkDate, Boolean useLastExportDate)
            : this(vessel)
        {
            CheckDate = checkDate;
            UseLastExportDate = useLastExportDate;
        }

        /// <summary>
        /// UseLastExportDate is true only in the company module when the company setting enables
        /// it. CheckDateLastExport is the package creation date with the time dropped, and it stays
        /// unchanged when no package is found; with the flag on, CheckDate then takes that older
        /// value, or null. For example, a package created at 14:30 on a given day gives that day at
        /// midnight with the flag on, and today with it off.
        /// </summary>
        public void LoadCreateDateLastPackageByShip()
        {
            UseLastExportDate = BaseLib.AppManager.CommonInfo.Module_IsCompany && PMSCompanySetting.CompanySetting.UseLastExportDate;
            var pkg = ImportInfoManager.GetLastImportPackageByShip(Vessel);
            if (pkg != null)
                CheckDateLastExport = pkg.CreateDate.Date;

            CheckDate = UseLastExportDate ? CheckDateLastExport : DateTime.Today;
        }
        
        void formatToolTipMissedRanks(IEnumerable< UI_Rank> ranks, bool useLastExportDate)
        {
            ToolTipMissedRanks = RankService.formatToolTipMissedRanks(ranks, useLastExportDate);
        }

        public void CalculateRanksWithoutActiveTermPerson()
        {
            // With no check date, no query runs and ranks stays null, so the count is zero and
            // null is passed on to the tooltip formatter.
            var ranks = (CheckDate != null) ? new RankService().GetRanksWithoutPersonActiveTerm(Vessel, CheckDate.Value) : null;

            RanksWithoutActiveTermPersonCount = (ranks == null ? 0 : ranks.Count());
            // The tooltip flag is recomputed from the module and the company setting, not taken
            // from UseLastExportDate, so a flag passed to the constructor does not affect it.
            var _useLastExportDate = BaseLib.AppManager.CommonInfo.Module_IsCompany && PMSCompanySetting.CompanySetting.UseLastExportDate;
            this.formatToolTipMissedRanks(ranks, _useLastExportDate);
        }

        public void CalculateJobOverdueAndPostponed()
        {
            int overdue = 0;
            int postponed = 0;
            // Without a check date, the out values keep their starting zero, so both counts reset
            // to zero.
            if (CheckDate != null)
                JobManager.CountJobOverdueAndPosponedStatusForShip(Vessel, CheckDate.Value, out overdue, out postponed);

            JobOverdueCount = overdue;
            JobPostponedCount = postponed;
        }

        public void CalculateStoreInsufficient()
        {
            var listStore = StoreManager.LoadAllShipStoreForStatisticsCount(Vessel);

            // Critical items are a subset of the insufficient ones, since both tests must hold.
            // For example, 5 stores with 3 insufficient, one of them on a critical spare, gives 3
            // and 1. A null list gives zero for both.
            StoreInsufficientCount = listStore == null ? 0 : listStore.Where(j => j.IsInsufficient).Count();
            CriticalStoreInsufficientCount = listStore == null ? 0 : listStore.Where(j => j.SpareLib.IsCritical && j.IsInsufficient).Count();
        }

        public void CalculateWaitingEntities()
        {
            WaitingEntitiesCount = EntityManager.GetCountOfWaitingEntities(Vessel);
        }

        public void CalculatePlanItemMissed()
        {
            // Zero without a check date; otherwise JobPlanHistoryManager counts the missed plans
            // for that date.
            PlanItemMissedCount = CheckDate == null ? 0 : JobPlanHistoryManager.CountMissedPlan(Vessel, CheckDate.Value);
        }

        public void CalculateDocumentsOverdue()
        {
            // Each count uses its own DocumentService instance and falls back to zero
            // independently when there is no check date.
            DocExpOverdueCount = CheckDate == null ? 0 : new DocumentService().GetShipDocumentsExpOvedueCount(Vessel, CheckDate.Value);
            DocConfirmOverdueCount = CheckDate == null ? 0 : new DocumentService().GetShipDocumentsConfirmOvedueCount(Vessel, CheckDate.Value);
        }

        public void CalculateRequsition()
        {
            // Spare and job requisitions are counted separately under both criteria, giving four
            // queries in a fixed order.
            SpareRequsitionNotClosedByCompanyCount = new RequisitionService().GetRequisitionNotClosedByCompanyCount(RequisitionKind.Spare, Vessel);
            JobRequsitionNotClosedByCompanyCount = new RequisitionService().GetRequisitionNotClosedByCompanyCount(RequisitionKind.Job, Vessel);
            SpareRequsitionWithChangesCount = new RequisitionService().GetRequisitionWithChangesCount(RequisitionKind.Spare, Vessel);
            JobRequsitionWithChangesCount = new RequisitionService().GetRequisitionWithChangesCount(RequisitionKind.Job, Vessel);
        }

        public void CalculateInspectionOverdueAndNotify()
        {
            int overdue = 0;
            int notify = 0;

            // Uses today regardless of CheckDate, so a check date taken from the last export does
            // not shift the inspection counts.
            var currDate = DateTime.Today;
            InspectionService.CountInspectionOverdueAndNotifyStatusForShip(Vessel, currDate, out overdue, out notify);

            InspectionOverdueCount = overdue;
            InspectionNotifyCount = notify;
        }
    }
}
