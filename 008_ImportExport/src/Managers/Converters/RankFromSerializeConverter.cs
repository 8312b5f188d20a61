/*
 * Converts crew ranks in both directions between database entities and package entries. Export
 * copies the name and responsibility flag into the package's rank add and modify lists. Import
 * reads those lists back, builds new Rank entities from added entries, and applies modifications
 * only in the ship module, so a company installation keeps its own rank values.
 */
using System.Collections.Generic;
using System.Linq;

using DBServices;
using static DBServices.DB;
using DBServices.UsualEntity;

using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using BaseLib;
using DBServices.EI.Import;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    public class RankToSerializeConverter : ManagedByCompanyEntityToSerializeConverter<Rank, SerializableRank>
    {
        public RankToSerializeConverter() { }

        public RankToSerializeConverter(DBServices.EI.Export.ExportManager exportManager, SerializablePackage package)
            :
            base(exportManager, package)
        { }

        /// <summary>
        /// Maps the base class's add list and edit list onto the package's RanksToAdd and
        /// RanksToModify.
        /// </summary>
        protected override List<SerializableRank> Package_ListForAdd
        {
            get
            {
                return Package.RanksToAdd;
            }
            set
            {
                Package.RanksToAdd = value;
            }
        }
        protected override List<SerializableRank> Package_ListForEdit
        {
            get
            {
                return Package.RanksToModify;
            }
            set
            {
                Package.RanksToModify = value;
            }
        }


        protected override void SetFields(SerializableRank serializableEntity, Rank entity)
        {
            serializableEntity.Name = entity.Name;
            serializableEntity.IsResponsible = entity.IsResponsible;
        }
    }

    public class RankFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializableRank, Rank>
    {
        public RankFromSerializeConverter() { }

        public RankFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            :
            base(package, dbImportManager, args)
        { }

        protected override List<SerializableRank> AddedList
        {
            get
            {
                // ToList creates a new list object, so changes the base class makes to the
                // returned list do not change the package's list. A null package list makes ToList
                // throw.
                return Package.RanksToAdd.ToList();
            }
        }
        protected override List<SerializableRank> ModifiedList
        {
            get
            {
                return Package.RanksToModify.ToList();
            }
        }

        protected override Rank CreateDbEntity()
        {
            return new Rank();
        }

        protected override void SetFieldsInNewEntity(SerializableRank serializeEntity, Rank entity)
        {
            entity.Name = serializeEntity.Name;
            entity.IsResponsible = serializeEntity.IsResponsible;
        }

        /// <summary>
        /// On the company side, incoming edits are ignored and the existing entity is left as it
        /// is. Only the ship copies Name and IsResponsible.
        /// </summary>
        protected override void ModifyFields(SerializableRank serializeEntity, Rank newEntity)
        {
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship)
            {
                newEntity.Name = serializeEntity.Name;
                newEntity.IsResponsible = serializeEntity.IsResponsible;
            }
        }
    }
}
