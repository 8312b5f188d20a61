/*
 * Declares the state enums and the three contracts that each inspection subclass implements for
 * its answers, observations and planned inspections. A planned inspection holds observable
 * collections of both, and AddToAnswerList, RefreshToAnswerList and DeleteFromAnswerList maintain
 * the answer list. Answers and observations point back to their inspection through IdInsp and to
 * their question through Question. Each contract has its own Refresh, Add, Save and Delete, with
 * WasPropertiesValuesChanged showing unsaved edits. Save returns a bool in every contract.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.Objects.DataClasses;

namespace DBServices.IAA
{
    /// <summary>
    /// Перечисление состояний выгрузки на судно
    /// </summary>
    public enum InspExportState
    {
        None,
        ReadySend,
        Sended
    }
    /// <summary>
    /// Numbers are given explicitly, so each status keeps its integer value if members are
    /// reordered.
    /// </summary>
    public enum InspStatus
    {
        None = 0,
        Notification = 1,
        Expired = 2,
        MadeGood = 3,
        RequiredAttention = 4
    }
    /// <summary>
    /// Observations hold it as PICVariant?, so "not set" can be null as well as None.
    /// </summary>
    public enum PICVariant
    {
        None = 0,
        Company = 1,
        Crew = 2
    }
    /// <summary>
    /// GetActiveQuestionnairesByCode compares the State column with (int)QState.Active, so these
    /// integer values must match what is stored.
    /// </summary>
    public enum QState
    {
        Developed = 0,
        Active = 1,
        Inactive = 2
    }
    /// <summary>
    /// Интерфейс ответа из подклассов инспекций IAA
    /// </summary>
    public interface IAA_IAnswer
    {
        /// <summary>
        /// The underlying EDM object, for code that has to work with the row itself.
        /// </summary>
        EntityObject Entity { get; }

        int Id { get; }
        int IdInsp { get; set; }
        string Answer { get; }
        string AnswerText { get; set; }
        /// <summary>
        /// Keeps the chosen answer option, separate from the free AnswerText.
        /// </summary>
        AnswerChoice AnswerChoice { get; set; }
        int IdQuestion { get; set; }
        string Comment { get; set; }
        string Observation { get; set; }
        bool IsObservationEnabled { get; }
        bool IsObservation { get; }
        IAA_Question Question { get; set; }
        bool WasPropertiesValuesChanged { get; }
        void Refresh();
        void Add();
        bool Save();
        void Delete();
        /// <summary>
        /// Clears the observation-related fields of the answer.
        /// </summary>
        void ClearObservationProperties();
    }

    /// <summary>
    /// Интерфейс наблюдения из подклассов инспекций IAA
    /// </summary>
    public interface IAA_IObservation
    {
        int Id { get; }
        int Num { get; set; }
        int? IdQuestion { get; set; }
        int IdInsp { get; set; }
        /// <summary>
        /// Text identifier, separate from the integer key Id.
        /// </summary>
        string ID { get; }
        string Observation { get; set; }
        string Reason { get; set; }
        string CorrectAction { get; set; }
        string Warning { get; set; }
        string BestPI { get; set; }
        string QuestionText { get; }
        string AnswerChoiceNoNS { get; }
        string Guideline { get; }
        DateTime? ClosedTillDate { get; set; }
        int? IdRisk { get; set; }
        string RiskName { get; }
        int? IdResponsibleCompany { get; set; }
        int? IdType { get; set; }
        string TypeName { get; }
        PICVariant? PIC { get; set; }
        string ResponsibleNameCompany { get; }
        string ResponsibleNameShip { get; }
        string ReasonOper { get; set; }
        string CorrectActionOper { get; set; }
        string WarningOper { get; set; }
        /// <summary>
        /// Read-only, unlike the settable ClosedDateShip and ClosedDateCompany.
        /// </summary>
        DateTime? CurrentClosedDate { get; }
        DateTime? ClosedDateShip { get; set; }
        DateTime? ClosedDateCompany { get; set; }
        IAA_Question Question { get; set; }
        Responsible ResponsibleCompany { get; set; }
        IAA_Risk Risk { get; set; }
        /// <summary>
        /// Back reference to the owning planned inspection, typed by the interface so any subclass
        /// fits.
        /// </summary>
        IAA_IPlannedInspection PlannedInspection { get; set; }
        IAA_ObservationType Type { get; set; }
        bool WasPropertiesValuesChanged { get; }
        void Refresh();
        void Add();
        bool Save();
        void Delete();

    }
    /// <summary>
    /// Интерфейс плановых проверок c подклассов инспекций IAA
    /// </summary>
    public interface IAA_IPlannedInspection
    {
        int Id { get; }
        int? IdInspName { get; set; }
        int? IdInspection { get; set; }
        string TxtInspName { get; }
        string TxtInspection { get; }
        string TxtInspType { get; }
        int IdInspector { get; set; }
        DateTime PlanDate { get; set; }
        DateTime? FactDate { get; set; }
        int NotifyDays { get; set; }
        InspStatus Status { get; }
        int? IdQuestionnaire { get; set; }
        bool HasQuestionnaire { get; }
        bool IsClosed { get; }
        string Notice { get; set; }
        int Result { get; set; }
        string Port { get; set; }
        int? IdShip { get; set; }
        bool NeedExport { get; set; }
        DateTime? ExportDate { get; set; }
        DateTime? ImportDate { get; set; }
        string CompanyComment { get; set; }
        bool HasLinkWithQuestionnaire { get; }
        /// <summary>
        /// String form of the export state, as the member is named.
        /// </summary>
        string ExpotrState { get; }
        int AnswerCount { get; }
        int AnswerObservationCount { get; }
        IAA_Questionnaire Questionnaire { get; set; }
        IAA_InspectionName InspName { get; set; }
        IAA_Inspector Inspector { get; set; }
        UsualEntity.Ship Ship { get; set; }
        /// <summary>
        /// Observable so that bound views see items being added or removed.
        /// </summary>
        ObservableCollection<IAA_IObservation> Observations { get; set; }
        ObservableCollection<IAA_IAnswer> Answers { get; set; }
        bool WasPropertiesValuesChanged { get; }
        void Refresh();
        void RefreshObservationList();        
        void RefreshResult();
        bool Save();
        /// <summary>
        /// The flag also stores the questionnaire as the default for the inspection name.
        /// </summary>
        void SaveIdQuestionnaire(int idQuestionnaire, bool saveForInspNameAsDefault);
        void Add();
        void Delete();
        void Closed();
        void LoadShip();
        void LoadResultsWithQuestionnaire();
        void RefreshProperties();
        void AddToAnswerList(IAA_IAnswer Obj);
        void RefreshToAnswerList(IAA_IAnswer Obj);
        void DeleteFromAnswerList(IAA_IAnswer Obj);
        /// <summary>
        /// Takes a period and recounts the ClosedTillDate of the observations.
        /// </summary>
        void RecountObservClosedTillDate(int period);
    }
}
