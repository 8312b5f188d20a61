/*
 * Builds a list of checked rows from items and marks each one with the isChecked function. Every
 * IsChecked notification is passed on to the single onChangeSelected callback. Selected and All
 * count the marked rows and all rows. The Get methods copy the wrapped objects out in list order:
 * all of them, the marked ones, or the unmarked ones. Rows added later through List methods are
 * not subscribed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;

namespace ViewModelBaseSolutions.Items
{
    /// <summary>
    /// Список объектов с отметками и командами строк; onChangeSelected is called whenever a mark
    /// changes.
    /// </summary>
    public class ListCheckedItemWithCommandsViewModel<T> : List<CheckedItemWithCommandsViewModel<T>>
    {
        private readonly Action _onChangeSelected;

        /// <summary>
        /// Gives every item the same mark and no change callback.
        /// </summary>
        public ListCheckedItemWithCommandsViewModel(IEnumerable<T> items, bool isChecked, params DelegateCommand[] commands)
            : this(items, item => isChecked, null, commands)
        {
        }

        /// <param name="isChecked">начальная отметка каждого объекта</param>
        protected ListCheckedItemWithCommandsViewModel(IEnumerable<T> items, Func<T, bool> isChecked, Action onChangeSelected, DelegateCommand[] commands)
        {
            _onChangeSelected = onChangeSelected;
            // A null sequence yields an empty list, but the callback is still stored.
            if (items == null)
                return;
            foreach (T item in items)
            {
                var checkedItem = new CheckedItemWithCommandsViewModel<T>(item, isChecked(item), commands);
                checkedItem.PropertyChanged += (sender, e) =>
                {
                    // Fires on every IsChecked assignment, even to the same value; for example,
                    // checking a row that is already checked still calls the callback.
                    if (e.PropertyName == "IsChecked" && _onChangeSelected != null)
                        _onChangeSelected();
                };
                Add(checkedItem);
            }
        }

        /// <summary>
        /// Количество отмеченных
        /// </summary>
        public int Selected { get { return this.Count(i => i.IsChecked); } }

        /// <summary>
        /// Количество всех
        /// </summary>
        public int All { get { return Count; } }

        public List<T> GetTList()
        {
            return this.Select(i => i.ItemObject).ToList();
        }

        public List<T> GetSelectedTList()
        {
            return this.Where(i => i.IsChecked).Select(i => i.ItemObject).ToList();
        }

        public List<T> GetUnSelectedTList()
        {
            return this.Where(i => !i.IsChecked).Select(i => i.ItemObject).ToList();
        }
    }
}
