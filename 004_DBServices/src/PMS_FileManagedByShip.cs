/*
 * Wraps one pms_FileManagedByShip row that holds a file's bytes. Its change-info properties are
 * passed through to a linked PMS_FileInfoManagedByShip, and the static GetFileData helpers read
 * only the Data column, each inside its own short-lived context.
 */
using System;
using System.Linq;
using DBServices.Services;
using System.Linq.Expressions;

using DBServices.EDM;
using BaseLib.Services;
using DBServices.UsualEntity;
using DBServices.PMS;

namespace DBServices
{
    /// <summary>
    /// Файл объекта учета
    /// </summary>
    public class PMS_FileManagedByShip : PMS_IFileContent, PMS_INotRequiredAcceptByCompany, PMS_IIsOwnedByShip, PMS_ICanExportToCompany
    {
        # region Mapping
        internal static string EntitySetName { get { return "pms_FileManagedByShips"; } }
        internal static string EntityName { get { return "pms_FileManagedByShips"; } }
        /// <summary>
        /// Typed view over the base _entityObj; each mapped property below reads and writes through
        /// it.
        /// </summary>
        private EDM.pms_FileManagedByShip _entity { get { return (EDM.pms_FileManagedByShip)_entityObj; } set { _entityObj = value; } }

        public override System.Int32 Id { get { return _entity.Id; } set { _entity.Id = value; } }
        public override System.Byte[] Data { get { return _entity.Data; } set { _entity.Data = value; RaisePropertyChanged(() => Data); } }
        /// <summary>
        /// This reads FileInfo without a null check, so FileInfo must be set first; ChangeInfo
        /// below returns null instead.
        /// </summary>
        public override System.Int32 IdChangeInfo { get { return FileInfo.IdChangeInfoFileData; } set { FileInfo.IdChangeInfoFileData = value; RaisePropertyChanged(() => IdChangeInfo); } }
        /// <summary>
        /// With no FileInfo, the setter drops the value but still raises PropertyChanged.
        /// </summary>
        public override ChangeInfoRecord ChangeInfo { get { return FileInfo!=null? FileInfo.ChangeInfoFileData: null; } set { if(FileInfo!=null) FileInfo.ChangeInfoFileData = value; RaisePropertyChanged(() => ChangeInfo); } }
        /// <summary>
        /// Only null counts as not uploaded; an empty byte array reports true.
        /// </summary>
        public bool IsFileDataUploaded { get { return Data != null; } }
        private PMS_FileInfoManagedByShip fileInfo;
        public PMS_FileInfoManagedByShip FileInfo
        {
            get { return fileInfo; }
            set { fileInfo = value; }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.FileManagedByShip; } }
        #endregion

        #region Property

        public override System.Nullable<int> IDOuter
        {
            // This entity has no outer id: reads always return null and writes are discarded.
            get { return null; }
            set {  }
        }
        #endregion

        public PMS_FileManagedByShip() : base(EntitySetName) { _entity = new DBServices.EDM.pms_FileManagedByShip();}

        public PMS_FileManagedByShip(int id) : base(EntitySetName, id) { }

        /// <summary>
        /// Creates a new, unsaved row and links it to its file info, so the change-info properties
        /// work at once.
        /// </summary>
        public PMS_FileManagedByShip(PMS_FileInfoManagedByShip fileInfo)
            : base(EntitySetName)
        {
            _entity = new DBServices.EDM.pms_FileManagedByShip();
            FileInfo = fileInfo;
        }
        internal PMS_FileManagedByShip(EDM.pms_FileManagedByShip entity, PMS_FileInfoManagedByShip fileInfo)
            : base(EntitySetName, entity)
        {
            FileInfo = fileInfo;
        }

        protected override void createContextAndEntity(int id)
        {
            _context = MainEntity.CreateCurrentContext();
            // Single throws when no row, or more than one row, has this Id.
            _entity = _context.pms_FileManagedByShips.Single(item => item.Id == id);
        }

        /// <summary>возвращает экземпляр того же типа, что и текущий, применительно к указанным параметрам, которые никогда не будут null</summary>
        public override T SelfConstructor<T>()
        {
            // The "as" cast yields null when T is not compatible with PMS_FileManagedByShip.
            return new PMS_FileManagedByShip() as T;
        }

        public static byte[] GetFileData(PMS_FileInfoManagedByShip fileInfo)
        {
            EDM.MainContext context;
            using (context = MainEntity.CreateCurrentContext())
            {
                // Looks up the file by fileInfo.IdFile and returns null when no such row exists;
                // the context is disposed before the caller gets the bytes.
                return context.pms_FileManagedByShips.Where(item => item.Id == fileInfo.IdFile).Select(item => item.Data).FirstOrDefault();
            }
        }
        public static byte[] GetFileData(int idFileInfo)
        {
            EDM.MainContext context;
            using (context = MainEntity.CreateCurrentContext())
            {
                // Goes from the file-info row through its navigation property to the file data,
                // returning null when no file-info row has idFileInfo.
                return context.pms_FileInfoManagedByShips.Where(item => item.Id == idFileInfo).Select(item => item.pms_FileManagedByShip.Data).FirstOrDefault();
            }
        }

    }
}
