/*
 * Abstract base for importing journal entities that may only be added. Handling of added records
 * comes unchanged from ChangedEntityFromSerializeConverter. Modification and queued removal throw
 * instead, and the ship-side import hook is left empty.
 */
using System;
using System.Collections.Generic;
using DBServices.EI.Import;
using ImportExport.SerializableEntities;
using DBServices.Files;
using DBServices.UsualEntity;
using static BaseLib.CommonProgrammInfo;

namespace ImportExport.Managers.Converters
{
    public abstract class ShipJournalFromSerializeConverter1<SerializeE, DbE> : ChangedEntityFromSerializeConverter<SerializeE, DbE>
        where SerializeE : ChangedEnt
        where DbE : DBServices.IChangingEntity
    {
        /// <summary>
        /// Leaves package, import manager and args unset; ConvertAddedList in the derived class
        /// assigns them before converting.
        /// </summary>
        protected ShipJournalFromSerializeConverter1() { }

        protected ShipJournalFromSerializeConverter1(SerializablePackage package, ImportManager dbImportManager, Import.ImportArgs args)
            : base(package, dbImportManager, args) { }
        #region override

        /// <summary>
        /// Изменение объектов запрещено
        /// </summary>
        public new void ConvertModifed(SerializablePackage package, ImportManager dbImportManager, Import.ImportArgs args, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic)
        {
            // Declared with new, not override, so this throw runs only when the call is made
            // through this class or a subclass reference; calls through the base type reach the
            // base method.
            throw new Exception("Can't modified!");
        }

        /// <summary>
        /// Удаляем объекты с судна запрещено
        /// </summary>
        /// <param name="skipNumberInCurrentList">количество записей без учета собственных убранных</param>
        /// <param name="number">текущая позиция записи из всех не скипнутых</param>
        public new void ImportRemoveCommands(ImportManager dbImportManager, int skipNumberInCurrentList, int number, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic, Import.FormCommand FormCommandMethod, List<SerializableCommand> list)
        {
            // Same hiding rule as ConvertModifed: only calls through this class or a subclass
            // reference throw here.
            throw new Exception("Can't import remove commands!");
        }

        /// <summary>
        /// Empty, so no extra ship-side work happens for these entities when the base invokes this
        /// hook.
        /// </summary>
        protected override void ImportAtShip(SerializeE serializeEntity, DbE entity)
        {
        }
        #endregion
    }
}
