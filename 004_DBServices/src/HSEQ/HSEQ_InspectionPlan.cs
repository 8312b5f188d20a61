/*
 * Wraps one inspection-plan row, linking an inspection name to a ship with a planned date and an
 * optional actual date, as a MainEntity whose fields read and write straight through to the
 * underlying row. A plan is built new, loaded by id through loadEntityById, or wrapped around a
 * row that is already loaded. GetAllForShip opens its own short-lived context and wraps every plan
 * for one inspection name, ship and calendar year.
 */
using System;
using System.Linq;
using DBServices.EDM;

namespace DBServices.HSEQ
{
    public class HSEQ_InspectionPlan : MainEntity
    {
        internal static string EntitySetName
        {
            get { return "hseq_InspectionPlans"; }
        }

        internal static string EntityName
        {
            get { return "hseq_InspectionPlan"; }
        }

        /// <summary>
        /// Typed view of the base class's _entityObj; every property below goes through this cast,
        /// so _entityObj must hold a hseq_InspectionPlan.
        /// </summary>
        private hseq_InspectionPlan _entity
        {
            get { return (hseq_InspectionPlan)_entityObj; }
            set { _entityObj = value; }
        }

        public override int Id { get => _entity.Id; set => _entity.Id = value; }

        public int IdInspectionName
        {
            get { return _entity.IdInspectionName; }
            set { _entity.IdInspectionName = value; }
        }

        public int IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; }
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

        private HSEQ_InspectionName _InspectionName;
        public HSEQ_InspectionName InspectionName
        {
            get
            {
                // Wraps the navigation row on first read and caches it; a value assigned through
                // the setter is kept and the row is not read again.
                if (_InspectionName == null && _entity.hseq_InspectionName != null)
                    _InspectionName = new HSEQ_InspectionName(_entity.hseq_InspectionName);
                return _InspectionName;
            }
            set { _InspectionName = value; }
        }

        /// <summary>
        /// Only this constructor creates a fresh row; the others get their row from the base class
        /// or from the caller.
        /// </summary>
        public HSEQ_InspectionPlan() : base(EntitySetName) { _entity = new hseq_InspectionPlan(); }
        public HSEQ_InspectionPlan(int id) : base(EntitySetName, id)  { }
        internal HSEQ_InspectionPlan(hseq_InspectionPlan entity) : base(EntitySetName, entity)  { }
        /// <summary>
        /// The given context becomes the plan's own context (not a list's).
        /// </summary>
        internal HSEQ_InspectionPlan(hseq_InspectionPlan entity, MainContext context) : base(EntitySetName, entity, context, false) { }

        protected override void loadEntityById(int id)
        {
            // First throws if no plan has this id.
            _entity = _context.hseq_InspectionPlans.Where(item => item.Id == id).First();
        }

        internal override MainEntity GetNewMainEntityObject()
        {
            return new HSEQ_InspectionPlan();
        }

        /// <summary>
        /// Возвращает список записей для расчета: InspAvg, Coincidence и т.д.
        /// </summary>
        /// <param name="inspNameId">Код названия проверки</param>
        /// <param name="shipId">Код судна</param>
        /// <param name="year">Год, за который делается расчет</param>
        public static System.Collections.Generic.List<HSEQ_InspectionPlan> GetAllForShip(int inspNameId, int shipId, int year)
        {
            System.Collections.Generic.List<HSEQ_InspectionPlan> listRes = new System.Collections.Generic.List<HSEQ_InspectionPlan>();
            // For year Y the range runs from Y-01-01 00:00 through Y-12-31 00:00, both ends
            // inclusive.
            DateTime from = new DateTime(year, 01, 01);
            DateTime to = new DateTime(year, 12, 31);
            using (MainContext cnt = MainContext.CreateCurrentContext())
            {
                // The three Where calls combine as AND; ToList runs the query while the context is
                // still open, and a year with no plans gives an empty list.
                var dbentries = cnt.hseq_InspectionPlans.Where(i => i.IdShip == shipId).Where(i => i.IdInspectionName == inspNameId).Where(i => i.PlanDate >= from && i.PlanDate <= to).ToList();
                // Wrappers are built with the context-less constructor, so they do not keep the
                // disposed context.
                foreach (var item in dbentries)
                    listRes.Add(new HSEQ_InspectionPlan(item));
            }
            return listRes;
        }
    }
}
