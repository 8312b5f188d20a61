/*
 * Empty subtype of DualChanged that only groups the entities deriving from it.
 */
using System.Transactions;
using BaseLib;

namespace ImportExport.SerializableEntities
{
    public abstract class ManagedByCompany : DualChanged
    {
    }
}
