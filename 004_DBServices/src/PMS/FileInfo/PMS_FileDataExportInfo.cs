/*
 * Wraps a pms_FileDataExportInfo row as a MainEntity whose properties read and write the
 * underlying row and raise change notifications. The parameterless constructor starts a new row,
 * and the internal constructor wraps a row that has already been fetched. createContextAndEntity
 * loads a row by id into a newly created context. GetExportInfo looks up the record for one file
 * and one ship in a short-lived context.
 */
using System;
using System.Linq;
using BaseLib;
using DBServices.EDM;
using DBServices.Files;
using DBServices.UsualEntity;
namespace DBServices.PMS.FileInfo
{
    /// <summary>
    /// Информация о дате последнего экспорта информации определённого файла на
    /// определённый теплоход
    /// </summary>
    public class PMS_FileDataExportInfo : MainEntity, IFileDataExportInfo
    {
        #region Const

        internal static string EntitySetName { get { return "pms_FileDataExportInfos"; } }

        internal static string EntityName { get { return "pms_FileDataExportInfo"; } }

        #endregion Const

        #region Entity

        /// <summary>
        /// _entity is only a typed view of the base field _entityObj; the cast throws if that field
        /// holds another type.
        /// </summary>
        private pms_FileDataExportInfo _entity
        {
            get { return (pms_FileDataExportInfo)_entityObj; }
            set { _entityObj = value; }
        }

        #region ComplexProperties

        #endregion ComplexProperties

        #region PrimitiveProperties

        public override int Id
        {
            get
            {
                return _entity.Id;
            }
            set
            {
                _entity.Id = value;
                // Each setter writes the row first and then raises PropertyChanged through an
                // expression that names the property.
                RaisePropertyChanged<int>(()=>Id);
            }
        }

        public int IdFileInfo
        {
            get
            {
                return _entity.IdFileInfo;
            }
            set
            {
                _entity.IdFileInfo = value;
                RaisePropertyChanged<int>(()=>IdFileInfo);
            }
        }

                public int IdShip
        {
            get
            {
                return _entity.IdShip;
            }
            set
            {
                _entity.IdShip=value;
                RaisePropertyChanged<int>(() => IdShip);
            }
        }

                public DateTime LastExportDate
        {
            get
            {
                return _entity.LastExportDate;
            }
            set
            {
                _entity.LastExportDate = value;
                RaisePropertyChanged<DateTime>(() => LastExportDate);
            }
        }
        #endregion PrimitiveProperties

        #endregion Entity

        #region Constructors

        public PMS_FileDataExportInfo():base(EntitySetName)
        {
            // Starts with a fresh row instead of loading one.
            _entity = new pms_FileDataExportInfo();
        }

        public PMS_FileDataExportInfo(int id):base(EntitySetName,id)
        {
        }

        internal PMS_FileDataExportInfo(pms_FileDataExportInfo entity) :
            base(EntitySetName, entity)
        {
        }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws if no row, or more than one row, has this id.
            _entity = _context.pms_FileDataExportInfos.
                Where(item => item.Id == id).
                Single();
        }
        #endregion Constructors

        #region Methods

        #region MainEntity

        internal override MainEntity GetNewMainEntityObject()
        {
            return new PMS_FileDataExportInfo();
        }

        #endregion MainEntity

        #region IFileInfo

        public static PMS_FileDataExportInfo GetExportInfo(int IdFileInfo, int idShip)
        {
            using (var context = CreateCurrentContext())
            {
                // At most one record per file and ship is expected: SingleOrDefault throws on
                // duplicates and gives null when none exists, and the method returns that null.
                var c_res = context.pms_FileDataExportInfos.Where(i => i.IdShip == idShip && i.IdFileInfo == IdFileInfo).SingleOrDefault();

                // The wrapper is built inside the using block, with the constructor that takes the
                // row alone, before the context is disposed.
                return c_res == null ? null : new PMS_FileDataExportInfo(c_res);
            }
        }
        #endregion IFileInfo

        #endregion Methods
    }
}
