/*
 * Imports a list of serialized remove commands in pages. Each page is turned into database
 * RemoveCommand objects by a caller-supplied FormCommand delegate, counted into the step and
 * package statistics, and then executed. Execution goes through the importer that the database
 * import manager returns for DbE.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EI.Import;
using ImportExport.SerializableEntities;
using DBServices.EI.Import.Importers;

namespace ImportExport.Managers.Import
{
    public class RemoveCommandImporter<DbE> where DbE : DBServices.IChangingEntity
    {
        private DBServices.EI.Import.ImportManager _DbImportManager;
        private List<SerializableCommand> _List;

        public RemoveCommandImporter(DBServices.EI.Import.ImportManager dbImportManager, List<SerializableCommand> list)
        {
            _DbImportManager = dbImportManager;
            _List = list;
        }

        public void Import(Int32 skipNumberInCurrentList, Int32 number, DBServices.UsualEntity.ExportImportPackage eiPackage, DBServices.UsualEntity.ExportImportStepStatistic stepStatistic, FormCommand FormCommandMethod)
        {
            List<SerializableCommand> commandsList;
            // Example: 23 commands, skip 5 and page size 10 give pages 5–14 and 15–22; at skip 23
            // GetPage returns null and the loop ends.
            while ((commandsList = GetPage(skipNumberInCurrentList, number)) != null)
            {
                var dbList = new List<DBServices.UsualEntity.RemoveCommand>();
                DBServices.UsualEntity.RemoveCommand dbCommand;
                foreach (SerializableCommand command in commandsList)
                {
                    dbCommand = FormCommandMethod(command);
                    // Commands the delegate cannot form are dropped here but are still counted as
                    // processed below.
                    if (dbCommand != null)
                        dbList.Add(dbCommand);
                }

                skipNumberInCurrentList += commandsList.Count;
                RefreshStatistic(commandsList.Count, eiPackage, stepStatistic);
                ImportCommands(dbList);
            }
        }

        private List<SerializableCommand> GetPage(Int32 skipNumber, Int32 number)
        {
            // A skip at or past the end of the list ends the loop in Import.
            if (skipNumber >= _List.Count)
                return null;

            var diff = _List.Count - skipNumber;
            // This shortens only the last page; a page size of zero yields an empty range, and the
            // import stops.
            if (diff < number)
                number = diff;

            var page = _List.GetRange(skipNumber, number);
            if (page.Count == 0)
                return null;
            return page;
        }

        private void RefreshStatistic(Int32 actualNumberInPage, DBServices.UsualEntity.ExportImportPackage eiPackage, DBServices.UsualEntity.ExportImportStepStatistic stepStatistic)
        {
            if (actualNumberInPage > 0)
            {
                stepStatistic.NumberProcessed = ((stepStatistic.NumberProcessed ?? 0) + actualNumberInPage);
                // Progress is recomputed from the package after each page, before that page's
                // commands are executed.
                eiPackage.ExecutedPercent = PackageStatistic.GetExecutedProcent(eiPackage);
            }
        }

        private void ImportCommands(List<DBServices.UsualEntity.RemoveCommand> list)
        {
            var converter = _DbImportManager.GetImporter<DbE>();
            converter.ExecuteRemoveCommands(list);
        }
    }
}
