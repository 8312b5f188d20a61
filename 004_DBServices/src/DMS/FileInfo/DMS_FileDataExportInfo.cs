/*
 * Wraps a stored export record that ties a file-info id and a ship id to a last export date. Each
 * column is exposed as a property that raises a change notification when set. The entity itself is
 * held in the base class's _entityObj field and is read through a typed private property. The
 * constructors either create a fresh entity, or pass an id or an existing entity to the base.
 * createContextAndEntity opens a context and loads one record by id. GetExportInfo looks up the
 * single record for a file and ship pair.
 */
using System;
using System.Linq;

using EntityObject = System.Data.Objects.DataClasses.EntityObject;
using EDM = DBServices.EDM;
using DBServices.Files;
using DBServices.UsualEntity;

namespace DBServices.DMS.FileInfo
{
    public class DMS_FileDataExportInfo : MainEntity, IFileDataExportInfo
    {
        internal new static string EntitySetName { get { return "dms_FileDataExportInfos"; } }
        internal new static string EntityName { get { return "dms_FileDataExportInfo"; } }

        /// <summary>
        /// Casts the untyped _entityObj kept by the base class; the cast throws
        /// InvalidCastException if an entity of another type was stored there.
        /// </summary>
        private EDM.dms_FileDataExportInfo _entity
        {
            get { return (EDM.dms_FileDataExportInfo)_entityObj; }
            set { _entityObj = value; }
        }   
    

        #region fileds
        public override int Id
        {
            get { return _entity.Id; }
            set
            {
                _entity.Id = value;
                RaisePropertyChanged(() => this.Id);				
            }
        }
   
        public int IdFileInfo
        {
            get { return _entity.IdFileInfo; }
            set
            {
				_entity.IdFileInfo = value;
                RaisePropertyChanged(() => this.IdFileInfo);				
            }
        }
   
        public int IdShip
        {
            get { return _entity.IdShip; }
            set
            {
				_entity.IdShip = value;
                RaisePropertyChanged(() => this.IdShip);				
            }
        }
   
        public DateTime LastExportDate
        {
            get { return _entity.LastExportDate; }
            set
            {
				_entity.LastExportDate = value;
                RaisePropertyChanged(() => this.LastExportDate);				
            }
        }   
        
        #endregion fileds

        public DMS_FileDataExportInfo()
            : base(EntitySetName)
        {
            // Only this constructor builds a new, unsaved entity.
            _entity = new EDM.dms_FileDataExportInfo();          
        }

        public DMS_FileDataExportInfo(int id)
            : base(EntitySetName, id)
        {
        }

        internal DMS_FileDataExportInfo(EDM.dms_FileDataExportInfo entity)
            : base(EntitySetName, entity)
        {
        }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws if no record, or more than one, has this id; the context is kept in
            // _context rather than disposed here.
            _entity = _context.dms_FileDataExportInfos.Where(item => item.Id == id).Single();
        }

        /// <summary>
        /// Supplies a new empty instance of this concrete type.
        /// </summary>
        internal override MainEntity GetNewMainEntityObject()
        {
            return new DMS_FileDataExportInfo();
        }

	    /// <summary>
		/// Возвращает сведения об экспорте указанного файла.
		/// </summary>
		public static DMS_FileDataExportInfo GetExportInfo(int IdFileInfo, int idShip)
		{
			using (var context = CreateCurrentContext())
			{
				// SingleOrDefault yields null when the pair has no record and throws when more
				// than one matches, so each file and ship pair is expected to have at most one
				// export record.
				var e = context.dms_FileDataExportInfos.Where( i => i.IdShip == idShip && i.IdFileInfo == IdFileInfo).SingleOrDefault();
				// The context is disposed on leaving the using block; the returned wrapper is
				// built from the entity alone.
				return (e != null) ? new DMS_FileDataExportInfo(e) : null;
			}
		}
    }
}
