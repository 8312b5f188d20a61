/*
 * Links a ship to a company library file and keeps a second change record for the file's data next
 * to the link's own. The file-facing properties forward to the library file. That file comes from
 * the loaded navigation reference or is read by IdFileInfo on first access, then cached until
 * IdFileInfo changes. Adding writes the data change record before the link so the link can store
 * its id, and deleting handles the link first and then that record. The static queries open their
 * own context and wrap each row; GetForShipByFileLib can instead reuse a caller's context and
 * leave it open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.Files;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Файл библиотеки на судне: ссылка судна на файл библиотеки компании со своей записью об
    /// изменениях и записью об изменениях данных (когда данные файла передавались судну).
    /// </summary>
    public class PMS_FileInfo_Ship : PMS_ChangingEntity<pms_FileInfo_Ship>, PMS_IIsOwnedByShip, IChangingEntityFileInfo, IChangingEntityFileInfo<pms_FileInfo_Ship>
    {
        /// <summary>
        /// Set name given to the base constructors; EntityName below also serves as an Include path
        /// segment, for example in PMS_Job_File.FullInfo.
        /// </summary>
        internal static string EntitySetName { get { return "pms_FileInfo_Ships"; } }
        internal static string EntityName { get { return "pms_FileInfo_Ship"; } }

        /// <summary>
        /// Cached library file wrapper, built lazily by the File getter and discarded whenever
        /// IdFileInfo is set.
        /// </summary>
        private PMS_FileLibInfo _File;
        /// <summary>
        /// Cached data change record, filled from the loaded reference or by
        /// LoadChangeInfoFileDataWithUsers.
        /// </summary>
        private ChangeInfoRecord _ChangeInfoFileData;

        public int? IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; RaisePropertyChanged(() => IdShip); }
        }

        /// <summary>Id файла библиотеки</summary>
        public int IdFileInfo
        {
            get { return _entity.IdFileInfo; }
            // Clearing the cache makes the next File read build the wrapper again instead of
            // returning the one for the previous id.
            set { _entity.IdFileInfo = value; _File = null; RaisePropertyChanged(() => IdFileInfo); }
        }

        /// <summary>Файл библиотеки; from the loaded reference, else read by IdFileInfo</summary>
        public PMS_FileLibInfo File
        {
            get
            {
                if (_File == null)
                {
                    // Prefers the eagerly loaded entity, which the queries here include, to avoid
                    // a second read; otherwise the id constructor reads it. With IdFileInfo 0 and
                    // no loaded reference, File stays null and every later read tries again.
                    if (_entity.pms_FileLibInfoReference.IsLoaded && _entity.pms_FileLibInfo != null)
                        _File = new PMS_FileLibInfo(_entity.pms_FileLibInfo);
                    else if (IdFileInfo != 0)
                        _File = new PMS_FileLibInfo(IdFileInfo);
                }
                return _File;
            }
            // The foreign key is copied only when the file already has an id, so a file with Id 0
            // is cached but leaves IdFileInfo unchanged.
            set { _File = value; if (value != null && value.Id != 0) _entity.IdFileInfo = value.Id; RaisePropertyChanged(() => File); }
        }

        public int IdChangeInfoFileData
        {
            get { return _entity.IdChangeInfoFileData; }
            set { _entity.IdChangeInfoFileData = value; RaisePropertyChanged(() => IdChangeInfoFileData); }
        }

        public ChangeInfoRecord ChangeInfoFileData
        {
            get
            {
                // Never reads the database itself: without a loaded reference this returns null,
                // and LoadChangeInfoFileDataWithUsers is the way to read the record by id.
                if (_ChangeInfoFileData == null && IdChangeInfoFileData != 0 && _entity.C_ChangeInfoFileDataReference.IsLoaded && _entity.C_ChangeInfoFileData != null)
                    _ChangeInfoFileData = new ChangeInfoRecord(_entity.C_ChangeInfoFileData);
                return _ChangeInfoFileData;
            }
            set { _ChangeInfoFileData = value; RaisePropertyChanged(() => ChangeInfoFileData); }
        }

        /// <summary>Ссылки объектов, работ и запасных частей, добавляемые вместе с файлом при загрузке пакета</summary>
        public List<PMS_Object_File> ObjectFileList { get; set; }
        public List<PMS_Job_File> JobFileList { get; set; }
        public List<PMS_Spare_File> SpareFileList { get; set; }

        #region Файл (по файлу библиотеки)

        /// <summary>
        /// The getters yield null, 0 or false when there is no library file; the setters require
        /// File and change the library file's description itself, not anything stored on the link.
        /// </summary>
        public string FileName { get { return File != null ? File.FileName : null; } set { File.FileName = value; } }
        public string Description { get { return File != null ? File.Description : null; } set { File.Description = value; } }
        public int? FileSize { get { return File != null ? File.FileSize : null; } set { File.FileSize = value; } }
        public string FileExtension { get { return File != null ? File.FileExtension : null; } set { File.FileExtension = value; } }
        public int IdFile { get { return File != null ? File.IdFile : 0; } set { File.IdFile = value; } }
        public byte[] FileData { get { return File != null ? File.FileData : null; } set { File.FileData = value; } }
        public string FileFullName { get { return File != null ? File.FileFullName : null; } }
        /// <summary>
        /// Uploaded means the library file has a FileSize recorded; loaded means its bytes are in
        /// memory.
        /// </summary>
        public bool IsFileDataUploaded { get { return File != null && File.IsFileDataUploaded; } }
        public bool IsFileDateLoaded { get { return File != null && File.IsFileDateLoaded; } }

        /// <summary>
        /// LoadFileData keeps the bytes in File.FileData, while GetFileData only returns them; both
        /// need File to be set.
        /// </summary>
        public void LoadFileData() { File.LoadFileData(); }
        public byte[] GetFileData() { return File.GetFileData(); }

        public void LoadChangeInfoFileDataWithUsers()
        {
            // Reads the record by id in the current context when it was not loaded with the link;
            // users are loaded only once.
            if (ChangeInfoFileData == null) ChangeInfoFileData = new ChangeInfoRecord(IdChangeInfoFileData, _currentContext);
            if (!ChangeInfoFileData.IsFullUserInfoLoaded) ChangeInfoFileData.LoadUsers();
        }

        /// <summary>
        /// At import the file data comes with the library file: it is saved there, and the ship's
        /// data record keeps what the package brought.
        /// </summary>
        public void SaveByImportInTransact(ref List<UsedContext> listUsedContext)
        {
            // The library file goes first, and its SaveInTransact writes FileData to the data row
            // when bytes are set; then the link itself is saved.
            File.SaveByImportInTransact(ref listUsedContext);
            SaveInTransact(ref listUsedContext);
        }

        #endregion

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.FileInfo_Ship; } }

        internal override ChangingEntitySpecificity Specificity
        {
            // Managed on both sides with two-way export and import, as for PMS_Job_File.
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Both, ChangingEntitySpecificity.ExportImportType.TwoWay, true); }
        }

        public PMS_FileInfo_Ship() : base(EntitySetName) { }
        public PMS_FileInfo_Ship(int id) : base(EntitySetName, id) { }
        internal PMS_FileInfo_Ship(pms_FileInfo_Ship entity) : base(EntitySetName, entity) { }
        internal PMS_FileInfo_Ship(pms_FileInfo_Ship entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            // One query loads the link with both change records and the library file; Single
            // throws when no row has this id.
            _context = CreateCurrentContext();
            _entity = _context.pms_FileInfo_Ships.Include(ChangeInfoRecord.EntityName).Include(ChangeInfoRecord.EntityName_FileData)
                .Include(PMS_FileLibInfo.EntityName).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_FileInfo_Ship() as T;
        }

        /// <summary>The data record is written before the link, which refers to it</summary>
        internal override void AddInTransact(ref List<UsedContext> listUsedContext)
        {
            // Only a link without a data record gets a new one; an id already set, for example by
            // import, is kept.
            if (IdChangeInfoFileData == 0)
            {
                if (ChangeInfoFileData == null) ChangeInfoFileData = ChangingEntityManager.CreateChangeInfoForEntity(this);
                ChangeInfoFileData.AddInTransact(ref listUsedContext);
                // The record's id is read after its AddInTransact, once the record has been
                // written.
                IdChangeInfoFileData = ChangeInfoFileData.Id;
            }
            base.AddInTransact(ref listUsedContext);
        }

        /// <summary>Removes the link with its data record</summary>
        internal override void CheckForDelete(MainContext context = null)
        {
            if (context == null) context = _currentContext;
            // Without any context the entity is attached to a new one, so the link and its data
            // record are deleted in the same context.
            if (context == null) { AttachEntityToNewContext(); context = _context; }
            // The id is captured before base.CheckForDelete runs, so the data record can still be
            // reached afterwards.
            int idData = IdChangeInfoFileData;
            base.CheckForDelete(context);
            if (idData != 0)
                (ChangeInfoFileData ?? ChangingEntityManager.CreateChangeInfoImitator(idData)).CheckForDelete(context);
        }

        internal override Entity<MainContext> CreateSelfImitator()
        {
            // The imitator carries both foreign keys, so code working from it can still reach the
            // data record and the library file.
            PMS_FileInfo_Ship imitator = (PMS_FileInfo_Ship)base.CreateSelfImitator();
            imitator.IdChangeInfoFileData = IdChangeInfoFileData;
            imitator.IdFileInfo = IdFileInfo;
            return imitator;
        }

        #region Выборки

        static List<PMS_FileInfo_Ship> Load(IQueryable<pms_FileInfo_Ship> query)
        {
            // Rows are materialised first and wrapped without a context, because the callers
            // dispose theirs right after.
            return query.ToList().Select(item => new PMS_FileInfo_Ship(item)).ToList();
        }

        public static List<PMS_FileInfo_Ship> GetAllForShip(int? idShip)
        {
            using (MainContext context = CreateCurrentContext())
                return Load(context.pms_FileInfo_Ships.Include(ChangeInfoRecord.EntityName).Include(PMS_FileLibInfo.EntityName).Where(item => item.IdShip == idShip));
        }

        public static List<PMS_FileInfo_Ship> GetAllForFileLib(int idFileLib)
        {
            // The library file is not included here, so each link's File is read by id on first
            // access, in a separate context.
            using (MainContext context = CreateCurrentContext())
                return Load(context.pms_FileInfo_Ships.Include(ChangeInfoRecord.EntityName).Where(item => item.IdFileInfo == idFileLib));
        }

        /// <summary>Файл судна для файла библиотеки; null when the ship has none yet</summary>
        public static PMS_FileInfo_Ship GetForShipByFileLib(int? idShip, int idFileLib, MainContext context = null)
        {
            // The caller's context is used when given; otherwise a new one is created and disposed
            // in finally.
            MainContext ctx = context ?? CreateCurrentContext();
            try
            {
                pms_FileInfo_Ship entity = ctx.pms_FileInfo_Ships.Include(ChangeInfoRecord.EntityName).Include(PMS_FileLibInfo.EntityName)
                    .FirstOrDefault(item => item.IdShip == idShip && item.IdFileInfo == idFileLib);
                // The wrapper is bound to the caller's context only when one was passed in,
                // because the locally created one is disposed.
                return entity == null ? null : context != null ? new PMS_FileInfo_Ship(entity, context) : new PMS_FileInfo_Ship(entity);
            }
            finally
            {
                if (context == null) ctx.Dispose();
            }
        }

        /// <summary>Данные файла библиотеки, на который ссылается файл судна</summary>
        public static byte[] GetFileData(int idFileInfoShip)
        {
            using (MainContext context = CreateCurrentContext())
            {
                // The cast to int? makes a missing link give null instead of 0, and the library
                // file's IdFile is reached through navigation in the same query.
                int? idFile = context.pms_FileInfo_Ships.Where(item => item.Id == idFileInfoShip).Select(item => (int?)item.pms_FileLibInfo.IdFile).FirstOrDefault();
                if (!idFile.HasValue) return null;
                // Also yields null when the data row is missing.
                return context.pms_FileLibs.Where(item => item.Id == idFile.Value).Select(item => item.Data).FirstOrDefault();
            }
        }

        #endregion
    }
}
