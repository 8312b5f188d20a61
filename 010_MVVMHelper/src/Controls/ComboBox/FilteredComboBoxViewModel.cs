/*
 * Keeps a combo box's typed text, its selected item and a filtered view of the source list in
 * step. Typing sets TextDisplay, which drops a selection whose filter-property text no longer
 * matches. The view then calls the KeyboardInput action, which narrows the list by substring and
 * auto-selects an item whose text matches exactly. Closing the drop-down shows every item again.
 * SetSelectedItem is the way to choose an item from code so the text follows it.
 */
using Microsoft.Practices.Prism.ViewModel;
using MVVMHelper.Validators;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Data;

namespace MVVMHelper.Controls.ComboBox
{
    public class FilteredComboBoxViewModel<T> : NotificationObject, IDataErrorInfo
    where T : class
    {
        /// <summary>
        /// Wraps the caller's list, so items added to that list later are not announced to the
        /// view.
        /// </summary>
        private ListCollectionView _SourceItemCollection;
        private T _SelectedItem;
        private string _TextDisplay;
        private bool _IsDropDownOpen;
        private bool _CanBeNull;
        private Action _KeyboardInput;

        /// <summary>
        /// Коллекция элементов которые пользователь может выбирать
        /// </summary>
        public ListCollectionView SourceItemCollection
        {
            get { return _SourceItemCollection; }
            private set
            {
                _SourceItemCollection = value;
                RaisePropertyChanged(() => SourceItemCollection);
            }
        }

        public T SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                // T is a reference type, so this compares references; an equal but distinct object
                // still counts as a change.
                if (_SelectedItem == value)
                    return;

                // Both values are non-null here, because equal references returned above. When the
                // new item prints the same as the old one, TextDisplay will not change, so
                // TextChanged is raised below instead.
                var isTextBoxNotChanged = _SelectedItem != null && value != null
                    ? _SelectedItem.ToString().Equals(value.ToString())
                    : _SelectedItem == null && value == null;

                _SelectedItem = value;
                RaisePropertyChanged(() => SelectedItem);

                SelectedItemChanged?.Invoke();

                if (isTextBoxNotChanged)
                    TextChanged?.Invoke();
            }
        }

        public string TextDisplay
        {
            get { return _TextDisplay; }
            set
            {
                if (_TextDisplay == value)
                    return;

                _TextDisplay = value;
                RaisePropertyChanged(() => TextDisplay);
                RaisePropertyChanged(() => IsNull);

                // Text that no longer equals the selected item's filter-property value, with null
                // counted as "", drops the selection. Setting the text from SetSelectedItem keeps
                // it, because the item is assigned first.
                if (_SelectedItem != null && _PropertyForFilter != null
                    && _TextDisplay != (_PropertyForFilter.GetValue(_SelectedItem, null)?.ToString() ?? string.Empty))
                    SelectedItem = null;

                // Fires only while nothing is selected, so listeners see typed text and not text
                // shown for a selection.
                if (_SelectedItem == null)
                    TextKeyboardInputChanged?.Invoke();

                TextChanged?.Invoke();
            }
        }
        /// <summary>
        /// Текст который пользователь ввёл с клавиатуры
        /// </summary>
        public string TextKeyboardInput
        {
            // Returns null whenever an item is selected, so a selection's display text is never
            // read back as typed input.
            get { return _SelectedItem == null && TextDisplay != null ? TextDisplay.Trim() : null; }
            set
            {
                TextDisplay = value;
                if (_SelectedItem != null)
                    SelectedItem = null;
            }
        }
        /// <summary>
        /// Значит TextDisplay == null, "" или только пробелы
        /// </summary>
        public bool IsNull => string.IsNullOrWhiteSpace(TextDisplay);

        public bool IsDropDownOpen
        {
            get { return _IsDropDownOpen; }
            set
            {
                if (_IsDropDownOpen == value)
                    return;

                _IsDropDownOpen = value;
                RaisePropertyChanged(() => IsDropDownOpen);

                onIsDropDownOpenChanged();
            }
        }

        public bool CanBeNull
        {
            get { return _CanBeNull; }
            set
            {
                _CanBeNull = value;
                RaisePropertyChanged(() => CanBeNull);
            }
        }

        /// <summary>
        /// Holds onKeyboardInput, exposed as a property so the view can call it after each key
        /// press.
        /// </summary>
        public Action KeyboardInput
        {
            get { return _KeyboardInput; }
            set
            {
                _KeyboardInput = value;
                RaisePropertyChanged(() => KeyboardInput);
            }
        }

        public event Action TextKeyboardInputChanged;
        public event Action SelectedItemChanged;
        public event Action TextChanged;

        /// <summary>
        /// Resolved once from the constructor's expression. It is null when T has no public
        /// property of that name, and the filter then falls back to ToString.
        /// </summary>
        private PropertyInfo _PropertyForFilter { get; set; }
        private bool _IgnoreFilterText { get; set; }
        /// <summary>
        /// Written by isInFilter during a filter pass and cleared at the start of each pass.
        /// </summary>
        private T _SelectItemWitchIsEqualTextEnter { get; set; }

        public FilteredComboBoxViewModel(List<T> sourceItemCollection,
            Expression<Func<string>> propertyNameOfTForFilter,
            T selectItem = null,
            bool canTextBeNull = true)
        {
            // The body must be a member access, such as () => x.Name giving "Name"; any other
            // lambda throws InvalidCastException at this cast.
            var propertyToFilter = ((MemberExpression)propertyNameOfTForFilter.Body).Member.Name;
            _PropertyForFilter = typeof(T).GetProperty(propertyToFilter);
            CanBeNull = canTextBeNull;

            // The view must exist before SetSelectedItem, whose text change can read
            // SourceItemCollection.
            SourceItemCollection = new ListCollectionView(sourceItemCollection);
            KeyboardInput = onKeyboardInput;

            if (selectItem != null)
                SetSelectedItem(selectItem);
        }

        #region MainFunction
        private void onIsDropDownOpenChanged()
        {
            if (!IsDropDownOpen)
                filterReset();
        }

        private void filterReset()
        {
            // Assigning Filter makes the view run isInFilter over the items, so the flag must be
            // set across that assignment for every item to pass.
            _IgnoreFilterText = true;
            SourceItemCollection_Filter();
            _IgnoreFilterText = false;
        }

        private void onKeyboardInput()
        {
            // A pass over the items may find an exact text match, and that match is only selected
            // when nothing is selected yet.
            SourceItemCollection_Filter();

            if (_SelectItemWitchIsEqualTextEnter != null)
            {
                SelectedItem = _SelectItemWitchIsEqualTextEnter;
                // Raised again because the item's text may equal the typed text, in which case
                // TextDisplay did not change.
                TextChanged?.Invoke();
            }
        }

        public void SetSelectedItem(T item)
        {
            SelectedItem = item;
            var value = item != null ? _PropertyForFilter.GetValue(item, null) : null;
            TextDisplay = value?.ToString();
        }
        #endregion

        #region Filter
        private void SourceItemCollection_Filter()
        {
            if (SourceItemCollection == null)
                return;

            _SelectItemWitchIsEqualTextEnter = null;
            // Assigning a new predicate, even an identical one, makes the view re-evaluate every
            // item.
            SourceItemCollection.Filter = new Predicate<object>(isInFilter);
        }

        private bool isInFilter(object obj)
        {
            if (_IgnoreFilterText)
                return true;

            // A null item stays visible only while the text is blank.
            if (obj == null)
                return string.IsNullOrWhiteSpace(TextDisplay);


            var text = _PropertyForFilter != null ? _PropertyForFilter.GetValue(obj, null)?.ToString() ?? string.Empty : obj.ToString();
            if (!string.IsNullOrWhiteSpace(TextDisplay))
            {
                // Substring test on the trimmed text, ignoring case: "ab" keeps "Cab" and "ABC"
                // but hides "Bat".
                if (text.IndexOf(TextDisplay.Trim(), StringComparison.OrdinalIgnoreCase) < 0)
                    return false;

                // The exact match uses the untrimmed text, so "ab " never selects "AB". When
                // several items match, the last one checked wins.
                if (SelectedItem == null && TextDisplay.Equals(text, StringComparison.OrdinalIgnoreCase))
                    _SelectItemWitchIsEqualTextEnter = obj as T;
            }

            return true;
        }
        #endregion

        #region Implementation of IDataErrorInfo
        public bool IsValid()
        {
            // Runs the indexer for each public property. Only TextDisplay can fail, and only when
            // CanBeNull is false.
            foreach (PropertyInfo property in GetType().GetProperties())
                if (this[property.Name] != null)
                    return false;

            return true;
        }

        public string Error => null;

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "TextDisplay":
                        {
                            if (CanBeNull)
                                return null;

                            return ValidatorVM.String_CheckOnEmpty(TextDisplay, 1, 1500);
                        }
                }

                return null;
            }
        }
        #endregion
    }
}
