/*
 * Wraps a pms_RequisitionDepartment row, a company directory of departments named on requisitions.
 * A department has a name and an active flag. New instances start active, and GetAllActive lists
 * only active ones by name. SetUnActive deactivates a department by saving an imitator, and
 * IsUsedInReq tells whether any requisition points to the department.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS.Requisition
{
    /// <summary>
    /// Служба (отдел) заявки; справочник компании, передается на суда.
    /// </summary>
    public class PMS_RequisitionDepartment : ChangingEntity<pms_RequisitionDepartment>
    {
        internal static string EntitySetName { get { return "pms_RequisitionDepartments"; } }
        internal static string EntityName { get { return "pms_RequisitionDepartment"; } }

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        public bool IsActive
        {
            get { return _entity.IsActive; }
            set { _entity.IsActive = value; RaisePropertyChanged(() => IsActive); }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.Directory; } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company, ChangingEntitySpecificity.ExportImportType.OneWay, false); }
        }

        /// <summary>
        /// The flag is set directly on the row, so a department created here is active before
        /// anything else touches it.
        /// </summary>
        public PMS_RequisitionDepartment() : base(EntitySetName) { _entity.IsActive = true; }
        public PMS_RequisitionDepartment(int id) : base(EntitySetName, id) { }
        internal PMS_RequisitionDepartment(pms_RequisitionDepartment entity) : base(EntitySetName, entity) { }
        internal PMS_RequisitionDepartment(pms_RequisitionDepartment entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws when no department has this id.
            _entity = _context.pms_RequisitionDepartments.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        internal override ChangingEntity<pms_RequisitionDepartment> GetNewChangingIC_EntityObject()
        {
            // The object returned by the base class comes from the public constructor, so it is
            // active as well.
            return new PMS_RequisitionDepartment();
        }

        /// <summary>Действующие службы, по имени</summary>
        public static List<PMS_RequisitionDepartment> GetAllActive()
        {
            using (MainContext context = CreateCurrentContext())
            {
                // Inactive departments are filtered out in the query. The rows are materialized
                // before the context closes.
                return context.pms_RequisitionDepartments.Where(item => item.IsActive).OrderBy(item => item.Name)
                    .ToList().Select(item => new PMS_RequisitionDepartment(item)).ToList();
            }
        }

        /// <summary>Делает службу недействующей (через имитатор)</summary>
        public bool SetUnActive()
        {
            // The change is made on an imitator, not on this instance. The imitator is attached to
            // a fresh context, its flag is set to false, and SaveComplex both saves it and
            // supplies the method's result.
            PMS_RequisitionDepartment imitator = CreateSelfImitator() as PMS_RequisitionDepartment;
            imitator.AttachEntityToNewContext();
            imitator.IsActive = false;
            return imitator.SaveComplex();
        }

        /// <summary>Служба указана хотя бы в одной заявке</summary>
        public bool IsUsedInReq()
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = Id;
                // Any requisition whose department id matches makes this true.
                return context.pms_Requisitions.Any(item => item.IdRequisitionDepartment == id);
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
