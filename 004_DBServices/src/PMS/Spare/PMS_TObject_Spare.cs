/*
 * Binds the template required-spare model to template objects, storing it as a pms_TObject_Spare
 * row whose IdTObject holds the owner. Catalogue links made from it are pms_Object_Spare rows with
 * IdTObject_Spare equal to this link's Id, and the catalogue owners are the objects
 * PMS_Object.GetObjectsUsedThisTObj returns for the template object's id. Static loaders read
 * lists in a short-lived context and wrap each row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Потребная запасная часть шаблонного объекта.
    /// </summary>
    public class PMS_TObject_Spare : PMS_TEntity_Spare
    {
        internal static string EntitySetName { get { return "pms_TObject_Spares"; } }
        internal static string EntityName { get { return "pms_TObject_Spare"; } }

        /// <summary>
        /// Typed view of the base _entityObj; the cast throws if the base holds a row of another
        /// type.
        /// </summary>
        private pms_TObject_Spare _entity
        {
            get { return (pms_TObject_Spare)_entityObj; }
            set { _entityObj = value; }
        }

        /// <summary>
        /// Gives the base class access to Id and change info on this row.
        /// </summary>
        protected override IC_LogRecordWithChangeInfo _logEntity { get { return _entity; } }

        public override int IdSpareOwner
        {
            get { return _entity.IdTObject; }
            set { _entity.IdTObject = value; RaisePropertyChanged(() => IdSpareOwner); }
        }

        public override int IdSpareLib
        {
            get { return _entity.IdSpareLib; }
            set { _entity.IdSpareLib = value; RaisePropertyChanged(() => IdSpareLib); }
        }

        public override decimal RequiredNumber
        {
            get { return _entity.RequiredNumber; }
            set { _entity.RequiredNumber = value; RaisePropertyChanged(() => RequiredNumber); }
        }

        protected override pms_SpareLib LoadedSpareLib
        {
            // Null unless the spare row was loaded with the row, so the base getter then uses
            // IdSpareLib.
            get { return _entity.pms_SpareLibReference.IsLoaded ? _entity.pms_SpareLib : null; }
        }

        protected override PMS_ChangingEntity LoadedOwner
        {
            // Null when the template object was not loaded; the base Owner getter then retries on
            // each read.
            get { return _entity.pms_TObjectReference.IsLoaded && _entity.pms_TObject != null ? new PMS_TObject(_entity.pms_TObject) : null; }
        }

        protected override List<IC_EntityWithChangeInfo> RefSparesUsedThis(MainContext context)
        {
            // Id is read into a local so the query captures a plain value.
            int id = Id;
            // Rows come with their change info and are materialized before the cast to the shared
            // interface.
            return context.pms_Object_Spares.Include(ChangeInfoRecord.EntityName).Where(item => item.IdTObject_Spare == id).ToList().Cast<IC_EntityWithChangeInfo>().ToList();
        }

        protected override PMS_Entity_Spare CreateRefEntitySpare(IC_EntityWithChangeInfo entity, MainContext context)
        {
            // With a context the wrapper is attached to it; with null it is detached.
            return context != null ? new PMS_Object_Spare((pms_Object_Spare)entity, context) : new PMS_Object_Spare((pms_Object_Spare)entity);
        }

        protected override List<PMS_ChangingEntity> CatalogOwnersUsingTOwner()
        {
            return PMS_Object.GetObjectsUsedThisTObj(IdSpareOwner).Cast<PMS_ChangingEntity>().ToList();
        }

        /// <summary>Копия (новая, без владельца), для копирования объекта шаблона</summary>
        public new PMS_TObject_Spare CreateCopy()
        {
            // The base copy is made by SelfConstructor, which here returns a PMS_TObject_Spare, so
            // the cast holds.
            return (PMS_TObject_Spare)base.CreateCopy();
        }

        /// <summary>
        /// Only this constructor creates a fresh row; the id constructor loads it in
        /// createContextAndEntity.
        /// </summary>
        public PMS_TObject_Spare() : base(EntitySetName) { _entity = new pms_TObject_Spare(); }
        public PMS_TObject_Spare(int id) : base(EntitySetName, id) { }
        internal PMS_TObject_Spare(pms_TObject_Spare entity) : base(EntitySetName, entity) { }
        internal PMS_TObject_Spare(pms_TObject_Spare entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws when the id is missing; change info and library spare are included for
            // their getters.
            _entity = _context.pms_TObject_Spares.Include(ChangeInfoRecord.EntityName).Include(PMS_SpareLib.EntityName).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_TObject_Spare() as T;
        }

        internal override Entity<MainContext> CreateSelfImitator()
        {
            // Owner and library spare ids are copied onto the imitator the base creates.
            PMS_TObject_Spare imitator = (PMS_TObject_Spare)base.CreateSelfImitator();
            imitator.IdSpareOwner = IdSpareOwner;
            imitator.IdSpareLib = IdSpareLib;
            return imitator;
        }

        /// <summary>Запасные части шаблонного объекта; with loadWithSpareLibFiles, with the files of the library spares</summary>
        public static ObservableCollection<PMS_TObject_Spare> GetAllForTObject(PMS_TObject owner, bool loadWithSpareLibFiles)
        {
            // The context is disposed on return, so the wrappers hold only what was included.
            using (MainContext context = CreateCurrentContext())
            {
                int id = owner.Id;
                var query = context.pms_TObject_Spares.Include(ChangeInfoRecord.EntityName).Include(PMS_SpareLib.EntityName);
                // On request the library spare files are loaded too, along the path from the spare
                // to its files.
                if (loadWithSpareLibFiles) query = query.Include(PMS_SpareLib.EntityName + "." + PMS_SpareLib_File.EntitySetName);
                return new ObservableCollection<PMS_TObject_Spare>(query.Where(item => item.IdTObject == id).ToList()
                    .Select(item => new PMS_TObject_Spare(item) { Owner = owner }));
            }
        }

        /// <summary>Ссылки образцов на запасную часть библиотеки</summary>
        public static List<PMS_TObject_Spare> GetAllForSpareLib(PMS_SpareLib spareLib)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = spareLib.Id;
                // Every template object link using the spare is returned with its change info
                // only.
                return context.pms_TObject_Spares.Include(ChangeInfoRecord.EntityName).Where(item => item.IdSpareLib == id).ToList()
                    .Select(item => new PMS_TObject_Spare(item)).ToList();
            }
        }
    }
}
