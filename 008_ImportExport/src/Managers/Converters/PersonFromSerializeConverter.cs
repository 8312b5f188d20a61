/*
 * Imports person records through the ship-managed converter base. New persons take their name and
 * active flag from the package and their ship from the import arguments. Edits change those fields
 * only on the company module. The rank link is resolved through ComplexFieldHelper for both
 * additions and edits.
 */
using System.Collections.Generic;
using BaseLib;
using DBServices.EI.Import;
using DBServices.UsualEntity;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using System.Linq;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    public abstract class ManagedByShipEntityFromSerializeConverter<SerializeE, DbE> : DualChangedEntityFromSerializeConverter<SerializeE, DbE>
        where SerializeE : DualChanged
        where DbE : DBServices.IChangingEntity
    {
        protected ManagedByShipEntityFromSerializeConverter() { }
        public ManagedByShipEntityFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, Import.ImportArgs arg)
            : base(package, dbImportManager, arg)
        {
        }
    }

    public class PersonFromSerializeConverter : ManagedByShipEntityFromSerializeConverter<SerializablePerson, Person>
    {
        public PersonFromSerializeConverter() { }

        public PersonFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        {
        }

        protected override List<SerializablePerson> AddedList
        {
            get
            {
                // ToList returns a new list on each read, so changes to the result leave the
                // package's own list untouched.
                return Package.PersonsToAdd.ToList();
            }
        }
        protected override List<SerializablePerson> ModifiedList
        {
            get
            {
                return Package.PersonsToModify.ToList();
            }
        }
        protected override Person CreateDbEntity()
        {
            return new Person();
        }

        protected override void SetFieldsInNewEntity(SerializablePerson serializeEntity, Person entity)
        {
            entity.Name = serializeEntity.Name;
            entity.IsActive = serializeEntity.IsActive;
            // The ship comes from the import arguments, not from the package entry.
            entity.IdShip = ImportArgs.ShipId;
        }
        protected override void ModifyFields(SerializablePerson serializeEntity, Person newChangingEntity)
        {
            Person newEntity = newChangingEntity;
            // On a ship, edits to an existing person leave the name and active flag as stored
            // locally.
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company)
            {
                newEntity.Name = serializeEntity.Name;
                newEntity.IsActive = serializeEntity.IsActive;
            }
        }
        protected override bool CheckRequiredComplexProperty(SerializablePerson serializeEntity, Person entity)
        {
            ComplexFieldHelper complexHelper = new ComplexFieldHelper(DbImportManager);
            //Rank
            int? newIdRank = entity.IdRank != 0 ? (int?)entity.IdRank : null;
            bool isNewRank = false;
            if (complexHelper.CheckComplexField<Rank>(ref newIdRank, out isNewRank, serializeEntity.IdRank, serializeEntity.IdRankOuter))
                return false;
            if (isNewRank)
                entity.IdRank = newIdRank.Value;
            return true;
        }
    }
}
