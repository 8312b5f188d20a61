/*
 * Wraps an outer inspection that the ship opens and numbers itself, so almost every field is
 * writable, the key included. Only the company's comment is read-only. Answers come back as
 * IAA_AnswerObservFlotOuter wrappers bound to this object's context. GetForExport chooses what is
 * sent back to the ship. GetOrCreateByIds is called by the import manager's LoadOuterInspections
 * and finds or creates, in the shared context, the inspections a packet names, so that one
 * SaveChanges stores them with their ImportDate.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.IAA
{
    /// <summary>
    /// Входная инспекция судна: её заводят на судне (номер даёт судно, ключ - судно и номер) и
    /// присылают в компанию; компания возвращает на судно свой комментарий и оценки наблюдений.
    /// </summary>
    public class IAA_InspectionFlotOuter : MainEntity
    {
        internal static string EntitySetName { get { return "iaa_InspFlotOuters"; } }

        private iaa_InspFlotOuter _entity
        {
            get { return (iaa_InspFlotOuter)_entityObj; }
            set { _entityObj = value; }
        }

        public override int Id
        {
            get { return _entity.IdInsp; }
            // Writable because the ship gives the number; the number identifies an inspection only
            // together with the ship, so the lookups below also filter on IdShip.
            set { _entity.IdInsp = value; }
        }

        public string TxtInspName
        {
            get { return _entity.InspName; }
            set { _entity.InspName = value; }
        }

        public string TxtInspection
        {
            get { return _entity.Insp; }
            set { _entity.Insp = value; }
        }

        public int IdInspType
        {
            get { return _entity.IdInspType; }
            set { _entity.IdInspType = value; }
        }

        public DateTime PlanDate
        {
            get { return _entity.PlanDate; }
            set { _entity.PlanDate = value; }
        }

        public DateTime? FactDate
        {
            get { return _entity.FactDate; }
            set { _entity.FactDate = value; }
        }

        public int NotifyDays
        {
            get { return _entity.NotifyDays; }
            set { _entity.NotifyDays = value; }
        }

        public bool IsClosed
        {
            get { return _entity.Closed; }
            set { _entity.Closed = value; }
        }

        public string Notice
        {
            get { return _entity.Notice; }
            set { _entity.Notice = value; }
        }

        public string Port
        {
            get { return _entity.Port; }
            set { _entity.Port = value; }
        }

        /// <summary>
        /// Getter only, since this comment comes from the company.
        /// </summary>
        public string CompanyComment { get { return _entity.CompanyComment; } }

        public IAA_Inspection.SpecialTypies? SireCompanyOther
        {
            // Stored as a nullable int: 0 and 1 read back as SIRE and Company and null as no
            // special type, while any other number is cast through as an unnamed enum value.
            get { return (IAA_Inspection.SpecialTypies?)_entity.SireCompanyOther; }
            set { _entity.SireCompanyOther = (int?)value; }
        }

        public int? IdQuestionnaire
        {
            get { return _entity.IdQuestionnaire; }
            set { _entity.IdQuestionnaire = value; }
        }

        public int IdInspector
        {
            get { return _entity.IdInspector; }
            set { _entity.IdInspector = value; }
        }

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

        /// <summary>
        /// Все ответы и наблюдения инспекции.
        /// </summary>
        public ObservableCollection<IAA_AnswerObservFlotOuter> AnswersObservetions
        {
            get
            {
                // Each read wraps the entity's rows anew with this object's context; the returned
                // collection is a copy, so adding to it does not add answers.
                return new ObservableCollection<IAA_AnswerObservFlotOuter>(
                    _entity.iaa_AnswerFlotOuters.Select(a => new IAA_AnswerObservFlotOuter(a, _currentContext)));
            }
        }

        /// <summary>
        /// Ответы, в которых есть наблюдение.
        /// </summary>
        public ObservableCollection<IAA_AnswerObservFlotOuter> Observations
        {
            get
            {
                return new ObservableCollection<IAA_AnswerObservFlotOuter>(
                    AnswersObservetions.Where(a => !string.IsNullOrEmpty(a.Observation)));
            }
        }

        internal IAA_InspectionFlotOuter(iaa_InspFlotOuter entity, MainContext context)
            : base(EntitySetName, entity, context, true) { }

        internal override MainEntity GetNewMainEntityObject()
        {
            return new IAA_InspectionFlotOuter(new iaa_InspFlotOuter(), null);
        }

        /// <summary>
        /// Инспекции судна, отмеченные к выгрузке на судно, в данном контексте.
        /// </summary>
        public static ObservableCollection<IAA_InspectionFlotOuter> GetForExport(Ship ship, MainContext context)
        {
            var result = new ObservableCollection<IAA_InspectionFlotOuter>();
            // Filters by ship and NeedExport and orders by PlanDate; a ship with nothing marked
            // gives an empty collection.
            foreach (var item in context.iaa_InspFlotOuters.Where(i => i.IdShip == ship.Id && i.NeedExport).OrderBy(i => i.PlanDate))
                result.Add(new IAA_InspectionFlotOuter(item, context));
            return result;
        }

        /// <summary>
        /// Инспекции судна с данными номерами, в данном контексте; номера, которых в базе нет,
        /// получают новые записи, добавленные в контекст.
        /// </summary>
        internal static ObservableCollection<IAA_InspectionFlotOuter> GetOrCreateByIds(Ship ship, List<int> ids, MainContext context)
        {
            var result = new ObservableCollection<IAA_InspectionFlotOuter>();
            // One query fetches every stored match up front, so the loop below searches a list in
            // memory rather than the database.
            var existing = context.iaa_InspFlotOuters.Where(i => i.IdShip == ship.Id && ids.Contains(i.IdInsp)).ToList();
            // Distinct keeps a repeated number from making two rows, and the result follows the
            // first order of the numbers, e.g. ids 5, 5, 9 with only 5 stored give the stored 5,
            // then a new 9.
            foreach (int id in ids.Distinct())
            {
                var entity = existing.FirstOrDefault(i => i.IdInsp == id);
                if (entity == null)
                {
                    entity = new iaa_InspFlotOuter { IdShip = ship.Id, IdInsp = id };
                    // The new row has only its ship and number set and is added to the context at
                    // once, so the next SaveChanges on that context inserts it, as happens in the
                    // import manager's SaveImportResults.
                    context.AddObject(EntitySetName, entity);
                }
                result.Add(new IAA_InspectionFlotOuter(entity, context));
            }
            return result;
        }
    }
}
