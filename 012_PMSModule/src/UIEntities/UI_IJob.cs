/*
 * Contract for a job as the UI edits it. It holds editable fields with nullable ids and flags, and
 * read-only state such as change tracking, template use and display names. It also holds the
 * period collections and operations to load change info and periods, save, add, delete and stage
 * periods for adding.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using DBServices.PMS;
using DBServices.UsualEntity;

namespace PMSModule.UIEntities
{
    public interface UI_IJob
    {
        /// <summary>
        /// Id is read-only, while the owner and change-info ids below are settable plain ints.
        /// </summary>
        int Id { get; }
        string Description { get; set; }
        int? IdResponsibleRank { get; set; }
        int? IdResponsible { get; set; }
        string InstructionRef { get; set; }
        string Instruction { get; set; }
        string AdditionalInfo { get; set; }
        string Note { get; set; }
        int? NormPerformance { get; set; }
        bool? IsOneTime { get; set; }
        bool? IsSupervised { get; set; }
        bool? IsInMonitoring { get; set; }
        string ShortNameForMonitoring { get; set; }
        int? IdJobType { get; set; }
        int IdOwnerObject { get; set; }
        int IdChangeInfo { get; set; }

        bool WasPropertiesValuesChanged { get; }
        bool IsReplacement { get; }
        string JobTypeName { get; }
        string ResponsibleRankName { get; }
        ChangeInfoRecord ChangeInfo { get; set; }
        EntityState? State { get; }
        bool IsTemplateEntity { get; }
        bool IsUseTemplate { get; }
        ObservableCollection<UI_IJobPeriod> IPeriodList { get; }
        List<UI_JobPeriodTypeCheckedItem> PeriodTypeList { get; }
        PMS_JobType JobType { get; set; }

        void LoadFullChangeInfo(bool loadLastExImPackageInfo);
        void LoadPeriods(bool loadFullInfo, bool loadInJobContext);
        /// <summary>
        /// Receives period additions and deletions as separate lists and reports success as a bool.
        /// </summary>
        bool Save(List<UI_IJobPeriod> periodsForAdding, List<UI_IJobPeriod> periodsForDeleting);
        void AddComplex();
        void Delete();
        void SetPeriodsForAdding(List<UI_IJobPeriod> periodsForAdding);
    }
}
