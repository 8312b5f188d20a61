using System;
using System.Collections.Generic;
using System.Linq;
using ImportExport.SerializableEntities;
using DBServices;
using ImportExport.Managers.Initialization;

namespace ImportExport.Managers.Import.Paginators
{
    /// <summary>
    /// Walks a package's commands type by type. The first skipNumber commands, counted in the fixed
    /// type order, count as already done.
    /// </summary>
    public class RemoveCommandGrouper
    {
        private int _skipNumber;
        private CommandGroupHolder _CommandGroupHolder;
        internal RemoveCommandGrouper(int skipNumber, SerializablePackage package)
        {
            _skipNumber = skipNumber;
            FormCommandGroups(package);
        }

        /// <summary>
        /// The types of the import order come first, then every other type in the order of its
        /// number; this order is the order in which commands are handed out. Changing it shifts
        /// every group's offsets and the meaning of a stored skipNumber. Types with no commands
        /// add no group.
        /// </summary>
        private void FormCommandGroups(SerializablePackage package)
        {
            _CommandGroupHolder = new CommandGroupHolder(package);
            foreach (var entityType in ImportStepSequence.GetOrderedCommands()
                .Concat(Enum.GetValues(typeof(EntityTypeVariant)).Cast<EntityTypeVariant>()).Distinct())
                _CommandGroupHolder.Add(entityType);
        }

        /// <summary>
        /// Returns null once every group is used up. skipNumberInCurrentList says how many commands
        /// at the start of the returned group are already done.
        /// </summary>
        internal CommandGroup GetNext(out int skipNumberInCurrentList)
        {
            skipNumberInCurrentList = 0;

            var nextGroup = GetNextItem(_skipNumber);
            if (nextGroup != null)
            {
                // Example: groups span 0..3 and 3..8 and the skip count is 5. The second group
                // comes back with 2 to skip, and the next call starts at 8.
                skipNumberInCurrentList = _skipNumber == nextGroup.LastNumber ? 0 : _skipNumber - nextGroup.LastNumber;
                // Moves past the whole returned group, so each group is returned at most once.
                _skipNumber = nextGroup.Number;
            }

            return nextGroup;
        }

        private CommandGroup GetNextItem(int skipNumber)
        {
            return _CommandGroupHolder.GetNext(skipNumber);

        }

        private class CommandGroupHolder
        {
            private SerializablePackage _Package;
            private List<CommandGroup> _List = new List<CommandGroup>();
            

            public CommandGroupHolder(SerializablePackage package)
            {
                _Package = package;
            }

            /// <summary>
            /// Empty groups are dropped. The next group still chains from the last stored Number,
            /// and an empty group would add zero anyway.
            /// </summary>
            public void Add(EntityTypeVariant entityType)
            {
                var commandGroup = new CommandGroup(entityType, _List.Count == 0 ? 0 : _List.Last().Number, _Package);
                if (commandGroup.CommandList.Count > 0)
                    _List.Add(commandGroup);
            }

            /// <summary>
            /// Takes the first group that ends after skipNumber, so a count that falls inside a
            /// group returns that group.
            /// </summary>
            public CommandGroup GetNext(int skipNumber)
            {
                return _List.Where(i => i.Number > skipNumber).FirstOrDefault();
            }
        }
    }
}
