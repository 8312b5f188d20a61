/*
 * Models a template's link to a library file and keeps in step the catalogue links that were made
 * from it. Each subclass supplies the row through _logEntity, the preloaded file and owner, a
 * query for catalogue links made by this link, and a query for the catalogue owners built from the
 * template owner. This base turns those into lazily cached File and Owner wrappers and into
 * transactional operations. Add operations first add this link and then create one catalogue link
 * per catalogue owner. Delete operations remove or free the catalogue links before deleting this
 * link, all sharing one ExecuteInTransaction list of used contexts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects.DataClasses;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Ссылка образца (шаблонного объекта, шаблонной работы, запасной части библиотеки) на файл
    /// библиотеки. The links of the catalogue entities made by the template (PMS_Entity_File) keep
    /// it as their template link.
    /// </summary>
    [Serializable]
    public abstract class PMS_TEntity_File : PMS_TEntity, PMS_IRefTemplEntityFile
    {
        /// <summary>
        /// _ChangeInfo, _File and _Owner are caches filled by their properties. Being
        /// NonSerialized, they are empty after deserialization and are filled again on next access,
        /// where the row's loaded references or ids allow it.
        /// </summary>
        [NonSerialized]
        private ChangeInfoRecord _ChangeInfo;
        [NonSerialized]
        private PMS_FileLibInfo _File;
        [NonSerialized]
        private PMS_ChangingEntity _Owner;

        protected PMS_TEntity_File(string entitySetName) : base(entitySetName) { }
        protected PMS_TEntity_File(string entitySetName, int id) : base(entitySetName, id) { }
        protected PMS_TEntity_File(string entitySetName, EntityObject entity) : base(entitySetName, entity) { }
        protected PMS_TEntity_File(string entitySetName, EntityObject entity, MainContext context) : base(entitySetName, entity, context) { }

        #region Ключи

        /// <summary>
        /// Id of the template owner; each subclass maps it to its own foreign key column, such as
        /// IdTJob in the template job link.
        /// </summary>
        public abstract int IdFileOwner { get; set; }
        /// <summary>Id файла библиотеки</summary>
        public abstract int IdFileLib { get; set; }
        /// <summary>Файл ссылки ждёт подтверждения компанией для включения в библиотеку</summary>
        public bool NeedConfirmForIncludeInLib { get { return File != null && File.NeedConfirmForIncludeInLib; } }
        /// <summary>
        /// The subclass row seen through its change-info interface; Id and IdChangeInfo read and
        /// write straight through it.
        /// </summary>
        protected abstract IC_LogRecordWithChangeInfo _logEntity { get; }
        /// <summary>
        /// The file row only when its navigation reference came loaded with the row, otherwise
        /// null; File then falls back to loading by IdFileLib.
        /// </summary>
        protected abstract pms_FileLibInfo LoadedFile { get; }
        /// <summary>
        /// Owner wrapper only when the owner reference came loaded; a null result is not cached, so
        /// Owner asks again on each read.
        /// </summary>
        protected abstract PMS_ChangingEntity LoadedOwner { get; }
        /// <summary>Ссылки сущностей каталога, созданные по этой ссылке</summary>
        protected abstract List<IC_EntityWithChangeInfo> RefFilesUsedThis(MainContext context);
        /// <summary>Сущности каталога, созданные по владельцу ссылки</summary>
        protected abstract List<PMS_ChangingEntity> CatalogOwnersUsingTOwner();
        /// <summary>
        /// Wraps one catalogue link row; with a non-null context the wrapper keeps that context,
        /// with null it is built without one.
        /// </summary>
        protected abstract PMS_Entity_File CreateRefEntityFile(IC_EntityWithChangeInfo entity, MainContext context);

        /// <summary>
        /// Id and IdChangeInfo store into the row itself and then raise change notification.
        /// </summary>
        public override int Id { get { return _logEntity.Id; } set { _logEntity.Id = value; RaisePropertyChanged(() => Id); } }
        public override int IdChangeInfo { get { return _logEntity.IdChangeInfo; } set { _logEntity.IdChangeInfo = value; RaisePropertyChanged(() => IdChangeInfo); } }

        public override ChangeInfoRecord ChangeInfo
        {
            get
            {
                // The record is built once, and only when the change-info id is non-zero and
                // C_ChangeInfo was loaded with the row. A row loaded without that include reports
                // null, and no query is made.
                if (_ChangeInfo == null && IdChangeInfo != 0 && _logEntity.C_ChangeInfoReference.IsLoaded && _logEntity.C_ChangeInfo != null)
                    _ChangeInfo = new ChangeInfoRecord(_logEntity.C_ChangeInfo);
                return _ChangeInfo;
            }
            set { _ChangeInfo = value; RaisePropertyChanged(() => ChangeInfo); }
        }

        #endregion

        #region Файл и владелец

        public PMS_FileLibInfo File
        {
            get
            {
                // Sources are tried in this order: the cached wrapper, the preloaded navigation
                // row, then a wrapper loaded by IdFileLib. With none of them (IdFileLib 0), File
                // stays null and NeedConfirmForIncludeInLib is false.
                if (_File == null)
                {
                    pms_FileLibInfo loaded = LoadedFile;
                    if (loaded != null) _File = new PMS_FileLibInfo(loaded);
                    else if (IdFileLib != 0) _File = new PMS_FileLibInfo(IdFileLib);
                }
                return _File;
            }
            // A file not yet saved (Id 0) is cached but leaves IdFileLib as it was;
            // AddWithFileWithCatalogRefs writes the id after adding that file.
            set { _File = value; if (value != null && value.Id != 0) IdFileLib = value.Id; RaisePropertyChanged(() => File); }
        }

        public PMS_ChangingEntity Owner
        {
            get { return _Owner ?? (_Owner = LoadedOwner); }
            // As with File, an unsaved owner (Id 0) is cached without changing IdFileOwner.
            set { _Owner = value; if (value != null && value.Id != 0) IdFileOwner = value.Id; RaisePropertyChanged(() => Owner); }
        }

        /// <summary>
        /// A link whose change state is Waiting is reported as not usable.
        /// </summary>
        public bool CanBeUse { get { return State != UsualEntity.EntityState.Waiting; } }

        #endregion

        /// <summary>Новая ссылка образца tOwner на файл библиотеки</summary>
        internal static PMS_TEntity_File CreateForTOwner(ITEntity tOwner, int idFileLib)
        {
            // The subclass is chosen by the runtime type of the template owner: template object,
            // template job, and any other owner is taken as a library spare.
            PMS_TEntity_File tRef;
            if (tOwner is PMS_TObject) tRef = new PMS_TObject_File();
            else if (tOwner is PMS_TJob) tRef = new PMS_TJob_File();
            else tRef = new PMS_SpareLib_File();
            tRef.IdFileOwner = tOwner.Id;
            tRef.IdFileLib = idFileLib;
            return tRef;
        }

        /// <summary>Копия ссылки (новая, без владельца), для копирования образца</summary>
        public PMS_TEntity_File CreateCopy()
        {
            // SelfConstructor gives a new empty link of the same subclass. Only the file id is
            // copied, so IdFileOwner stays 0 for the caller to set.
            PMS_TEntity_File copy = SelfConstructor<PMS_TEntity_File>();
            copy.IdFileLib = IdFileLib;
            return copy;
        }

        #region Ссылки каталога

        public bool IsExistRefFilesUsedThisTRefFile()
        {
            // Opens and disposes a context of its own only to count the catalogue links.
            using (MainContext context = CreateCurrentContext())
                return RefFilesUsedThis(context).Count > 0;
        }

        public List<PMS_IRefEntityFile> GetRefFilesUsedThisTRefFile(bool inCommonContext)
        {
            // With inCommonContext the context is not disposed, because the returned wrappers are
            // built on it. Otherwise the wrappers are built without it and it is disposed before
            // returning.
            MainContext context = CreateCurrentContext();
            List<PMS_IRefEntityFile> list = RefFilesUsedThis(context)
                .Select(item => (PMS_IRefEntityFile)CreateRefEntityFile(item, inCommonContext ? context : null)).ToList();
            if (!inCommonContext) context.Dispose();
            return list;
        }

        /// <summary>Удаляет ссылку вместе со ссылками каталога, созданными по ней</summary>
        public void DeleteWithRefFile(List<PMS_IRefEntityFile> refFiles)
        {
            // Catalogue links are deleted before this link, inside the same transaction, since
            // their rows refer to this link's Id.
            ExecuteInTransaction(list =>
            {
                PMS_Entity_File.DeleteFileListInTransact(refFiles.Cast<PMS_Entity_File>().ToList(), ref list, true);
                DeleteInTransact(ref list);
            });
        }

        /// <summary>Удаляет ссылку; ссылки каталога, созданные по ней, становятся своими</summary>
        public void DeleteAndReleaseRefFilesFromTempl(UpdateChangeInfoForEntity updateChangeInfoForEntity)
        {
            // Catalogue links are freed from the template first, so none still refers to this link
            // when it is deleted.
            ExecuteInTransaction(list =>
            {
                FreeRefFilesFromTemplInTransact(updateChangeInfoForEntity, ref list);
                DeleteInTransact(ref list);
            });
        }

        internal void FreeRefFilesFromTemplInTransact(UpdateChangeInfoForEntity updateChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            // Loads the catalogue links in one common context that is left open; the static
            // PMS_Entity_File helper then frees them within the same list of used contexts.
            List<PMS_Entity_File> refFiles = GetRefFilesUsedThisTRefFile(true).Cast<PMS_Entity_File>().ToList();
            PMS_Entity_File.FreeRefFilesFromTemplInTransact(refFiles, updateChangeInfoForEntity, ref listUsedContext);
        }

        /// <summary>Adds the link and one link of each catalogue entity made by its owner</summary>
        internal void AddWithCatalogRefsInTransact(SetChangeInfoForEntity setChangeInfoMethod, ref List<UsedContext> listUsedContext)
        {
            // This link is added first so its Id exists before the catalogue links made from it
            // are created. Example: a template job used by three catalogue jobs yields this link
            // plus three job links.
            AddInTransact(ref listUsedContext);
            foreach (PMS_ChangingEntity owner in CatalogOwnersUsingTOwner())
                PMS_Entity_File.CreateAndAddRefFileForOwnerByTRefFileInTransact(this, owner, setChangeInfoMethod, ref listUsedContext);
        }

        /// <summary>Добавить ссылку вместе с новым файлом библиотеки и ссылками каталога</summary>
        public void AddWithFileWithCatalogRefs(SetChangeInfoForEntity setChangeInfoMethod)
        {
            ExecuteInTransaction(list =>
            {
                // A new file (Id 0) is added first and its generated id copied to IdFileLib before
                // the link is added; a file that already has an id is left alone here.
                if (File != null && File.Id == 0)
                {
                    File.AddInTransact(ref list);
                    IdFileLib = File.Id;
                }
                AddWithCatalogRefsInTransact(setChangeInfoMethod, ref list);
            });
        }

        /// <summary>Добавить ссылку на существующий файл библиотеки вместе со ссылками каталога</summary>
        public void AddWithExistedFileFromLibWithCatalogRefs(UpdateChangeInfoForEntity updateChangeInfoForFile, SetChangeInfoForEntity setChangeInfoMethod)
        {
            ExecuteInTransaction(list =>
            {
                // An existing library file has its change info updated and is saved in the
                // transaction, attached to a new context if it has none; a file with Id 0 skips
                // this step.
                if (File != null && File.Id != 0)
                {
                    updateChangeInfoForFile(File, true);
                    if (File.GetContext() == null) File.AttachEntityToNewContext();
                    File.SaveInTransact(ref list);
                }
                AddWithCatalogRefsInTransact(setChangeInfoMethod, ref list);
            });
        }

        /// <summary>
        /// Sets change info only on a new file that has none yet, so a file that already carries
        /// change info is not touched.
        /// </summary>
        public void ComplateFileInfoBeforAdding(SetChangeInfoForEntity setChangeInfoMethod)
        {
            if (File != null && File.Id == 0 && File.ChangeInfo == null) setChangeInfoMethod(File);
        }

        /// <summary>
        /// Forwards to the overload above.
        /// </summary>
        public void ComplateFileInfoBeforAdding(SetChangeInfoForEntity setChangeInfoMethod, ref List<PMS_FileInfo_Ship> goingToAdd)
        {
            ComplateFileInfoBeforAdding(setChangeInfoMethod);
        }

        public void SetChangeInfo(SetChangeInfoForEntity setChangeInfoMethod)
        {
            setChangeInfoMethod(this);
        }

        #endregion

        /// <summary>Удаляет ссылки образца вместе со ссылками каталога, созданными по ним</summary>
        internal static void DeleteFileListInTransact(List<PMS_TEntity_File> files, ref List<UsedContext> listUsedContext)
        {
            // For each template link, its catalogue links are loaded without a shared context and
            // deleted first, then the link itself is deleted through an imitator; every step
            // shares listUsedContext.
            foreach (PMS_TEntity_File file in files)
            {
                List<PMS_Entity_File> refFiles = file.GetRefFilesUsedThisTRefFile(false).Cast<PMS_Entity_File>().ToList();
                PMS_Entity_File.DeleteFileListInTransact(refFiles, ref listUsedContext, true);
                file.DeleteWithImitatorInTransact(ref listUsedContext);
            }
        }
    }
}
