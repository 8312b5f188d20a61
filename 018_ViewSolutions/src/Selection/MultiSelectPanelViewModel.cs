using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.ViewModel;
using ViewModelBaseSolutions.Items;

namespace ViewSolutions.Selection
{
    /// <summary>
    /// Выбор нескольких объектов из списка (отметками); onSelectionChanged is called after every
    /// change of the marks.
    /// </summary>
    public class MultiSelectPanelViewModel<T> : NotificationObject
    {
        private readonly Action _onSelectionChanged;

        public ListCheckedItemViewModel<T> Items { get; private set; }

        /// <summary>
        /// Отмеченные объекты
        /// </summary>
        public List<T> SelectedItems
        {
            get { return Items.GetSelectedTList(); }
        }

        /// <param name="selectedItems">объекты, отмеченные с начала (null - ни одного)</param>
        public MultiSelectPanelViewModel(List<T> items, List<T> selectedItems, Action onSelectionChanged)
        {
            _onSelectionChanged = onSelectionChanged;
            Items = new ListCheckedItemViewModel<T>(items, item => selectedItems != null && selectedItems.Contains(item), OnSelectionChanged);
        }

        /// <summary>
        /// Снять все отметки
        /// </summary>
        public void Clear()
        {
            foreach (var item in Items.Where(i => i.IsChecked))
                item.IsChecked = false;
        }

        private void OnSelectionChanged()
        {
            RaisePropertyChanged(() => SelectedItems);
            if (_onSelectionChanged != null)
                _onSelectionChanged();
        }
    }
}
