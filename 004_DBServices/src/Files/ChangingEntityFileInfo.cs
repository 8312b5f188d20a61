namespace DBServices.Files
    {
    using System;
    using System.Collections.Generic;
    using DBServices.UsualEntity;
    using DBServices;
    using DBServices.EDM;


    /// <summary>
    /// Базовый класс для изменяемой сущности, предоставляющей информацию об Файле 
    /// </summary>
    /// <typeparam name="IC_FileInfoEntity">Тип IC_FileInfoEntity для ChangingEntityFileInfo</typeparam>
    /// <typeparam name="IC_FileDataEntity">Тип IC_FileDataEntity для ChangingEntityFileInfo</typeparam>
    public abstract class ChangingEntityFileInfo<IC_FileInfoEntity, IC_FileDataEntity> : ChangingEntity<IC_FileInfoEntity>, DBServices.IChangingEntityFileInfo<IC_FileInfoEntity>, IChangingEntityFileInfo, UsualEntity.IFileExportImport
            where IC_FileInfoEntity : System.Data.Objects.DataClasses.EntityObject, IC_FileInfoWithChangeInfoAndIDOuter, EDM.IC_FileInfo
            where IC_FileDataEntity : System.Data.Objects.DataClasses.EntityObject, IC_FileData
        {

        /// <summary>
        /// Cached change record for the file data. It is separate from the entity's own change
        /// record.
        /// </summary>
        private UsualEntity.ChangeInfoRecord _ChangeInfoFileData;

        /// <summary>
        /// Загружает данные файла
        /// </summary>
        public abstract void LoadFileData();
        /// <summary>
        /// Возвращает данные файла
        /// </summary>
        public abstract byte[] GetFileData();
        protected internal abstract FileData<IC_FileDataEntity> createFileData(byte[] data);
        protected internal abstract FileData<IC_FileDataEntity> createFileData(int id);

        #region Properties
        
        /// <summary>
        /// Представляет данные сущности EDM.IC_FileInfoEntity
        /// </summary>
        protected internal IC_FileInfoEntity _entity
        {
            // The cast throws if the base entity object holds another type.
            get { return ((IC_FileInfoEntity)_entityObj); }
            set { _entityObj = value; }
        }
        /// <summary>
        /// Представляет имя файла
        /// </summary>
        public string FileName
        {
            get { return _entity.FileName; }
            set
            {
                _entity.FileName = value;
                RaisePropertyChanged(() => FileName);
                RaisePropertyChanged(() => FileFullName);
            }
        }
        /// <summary>
        /// Представляет комментарий файла
        /// </summary>
        public string Description
        {
            get { return _entity.Description; }
            set { _entity.Description = value;  RaisePropertyChanged(() => Description); }
        }
        /// <summary>
        /// Размер файла в байтах
        /// </summary>
        public int? FileSize
        {
            get { return _entity.FileSize; }
            set { _entity.FileSize = value; RaisePropertyChanged(() => FileSize); }
        }
        /// <summary>
        /// Представляет расширение файла (с точкой)
        /// </summary>
        public string FileExtension
        {
            get { return _entity.FileExtension; }
            set
            {
                _entity.FileExtension = value;
                RaisePropertyChanged(() => FileExtension);
                RaisePropertyChanged(() => FileFullName);
            }
        }
        /// <summary>
        /// Id сущности, представляющей данные об Файла
        /// </summary>
        public int IdFile
        {
            get { return _entity.IdFile; }
            set { _entity.IdFile = value; RaisePropertyChanged(() => IdFile); }
        }
        /// <summary>
        /// Id сущности ChangeInfo для информации о данных Файла
        /// </summary>
        public int IdChangeInfoFileData
        {
            get { return _entity.IdChangeInfoFileData; }
            set { _entity.IdChangeInfoFileData = value; RaisePropertyChanged(() => IdChangeInfoFileData); }
        }

        /// <summary>
        /// Представляет полное имя файла
        /// </summary>
        public string FileFullName { get { return string.Format("{0}{1}", _entity.FileName, _entity.FileExtension); } }
        /// <summary>
        /// Указывает, загружены ли данные файла в сущность данных
        /// </summary>
        public bool IsFileDataUploaded { get { return _entity.FileSize != null; } }
        /// <summary>
        /// Указывает, загружены ли данные файла
        /// </summary>
        public bool IsFileDateLoaded { get { return this.FileData != null; } }
        /// <summary>
        /// Данные в этом ChangeInfo представляют изменение файла
        /// </summary>
        public UsualEntity.ChangeInfoRecord ChangeInfoFileData
        {
            get
            {
                // The record is built only when the reference is already loaded. Otherwise the
                // getter returns null and nothing is fetched here.
                if (_ChangeInfoFileData == null && this.IdChangeInfoFileData != 0 && _entity.C_ChangeInfoFileDataReference.IsLoaded)
                {
                    _ChangeInfoFileData = new UsualEntity.ChangeInfoRecord(_entity.C_ChangeInfoFileData);
                }
                return _ChangeInfoFileData;
            }
            set
            {
                _ChangeInfoFileData = value;
                this.RaisePropertyChanged(() => ChangeInfoFileData);
            } 
        }

        /// <summary>
        /// Представляет список с данными файла
        /// </summary>
        public byte[] FileData { get; set; }
        #endregion

        #region Constrource

        /// <summary>
        /// Инициализирует новый экземпляр класса с инициализацией IC_FileInfoEntity новым экземпляром
        /// </summary>
        protected ChangingEntityFileInfo(string EntitySetName): base (EntitySetName) 
        {
            // This requires a public parameterless constructor on the entity type. Without one,
            // GetConstructor returns null and Invoke throws.
            _entity = typeof(IC_FileInfoEntity).GetConstructor(new Type[] {}).Invoke(new object[] { }) as IC_FileInfoEntity;
        }
        /// <summary>
        /// Инициализирует новый экземпляр класса с использованием уникального идентификатора указанной сущности. IC_FileInfoEntity загружается из БД
        /// </summary>
        protected ChangingEntityFileInfo(string EntitySetName, int id): base (EntitySetName, id) {}
        /// <summary>
        /// Инициализирует новый экземпляр ChangingEntityFileInfo c известной сущностью IC_FileInfoEntity
        /// </summary>
        protected ChangingEntityFileInfo(string EntitySetName, IC_FileInfoEntity entity): base (EntitySetName, entity) { }
        /// <summary>
        /// Инициализирует новый экземпляр ChangingEntityFileInfo c известной сущностью IC_FileInfoEntity и контекстом его владельца
        /// </summary>
        protected ChangingEntityFileInfo(string EntitySetName, IC_FileInfoEntity entity, EDM.MainContext context): base (EntitySetName, entity, context) { }
        #endregion

        internal override Entity<EDM.MainContext> CreateSelfImitator()
        {
            // The imitator also carries both foreign keys, so deletion can reach the file data and
            // its change record.
            ChangingEntityFileInfo<IC_FileInfoEntity, IC_FileDataEntity> fileInfo =
                    base.CreateSelfImitator() as ChangingEntityFileInfo<IC_FileInfoEntity, IC_FileDataEntity>;
            fileInfo.IdChangeInfoFileData = this.IdChangeInfoFileData;
            fileInfo.IdFile = this.IdFile;
            return fileInfo;
        }

        internal override void AddInTransact(ref List<UsedContext> listUsedContext)
        {
            // The data row and the file's change record are added first, so their generated ids
            // can be set as foreign keys before the info row is added.
            FileData<IC_FileDataEntity> FileData = createFileData(this.FileData);
            FileData.AddInTransact(ref listUsedContext);
            IdFile = FileData.Id;

            if (ChangeInfoFileData == null) ChangeInfoFileData = ChangingEntityManager.CreateChangeInfoForEntity(this);
            ChangeInfoFileData.AddInTransact(ref listUsedContext);
            IdChangeInfoFileData = ChangeInfoFileData.Id;

            base.AddInTransact(ref listUsedContext);
        }

        internal override void CheckForDelete(EDM.MainContext context = null)
        {
            // The order of fallbacks is the caller's context, then the current context, then a new
            // one.
            if (context == null) context = _currentContext;

            if (context == null) context = MainEntity.CreateCurrentContext();

            // When no record is loaded, an imitator with only the stored id is used to check the
            // file's change record for deletion.
            if (ChangeInfoFileData == null) ChangeInfoFileData = ChangingEntityManager.CreateChangeInfoImitator(IdChangeInfoFileData);
            ChangeInfoFileData.CheckForDelete(context);
            // The data row is checked after the info row, which references it by IdFile.
            base.CheckForDelete(context);

            FileData<IC_FileDataEntity> FileData = createFileData(IdFile);
            FileData.CheckForDelete(context);
        }

        /// <summary>
        /// Обработка FileData и ChangeInfoFileData перед сохранением
        /// </summary>
        /// <param name="changeChangeInfo">если true - измениться ChangeInfoFileData в БД (при каждом изменении данных в FileData),
        /// иначе - не измениться</param>
        internal void PrepareFileDataBeforSaving(bool changeChangeInfo = true)
        {
            // This runs only if the bytes were loaded or set in memory. Otherwise the stored data
            // is left untouched.
            if (this.FileData != null)
            {
                // The data row is addressed by IdFile alone and attached to this entity's context,
                // so the byte update is saved with it.
                FileData<IC_FileDataEntity> dataFile = createFileData(IdFile);
                dataFile.AttachEntityToNewContext(_currentContext);
                dataFile.Data = this.FileData;

                if (ChangeInfoFileData == null) ChangeInfoFileData = ChangingEntityManager.CreateChangeInfoImitator(IdChangeInfoFileData);

                // Passing false keeps the change record unchanged, which the import path relies
                // on.
                if (ChangeInfoFileData != null && changeChangeInfo == true)
                    {
                    ChangeInfoFileData.AttachEntityToNewContext(_currentContext);
                    ChangingEntityManager.UpdateChangeInfo(ChangeInfoFileData);
                    }
            }
        } 
        /// <summary>
        /// Выполняет изменение ChangeInfo и затем сохраняет сделанные изменения в БД
        /// </summary>
        /// <returns>true - если даже, была попытка произвести изменения в ChangeInfo, при этом ChangeInfo может быть не изменен, так как
        /// изменения не вносятся если, HasChangesUserPerson = false</returns>
        public override bool Save()
            {
            PrepareFileDataBeforSaving();
            return base.Save();
            }
        /// <summary>
        /// Используется для сохранения нового загруженного файла. Используется только в случе сохранения 
        /// произведенных изменений при импорте.
        /// Если используется в другом случае - данные в FileData и ChangeInfoFileData могут не совпасть.
        /// Для решения этой проблемы в PrepareFileDataBeforSaving передается параметр true/false 
        /// (true - изменить ChangeInfoFileData)
        /// </summary>
        /// <param name="listUsedContext">передается/возвращается список используемых контекстов</param>
        public void SaveByImportInTransact(ref List<UsedContext> listUsedContext)
            {
            PrepareFileDataBeforSaving(false);
            SaveInTransact(ref listUsedContext);
            }

        public void LoadChangeInfoFileDataWithUsers()
        {
            // When no record is cached, it is loaded by id through the current context, then users
            // are loaded only if they are not all loaded yet.
            if (this.ChangeInfoFileData == null) this.ChangeInfoFileData = new ChangeInfoRecord(IdChangeInfoFileData, _currentContext);
            if (!this.ChangeInfoFileData.IsFullUserInfoLoaded) this.ChangeInfoFileData.LoadUsers();
        }
    }

    }
