/*
 * Base for serialized entities, giving each one change information.
 */
using System.Transactions;
using BaseLib;

namespace ImportExport.SerializableEntities
{
    public abstract class ChangedEnt
    {
        public SerializableChangeInfo ChangeInfo { get; set; }
    }
}
