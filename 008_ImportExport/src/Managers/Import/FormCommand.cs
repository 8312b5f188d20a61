/*
 * Delegate turning one deserialized command into a removal command for import.
 */
using ImportExport.SerializableEntities;
using DBServices.UsualEntity;

namespace ImportExport.Managers.Import
{
    public delegate RemoveCommand FormCommand(SerializableCommand serEntity);

}
