/*
 * Imports one entity type inside a transaction, using the add, save and remove-command delegates
 * given at construction. Each public method opens a scope from dbEntity.CreateTransaction and
 * passes one list of used contexts by ref to every step. It saves the package, completes the scope
 * and only then accepts changes on each context. A finally block disposes the contexts whether or
 * not a step threw. Adding and saving also store the data set's remove commands in the same
 * transaction, and saving adds an entity's not-yet-stored old copy.
 */
using System.Collections.Generic;
using System.Data.Objects;
using System.Transactions;
using DBServices.EI.Import;
using DBServices.PMS;
using DBServices.UsualEntity;

namespace DBServices.EI.Services
{

    internal class ImportService<ChEntity> where ChEntity : IChangingEntity
    {
        #region Fields

        /// <summary>
        /// The ref list lets each callee register the contexts it uses, so the service can accept
        /// and dispose them together afterwards.
        /// </summary>
        internal delegate void ActionInTransact(ChEntity entity, ref List<UsedContext> listUsedContext);
        internal delegate void ExecuteRemoveCommandInTransact(RemoveCommand cmd, EIArgs args, ref List<UsedContext> listUsedContext);
        private ActionInTransact _AddByImportInTransact;
        private ActionInTransact _SaveByImportInTransact;
        private ExecuteRemoveCommandInTransact _ExecuteRemoveCommandInTransact;

        #endregion

        #region Construction

        public ImportService(ActionInTransact addByImportInTransact, ActionInTransact saveByImportInTransact,
            ExecuteRemoveCommandInTransact executeRemoveCommandInTransact)
        {
            _AddByImportInTransact = addByImportInTransact;
            _SaveByImportInTransact = saveByImportInTransact;
            _ExecuteRemoveCommandInTransact = executeRemoveCommandInTransact;
        }

        #endregion

        #region Operations

        public void AddByImport(ImportDataSet<ChEntity> dataSet, ExportImportPackage package)
        {
            // If any step throws, Complete is skipped and the scope is disposed without being
            // completed.
            using (var scope = dbEntity.CreateTransaction())
            {
                var listUsedContext = new List<UsedContext>();

                try
                {
                    executeAddingByImportInTransact(dataSet, ref listUsedContext);
                    // Remove commands are added after the entities, in the same transaction.
                    executeAddingRemoveCommandByImport(dataSet, ref listUsedContext);

                    package.Save(SaveOptions.DetectChangesBeforeSave);

                    // Changes are accepted only after Complete succeeds; if anything throws first,
                    // no context accepts changes and their pending state is kept.
                    scope.Complete();

                    foreach (var context in listUsedContext) context.Context.AcceptAllChanges();
                }
                finally
                {
                    // Runs on success and on failure, so every registered context gets its dispose
                    // request.
                    foreach (var context in listUsedContext) context.DisposeContextOnRequest();
                }
            }
        }

        public void SaveByImport(ImportDataSet<ChEntity> dataSet, ExportImportPackage package)
        {
            using (var scope = dbEntity.CreateTransaction())
            {
                var listUsedContext = new List<UsedContext>();

                try
                {
                    executeSavingByImportInTransact(dataSet, ref listUsedContext);
                    executeAddingRemoveCommandByImport(dataSet, ref listUsedContext);

                    package.Save(SaveOptions.DetectChangesBeforeSave);

                    scope.Complete();

                    foreach (var context in listUsedContext) context.Context.AcceptAllChanges();
                }
                finally
                {
                    foreach (var context in listUsedContext) context.DisposeContextOnRequest();
                }
            }
        }

        public void ExecuteRemoveCommandByImport(List<RemoveCommand> commandList, EIArgs args, ExportImportPackage package)
        {
            using (var scope = dbEntity.CreateTransaction())
            {
                var listUsedContext = new List<UsedContext>();

                try
                {
                    // Commands run in list order; an exception stops the rest and skips Complete.
                    foreach (var cmd in commandList)
                    {
                        _ExecuteRemoveCommandInTransact(cmd, args, ref listUsedContext);
                    }

                    package.Save(SaveOptions.DetectChangesBeforeSave);

                    scope.Complete();

                    foreach (var context in listUsedContext) context.Context.AcceptAllChanges();
                }
                finally
                {
                    foreach (var context in listUsedContext) context.DisposeContextOnRequest();
                }
            }
        }

        #endregion

        #region Additional methods

        private void executeAddingByImportInTransact(ImportDataSet<ChEntity> entitySet, ref List<UsedContext> listUsedContext)
        {
            // A null list skips only the entity step; the caller still goes on to the remove
            // commands.
            if (entitySet.ListForImport == null) return;

            addEntitiesInTransact(entitySet.ListForImport, ref listUsedContext);
        }

        private void addEntitiesInTransact(List<ChEntity> entityListForAdding, ref List<UsedContext> listUsedContext)
        {
            foreach (var entity in entityListForAdding)
            {
                _AddByImportInTransact(entity, ref listUsedContext);
            }
        }

        private void executeSavingByImportInTransact(ImportDataSet<ChEntity> entitySet, ref List<UsedContext> listUsedContext)
        {
            if (entitySet.ListForImport == null) return;

            saveEntitiesInTransact(entitySet.ListForImport, ref listUsedContext);
        }

        private void saveEntitiesInTransact(List<ChEntity> entityListForSaving, ref List<UsedContext> listUsedContext)
        {
            foreach (var entity in entityListForSaving)
            {
                _SaveByImportInTransact(entity, ref listUsedContext);

                // After the save, an old copy that is a PMS_EntityOldCopy with Id 0 is added in
                // the same transaction; old copies with any other Id are left alone.
                if (entity is PMS_ICouldHaveOldCopy &&
                    (entity as PMS_ICouldHaveOldCopy).OldCopy is PMS_EntityOldCopy)
                {
                    var oc = (entity as PMS_ICouldHaveOldCopy).OldCopy as PMS_EntityOldCopy;
                    if (oc.Id == 0)
                        oc.AddInTransact(ref listUsedContext);
                }
            }
        }

        private void executeAddingRemoveCommandByImport(ImportDataSet<ChEntity> entitySet, ref List<UsedContext> listUsedContext)
        {
            // With no remove commands this step does nothing.
            if (entitySet.RemoveCommandListForAdding == null) return;

            RemoveCommandManager.AddRemoveCommandListInTransact(entitySet.RemoveCommandListForAdding, ref listUsedContext);
        }

        #endregion
    }
}
