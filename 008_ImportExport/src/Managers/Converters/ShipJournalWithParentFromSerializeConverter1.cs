/*
 * Extends the add-only journal converter with ConvertAddedList, which turns a caller-supplied list
 * of serialized records into new database entities and returns them.
 */
using System.Collections.Generic;
using DBServices;
using DBServices.EI.Import;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    public abstract class ShipJournalWithParentFromSerializeConverter1<SerializeE, DbE> : ShipJournalFromSerializeConverter1<SerializeE, DbE>
        where SerializeE : ChangedEnt
        where DbE : DBServices.IChangingEntity
    {
        /// <summary>
        /// Создание записей
        /// </summary>
        internal List<DbE> ConvertAddedList(List<SerializeE> list, SerializablePackage package, ImportManager dbImportManager, Import.ImportArgs args)
        {
            // The context is stored on the instance before any FormAddedEntity call, so an
            // instance built with the parameterless constructor has it.
            DbImportManager = dbImportManager;
            Package = package;
            ImportArgs = args;

            List<DbE> List = new List<DbE>();
            foreach (SerializeE it in list)
            {
                DbE newEntity = FormAddedEntity(it, true);
                // Null results are dropped, so the returned list can be shorter than the input; an
                // empty input yields an empty list.
                if (newEntity != null) List.Add(newEntity);
            }
            return List;
        }
    }
}
