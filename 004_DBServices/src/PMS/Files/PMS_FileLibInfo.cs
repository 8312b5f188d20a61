/*
 * Describes one company library file whose bytes live in a separate pms_FileLib row, referenced by
 * IdFile. It keeps one change record for the description and another for the data. FileData lives
 * only in memory: LoadFileData fills it from the data row, AddInTransact writes it as a new row
 * when IdFile is 0, and SaveInTransact overwrites the row and updates the data change record
 * whenever it is set. The change record getters use only references that are already loaded.
 * Static queries return wrappers for the 1C lookup, for files that are not used anywhere and for
 * filtered searches, and the ships' links are gathered through PMS_FileInfo_Ship.GetAllForFileLib.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Objects;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Файл библиотеки файлов компании (описание файла; данные - в pms_FileLib). Суда получают
    /// файлы библиотеки через PMS_FileInfo_Ship.
    /// </summary>
    public class PMS_FileLibInfo : PMS_ChangingEntity, Files.IChangingEntityFileInfo
    {
        internal static string EntitySetName { get { return "pms_FileLibInfos"; } }
        internal static string EntityName { get { return "pms_FileLibInfo"; } }

        /// <summary>
        /// Cached wrappers of the two change records; RefreshProperties clears both.
        /// </summary>
        private ChangeInfoRecord _ChangeInfo;
        private ChangeInfoRecord _ChangeInfoFileData;
        private ObservableCollection<PMS_FileInfo_Ship> _FileInfo_ShipList;

        /// <summary>
        /// Typed view of the base class's untyped entity object.
        /// </summary>
        private pms_FileLibInfo _entity
        {
            get { return (pms_FileLibInfo)_entityObj; }
            set { _entityObj = value; }
        }

        #region Свойства

        public override int Id { get { return _entity.Id; } set { _entity.Id = value; } }

        public override int IdChangeInfo
        {
            get { return _entity.IdChangeInfo; }
            set { _entity.IdChangeInfo = value; RaisePropertyChanged(() => IdChangeInfo); }
        }

        /// <summary>The library file is known on the other side by its library id (IDLib)</summary>
        public override int? IDOuter
        {
            // IDOuter and IDLib read and write the same IDLib column; each setter raises only its
            // own notification.
            get { return _entity.IDLib; }
            set { _entity.IDLib = value; RaisePropertyChanged(() => IDOuter); }
        }

        public int? IDLib
        {
            get { return _entity.IDLib; }
            set { _entity.IDLib = value; RaisePropertyChanged(() => IDLib); }
        }

        public string Ref1C
        {
            get { return _entity.Ref1C; }
            set { _entity.Ref1C = value; RaisePropertyChanged(() => Ref1C); }
        }

        public override ChangeInfoRecord ChangeInfo
        {
            get
            {
                // Built only from a loaded reference; with IdChangeInfo 0 or nothing loaded this
                // returns null.
                if (_ChangeInfo == null && IdChangeInfo != 0 && _entity.C_ChangeInfoReference.IsLoaded && _entity.C_ChangeInfo != null)
                    _ChangeInfo = new ChangeInfoRecord(_entity.C_ChangeInfo);
                return _ChangeInfo;
            }
            set { _ChangeInfo = value; RaisePropertyChanged(() => ChangeInfo); }
        }

        public string FileName
        {
            get { return _entity.FileName; }
            // FileFullName is composed from this value, so its notification is raised too.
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
            // FileFullName also depends on the extension, so it is notified as well.
            set { _entity.FileExtension = value; RaisePropertyChanged(() => FileExtension); RaisePropertyChanged(() => FileFullName); }
        }

        /// <summary>
        /// Id of the pms_FileLib row holding the bytes; AddInTransact sets it from 0 when it
        /// creates the row.
        /// </summary>
        public int IdFile
        {
            get { return _entity.IdFile; }
            set { _entity.IdFile = value; RaisePropertyChanged(() => IdFile); }
        }

        public int IdChangeInfoFileData
        {
            get { return _entity.IdChangeInfoFileData; }
            set { _entity.IdChangeInfoFileData = value; RaisePropertyChanged(() => IdChangeInfoFileData); }
        }

        /// <summary>Запись об изменениях данных файла</summary>
        public ChangeInfoRecord ChangeInfoFileData
        {
            get
            {
                if (_ChangeInfoFileData == null && IdChangeInfoFileData != 0 && _entity.C_ChangeInfoFileDataReference.IsLoaded && _entity.C_ChangeInfoFileData != null)
                    _ChangeInfoFileData = new ChangeInfoRecord(_entity.C_ChangeInfoFileData);
                return _ChangeInfoFileData;
            }
            set { _ChangeInfoFileData = value; RaisePropertyChanged(() => ChangeInfoFileData); }
        }

        /// <summary>
        /// The data's change record with its users, read by id when not loaded yet (for export).
        /// </summary>
        public void LoadChangeInfoFileDataWithUsers()
        {
            // Reads the record by id in the current context when it was not loaded; users are
            // loaded only once.
            if (ChangeInfoFileData == null) ChangeInfoFileData = new ChangeInfoRecord(IdChangeInfoFileData, _currentContext);
            if (!ChangeInfoFileData.IsFullUserInfoLoaded) ChangeInfoFileData.LoadUsers();
        }

        /// <summary>
        /// No separator is added: FileName "report" with FileExtension ".pdf" gives "report.pdf",
        /// while "pdf" would give "reportpdf".
        /// </summary>
        public string FileFullName { get { return string.Format("{0}{1}", FileName, FileExtension); } }

        /// <summary>Данные файла; null until LoadFileData (or set for a new file)</summary>
        public byte[] FileData { get; set; }

        /// <summary>
        /// Depends on FileSize, which is set when data is written, so it can be true while the
        /// bytes are not in memory.
        /// </summary>
        public bool IsFileDataUploaded { get { return FileSize != null; } }
        public bool IsFileDateLoaded { get { return FileData != null; } }

        /// <summary>Предложен судном и ждёт подтверждения компанией для включения в библиотеку</summary>
        public bool NeedConfirmForIncludeInLib { get { return State == UsualEntity.EntityState.Waiting; } }

        /// <summary>Файлы судов, ссылающиеся на этот файл; null until LoadFileInfo_Ship</summary>
        public ObservableCollection<PMS_FileInfo_Ship> FileInfo_ShipList
        {
            get { return _FileInfo_ShipList; }
            set { _FileInfo_ShipList = value; RaisePropertyChanged(() => FileInfo_ShipList); }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.Library; } }

        internal override ChangingEntitySpecificity Specificity
        {
            // Managed by the company only and exported one way, unlike ship files.
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company, ChangingEntitySpecificity.ExportImportType.OneWay, false); }
        }

        #endregion

        #region Конструкторы

        /// <summary>
        /// Only the parameterless constructor creates a new entity; the others load by id or wrap
        /// an existing one.
        /// </summary>
        public PMS_FileLibInfo() : base(EntitySetName) { _entity = new pms_FileLibInfo(); }
        public PMS_FileLibInfo(int id) : base(EntitySetName, id) { }
        internal PMS_FileLibInfo(pms_FileLibInfo entity) : base(EntitySetName, entity) { }
        internal PMS_FileLibInfo(pms_FileLibInfo entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Loads the description with both change records but not the bytes, which stay in
            // pms_FileLib until LoadFileData.
            _entity = _context.pms_FileLibInfos.Include(ChangeInfoRecord.EntityName).Include(ChangeInfoRecord.EntityName_FileData)
                .Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_FileLibInfo() as T;
        }

        internal override Entity<MainContext> CreateSelfImitator()
        {
            PMS_FileLibInfo imitator = (PMS_FileLibInfo)base.CreateSelfImitator();
            // The imitator keeps the data row and data change record ids so that code working from
            // it can reach them.
            imitator.IdFile = IdFile;
            imitator.IdChangeInfoFileData = IdChangeInfoFileData;
            return imitator;
        }

        #endregion

        #region Данные файла

        public void LoadFileData()
        {
            // Replaces any bytes held in memory; the result is null when no data row has IdFile.
            FileData = GetFileData();
        }

        public byte[] GetFileData()
        {
            using (MainContext context = CreateCurrentContext())
            {
                // IdFile is copied to a local so the query captures a plain value rather than the
                // property.
                int idFile = IdFile;
                return context.pms_FileLibs.Where(item => item.Id == idFile).Select(item => item.Data).FirstOrDefault();
            }
        }

        /// <summary>
        /// The data row and the record of its changes are written first, so the description can
        /// refer to them.
        /// </summary>
        internal override void AddInTransact(ref List<UsedContext> listUsedContext)
        {
            // Reuses the current context or creates one and keeps it in _context, so the data row
            // and the description share it.
            MainContext context = _currentContext ?? (_context = CreateCurrentContext());
            if (IdFile == 0)
            {
                // The row gets a fresh Guid and is saved at once so that data.Id holds its new key
                // before the description refers to it.
                pms_FileLib data = new pms_FileLib { IdUniq = Guid.NewGuid(), Data = FileData };
                context.AddTopms_FileLibs(data);
                context.SaveChanges(SaveOptions.DetectChangesBeforeSave);
                IdFile = data.Id;
                // A 2048-byte array with no size given sets FileSize to 2048, which makes
                // IsFileDataUploaded true; with FileData null the row is written without data and
                // FileSize stays null.
                if (FileData != null && FileSize == null) FileSize = FileData.Length;
            }
            if (IdChangeInfoFileData == 0)
            {
                // As for the link, a new data change record is written first so its id can be
                // stored on the description.
                if (ChangeInfoFileData == null) ChangeInfoFileData = ChangingEntityManager.CreateChangeInfoForEntity(this);
                ChangeInfoFileData.AddInTransact(ref listUsedContext);
                IdChangeInfoFileData = ChangeInfoFileData.Id;
            }
            base.AddInTransact(ref listUsedContext);
        }

        /// <summary>
        /// New file data (FileData set) is written to the data row and marks the data record
        /// modified.
        /// </summary>
        internal override bool SaveInTransact(ref List<UsedContext> listUsedContext)
        {
            MainContext context = EnsureContext();
            // Any non-null FileData counts, including bytes read by LoadFileData, and a file
            // without a data row is skipped.
            if (FileData != null && IdFile != 0)
            {
                int idFile = IdFile;
                // Single throws if the data row referenced by IdFile is missing.
                pms_FileLib data = context.pms_FileLibs.Single(item => item.Id == idFile);
                data.Data = FileData;
                // FileSize is recomputed so it matches the bytes just written.
                FileSize = FileData.Length;
                // When the record is not loaded, an imitator made from the id is used and attached
                // to this context, the same one the data row was changed in.
                ChangeInfoRecord changeInfoFileData = ChangeInfoFileData ?? ChangingEntityManager.CreateChangeInfoImitator(IdChangeInfoFileData);
                if (changeInfoFileData.GetContext() == null) changeInfoFileData.AttachEntityToNewContext(context);
                ChangingEntityManager.UpdateChangeInfo(changeInfoFileData);
            }
            return base.SaveInTransact(ref listUsedContext);
        }

        public void SaveByImportInTransact(ref List<UsedContext> listUsedContext)
        {
            // Import needs nothing beyond a normal save here; PMS_FileInfo_Ship calls this before
            // saving itself.
            SaveInTransact(ref listUsedContext);
        }

        #endregion

        #region Выборки

        public void LoadFileInfo_Ship()
        {
            // Replaces the whole list with the ships' links read by this file's Id.
            FileInfo_ShipList = new ObservableCollection<PMS_FileInfo_Ship>(PMS_FileInfo_Ship.GetAllForFileLib(Id));
        }

        /// <summary>Reloads the description and its record from the database</summary>
        public void RefreshProperties()
        {
            Refresh();
            // The cached records are cleared so their getters rebuild them from the reloaded
            // references; only FileName and Description are notified.
            _ChangeInfo = null;
            _ChangeInfoFileData = null;
            RaisePropertyChanged(() => FileName);
            RaisePropertyChanged(() => Description);
        }

        /// <summary>Файл библиотеки с этой ссылкой 1С; null, если такого нет</summary>
        public static PMS_FileLibInfo GetFileByRef1C(string ref1C)
        {
            using (MainContext context = CreateCurrentContext())
            {
                // FirstOrDefault returns the first file found when several share the reference.
                pms_FileLibInfo entity = context.pms_FileLibInfos.Include(ChangeInfoRecord.EntityName).FirstOrDefault(item => item.Ref1C == ref1C);
                return entity != null ? new PMS_FileLibInfo(entity) : null;
            }
        }

        /// <summary>
        /// Файлы "роя": attached to no template object, job or library spare and used by no ship;
        /// onlyWithConfirmStates - без ожидающих принятия.
        /// </summary>
        public static ObservableCollection<PMS_FileLibInfo> GetFilesOfSwarm(bool onlyWithConfirmStates)
        {
            using (MainContext context = CreateCurrentContext())
            {
                // Keeps only files that no template object, template job or library spare links to
                // and that no ship file refers to.
                IQueryable<pms_FileLibInfo> query = context.pms_FileLibInfos.Include(ChangeInfoRecord.EntityName)
                    .Where(item => !item.pms_TObject_Files.Any() && !item.pms_TJob_Files.Any() && !item.pms_SpareLib_Files.Any() && !item.pms_FileInfo_Ships.Any());
                if (onlyWithConfirmStates)
                {
                    int waiting = (int)UsualEntity.EntityState.Waiting;
                    // Files with a waiting change record, which ships proposed, are left out.
                    query = query.Where(item => item.C_ChangeInfo.State != waiting);
                }
                // Sorted by file name and materialised before wrapping, because the context closes
                // on return.
                return new ObservableCollection<PMS_FileLibInfo>(query.OrderBy(item => item.FileName).ToList().Select(item => new PMS_FileLibInfo(item)));
            }
        }

        /// <summary>
        /// Файлы библиотеки по условию поиска; onlyWithConfirmStates - без ожидающих принятия. In
        /// the company-side modules the owner type counts template links too, elsewhere only the
        /// ship catalogues' links.
        /// </summary>
        public static ObservableCollection<PMS_FileLibInfo> GetResultOfSearch(FileFilterCondition filter, BaseLib.CommonProgrammInfo.TypeModule module, bool onlyWithConfirmStates)
        {
            using (MainContext context = CreateCurrentContext())
            {
                IQueryable<pms_FileLibInfo> query = context.pms_FileLibInfos.Include(ChangeInfoRecord.EntityName);
                if (onlyWithConfirmStates)
                {
                    int waiting = (int)UsualEntity.EntityState.Waiting;
                    query = query.Where(item => item.C_ChangeInfo.State != waiting);
                }
                if (filter != null)
                    query = filter.Apply(query, module == BaseLib.CommonProgrammInfo.TypeModule.Company || module == BaseLib.CommonProgrammInfo.TypeModule.Fleet
                        || module == BaseLib.CommonProgrammInfo.TypeModule.AutoCompany);
                return new ObservableCollection<PMS_FileLibInfo>(query.OrderBy(item => item.FileName).ToList().Select(item => new PMS_FileLibInfo(item)));
            }
        }

        #endregion

        public override string ToString()
        {
            return FileFullName;
        }
    }
}
