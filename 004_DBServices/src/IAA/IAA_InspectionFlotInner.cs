/*
 * Wraps a company-planned inner inspection of a ship and exposes its reference name, inspector and
 * questionnaire, plus the answers that come back from the ship. Only the export and import stamps
 * (NeedExport, ExportDate, ImportDate) are writable. GetForExport picks what goes to the ship.
 * GetByIds is called by the import manager's LoadInnerInspections and loads the inspections a
 * packet names into the shared context. That manager's SaveImportResults then sets ImportDate on
 * them.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.IAA
{
    /// <summary>
    /// Внутренняя инспекция судна: её планирует компания (наименование из справочника, инспектор,
    /// анкета), проводят на судне; с судна приходят ответы и наблюдения.
    /// </summary>
    public class IAA_InspectionFlotInner : MainEntity
    {
        internal static string EntitySetName { get { return "iaa_InspFlotInners"; } }

        private iaa_InspFlotInner _entity
        {
            get { return (iaa_InspFlotInner)_entityObj; }
            set { _entityObj = value; }
        }

        public override int Id
        {
            get { return _entity.IdInsp; }
            set { }
        }

        public IAA_InspectionName InspName
        {
            // Builds a new wrapper on each read; null when no name row is related, which
            // TxtInspName and TxtInspection also allow for.
            get { return _entity.iaa_InspectionName != null ? new IAA_InspectionName(_entity.iaa_InspectionName) : null; }
        }

        public string TxtInspName
        {
            get { return _entity.iaa_InspectionName != null ? _entity.iaa_InspectionName.Name : null; }
        }

        public string TxtInspection
        {
            get
            {
                // Needs both the name row and its inspection row; a missing link at either step
                // gives null rather than an exception.
                return _entity.iaa_InspectionName != null && _entity.iaa_InspectionName.iaa_Inspection != null
                    ? _entity.iaa_InspectionName.iaa_Inspection.Inspection : null;
            }
        }

        public DateTime PlanDate { get { return _entity.PlanDate; } }
        public DateTime? FactDate { get { return _entity.FactDate; } }
        public int NotifyDays { get { return _entity.NotifyDays; } }
        public bool IsClosed { get { return _entity.Closed; } }
        public string Notice { get { return _entity.Notice; } }
        public string Port { get { return _entity.Port; } }
        public string CompanyComment { get { return _entity.CompanyComment; } }

        public bool NeedExport
        {
            get { return _entity.NeedExport; }
            set { _entity.NeedExport = value; }
        }

        public DateTime? ExportDate
        {
            get { return _entity.ExportDate; }
            set { _entity.ExportDate = value; }
        }

        public DateTime? ImportDate
        {
            get { return _entity.ImportDate; }
            set { _entity.ImportDate = value; }
        }

        public IAA_Inspector Inspector
        {
            get { return _entity.iaa_Inspector != null ? new IAA_Inspector(_entity.iaa_Inspector) : null; }
        }

        public IAA_Questionnaire Questionnaire
        {
            get { return _entity.iaa_Questionnaire != null ? new IAA_Questionnaire(_entity.iaa_Questionnaire) : null; }
        }

        /// <summary>
        /// Все ответы и наблюдения инспекции.
        /// </summary>
        public ObservableCollection<IAA_AnswerObservFlotInner> AnswersObservetions
        {
            // Each read wraps every row of the entity's collection anew with this object's
            // context, so edits made through the returned answers go to that context. The
            // collection itself is a copy, so adding to it or removing from it does not change the
            // inspection.
            get
            {
                return new ObservableCollection<IAA_AnswerObservFlotInner>(
                    _entity.iaa_AnswerFlotInners.Select(a => new IAA_AnswerObservFlotInner(a, _currentContext)));
            }
        }

        /// <summary>
        /// Ответы, в которых есть наблюдение.
        /// </summary>
        public ObservableCollection<IAA_AnswerObservFlotInner> Observations
        {
            get
            {
                // Goes through AnswersObservetions, so each read also makes new wrappers; an
                // answer whose Observation is null or empty is left out, e.g. of three rows with
                // texts null, empty and filled, only the third is kept.
                return new ObservableCollection<IAA_AnswerObservFlotInner>(
                    AnswersObservetions.Where(a => !string.IsNullOrEmpty(a.Observation)));
            }
        }

        internal IAA_InspectionFlotInner(iaa_InspFlotInner entity, MainContext context)
            : base(EntitySetName, entity, context, true) { }

        internal override MainEntity GetNewMainEntityObject()
        {
            return new IAA_InspectionFlotInner(new iaa_InspFlotInner(), null);
        }

        /// <summary>
        /// Инспекции судна, отмеченные к выгрузке на судно, в данном контексте.
        /// </summary>
        public static ObservableCollection<IAA_InspectionFlotInner> GetForExport(Ship ship, MainContext context)
        {
            var result = new ObservableCollection<IAA_InspectionFlotInner>();
            // Filters by ship and the NeedExport flag and orders by PlanDate, so the earliest
            // plans come first; a ship with none gives an empty collection.
            foreach (var item in context.iaa_InspFlotInners.Where(i => i.IdShip == ship.Id && i.NeedExport).OrderBy(i => i.PlanDate))
                result.Add(new IAA_InspectionFlotInner(item, context));
            return result;
        }

        /// <summary>
        /// Инспекции судна с данными номерами, в данном контексте.
        /// </summary>
        internal static ObservableCollection<IAA_InspectionFlotInner> GetByIds(Ship ship, System.Collections.Generic.List<int> ids, MainContext context)
        {
            var result = new ObservableCollection<IAA_InspectionFlotInner>();
            // Both the ship and the number must match; numbers the database lacks are dropped
            // without notice, e.g. ids 3 and 7 with only 3 stored give one inspection, and an
            // empty list gives none.
            foreach (var item in context.iaa_InspFlotInners.Where(i => i.IdShip == ship.Id && ids.Contains(i.IdInsp)))
                result.Add(new IAA_InspectionFlotInner(item, context));
            return result;
        }
    }
}
