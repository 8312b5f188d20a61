namespace UI
{
    public class UI_CheckedItem<T>
    {
        // private members
        private UI_CheckedState _State = UI_CheckedState.None;

        // public getters/setters

        /// <summary>
        /// Информация о выделенном объекте
        /// </summary>
        public T ItemObject { get; private set; }

        /// <summary>
        /// Краткий текст о выделенном пункте
        /// (для привязки)
        /// </summary>
        public string Title
        {
            get
            {
                // Null when ItemObject is null, so bindings show an empty caption.
                return ItemObject != null ? ItemObject.ToString() : null;
            }
        }

        /// <summary>
        /// Состояние пункта
        /// </summary>
        public UI_CheckedState State
        {
            get { return _State; }
            private set { _State = value; }
        }

        /// <summary>
        /// Включен ли пункт
        /// </summary>
        public bool IsChecked { get; set; } // for binding with treeView`s CheckBox

        /// <summary>
        /// Индекс пункта
        /// </summary>
        public int AddingIndexNum { get; internal set; } // for grouping


        /// <summary>
        /// State stays None, marking an entry that already existed and is not pending.
        /// </summary>
        public UI_CheckedItem(T obj, bool isChecked = true)
        {
            ItemObject = obj;
            IsChecked = isChecked;
        }

        /// <summary>
        /// CheckForAdding always forces IsChecked true; other states keep the true set by the
        /// chained constructor.
        /// </summary>
        public UI_CheckedItem(T obj, UI_CheckedState state)
            : this(obj: obj, isChecked: true)
        {
            State = state;

            if (State == UI_CheckedState.CheckForAdding)
                IsChecked = true;
        }

        /// <summary>
        /// Entries are never removed here; they stay listed as unchecked and pending deletion.
        /// </summary>
        public void SetAsDelete()
        {
            IsChecked = false;
            State = UI_CheckedState.CheckForDeleting;
        }

        public override string ToString()
        {
            return Title;
        }
    }
}
