/*
 * Wraps one row that links a job history record to a ship-managed file. It exposes the row's keys
 * with change notifications and the linked file as a lazily built PMS_FileInfoManagedByShip. The
 * entity lives in the base class's _entityObj and is reached through the typed _entity property.
 * Loading by id pulls the file info in eagerly, so File can be built without another query.
 * IdOwner is an alias for IdJobHistoryRecord, so base-class code sees the job history record as
 * the owner.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using BaseLib;
using DBServices.EDM;
using System.Linq;

#endregion

namespace DBServices.PMS
{
    public class PMS_JobHistoryRecord_File : PMS_RefFileInfo
    {
        private PMS_FileInfoManagedByShip _File;

        #region Properties and fields

        #region Table fields

        internal static string EntitySetName
        {
            get
            {
                return "pms_JobHistoryRecord_Files";
            }
        }

        internal static string EntityName
        {
            get
            {
                return "pms_JobHistoryRecord_File";
            }
        }

        /// <summary>
        /// Typed view over the base class's _entityObj; the cast throws if _entityObj holds an
        /// entity of another type.
        /// </summary>
        private pms_JobHistoryRecord_File _entity
        {
            get
            {
                return (pms_JobHistoryRecord_File)_entityObj;
            }
            set
            {
                _entityObj = value;
            }
        }

        public override int Id
        {
            get
            {
                return _entity.Id;
            }
            set
            {
                _entity.Id = value;
            }
        }

        public override int IdFile
        {
            get { return _entity.IdFile; }
            set
            {
                _entity.IdFile = value;
                RaisePropertyChanged(() => IdFile);
            }
        }

        public int IdJobHistoryRecord
        {
            get { return _entity.IdJobHistoryRecord; }
            set
            {
                _entity.IdJobHistoryRecord = value;
                RaisePropertyChanged(() => IdJobHistoryRecord);
            }
        }

        public override int IdOwner
        {
            get
            {
                return IdJobHistoryRecord;
            }
            set {
                IdJobHistoryRecord = value;
                   }
        }

        public override PMS_IFileInfo File
        {
            get
            {
                // The wrapper is built only once the navigation reference is loaded, as it is
                // after createContextAndEntity; otherwise null is returned and the check repeats
                // on the next read.
                if (_File == null && _entity.pms_FileInfoManagedByShipReference.IsLoaded)
                    _File = new PMS_FileInfoManagedByShip(_entity.pms_FileInfoManagedByShip);
                return _File;
            }
            set
            {
                // A value that is not a PMS_FileInfoManagedByShip is stored as null, and IdFile on
                // the entity is left unchanged.
                _File = value as PMS_FileInfoManagedByShip;
                RaisePropertyChanged(()=>File);
            }
        }

        #endregion

        #endregion

        #region Constructors

        public PMS_JobHistoryRecord_File()
            : base(EntitySetName)
        {
            _entity = new pms_JobHistoryRecord_File();
        }

        public PMS_JobHistoryRecord_File(int id)
            : base(EntitySetName, id)
        {
        }

        internal PMS_JobHistoryRecord_File(pms_JobHistoryRecord_File entity)
            : base(EntitySetName, entity)
        {
        }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws when no row has this id; the Include loads the file info so the File
            // getter can wrap it.
            _entity = _context.pms_JobHistoryRecord_Files.Include(PMS_FileInfoManagedByShip.EntityName).Single(item => item.Id == id);
        }

        internal override MainEntity GetNewMainEntityObject()
        {
            return new PMS_JobHistoryRecord_File();
        }

        #endregion

        #region LinkedFile

        public static ObservableCollection<PMS_IFileInfo> GetAllForJobHistoryRecord(PMS_JobHistoryRecord jobHistRecord)
        {
            ObservableCollection<PMS_IFileInfo> retList = new ObservableCollection<PMS_IFileInfo>();
            using (var context = MainEntity.CreateCurrentContext())
            {
                var listQuery = context.pms_JobHistoryRecord_Files
                    .Where(item => item.IdJobHistoryRecord == jobHistRecord.Id);
                // Projects each link row to its file info and sorts by FileName in the query, so
                // the result is in name order. The files are wrapped before the context is
                // disposed, and a record with no links gives an empty collection.
                var selectedFiles = listQuery.Select(item =>item.pms_FileInfoManagedByShip)
                    .OrderBy(item => item.FileName);
                foreach (var file in selectedFiles)
                    retList.Add(new PMS_FileInfoManagedByShip(file));
            }
            return retList;
        }
        #endregion
    }
}
