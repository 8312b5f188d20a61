using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.UsualEntity;
using System.Transactions;
using DBServices.EDM;
using System.Data.Objects.DataClasses;
using DBServices.Files;
using DBServices;


namespace DBServices.PMS.FileInfo
    {
    /// <summary>
    /// Базовый класс для Владельца записи об изменениях Файла. Владелец может не иметь связи с ChangeInfo,
    /// но все же у него есть ChangeInfo, каждая запись в котором является списком одинаковых файлов для вывода в одном месте.
    /// </summary>
    /// <typeparam name="IC_RefFileInfoEntity">Тип сущности ссылки на файл</typeparam>
    public abstract class PMS_OwnerFileInfo<IC_RefFileInfoEntity> : ChangingEntityFileInfo<pms_FileInfo, pms_File>, IOwnerFile
        where IC_RefFileInfoEntity : System.Data.Objects.DataClasses.EntityObject, EDM.IC_RefFileInfo, new()
        {
        /// <summary>
        /// Id сущности Владельца из Внешней БД
        /// </summary>
        public abstract Nullable<int> IDOuterOwner { get; }
        private RefFileInfo<IC_RefFileInfoEntity> _refFile;

        protected internal abstract string getRefFileInfoEntitySetName();
        protected internal abstract IQueryable<IC_RefFileInfoEntity> getCollection(MainContext context);
        protected internal abstract EntityCollection<IC_RefFileInfoEntity> getCollection(pms_FileInfo entityFileInfo);

        #region Properties
        internal static string EntitySetName { get { return "pms_FileInfos"; } }
        internal static string EntityName { get { return "pms_FileInfo"; } }
        private pms_FileInfo _entity
        {
            get { return ((pms_FileInfo)_entityObj); }
            set { _entityObj = value; }
        }

        /// <summary>
        /// The link is taken from the navigation collection only if that collection is already
        /// loaded, and only the first item is used. The result is cached.
        /// </summary>
        protected internal RefFileInfo<IC_RefFileInfoEntity> refFile
        {
            get
            {
                if (_refFile == null)
                    {
                    EntityCollection<IC_RefFileInfoEntity> collection = getCollection(_entity);

                    if (collection != null && collection.IsLoaded && collection.Any())
                        _refFile = createRefByEntity(collection.First());
                    }
                   return _refFile;
                }
            }
        /// <summary>
        /// Id владельца в системе(внутренний). Если refFile == null отдает 0.
        /// </summary>
        public int IdOwner { get { return _IdOwner == 0 && refFile != null ? refFile.IdOwner : _IdOwner; } set { _IdOwner = value; } }

        private int _IdOwner;
        #endregion


        #region Constrource
        public PMS_OwnerFileInfo() : base (EntitySetName) { _entity = new pms_FileInfo(); }
        public PMS_OwnerFileInfo(int id) : base (EntitySetName, id) { }
        internal PMS_OwnerFileInfo(EDM.pms_FileInfo entity)
           : base(EntitySetName, entity)
           {
           }
        internal PMS_OwnerFileInfo(EDM.pms_FileInfo entity, MainContext context)
           : base(EntitySetName, entity, context)
           { }

        protected override void createContextAndEntity(int id)
        {

            _context = MainEntity.CreateCurrentContext();

            // Single throws when there is no matching row or more than one.
            _entity = _context.pms_FileInfos.Single<EDM.pms_FileInfo>(item => item.Id == id);

        }
        #endregion

        protected internal RefFileInfo<IC_RefFileInfoEntity> createRefByEntity(IC_RefFileInfoEntity entity)
        {
            return new RefFileInfo<IC_RefFileInfoEntity>(getRefFileInfoEntitySetName(), entity);
        }

        protected internal RefFileInfo<IC_RefFileInfoEntity> createRef()
        {
            return new RefFileInfo<IC_RefFileInfoEntity>(getRefFileInfoEntitySetName());
        }

        protected internal override FileData<pms_File> createFileData(byte[] data)
        {
            return new PMS_FileInfoData() { Data = data };
        }
        protected internal override FileData<pms_File> createFileData(int id)
        {
            return new PMS_FileInfoData() { Id = id };
        }
        
        #region Data modification methods

        internal override void AddInTransact(ref List<UsedContext> listUsedContext)
        {
            // The file info is added first, so its generated Id exists before the owner link
            // references it.
            base.AddInTransact(ref listUsedContext);

            RefFileInfo<IC_RefFileInfoEntity> refFile = createRef();
            refFile.IdFileInfo = this.Id;
            // The owner id must be set before saving. Otherwise it resolves to 0, because refFile
            // is still null for a new record.
            refFile.IdOwner = IdOwner;
            refFile.AddInTransact(ref listUsedContext);
        }
        /// <summary>
        /// Этот метод вызывается из CheckForDelete объекта _InspectionChecking. При этом экземпляр объекта refFile 
        /// существует и передается на уровень приложения. Однако удаление объекта _InspectionChecking удаляет все 
        /// ссылки на refFile. при этом refFile не отсылается с уровня приложения обратно. В этом случае refFile = null.
        /// </summary>
        /// <param name="context"></param>
        internal override void CheckForDelete(MainContext context = null)
        {
            if (context == null) context = _currentContext;
            if (context == null) context = MainEntity.CreateCurrentContext();

            // When the link was not sent back with this object, it is looked up by IdFileInfo in
            // the database.
            RefFileInfo<IC_RefFileInfoEntity> refFile = this.refFile;
            if (refFile == null)
            {
                IC_RefFileInfoEntity entity = getCollection(context).Where(r => r.IdFileInfo == this.Id).FirstOrDefault();
                if (entity != null)
                    refFile = this.createRefByEntity(entity);
            }
            // The owner link is checked before the file info it points to.
            if (refFile != null)
                refFile.CheckForDelete(context);
            base.CheckForDelete(context);
        }

        #endregion
        public override void LoadFileData()
        {
            // This loads the bytes into memory, which makes IsFileDateLoaded true and lets the
            // next save write them back.
            FileData = PMS_FileInfoData.GetFileData(this);
        }

        public override byte[] GetFileData()
        {
            return PMS_FileInfoData.GetFileData(this);
        }
    }
    }
