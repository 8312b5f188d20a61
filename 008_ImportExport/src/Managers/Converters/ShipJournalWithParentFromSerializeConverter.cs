/*
 * Abstract base for ship journal import converters that can also turn a list of package entries,
 * supplied by the caller, into database entities.
 */
using System.Collections.Generic;

using DBServices;
using static DBServices.DB;

using ImportExport.SerializableEntities;
using ImportExport.Managers.Import;
using BaseLib;
using DBServices.EI.Import;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    public abstract class ShipJournalWithParentFromSerializeConverter<SerializeE, DbE> : ShipJournalFromSerializeConverter<SerializeE, DbE>
        where SerializeE : ChangedEnt
        where DbE : IChangingEntity
    {
        protected ShipJournalWithParentFromSerializeConverter() { }

        public ShipJournalWithParentFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs arg)
            :
            base(package, dbImportManager, arg)
        { }

        /// <summary>
        /// Calls FormAddedEntity with true for each entry in order and drops null results, so the
        /// returned list can be shorter than the input. A null input list throws in the foreach.
        /// </summary>
        internal List<DbE> ConvertAddedList(List<SerializeE> list)
        {
            List<DbE> entitiesListForConvert = new List<DbE>();

            foreach (SerializeE item in list)
            {
                DbE addedEntity = FormAddedEntity(item, true);
                if (addedEntity != null)
                    entitiesListForConvert.Add(addedEntity);
            }
            return entitiesListForConvert;
        }
    }
}
