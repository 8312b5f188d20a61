/*
 * Models files attached to ship-managed records as two rows: a description (name, extension, size,
 * ship) and a separate content row, linked through IdFile. Besides the change record the base
 * class keeps for the description, the content has its own change record, linked through
 * IdChangeInfoFileData. Adding writes the content and that record first so their ids can be stored
 * in the description; saving refreshes the content's record when the content changed; deleting
 * removes all three rows in one context. FileSize marks that content exists in the database, while
 * FileData holds it only once it is loaded into memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.PMS;
using DBServices.UsualEntity;

namespace DBServices
{
    /// <summary>
    /// Содержимое файла, которым управляет судно (данные файла с записью об их изменениях).
    /// </summary>
    public abstract class PMS_IFileContent : PMS_ChangingEntity
    {
        public abstract byte[] Data { get; set; }

        /// <summary>Судно, которому принадлежит файл</summary>
        public int? IdShip { get; set; }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Ship, ChangingEntitySpecificity.ExportImportType.OneWay, true); }
        }

        protected PMS_IFileContent(string entitySetName) : base(entitySetName) { }
        protected PMS_IFileContent(string entitySetName, int id) : base(entitySetName, id) { }
        protected PMS_IFileContent(string entitySetName, System.Data.Objects.DataClasses.EntityObject entity) : base(entitySetName, entity) { }
    }

    /// <summary>
    /// Описание файла, прикрепленного к записи судна (например, к выполнению работы).
    /// </summary>
    public interface PMS_IFileInfo
    {
        int Id { get; set; }
        string FileName { get; set; }
        string Description { get; set; }
        int? FileSize { get; set; }
        string FileExtension { get; set; }
        string FileFullName { get; }
        bool IsFileDataUploaded { get; }
        PMS_IFileContent File { get; set; }

        /// <summary>Takes the description and the content of the given file</summary>
        void CopyFrom(PMS_IFileInfo file);
        /// <summary>A new, not stored copy of the description and the content</summary>
        PMS_IFileInfo CreateCopyFromThis();
        void Add();
    }

    /// <summary>The description over the entities of the description and of the data</summary>
    public interface PMS_IFileInfo<TFileInfo, TFileData> : PMS_IFileInfo
    {
    }

    /// <summary>
    /// Файл, которым управляет судно (вложения выполнений работ): описание с данными в
    /// pms_FileManagedByShip.
    /// </summary>
    public class PMS_FileInfoManagedByShip : PMS_ChangingEntity<pms_FileInfoManagedByShip>, PMS_IFileInfo<pms_FileInfoManagedByShip, pms_FileManagedByShip>,
        PMS_IIsOwnedByShip, PMS_INotRequiredAcceptByCompany, PMS_ICanExportToCompany, Files.IChangingEntityFileInfo, IChangingEntityFileInfo<pms_FileInfoManagedByShip>
    {
        internal static string EntitySetName { get { return "pms_FileInfoManagedByShips"; } }
        internal static string EntityName { get { return "pms_FileInfoManagedByShip"; } }

        /// <summary>
        /// Cache for the change record of the file content; it stays null until loaded or assigned.
        /// </summary>
        private ChangeInfoRecord _ChangeInfoFileData;
        private PMS_FileManagedByShip _File;

        public string FileName
        {
            get { return _entity.FileName; }
            // FileFullName is derived from this value, so its change is raised too.
            set { _entity.FileName = value; RaisePropertyChanged(() => FileName); RaisePropertyChanged(() => FileFullName); }
        }

        public string Description
        {
            get { return _entity.Description; }
            set { _entity.Description = value; RaisePropertyChanged(() => Description); }
        }

        public int? FileSize
        {
            get { return _entity.FileSize; }
            set { _entity.FileSize = value; RaisePropertyChanged(() => FileSize); }
        }

        public string FileExtension
        {
            get { return _entity.FileExtension; }
            set { _entity.FileExtension = value; RaisePropertyChanged(() => FileExtension); RaisePropertyChanged(() => FileFullName); }
        }

        public int IdFile
        {
            get { return _entity.IdFile; }
            set { _entity.IdFile = value; RaisePropertyChanged(() => IdFile); }
        }

        public int? IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; RaisePropertyChanged(() => IdShip); }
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
                // Built once, and only when a record id is set and the reference was loaded with
                // the row, as createContextAndEntity does through its second Include.
                if (_ChangeInfoFileData == null && IdChangeInfoFileData != 0 && _entity.C_ChangeInfoFileDataReference.IsLoaded && _entity.C_ChangeInfoFileData != null)
                    _ChangeInfoFileData = new ChangeInfoRecord(_entity.C_ChangeInfoFileData);
                return _ChangeInfoFileData;
            }
            set { _ChangeInfoFileData = value; RaisePropertyChanged(() => ChangeInfoFileData); }
        }

        /// <summary>
        /// No separator is added: a FileName of "report" with a FileExtension of ".pdf" gives
        /// "report.pdf".
        /// </summary>
        public string FileFullName { get { return string.Format("{0}{1}", FileName, FileExtension); } }

        /// <summary>Содержимое файла; a new one for a new file, else the stored one when loaded with it</summary>
        public PMS_IFileContent File
        {
            get
            {
                // The content wrapper is built only when the content row came with the
                // description, and it gets this description as its owner.
                if (_File == null && _entity.pms_FileManagedByShipReference.IsLoaded && _entity.pms_FileManagedByShip != null)
                    _File = new PMS_FileManagedByShip(_entity.pms_FileManagedByShip, this);
                return _File;
            }
            // Only a PMS_FileManagedByShip is kept; any other PMS_IFileContent leaves the field
            // null. The kept content is pointed back at this description.
            set { _File = value as PMS_FileManagedByShip; if (_File != null) _File.FileInfo = this; RaisePropertyChanged(() => File); }
        }

        public byte[] FileData
        {
            get { return _File != null ? _File.Data : null; }
            set
            {
                // Setting data on a description without content creates the content first;
                // FileSize then follows the array, e.g. 2048 bytes give 2048 and null clears it.
                if (_File == null) File = new PMS_FileManagedByShip(this);
                _File.Data = value;
                FileSize = value != null ? value.Length : (int?)null;
            }
        }

        /// <summary>
        /// IsFileDataUploaded looks at the stored size, so it can be true while the data itself is
        /// not in memory; IsFileDateLoaded checks the data in memory.
        /// </summary>
        public bool IsFileDataUploaded { get { return FileSize != null; } }
        public bool IsFileDateLoaded { get { return FileData != null; } }

        /// <summary>
        /// Loading goes through the FileData setter, so FileSize is also reset from the fetched
        /// array.
        /// </summary>
        public void LoadFileData() { FileData = GetFileData(); }
        public byte[] GetFileData() { return PMS_FileManagedByShip.GetFileData(this); }

        public void LoadChangeInfoFileDataWithUsers()
        {
            // The change record is created from its id in the current context when missing, and
            // its users are loaded only if they are not already.
            if (ChangeInfoFileData == null) ChangeInfoFileData = new ChangeInfoRecord(IdChangeInfoFileData, _currentContext);
            if (!ChangeInfoFileData.IsFullUserInfoLoaded) ChangeInfoFileData.LoadUsers();
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.FileManagedByShip; } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Ship, ChangingEntitySpecificity.ExportImportType.OneWay, true); }
        }

        public PMS_FileInfoManagedByShip() : base(EntitySetName) { }
        public PMS_FileInfoManagedByShip(int id) : base(EntitySetName, id) { }
        internal PMS_FileInfoManagedByShip(pms_FileInfoManagedByShip entity) : base(EntitySetName, entity) { }
        internal PMS_FileInfoManagedByShip(pms_FileInfoManagedByShip entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.pms_FileInfoManagedByShips.Include(ChangeInfoRecord.EntityName).Include(ChangeInfoRecord.EntityName_FileData)
                .Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_FileInfoManagedByShip() as T;
        }

        #region Копирование

        public void CopyFrom(PMS_IFileInfo file)
        {
            // FileSize is copied as stored, and content is taken only when the source has some;
            // the content object itself is shared and pointed at this description by the File
            // setter.
            FileName = file.FileName;
            Description = file.Description;
            FileExtension = file.FileExtension;
            FileSize = file.FileSize;
            if (file.File != null) File = file.File;
        }

        public PMS_IFileInfo CreateCopyFromThis()
        {
            // CopyFrom does not copy IdShip, so the copy gets it here.
            PMS_FileInfoManagedByShip copy = new PMS_FileInfoManagedByShip { IdShip = IdShip };
            copy.CopyFrom(this);
            // After CopyFrom the copy holds this object's content; here that is replaced by a new
            // content object of the copy's own with the same Data.
            if (_File != null) copy.File = new PMS_FileManagedByShip(copy) { Data = _File.Data };
            return copy;
        }

        #endregion

        #region Добавление и удаление

        /// <summary>
        /// The content (with the record of its changes) is written first, then the description.
        /// </summary>
        internal override void AddInTransact(ref List<UsedContext> listUsedContext)
        {
            // The content is written only when present and not yet linked (IdFile 0), and before
            // the description, whose IdFile needs the content's generated id.
            if (_File != null && IdFile == 0)
            {
                _File.AddInTransact(ref listUsedContext);
                IdFile = _File.Id;
            }
            // The same order holds for the content's change record: it is created if missing,
            // written, and its id stored before base.AddInTransact writes the description.
            if (IdChangeInfoFileData == 0)
            {
                if (ChangeInfoFileData == null) ChangeInfoFileData = ChangingEntityManager.CreateChangeInfoForEntity(this);
                ChangeInfoFileData.AddInTransact(ref listUsedContext);
                IdChangeInfoFileData = ChangeInfoFileData.Id;
            }
            base.AddInTransact(ref listUsedContext);
        }

        internal override bool SaveInTransact(ref List<UsedContext> listUsedContext)
        {
            // Only stored content (Id not 0) with changed values touches its change record; a
            // record that is not loaded is replaced by an imitator built from
            // IdChangeInfoFileData.
            if (_File != null && _File.Id != 0 && _File.WasPropertiesValuesChanged)
            {
                // Objects without a context are attached to the one from EnsureContext before the
                // update.
                if (_File.GetContext() == null) _File.AttachEntityToNewContext(EnsureContext());
                ChangeInfoRecord changeInfoFileData = ChangeInfoFileData ?? ChangingEntityManager.CreateChangeInfoImitator(IdChangeInfoFileData);
                if (changeInfoFileData.GetContext() == null) changeInfoFileData.AttachEntityToNewContext(EnsureContext());
                ChangingEntityManager.UpdateChangeInfo(changeInfoFileData);
            }
            return base.SaveInTransact(ref listUsedContext);
        }

        public void SaveByImportInTransact(ref List<UsedContext> listUsedContext)
        {
            // An import saves exactly like an ordinary save.
            SaveInTransact(ref listUsedContext);
        }

        /// <summary>Removes the description, the record of its data and the content</summary>
        internal override void CheckForDelete(MainContext context = null)
        {
            // The context is the one given, else the current one, else a new one attached to this
            // entity.
            if (context == null) context = _currentContext;
            if (context == null) { AttachEntityToNewContext(); context = _context; }
            // The linked ids are taken before the description is handled, and 0 in either means
            // there is nothing linked to remove.
            int idFile = IdFile, idData = IdChangeInfoFileData;
            base.CheckForDelete(context);
            if (idData != 0) (ChangeInfoFileData ?? ChangingEntityManager.CreateChangeInfoImitator(idData)).CheckForDelete(context);
            if (idFile != 0)
            {
                // A content row that no longer exists is skipped.
                pms_FileManagedByShip data = context.pms_FileManagedByShips.FirstOrDefault(item => item.Id == idFile);
                if (data != null) context.DeleteObject(data);
            }
        }

        internal override Entity<MainContext> CreateSelfImitator()
        {
            PMS_FileInfoManagedByShip imitator = (PMS_FileInfoManagedByShip)base.CreateSelfImitator();
            // The imitator carries both linked ids, so CheckForDelete on it can also find the
            // change record and the content row.
            imitator.IdFile = IdFile;
            imitator.IdChangeInfoFileData = IdChangeInfoFileData;
            return imitator;
        }

        #endregion

        public override string ToString()
        {
            return FileFullName;
        }
    }
}
