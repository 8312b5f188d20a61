/*
 * Wraps pms_SpareManufacturerCatalog rows as change-tracked entities with a name and an active
 * flag. It lists the active catalogs sorted by name, deactivates a catalog through an imitator and
 * checks whether any spare library entry refers to a catalog. Setters write into the underlying
 * entity and then raise property notifications. The specificity marks catalogs as company-managed,
 * exported one way and not owned by a ship.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.UsualEntity;

#endregion

namespace DBServices.PMS
{
    public class PMS_SpareManufacturerCatalog : ChangingEntity<pms_SpareManufacturerCatalog>
    {
        #region Properties

        internal static string EntitySetName
        {
            get { return "pms_SpareManufacturerCatalogs"; }
        }

        internal static string EntityName
        {
            get { return "pms_SpareManufacturerCatalog"; }
        }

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

        /// <summary>
        /// A new value is built on each read; with Company and OneWay, IsExportedByCompany is true
        /// and IsExportedByShip is false.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company,
                                                     ChangingEntitySpecificity.ExportImportType.OneWay, false);
            }
        }

        /// <summary>
        /// Reports the shared Directory variant, not a variant of its own.
        /// </summary>
        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.Directory; }
        }

        #endregion

        #region Constructor

        public PMS_SpareManufacturerCatalog()
            : base(EntitySetName)
        {
        }

        public PMS_SpareManufacturerCatalog(int id)
            : base(EntitySetName, id)
        {
        }

        internal PMS_SpareManufacturerCatalog(pms_SpareManufacturerCatalog entity)
            : base(EntitySetName, entity)
        {
        }

        internal PMS_SpareManufacturerCatalog(pms_SpareManufacturerCatalog entity, MainContext context)
            : base(EntitySetName, entity, context)
        {
        }

        #endregion

        #region Create entity

        /// <summary>
        /// The context is kept on the instance; Single throws unless exactly one row has this id.
        /// </summary>
        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity =
                _context.pms_SpareManufacturerCatalogs.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        /// <summary>
        /// Hands the base class a blank catalog of the same type to use as an imitator.
        /// </summary>
        internal override ChangingEntity<pms_SpareManufacturerCatalog> GetNewChangingIC_EntityObject()
        {
            return new PMS_SpareManufacturerCatalog();
        }

        #endregion

        #region Get Methods

        /// <summary>
        /// Filtering on IsActive and ordering by Name both run inside the database query, and each
        /// wrapper is created while the context is open.
        /// </summary>
        public static ObservableCollection<PMS_SpareManufacturerCatalog> GetAllActive()
        {
            var result = new ObservableCollection<PMS_SpareManufacturerCatalog>();
            IOrderedQueryable<pms_SpareManufacturerCatalog> queryResult;

            using (var Context = CreateCurrentContext())
            {
                queryResult =
                    Context.pms_SpareManufacturerCatalogs.Where(i => i.IsActive).OrderBy(i => i.Name);
                foreach (var item in queryResult)
                {
                    result.Add(new PMS_SpareManufacturerCatalog(item));
                }
            }

            return result;
        }

        #endregion


        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Works on an imitator that is attached to a new context before the flag is cleared; the
        /// return value is whatever SaveComplex reports.
        /// </summary>
        public bool SetUnActive()
        {
            var imitator = CreateSelfImitator() as PMS_SpareManufacturerCatalog;
            imitator.AttachEntityToNewContext(null);

            imitator.IsActive = false;
            return imitator.SaveComplex();
        }

        /// <summary>
        /// Reads the first spare library id that refers to this catalog; FirstOrDefault yields 0
        /// when there is none, so no matching rows gives 0 and therefore false.
        /// </summary>
        public bool IsUsedInSpareLib()
        {
            var idRelatedItem = 0;

            using (var context = CreateCurrentContext())
            {
                idRelatedItem =
                    context.pms_SpareLibs.Where(item => item.IdManufacturerCatalog == Id).Select(item => item.Id)
                        .FirstOrDefault();
            }

            return idRelatedItem > 0;
        }
    }
}
