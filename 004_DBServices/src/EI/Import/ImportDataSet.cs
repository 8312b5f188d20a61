/*
 * Pairs the entities to import with an optional list of remove commands to add; that list defaults
 * to null, so readers of RemoveCommandListForAdding must allow for null.
 */
using System.Collections.Generic;
using DBServices.UsualEntity;

namespace DBServices.EI.Import
{
    public struct ImportDataSet<ChEntity> where ChEntity : IChangingEntity
    {
        public List<ChEntity> ListForImport;
        public List<RemoveCommand> RemoveCommandListForAdding;

        public ImportDataSet(List<ChEntity> listForImport, List<RemoveCommand> removeCommandListForAdding = null)
        {
            ListForImport = listForImport;
            RemoveCommandListForAdding = removeCommandListForAdding;
        }
    }
}
