using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;

namespace ViewModelBaseSolutions.Items
{
    /// <summary>
    /// Список строк с одними и теми же командами в каждой строке.
    /// </summary>
    public class ListItemWithCommandsViewModel<T> : List<ItemWithCommandsViewModel<T>>
    {
        /// <summary>
        /// A null list gives an empty one.
        /// </summary>
        public ListItemWithCommandsViewModel(IEnumerable<T> items, params DelegateCommand[] commands)
        {
            if (items == null)
                return;
            foreach (T item in items)
                Add(new ItemWithCommandsViewModel<T>(item, commands));
        }
    }
}
