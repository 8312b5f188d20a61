using System;
using System.Collections.Generic;

namespace ViewModelBaseSolutions.Items
{
    /// <summary>
    /// Список объектов с отметками (без команд строк).
    /// </summary>
    public class ListCheckedItemViewModel<T> : ListCheckedItemWithCommandsViewModel<T>
    {
        /// <summary>
        /// Nothing is marked at the start.
        /// </summary>
        public ListCheckedItemViewModel(IEnumerable<T> items)
            : this(items, false)
        {
        }

        public ListCheckedItemViewModel(IEnumerable<T> items, bool isChecked, Action onChangeSelected = null)
            : base(items, item => isChecked, onChangeSelected, new Microsoft.Practices.Prism.Commands.DelegateCommand[0])
        {
        }

        /// <param name="isChecked">начальная отметка объекта (например, только те, что проходят по размеру)</param>
        public ListCheckedItemViewModel(IEnumerable<T> items, Func<T, bool> isChecked, Action onChangeSelected)
            : base(items, isChecked, onChangeSelected, new Microsoft.Practices.Prism.Commands.DelegateCommand[0])
        {
        }
    }
}
