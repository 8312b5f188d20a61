/*
 * Export-side base for ship-managed records, and the person converter built on it. The converter
 * maps the package's person add and modify lists to the base's add and edit slots. It fills each
 * serializable person from the database row, including both numberings of its rank.
 */
using System.Collections.Generic;
using DBServices.EI.Export;
using DBServices.UsualEntity;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    public abstract class ManagedByShipEntityToSerializeConverter<DbE, SerializeE> : DualChangedEntityToSerializeConverter<DbE, SerializeE>
        where DbE : DBServices.IChangingEntity
        where SerializeE : ImportExport.SerializableEntities.DualChanged, new()
    {
        protected ManagedByShipEntityToSerializeConverter() { }

        /// <summary>
        /// Records managed by the ship go to the company.
        /// </summary>
        protected override ConverterSpecificity ConverterSpecificity
        {
            get { return new ConverterSpecificity(false, true, true, DefaultProjects); }
        }
        public ManagedByShipEntityToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        {
        }
    }

    public class PersonToSerializeConverter : ManagedByShipEntityToSerializeConverter<Person, SerializablePerson>
    {
        public PersonToSerializeConverter() { }

        public PersonToSerializeConverter(ExportManager exportManager, ImportExport.SerializableEntities.SerializablePackage package)
            : base(exportManager, package)
        {
        }

        /// <summary>
        /// A set replaces the package's PersonsToAdd list itself.
        /// </summary>
        protected override List<SerializablePerson> Package_ListForAdd
        {
            get { return Package.PersonsToAdd; }
            set { Package.PersonsToAdd = value; }
        }

        protected override List<SerializablePerson> Package_ListForEdit
        {
            get { return Package.PersonsToModify; }
            set { Package.PersonsToModify = value; }
        }
        protected override void SetFields(SerializablePerson serializableEntity, Person entity)
        {
            // The local rank id goes into IdRankOuter and the rank's IDOuter into IdRank; this is
            // the pair the import side hands to ComplexFieldHelper. PersonRank must be loaded,
            // because its IDOuter is read directly.
            serializableEntity.IdRankOuter = entity.IdRank;
            serializableEntity.IdRank = entity.PersonRank.IDOuter;
            serializableEntity.Name = entity.Name;
            serializableEntity.IsActive = entity.IsActive;

        }
    }
}
