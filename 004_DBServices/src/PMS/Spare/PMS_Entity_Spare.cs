/*
 * Represents the link between an owner (a job or an object) and a ship's spare part, with the
 * required number of that part. It also holds the steps that add such links, bind them to template
 * links and free them from templates. Subclasses map the abstract keys and the Loaded* properties
 * onto their own entity type. The cached fields here are filled from those properties on first
 * read and replaced by the setters. The required number comes from the link's own value first and
 * from the template link second. Adding runs in order: ComplateSpareLibBeforAdding resolves or
 * creates the ship's spare, then AddWithExistedSpareFromLibInTransact stores that spare if it is
 * new, and then stores the link.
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
    /// Потребная запасная часть владельца (объекта, работы): ссылка на запасную часть судна и
    /// потребное количество. A link made by a template takes the number of its template link unless
    /// it has its own (RequiredNumberBySelf).
    /// </summary>
    [Serializable]
    public abstract class PMS_Entity_Spare : PMS_ChangingEntity, PMS_IRefEntitySpare, PMS_ICouldHaveOldCopy
    {
        /// <summary>
        /// These cached wrappers are NonSerialized, so a serialized link carries only its entity
        /// data. Each getter builds its wrapper again from the entity whenever the cached value is
        /// null.
        /// </summary>
        [NonSerialized]
        private ChangeInfoRecord _ChangeInfo;
        [NonSerialized]
        private PMS_Spare_Ship _Spare;
        [NonSerialized]
        private PMS_ChangingEntity _Owner;
        [NonSerialized]
        private PMS_TEntity_Spare _TEntity_Spare;

        protected PMS_Entity_Spare(string entitySetName) : base(entitySetName) { }
        protected PMS_Entity_Spare(string entitySetName, int id) : base(entitySetName, id) { }
        protected PMS_Entity_Spare(string entitySetName, EntityObject entity) : base(entitySetName, entity) { }
        protected PMS_Entity_Spare(string entitySetName, EntityObject entity, MainContext context) : base(entitySetName, entity, context) { }

        /// <summary>
        /// Each subclass's entity object must implement IC_EntityWithChangeInfo, because this is a
        /// direct cast and any other type throws.
        /// </summary>
        protected IC_EntityWithChangeInfo _baseEntity { get { return (IC_EntityWithChangeInfo)_entityObj; } }

        #region Ключи

        public override int Id { get { return _baseEntity.Id; } set { _baseEntity.Id = value; RaisePropertyChanged(() => Id); } }
        public override int IdChangeInfo { get { return _baseEntity.IdChangeInfo; } set { _baseEntity.IdChangeInfo = value; RaisePropertyChanged(() => IdChangeInfo); } }
        public override int? IDOuter { get { return _baseEntity.IDOuter; } set { _baseEntity.IDOuter = value; RaisePropertyChanged(() => IDOuter); } }

        public override ChangeInfoRecord ChangeInfo
        {
            get
            {
                // The record is built only when the link has a change-info key and the reference
                // was already loaded (for example by an Include) and holds a row. This getter
                // never queries the database, so on a link loaded without that include it stays
                // null until it is set.
                if (_ChangeInfo == null && IdChangeInfo != 0 && _baseEntity.C_ChangeInfoReference.IsLoaded && _baseEntity.C_ChangeInfo != null)
                    _ChangeInfo = new ChangeInfoRecord(_baseEntity.C_ChangeInfo);
                return _ChangeInfo;
            }
            set { _ChangeInfo = value; RaisePropertyChanged(() => ChangeInfo); }
        }

        public abstract int IdSpareOwner { get; set; }
        /// <summary>Id запасной части судна</summary>
        public abstract int IdSpare { get; set; }
        /// <summary>Ссылка шаблона, по которой создана ссылка (null - своя)</summary>
        public abstract int? IdTEntity_Spare { get; set; }
        /// <summary>Собственное потребное количество (null - по шаблону)</summary>
        public abstract decimal? RequiredNumberBySelf { get; set; }
        public abstract decimal? RequiredNumber_OldCopy { get; set; }
        public abstract int? IdShip { get; set; }
        protected abstract pms_Spare_Ship LoadedSpare { get; }
        protected abstract PMS_ChangingEntity LoadedOwner { get; }
        protected abstract PMS_TEntity_Spare LoadedTEntity_Spare { get; }

        #endregion

        #region Запасная часть и владелец

        /// <summary>
        /// A link counts as template-made whenever its template key is set, whether or not the
        /// template link object is loaded.
        /// </summary>
        public bool IsUseTemplate { get { return IdTEntity_Spare.HasValue; } }

        public PMS_TEntity_Spare TEntity_Spare
        {
            // A null result from LoadedTEntity_Spare is not cached, so every later read tries
            // again.
            get { return _TEntity_Spare ?? (_TEntity_Spare = LoadedTEntity_Spare); }
            set { _TEntity_Spare = value; RaisePropertyChanged(() => TEntity_Spare); }
        }

        /// <summary>Потребное количество: своё, иначе количество шаблона</summary>
        public decimal RequiredNumber
        {
            // Example: an own number of 3 gives 3 whatever the template says. A null own number
            // with a template number of 5 gives 5. A null own number with no template link loaded
            // gives 0. Setting this property writes the own number, so the link stops following
            // the template.
            get { return RequiredNumberBySelf ?? (TEntity_Spare != null ? TEntity_Spare.RequiredNumber : 0); }
            set { RequiredNumberBySelf = value; RaisePropertyChanged(() => RequiredNumber); }
        }

        public PMS_Spare_Ship Spare
        {
            get
            {
                // The ship's spare is taken from the loaded navigation entity if there is one,
                // otherwise it is built by key. When neither exists (IdSpare 0), it stays null and
                // is tried again on each read.
                if (_Spare == null)
                {
                    pms_Spare_Ship loaded = LoadedSpare;
                    if (loaded != null) _Spare = new PMS_Spare_Ship(loaded);
                    else if (IdSpare != 0) _Spare = new PMS_Spare_Ship(IdSpare);
                }
                return _Spare;
            }
            // Only a stored spare (Id not 0) updates IdSpare. An unsaved spare is only cached, and
            // its Id is copied later in AddWithExistedSpareFromLibInTransact once it has been
            // added.
            set { _Spare = value; if (value != null && value.Id != 0) IdSpare = value.Id; RaisePropertyChanged(() => Spare); }
        }

        public int IdSpareLib { get { return Spare != null ? Spare.IdSpareLib : 0; } }

        /// <summary>Запасная часть библиотеки (через запасную часть судна)</summary>
        public PMS_SpareLib SpareLib
        {
            get { return Spare != null ? Spare.Spare : null; }
            set
            {
                // When the library spare differs, the cached ship's spare is replaced by a new
                // unsaved one for the owner's ship. This goes past the Spare setter, so IdSpare is
                // left unchanged until the spare is resolved and added.
                if (Spare == null || Spare.IdSpareLib != value.Id) _Spare = new PMS_Spare_Ship { IdShip = IdShip, IdSpareLib = value.Id, Spare = value };
                RaisePropertyChanged(() => SpareLib);
            }
        }

        public PMS_ChangingEntity Owner
        {
            get { return _Owner ?? (_Owner = LoadedOwner); }
            set { _Owner = value; if (value != null && value.Id != 0) IdSpareOwner = value.Id; RaisePropertyChanged(() => Owner); }
        }

        /// <summary>
        /// A link whose state is Waiting cannot be used.
        /// </summary>
        public bool CanBeUse { get { return State != UsualEntity.EntityState.Waiting; } }

        /// <summary>Ссылка не используется (отмечено в записи об изменениях)</summary>
        public new bool IsNotUsed
        {
            // This hides the base member and goes through the change-info record. With no record,
            // reading gives false and setting only raises the notification.
            get { return ChangeInfo != null && ChangeInfo.IsNotUsed; }
            set { if (ChangeInfo != null) ChangeInfo.IsNotUsed = value; RaisePropertyChanged(() => IsNotUsed); }
        }

        public PMS_IOldCopy GetCurrnetOldCopy()
        {
            return PMS_RefSpare_OldCopy.GetOldCopy(this);
        }

        #endregion

        #region Подготовка и добавление

        /// <summary>
        /// This overload is for a single link. Both lists start null, so the ship's spare is found
        /// in the database or else created.
        /// </summary>
        public void ComplateSpareLibBeforAdding(SetChangeInfoForEntity setChangeInfoMethod)
        {
            List<PMS_Spare_Ship> spares = null;
            List<PMS_FileInfo_Ship> files = null;
            ComplateSpareLibBeforAdding(setChangeInfoMethod, ref spares, ref files);
        }

        /// <summary>
        /// Gives the link the ship's spare of its library spare: the ship's stored one, one already
        /// going to be added, or a new one (with the spare's files) made here.
        /// </summary>
        public void ComplateSpareLibBeforAdding(SetChangeInfoForEntity setChangeInfoMethod, ref List<PMS_Spare_Ship> loadingOrgoingToAddSpares, ref List<PMS_FileInfo_Ship> loadingOrgoingToAddFiles)
        {
            // A link whose ship's spare is already stored needs nothing more.
            if (Spare != null && Spare.Id != 0) return;
            PMS_SpareLib spareLib = SpareLib;
            // Lookup order: the stored ship's spare for this ship and library spare, then one
            // already queued in the batch list, and otherwise a new one. A new spare is appended
            // to the list so that later links in the same batch reuse it instead of creating a
            // duplicate.
            PMS_Spare_Ship spareShip = PMS_Spare_Ship.GetForShipByCatalogueSpare(IdShip, spareLib);
            if (spareShip == null && loadingOrgoingToAddSpares != null)
                spareShip = loadingOrgoingToAddSpares.FirstOrDefault(item => item.IdShip == IdShip && item.IdSpareLib == spareLib.Id);
            if (spareShip == null)
            {
                spareShip = PMS_Spare_Ship.CreateSpareForShipFromSpareLib(spareLib, IdShip, true, setChangeInfoMethod, ref loadingOrgoingToAddFiles);
                // The list is created on demand and handed back to the caller through ref.
                if (loadingOrgoingToAddSpares == null) loadingOrgoingToAddSpares = new List<PMS_Spare_Ship>();
                loadingOrgoingToAddSpares.Add(spareShip);
            }
            Spare = spareShip;
        }

        public void SetChangeInfo(SetChangeInfoForEntity setChangeInfoMethod)
        {
            setChangeInfoMethod(this);
        }

        /// <summary>
        /// A new ship's spare is added first so that its generated Id can be written into IdSpare
        /// before the link row is added. Both adds share the same context list.
        /// </summary>
        internal void AddWithExistedSpareFromLibInTransact(ref List<UsedContext> listUsedContext)
        {
            if (Spare != null && Spare.Id == 0)
                Spare.AddWithContentInTransact(ref listUsedContext);
            if (Spare != null) IdSpare = Spare.Id;
            AddInTransact(ref listUsedContext);
        }

        public void AddWithExistedSpareFromLib(UpdateChangeInfoForEntity updateChangeInfoForFile)
        {
            ExecuteInTransaction(list => AddWithExistedSpareFromLibInTransact(ref list));
        }

        /// <summary>Adds the link with a new library spare, its ship's spare and the link</summary>
        public void AddWithSpare()
        {
            ExecuteInTransaction(list =>
            {
                // Steps run in order: the new library spare, then the ship's spare keyed to the
                // library spare's new Id, then the link.
                PMS_SpareLib spareLib = Spare.Spare;
                if (spareLib != null && spareLib.Id == 0)
                {
                    spareLib.AddInTransact(ref list);
                    Spare.IdSpareLib = spareLib.Id;
                }
                AddWithExistedSpareFromLibInTransact(ref list);
            });
        }

        #endregion

        #region Шаблоны

        public void IncludeToTemplate(ITEntity tOwner, UpdateChangeInfoForEntity updateChangeInfoForEntity, SetChangeInfoForEntity setChangeInfoForEntity)
        {
            // The template link is created and this link is bound to it in the same transaction. A
            // link with no context is attached to a new one first, so that the save has a context.
            ExecuteInTransaction(list =>
            {
                CreateTRefSpareForTOwnerBaseOnCurrentRefInTransact(tOwner, updateChangeInfoForEntity, setChangeInfoForEntity, ref list);
                if (GetContext() == null) AttachEntityToNewContext();
                SaveInTransact(ref list);
            });
        }

        /// <summary>
        /// The template link of tOwner for the same library spare and number; this link is bound to
        /// it and keeps no number of its own.
        /// </summary>
        internal PMS_TEntity_Spare CreateTRefSpareForTOwnerBaseOnCurrentRefInTransact(ITEntity tOwner, UpdateChangeInfoForEntity updateChangeInfoForEntity, SetChangeInfoForEntity setChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            // The template link takes the number this link currently resolves to. For example, an
            // own number of 4 gives a template link with 4. The own number is then cleared so that
            // the value is read from the template link.
            PMS_TEntity_Spare tSpare = PMS_TEntity_Spare.CreateForTOwner(tOwner, IdSpareLib, RequiredNumber);
            setChangeInfoForEntity(tSpare);
            tSpare.AddInTransact(ref listUsedContext);
            IdTEntity_Spare = tSpare.Id;
            RequiredNumberBySelf = null;
            updateChangeInfoForEntity(this, true);
            return tSpare;
        }

        /// <summary>A new link of the owner made by the template link (its spare on the owner's ship)</summary>
        internal static void CreateAndAddRefSpareForOwnerByTRefSpareInTransact(PMS_TEntity_Spare tSpare, PMS_ChangingEntity owner, SetChangeInfoForEntity setChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            // The concrete type follows the owner: a job gets a job link, and any other owner gets
            // an object link.
            PMS_Entity_Spare spare = owner is PMS_Job ? (PMS_Entity_Spare)new PMS_Job_Spare() : new PMS_Object_Spare();
            spare.Owner = owner;
            spare.IdTEntity_Spare = tSpare.Id;
            // The library spare is known here only by key. ComplateSpareLibBeforAdding then finds
            // or creates the ship's spare for the owner's ship before the link is added.
            spare.SpareLib = new PMS_SpareLib(tSpare.IdSpareLib);
            setChangeInfoForEntity(spare);
            spare.ComplateSpareLibBeforAdding(setChangeInfoForEntity);
            spare.AddWithExistedSpareFromLibInTransact(ref listUsedContext);
        }

        /// <summary>The links become the owners' own, keeping the template's number</summary>
        internal static void FreeRefSparesFromTemplInTransact(List<PMS_Entity_Spare> spares, UpdateChangeInfoForEntity updateChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            foreach (PMS_Entity_Spare spare in spares)
            {
                // The number is read before the template key is cleared, because afterwards
                // RequiredNumber no longer falls back to the template. For example, a template
                // number of 2 with no own number leaves the link with an own number of 2.
                decimal number = spare.RequiredNumber;
                if (spare.GetContext() == null) spare.AttachEntityToNewContext();
                spare.RequiredNumberBySelf = number;
                spare.IdTEntity_Spare = null;
                updateChangeInfoForEntity(spare, true);
                spare.SaveInTransact(ref listUsedContext);
            }
        }

        internal static void DeleteSpareListInTransact(List<PMS_Entity_Spare> spares, ref List<UsedContext> listUsedContext)
        {
            // Each link is deleted through its imitator, in list order, within the caller's
            // transaction.
            foreach (PMS_Entity_Spare spare in spares)
                spare.DeleteWithImitatorInTransact(ref listUsedContext);
        }

        #endregion
    }
}
