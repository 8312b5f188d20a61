using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Ссылка владельца (объекта, работы, запасной части судна) на файл судна (PMS_FileInfo_Ship),
    /// который ссылается на файл библиотеки. A link made by a template keeps the template link
    /// (IdTEntity_File).
    /// </summary>
    [Serializable]
    public abstract class PMS_Entity_File : PMS_ChangingEntity, PMS_IRefEntityFile
    {
        [NonSerialized]
        private ChangeInfoRecord _ChangeInfo;
        [NonSerialized]
        private PMS_FileInfo_Ship _FileInfo_Ship;
        [NonSerialized]
        private PMS_ChangingEntity _Owner;

        protected PMS_Entity_File(string entitySetName) : base(entitySetName) { }
        protected PMS_Entity_File(string entitySetName, int id) : base(entitySetName, id) { }
        protected PMS_Entity_File(string entitySetName, IC_EntityWithChangeInfo entity) : base(entitySetName, (System.Data.Objects.DataClasses.EntityObject)entity) { }
        protected PMS_Entity_File(string entitySetName, IC_EntityWithChangeInfo entity, MainContext context) : base(entitySetName, (System.Data.Objects.DataClasses.EntityObject)entity, context) { }

        protected IC_EntityWithChangeInfo _baseEntity { get { return (IC_EntityWithChangeInfo)_entityObj; } }

        #region Ключи

        public override int Id { get { return _baseEntity.Id; } set { _baseEntity.Id = value; RaisePropertyChanged(() => Id); } }
        public override int IdChangeInfo { get { return _baseEntity.IdChangeInfo; } set { _baseEntity.IdChangeInfo = value; RaisePropertyChanged(() => IdChangeInfo); } }
        public override int? IDOuter { get { return _baseEntity.IDOuter; } set { _baseEntity.IDOuter = value; RaisePropertyChanged(() => IDOuter); } }

        public override ChangeInfoRecord ChangeInfo
        {
            get
            {
                if (_ChangeInfo == null && IdChangeInfo != 0 && _baseEntity.C_ChangeInfoReference.IsLoaded && _baseEntity.C_ChangeInfo != null)
                    _ChangeInfo = new ChangeInfoRecord(_baseEntity.C_ChangeInfo);
                return _ChangeInfo;
            }
            set { _ChangeInfo = value; RaisePropertyChanged(() => ChangeInfo); }
        }

        /// <summary>Id владельца файла</summary>
        public abstract int IdFileOwner { get; set; }
        /// <summary>Id файла судна</summary>
        public abstract int IdShipFileInfo { get; set; }
        /// <summary>Ссылка шаблона, по которой создана ссылка (null - своя ссылка)</summary>
        public abstract int? IdTEntity_File { get; set; }
        /// <summary>Судно владельца</summary>
        public abstract int? IdShip { get; }
        /// <summary>The file of the ship from the entity's loaded reference</summary>
        protected abstract pms_FileInfo_Ship LoadedFileInfo_Ship { get; }
        /// <summary>The owner from the entity's loaded reference</summary>
        protected abstract PMS_ChangingEntity LoadedOwner { get; }
        /// <summary>Template link from the entity's loaded reference</summary>
        protected abstract PMS_TEntity_File LoadedTEntity_File { get; }

        public bool IsUseTemplate { get { return IdTEntity_File.HasValue; } }

        #endregion

        #region Файл и владелец

        public PMS_FileInfo_Ship FileInfo_Ship
        {
            get
            {
                if (_FileInfo_Ship == null)
                {
                    pms_FileInfo_Ship loaded = LoadedFileInfo_Ship;
                    if (loaded != null) _FileInfo_Ship = new PMS_FileInfo_Ship(loaded);
                    else if (IdShipFileInfo != 0) _FileInfo_Ship = new PMS_FileInfo_Ship(IdShipFileInfo);
                }
                return _FileInfo_Ship;
            }
            set { _FileInfo_Ship = value; if (value != null && value.Id != 0) IdShipFileInfo = value.Id; RaisePropertyChanged(() => FileInfo_Ship); }
        }

        /// <summary>Файл библиотеки (через файл судна)</summary>
        public PMS_FileLibInfo File
        {
            get { return FileInfo_Ship != null ? FileInfo_Ship.File : null; }
            set
            {
                if (FileInfo_Ship == null) FileInfo_Ship = new PMS_FileInfo_Ship { IdShip = IdShip };
                FileInfo_Ship.File = value;
                RaisePropertyChanged(() => File);
            }
        }

        public int IdFileLib { get { return FileInfo_Ship != null ? FileInfo_Ship.IdFileInfo : 0; } }
        /// <summary>Файл ссылки ждёт подтверждения компанией для включения в библиотеку</summary>
        public bool NeedConfirmForIncludeInLib { get { return File != null && File.NeedConfirmForIncludeInLib; } }

        public PMS_ChangingEntity Owner
        {
            get { return _Owner ?? (_Owner = LoadedOwner); }
            set { _Owner = value; if (value != null && value.Id != 0) IdFileOwner = value.Id; RaisePropertyChanged(() => Owner); }
        }

        /// <summary>Ссылкой можно пользоваться: она не ожидает принятия компанией</summary>
        public bool CanBeUse { get { return State != UsualEntity.EntityState.Waiting; } }

        #endregion

        #region Подготовка и добавление

        /// <summary>
        /// Gives the link the ship's file of its library file: the ship's existing one, a new one
        /// already going to be added, or a new one made here.
        /// </summary>
        public void ComplateFileInfoBeforAdding(SetChangeInfoForEntity setChangeInfoMethod)
        {
            List<PMS_FileInfo_Ship> goingToAdd = null;
            ComplateFileInfoBeforAdding(setChangeInfoMethod, ref goingToAdd);
        }

        public void ComplateFileInfoBeforAdding(SetChangeInfoForEntity setChangeInfoMethod, ref List<PMS_FileInfo_Ship> goingToAdd)
        {
            if (FileInfo_Ship != null && FileInfo_Ship.Id != 0) return;
            int idFileLib = FileInfo_Ship != null ? FileInfo_Ship.IdFileInfo : 0;
            PMS_FileInfo_Ship fileShip = PMS_FileInfo_Ship.GetForShipByFileLib(IdShip, idFileLib);
            if (fileShip == null && goingToAdd != null)
                fileShip = goingToAdd.FirstOrDefault(item => item.IdShip == IdShip && item.IdFileInfo == idFileLib);
            if (fileShip == null)
            {
                fileShip = new PMS_FileInfo_Ship { IdShip = IdShip, IdFileInfo = idFileLib };
                setChangeInfoMethod(fileShip);
                if (goingToAdd == null) goingToAdd = new List<PMS_FileInfo_Ship>();
                goingToAdd.Add(fileShip);
            }
            FileInfo_Ship = fileShip;
        }

        public void SetChangeInfo(SetChangeInfoForEntity setChangeInfoMethod)
        {
            setChangeInfoMethod(this);
        }

        /// <summary>
        /// Adds the link, first adding the ship's file when it is new (the library file exists).
        /// </summary>
        internal void AddWithExistedFileFromLibInTransact(ref List<UsedContext> listUsedContext)
        {
            if (FileInfo_Ship != null && FileInfo_Ship.Id == 0)
                FileInfo_Ship.AddInTransact(ref listUsedContext);
            if (FileInfo_Ship != null) IdShipFileInfo = FileInfo_Ship.Id;
            AddInTransact(ref listUsedContext);
        }

        public void AddWithExistedFileFromLib(UpdateChangeInfoForEntity updateChangeInfoForFile)
        {
            ExecuteInTransaction(list =>
            {
                if (FileInfo_Ship != null && FileInfo_Ship.Id != 0)
                {
                    updateChangeInfoForFile(FileInfo_Ship, true);
                    FileInfo_Ship.SaveInTransact(ref list);
                }
                AddWithExistedFileFromLibInTransact(ref list);
            });
        }

        /// <summary>Adds the link with a new library file, its ship's file and the link</summary>
        public void AddWithFile()
        {
            ExecuteInTransaction(list =>
            {
                PMS_FileLibInfo file = FileInfo_Ship.File;
                if (file.Id == 0)
                {
                    file.AddInTransact(ref list);
                    FileInfo_Ship.IdFileInfo = file.Id;
                }
                AddWithExistedFileFromLibInTransact(ref list);
            });
        }

        #endregion

        #region Шаблоны

        /// <summary>
        /// Includes the link in the template of its owner: a template link to the same library
        /// file is made for tOwner and this link is bound to it.
        /// </summary>
        public void IncludeToTemplate(ITEntity tOwner, UpdateChangeInfoForEntity updateChangeInfoForEntity, SetChangeInfoForEntity setChangeInfoForEntity)
        {
            ExecuteInTransaction(list =>
            {
                if (GetContext() == null) AttachEntityToNewContext();
                CreateTRefFileForTOwnerBaseOnCurrentRefInTransact(tOwner, updateChangeInfoForEntity, setChangeInfoForEntity, ref list);
                SaveInTransact(ref list);
            });
        }

        /// <summary>
        /// The template link of tOwner to the same library file; this link is bound to it (and is
        /// saved by the caller).
        /// </summary>
        internal PMS_TEntity_File CreateTRefFileForTOwnerBaseOnCurrentRefInTransact(ITEntity tOwner, UpdateChangeInfoForEntity updateChangeInfoForEntity, SetChangeInfoForEntity setChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            PMS_TEntity_File tRef = PMS_TEntity_File.CreateForTOwner(tOwner, IdFileLib);
            setChangeInfoForEntity(tRef);
            tRef.AddInTransact(ref listUsedContext);
            IdTEntity_File = tRef.Id;
            updateChangeInfoForEntity(this, true);
            return tRef;
        }

        /// <summary>
        /// A new link of the owner to the library file of the template link.
        /// </summary>
        internal static void CreateAndAddRefFileForOwnerByTRefFileInTransact(PMS_TEntity_File tReference, PMS_ChangingEntity owner, SetChangeInfoForEntity setChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            List<PMS_FileInfo_Ship> goingToAdd = null;
            PMS_Entity_File file = PMS_RefFileManager.CreateFileForOwner(owner, setChangeInfoForEntity, ref goingToAdd, tReference.IdFileLib) as PMS_Entity_File;
            file.IdTEntity_File = tReference.Id;
            file.AddWithExistedFileFromLibInTransact(ref listUsedContext);
        }

        /// <summary>Frees the links from their template: they become the owners' own links</summary>
        internal static void FreeRefFilesFromTemplInTransact(List<PMS_Entity_File> files, UpdateChangeInfoForEntity updateChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            foreach (PMS_Entity_File file in files)
            {
                if (file.GetContext() == null) file.AttachEntityToNewContext();
                file.IdTEntity_File = null;
                updateChangeInfoForEntity(file, true);
                file.SaveInTransact(ref listUsedContext);
            }
        }

        /// <summary>
        /// Deletes the links; with deleteFileInfoShipIfNotUsed, a ship's file no other link uses
        /// goes too.
        /// </summary>
        internal static void DeleteFileListInTransact(List<PMS_Entity_File> files, ref List<UsedContext> listUsedContext, bool deleteFileInfoShipIfNotUsed)
        {
            foreach (PMS_Entity_File file in files)
            {
                int idShipFileInfo = file.IdShipFileInfo;
                file.DeleteWithImitatorInTransact(ref listUsedContext);
                if (deleteFileInfoShipIfNotUsed && idShipFileInfo != 0 && !PMS_RefFileManager.IsShipFileInfoUsed(idShipFileInfo))
                    new PMS_FileInfo_Ship(idShipFileInfo).DeleteInTransact(ref listUsedContext);
            }
        }

        #endregion
    }
}
