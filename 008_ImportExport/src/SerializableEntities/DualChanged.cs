/*
 * Adds a nullable Id and a required IdOuter to change-tracked entities.
 */
using System.Transactions;
using BaseLib;

namespace ImportExport.SerializableEntities
{
    public abstract class DualChanged : ChangedEnt
    {
        public int? Id { get; set; }
        public int IdOuter { get; set; }
    }
}
