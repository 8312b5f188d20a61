using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.HSEQ
{
    /// <summary>
    /// Name of an inspection of the fleet or of an audit of the company. The company keeps the
    /// names and sends them one way to the ships; a name that was sent or used is made inactive
    /// instead of deleted, so the inspections keep it.
    /// </summary>
    public class HSEQ_InspectionName : ChangingEntity<hseq_InspectionName>
    {
        #region Properties

        internal static string EntitySetName { get { return "hseq_InspectionNames"; } }
        internal static string EntityName { get { return "hseq_InspectionName"; } }

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        public InspectionType Type
        {
            get { return (InspectionType)_entity.Type; }
            set { _entity.Type = (int)value; RaisePropertyChanged(() => Type); }
        }

        public bool IsSIRE
        {
            get { return _entity.IsSIRE; }
            set { _entity.IsSIRE = value; RaisePropertyChanged(() => IsSIRE); }
        }

        public bool IsFlotInspection
        {
            get { return _entity.IsFlotInspection; }
            set { _entity.IsFlotInspection = value; RaisePropertyChanged(() => IsFlotInspection); }
        }

        public bool IsShowInPlan
        {
            get { return _entity.IsShowInPlan; }
            set { _entity.IsShowInPlan = value; RaisePropertyChanged(() => IsShowInPlan); }
        }

        public bool IsActive
        {
            get { return _entity.IsActive; }
            set { _entity.IsActive = value; RaisePropertyChanged(() => IsActive); }
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.hseq_InspectionName; }
        }

        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company,
                                                     ChangingEntitySpecificity.ExportImportType.OneWay, false);
            }
        }

        #endregion

        #region Constructors

        public HSEQ_InspectionName() : base(EntitySetName) { }
        public HSEQ_InspectionName(int id) : base(EntitySetName, id) { }
        internal HSEQ_InspectionName(hseq_InspectionName entity) : base(EntitySetName, entity) { }
        internal HSEQ_InspectionName(hseq_InspectionName entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.hseq_InspectionNames.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        internal override ChangingEntity<hseq_InspectionName> GetNewChangingIC_EntityObject()
        {
            return new HSEQ_InspectionName();
        }

        #endregion

        /// <summary>
        /// Makes the name inactive through an imitator in a new context, so this instance stays
        /// as it was; the result is what the save reports.
        /// </summary>
        public bool MakeUnActive()
        {
            var imitator = CreateSelfImitator() as HSEQ_InspectionName;
            imitator.AttachEntityToNewContext(null);

            imitator.IsActive = false;
            return imitator.SaveComplex();
        }

        #region Get Methods

        /// <summary>
        /// The active names of the fleet inspections (isForFlot) or of the company audits, by name.
        /// </summary>
        public static List<HSEQ_InspectionName> GetAllActiveByType(bool isForFlot)
        {
            var result = new List<HSEQ_InspectionName>();
            using (var context = CreateCurrentContext())
            {
                foreach (var item in context.hseq_InspectionNames.Where(i => i.IsActive && i.IsFlotInspection == isForFlot).OrderBy(i => i.Name))
                    result.Add(new HSEQ_InspectionName(item));
            }
            return result;
        }

        /// <summary>
        /// The names shown in the inspection plan of the year: the active fleet names marked for
        /// the plan, and any name that already has a plan in that year even if it was made
        /// inactive since.
        /// </summary>
        public static List<HSEQ_InspectionName> GetForPlan(int year)
        {
            var result = new List<HSEQ_InspectionName>();
            DateTime from = new DateTime(year, 1, 1);
            DateTime to = from.AddYears(1);
            using (var context = CreateCurrentContext())
            {
                var query = context.hseq_InspectionNames
                    .Where(i => (i.IsActive && i.IsFlotInspection && i.IsShowInPlan) || i.hseq_InspectionPlans.Any(p => p.PlanDate >= from && p.PlanDate < to))
                    .OrderBy(i => i.Name);
                foreach (var item in query)
                    result.Add(new HSEQ_InspectionName(item));
            }
            return result;
        }

        /// <summary>
        /// True when an inspection or a plan refers to the name with this id.
        /// </summary>
        public static bool IfInspectionOrPlanWithSameNameExist(int idInspectionName)
        {
            using (var context = CreateCurrentContext())
            {
                return context.hseq_Inspections.Any(i => i.IdInspectionName == idInspectionName)
                    || context.hseq_InspectionPlans.Any(i => i.IdInspectionName == idInspectionName);
            }
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }
    }
}
