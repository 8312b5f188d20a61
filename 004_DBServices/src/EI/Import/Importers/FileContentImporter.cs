using System.Collections.Generic;
using DBServices.UsualEntity;
using System.Transactions;
using System.Data.Objects;

namespace DBServices.EI.Import.Importers
{
    /// <summary>
    /// Импортер файла
    /// </summary>
    public class FileContentImporter<TFile> where TFile : IFileExportImport
    {
        /// <summary>
        /// Пакет экспорта-импорта
        /// </summary>
        private ExportImportPackage _Package { get; set; }

        /// <summary>
        /// Созадет Импортер файла
        /// </summary>
        internal FileContentImporter(ExportImportPackage package)
        {
            _Package = package;
        }

        /// <summary>
        /// Сохраняет файл, выполняя его импорт из предоставленного пакета
        /// </summary>
        /// <param name="file">Файл, находящийся в контексте данных, зависимых от корабля, и содержащий в себе 
        /// необходимые расширенные реквизиты файла</param>
        public void SaveByImport(TFile file)
        {
            // Everything saved below runs in one transaction, so the file content and the package
            // changes are committed together or not at all.
            using (TransactionScope trans = dbEntity.CreateTransaction())
            {
                // Collects every context opened during the import so each is released in finally
                // even when saving throws.
                List<UsedContext> usedContextsForDispose = new List<UsedContext>();
                try 
                {
                    // A null file still saves the package, so package changes are committed
                    // without any file content.
                    if (file != null)
                        file.SaveByImportInTransact(ref usedContextsForDispose);

                    // The package save runs after the file save inside the same scope, so a
                    // failure here also rolls back the file content.
                    _Package.Save(SaveOptions.DetectChangesBeforeSave);

                    // Change tracking is accepted only after Complete, so a failed transaction
                    // leaves pending changes still marked on the contexts.
                    trans.Complete();

                    foreach (UsedContext usedContext in usedContextsForDispose)
                        usedContext.Context.AcceptAllChanges();
                }
                finally 
                {
                    // Runs on success and on failure; releasing a context is left to each
                    // UsedContext.
                    foreach (UsedContext usedContext in usedContextsForDispose)
                        usedContext.DisposeContextOnRequest();
                }
            }
        }
    }
}
