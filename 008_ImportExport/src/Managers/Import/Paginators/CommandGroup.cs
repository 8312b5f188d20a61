/*
 * Collects one entity type's commands from a package and places them on a running count:
 * LastNumber is the total before this group, Number the total through its end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices;

namespace ImportExport.Managers.Import.Paginators
{
    internal class CommandGroup
    {
        public int Number { get; private set; }
        public int LastNumber { get; private set; }
        public List<SerializableEntities.SerializableCommand> CommandList { get; private set; }
        public EntityTypeVariant EntityType { get; private set; }

        public CommandGroup(EntityTypeVariant entityType, int lastNumber, SerializableEntities.SerializablePackage package)
        {
            EntityType = entityType;
            CommandList = package.Commands.Where(item => item.EntityTypeId == (int)entityType).ToList();
            SetNumber(lastNumber);
        }

        private void SetNumber(int lastNumber)
        {
            LastNumber = lastNumber;
            // For example, lastNumber 5 with 3 matching commands gives Number 8, which the next
            // group receives as its lastNumber.
            Number = lastNumber + CommandList.Count();
        }
    }
}
