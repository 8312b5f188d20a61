/*
 * Models a required spare of a template job or template object as a library spare plus a required
 * quantity on a template owner, with catalogue links created from it on the catalogue entities
 * built from that template. Subclasses supply the stored row, the loaded navigation data, the
 * query for catalogue links made from this link and the list of catalogue owners built from the
 * template owner. Writes run inside ExecuteInTransaction, and every step adds its UsedContext to
 * one shared list, so the template link and its catalogue links are saved or removed together.
 * Adding saves this link before the catalogue links, while deleting removes the catalogue links
 * before this link.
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
    /// Потребная запасная часть образца (шаблонного объекта, шаблонной работы): запасная часть
    /// библиотеки и количество. The catalogue entities made by the template get links bound to it.
    /// </summary>
    [Serializable]
    public abstract class PMS_TEntity_Spare : PMS_TEntity, PMS_IRefTemplEntitySpare
    {
        /// <summary>
        /// These three caches are not serialized, so after deserialization they are null and each
        /// getter fills its cache again on first read.
        /// </summary>
        [NonSerialized]
        private ChangeInfoRecord _ChangeInfo;
        [NonSerialized]
        private PMS_SpareLib _SpareLib;
        [NonSerialized]
        private PMS_ChangingEntity _Owner;

        protected PMS_TEntity_Spare(string entitySetName) : base(entitySetName) { }
        protected PMS_TEntity_Spare(string entitySetName, int id) : base(entitySetName, id) { }
        protected PMS_TEntity_Spare(string entitySetName, EntityObject entity) : base(entitySetName, entity) { }
        protected PMS_TEntity_Spare(string entitySetName, EntityObject entity, MainContext context) : base(entitySetName, entity, context) { }

        public abstract int IdSpareOwner { get; set; }
        public abstract int IdSpareLib { get; set; }
        public abstract decimal RequiredNumber { get; set; }
        protected abstract IC_LogRecordWithChangeInfo _logEntity { get; }
        protected abstract pms_SpareLib LoadedSpareLib { get; }
        protected abstract PMS_ChangingEntity LoadedOwner { get; }
        protected abstract List<IC_EntityWithChangeInfo> RefSparesUsedThis(MainContext context);
        protected abstract PMS_Entity_Spare CreateRefEntitySpare(IC_EntityWithChangeInfo entity, MainContext context);
        protected abstract List<PMS_ChangingEntity> CatalogOwnersUsingTOwner();

        /// <summary>
        /// Id and IdChangeInfo read and write the subclass's stored row through _logEntity.
        /// </summary>
        public override int Id { get { return _logEntity.Id; } set { _logEntity.Id = value; RaisePropertyChanged(() => Id); } }
        public override int IdChangeInfo { get { return _logEntity.IdChangeInfo; } set { _logEntity.IdChangeInfo = value; RaisePropertyChanged(() => IdChangeInfo); } }

        public override ChangeInfoRecord ChangeInfo
        {
            get
            {
                // The record is built once, and only when IdChangeInfo is set and the change info
                // was loaded with the row; otherwise null is returned and nothing is queried, so
                // the next read tries again.
                if (_ChangeInfo == null && IdChangeInfo != 0 && _logEntity.C_ChangeInfoReference.IsLoaded && _logEntity.C_ChangeInfo != null)
                    _ChangeInfo = new ChangeInfoRecord(_logEntity.C_ChangeInfo);
                return _ChangeInfo;
            }
            set { _ChangeInfo = value; RaisePropertyChanged(() => ChangeInfo); }
        }

        public PMS_SpareLib SpareLib
        {
            get
            {
                // The loaded navigation is preferred; without it a spare is made from IdSpareLib;
                // if IdSpareLib is 0 the result stays null and is retried on the next read.
                if (_SpareLib == null)
                {
                    pms_SpareLib loaded = LoadedSpareLib;
                    if (loaded != null) _SpareLib = new PMS_SpareLib(loaded);
                    else if (IdSpareLib != 0) _SpareLib = new PMS_SpareLib(IdSpareLib);
                }
                return _SpareLib;
            }
            // Only a saved spare (Id not 0) writes IdSpareLib; an unsaved one is just held, and
            // AddWithSpareWithCatalogRefs saves it and copies its Id later.
            set { _SpareLib = value; if (value != null && value.Id != 0) IdSpareLib = value.Id; RaisePropertyChanged(() => SpareLib); }
        }

        public PMS_ChangingEntity Owner
        {
            // A null LoadedOwner is not cached, so each read asks again until an owner is set or
            // loaded.
            get { return _Owner ?? (_Owner = LoadedOwner); }
            set { _Owner = value; if (value != null && value.Id != 0) IdSpareOwner = value.Id; RaisePropertyChanged(() => Owner); }
        }

        /// <summary>
        /// False only while the state is Waiting.
        /// </summary>
        public bool CanBeUse { get { return State != UsualEntity.EntityState.Waiting; } }

        /// <summary>Ссылка образца сама не создана по шаблону</summary>
        public bool IsUseTemplate { get { return false; } }

        /// <summary>
        /// Hides the inherited IsNotUsed and keeps the flag on ChangeInfo; without ChangeInfo the
        /// getter returns false and the setter stores nothing, though it still raises the change
        /// notification.
        /// </summary>
        public new bool IsNotUsed
        {
            get { return ChangeInfo != null && ChangeInfo.IsNotUsed; }
            set { if (ChangeInfo != null) ChangeInfo.IsNotUsed = value; RaisePropertyChanged(() => IsNotUsed); }
        }

        /// <summary>Новая ссылка образца tOwner</summary>
        internal static PMS_TEntity_Spare CreateForTOwner(ITEntity tOwner, int idSpareLib, decimal requiredNumber)
        {
            // A template job owner gets a PMS_TJob_Spare, and any other ITEntity a
            // PMS_TObject_Spare; the link is only built here, not added.
            PMS_TEntity_Spare tSpare = tOwner is PMS_TJob ? (PMS_TEntity_Spare)new PMS_TJob_Spare() : new PMS_TObject_Spare();
            tSpare.IdSpareOwner = tOwner.Id;
            tSpare.IdSpareLib = idSpareLib;
            tSpare.RequiredNumber = requiredNumber;
            return tSpare;
        }

        /// <summary>Копия (новая, без владельца), для копирования образца</summary>
        public PMS_TEntity_Spare CreateCopy()
        {
            // SelfConstructor returns a new instance of the same subclass; Id and owner stay unset
            // until PasteCopyTo.
            PMS_TEntity_Spare copy = SelfConstructor<PMS_TEntity_Spare>();
            copy.IdSpareLib = IdSpareLib;
            copy.RequiredNumber = RequiredNumber;
            return copy;
        }

        /// <summary>Adds the copy to the new template owner</summary>
        public void PasteCopyTo(ITEntity tOwner)
        {
            IdSpareOwner = tOwner.Id;
            // tOwner must already have its Id, because that Id is copied before the link is added.
            Add();
        }

        #region Подготовка

        /// <summary>A new library spare of the link is given its change info before adding</summary>
        public void ComplateSpareLibBeforAdding(SetChangeInfoForEntity setChangeInfoMethod)
        {
            // The callback runs only for an unsaved spare (Id 0) without change info, so repeated
            // calls do not stamp it twice.
            if (SpareLib != null && SpareLib.Id == 0 && SpareLib.ChangeInfo == null) setChangeInfoMethod(SpareLib);
        }

        /// <summary>
        /// Both list arguments are left untouched; the call behaves like the single-argument
        /// overload.
        /// </summary>
        public void ComplateSpareLibBeforAdding(SetChangeInfoForEntity setChangeInfoMethod, ref List<PMS_Spare_Ship> loadingOrgoingToAddSpares, ref List<PMS_FileInfo_Ship> loadingOrgoingToAddFiles)
        {
            ComplateSpareLibBeforAdding(setChangeInfoMethod);
        }

        public void SetChangeInfo(SetChangeInfoForEntity setChangeInfoMethod)
        {
            setChangeInfoMethod(this);
        }

        #endregion

        #region Ссылки каталога

        public bool IsExistRefSparesUsedThisTRefSpare()
        {
            // Opens its own context, only counts the links and disposes the context.
            using (MainContext context = CreateCurrentContext())
                return RefSparesUsedThis(context).Count > 0;
        }

        public List<PMS_IRefEntitySpare> GetRefSparesUsedThisTRefSpare(bool inCommonContext)
        {
            // With inCommonContext the wrappers share this context, which stays open and belongs
            // to the caller; otherwise the wrappers get no context and it is disposed before
            // returning.
            MainContext context = CreateCurrentContext();
            List<PMS_IRefEntitySpare> list = RefSparesUsedThis(context)
                .Select(item => (PMS_IRefEntitySpare)CreateRefEntitySpare(item, inCommonContext ? context : null)).ToList();
            if (!inCommonContext) context.Dispose();
            return list;
        }

        public void DeleteWithRefSpare(List<PMS_IRefEntitySpare> refSpares)
        {
            // Every element of refSpares must be a PMS_Entity_Spare for the cast; the catalogue
            // links are deleted before this link in the same transaction.
            ExecuteInTransaction(list =>
            {
                PMS_Entity_Spare.DeleteSpareListInTransact(refSpares.Cast<PMS_Entity_Spare>().ToList(), ref list);
                DeleteInTransact(ref list);
            });
        }

        public void DeleteAndFreeRefSparesFromTempl(UpdateChangeInfoForEntity updateChangeInfoForEntity)
        {
            // Catalogue links are kept but freed from the template through the callback, then this
            // link is deleted, all in one transaction.
            ExecuteInTransaction(list =>
            {
                FreeRefSparesFromTemplInTransact(updateChangeInfoForEntity, ref list);
                DeleteInTransact(ref list);
            });
        }

        internal void FreeRefSparesFromTemplInTransact(UpdateChangeInfoForEntity updateChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            // The links are loaded in a context left open, so the wrappers handed to the free step
            // stay attached to it.
            PMS_Entity_Spare.FreeRefSparesFromTemplInTransact(GetRefSparesUsedThisTRefSpare(true).Cast<PMS_Entity_Spare>().ToList(), updateChangeInfoForEntity, ref listUsedContext);
        }

        internal void AddWithCatalogRefsInTransact(SetChangeInfoForEntity setChangeInfoMethod, ref List<UsedContext> listUsedContext)
        {
            // This link is added first, then one catalogue link per catalogue owner built from the
            // template owner; no owners means only this link is added.
            AddInTransact(ref listUsedContext);
            foreach (PMS_ChangingEntity owner in CatalogOwnersUsingTOwner())
                PMS_Entity_Spare.CreateAndAddRefSpareForOwnerByTRefSpareInTransact(this, owner, setChangeInfoMethod, ref listUsedContext);
        }

        /// <summary>Добавить ссылку вместе с новой запасной частью библиотеки и ссылками каталога</summary>
        public void AddWithSpareWithCatalogRefs(SetChangeInfoForEntity setChangeInfoMethod)
        {
            ExecuteInTransaction(list =>
            {
                // An unsaved library spare is added in the same transaction and its new Id copied
                // to IdSpareLib, so the link and the catalogue links point at it.
                if (SpareLib != null && SpareLib.Id == 0)
                {
                    SpareLib.AddInTransact(ref list);
                    IdSpareLib = SpareLib.Id;
                }
                AddWithCatalogRefsInTransact(setChangeInfoMethod, ref list);
            });
        }

        public void AddWithExistedSpareFromLibWithCatalogRefs(UpdateChangeInfoForEntity updateChangeInfoForFile, SetChangeInfoForEntity setChangeInfoMethod)
        {
            // The library spare already exists, so only this link and its catalogue links are
            // added.
            ExecuteInTransaction(list => AddWithCatalogRefsInTransact(setChangeInfoMethod, ref list));
        }

        /// <summary>Удаляет ссылки образца вместе со ссылками каталога, созданными по ним</summary>
        internal static void DeleteSpareListInTransact(List<PMS_TEntity_Spare> spares, ref List<UsedContext> listUsedContext)
        {
            // For each spare, its catalogue links are loaded in a context disposed right away and
            // deleted, then the spare itself is deleted with its imitator; an empty list writes
            // nothing.
            foreach (PMS_TEntity_Spare spare in spares)
            {
                PMS_Entity_Spare.DeleteSpareListInTransact(spare.GetRefSparesUsedThisTRefSpare(false).Cast<PMS_Entity_Spare>().ToList(), ref listUsedContext);
                spare.DeleteWithImitatorInTransact(ref listUsedContext);
            }
        }

        #endregion
    }
}
