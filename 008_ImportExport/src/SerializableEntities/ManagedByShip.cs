/*
 * Empty abstract base that derives from DualChanged and adds no members.
 */
namespace ImportExport.SerializableEntities
{
    public abstract class ManagedByShip : DualChanged
    {
    }
}
