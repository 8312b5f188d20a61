/*
 * Wraps a pms_RequisitionType row as a changing entity whose Name and IsActive setters raise
 * change notifications. It declares itself a company-managed directory with one-way export and
 * import. A static reader returns active types sorted by name. Deactivation goes through a self
 * imitator saved in a fresh context. A usage check looks for any requisition that refers to the
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;

namespace DBServices.PMS.Requisition
{
    public class PMS_RequisitionType : ChangingEntity<pms_RequisitionType>
    {
        #region Class part

        internal static string EntitySetName { get { return "pms_RequisitionTypes"; } }
        internal static string EntityName { get { return "pms_RequisitionType"; } }

        #endregion

        #region Constraction and Initialization part

        public PMS_RequisitionType() : base(EntitySetName) { }
        public PMS_RequisitionType(int id) : base(EntitySetName, id) { }
        internal PMS_RequisitionType(pms_RequisitionType entity) : base(EntitySetName, entity) { }
        internal PMS_RequisitionType(pms_RequisitionType entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = MainEntity.CreateCurrentContext();
            // Single throws when no row has this id; the change-info record is loaded with the
            // row.
            _entity = _context.pms_RequisitionTypes.Include(UsualEntity.ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        #endregion

        internal override ChangingEntity<pms_RequisitionType> GetNewChangingIC_EntityObject() { return new PMS_RequisitionType(); }

        #region Info
        public string Name
        {
            get { return _entity.Name; }
            set
            {
                _entity.Name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        public bool IsActive
        {
            get { return _entity.IsActive; }
            set
            {
                _entity.IsActive = value;
                RaisePropertyChanged(() => IsActive);
            }
        }
        #endregion


        #region Specificity

        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                // Declares the Company manager and one-way export/import, with false as the third
                // argument.
                return new ChangingEntitySpecificity(
                    ChangingEntitySpecificity.Manager.Company,
                    ChangingEntitySpecificity.ExportImportType.OneWay,
                    false);
            }
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.Directory; }
        }

        #endregion

        /// <summary>
        /// Filters to active rows and sorts by name in the query; each row is wrapped with the
        /// constructor that takes no context, and the context is disposed before the list is
        /// returned.
        /// </summary>
        public static List<PMS_RequisitionType> GetAllActive()
        {
            List<PMS_RequisitionType> rt = new List<PMS_RequisitionType>();

            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                foreach (pms_RequisitionType item in context.pms_RequisitionTypes.Where(i => i.IsActive).OrderBy(i => i.Name))
                    rt.Add(new PMS_RequisitionType(item));



            }

            return rt;

        }

        /// <summary>
        /// Returns Name unchanged, so it is null when Name is null.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        public bool SetUnActive()
        {
            // The change is made on the imitator from CreateSelfImitator, attached to a new
            // context, and the result of SaveComplex is returned.
            PMS_RequisitionType imitator = CreateSelfImitator() as PMS_RequisitionType;
            imitator.AttachEntityToNewContext();

            imitator.IsActive = false;

            return imitator.SaveComplex();

        }

        public bool IsUsedInReq()
        {
            int id = 0;
            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                // Reads at most one requisition id; FirstOrDefault gives 0 when none refers to
                // this type, so the result is false in that case and true for any positive id,
                // such as 12.
                id = context.pms_Requisitions.Where(item => item.IdRequisitionType == this.Id).Select(item => item.Id).FirstOrDefault();
            }

            return id > 0;
        }
    }
}
