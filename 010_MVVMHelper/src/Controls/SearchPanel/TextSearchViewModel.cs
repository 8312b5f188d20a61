using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace MVVMHelper.Controls.SearchPanel
{
    /// <summary>
    /// A text search over some list: the derived class counts what the text finds and selects
    /// the Current-th of them (one-based; 0 when nothing is found).
    /// </summary>
    public abstract class TextSearchViewModel : NotificationObject
    {
        public BaseSearchViewModel BaseSearchVM { get; private set; }

        protected TextSearchViewModel()
        {
            BaseSearchVM = new BaseSearchViewModel(GetCountOfFound, Select);
        }

        protected abstract int GetCountOfFound(string text);

        /// <summary>
        /// Shows the Current-th found item.
        /// </summary>
        protected abstract void Select();

        /// <summary>
        /// Counts again after the list changed, keeping the position where it is still there.
        /// </summary>
        public void Refresh()
        {
            BaseSearchVM.Recount();
        }

        /// <summary>
        /// Empties the text, so nothing is found.
        /// </summary>
        public void Clear()
        {
            BaseSearchVM.Text = null;
        }
    }

    /// <summary>
    /// The search panel's text, count, position and its next and previous commands, which go
    /// round from the last found item to the first and back.
    /// </summary>
    public class BaseSearchViewModel : NotificationObject
    {
        private readonly Func<string, int> _GetCountOfFound;
        private readonly Action _Select;
        private string _Text;
        private int _Count;
        private int _Current;

        public DelegateCommand NextCommand { get; private set; }
        public DelegateCommand PreviousCommand { get; private set; }

        public BaseSearchViewModel(Func<string, int> getCountOfFound, Action select)
        {
            _GetCountOfFound = getCountOfFound;
            _Select = select;
            NextCommand = new DelegateCommand(() => Move(1), () => Count > 0);
            PreviousCommand = new DelegateCommand(() => Move(-1), () => Count > 0);
        }

        /// <summary>
        /// A new text is searched at once and its first find selected.
        /// </summary>
        public string Text
        {
            get { return _Text; }
            set
            {
                _Text = value;
                RaisePropertyChanged(() => Text);
                SetCount(string.IsNullOrEmpty(value) ? 0 : _GetCountOfFound(value), 1);
                if (Current > 0)
                    _Select();
            }
        }

        public int Count
        {
            get { return _Count; }
            private set { _Count = value; RaisePropertyChanged(() => Count); }
        }

        public int Current
        {
            get { return _Current; }
            private set { _Current = value; RaisePropertyChanged(() => Current); }
        }

        internal void Recount()
        {
            SetCount(string.IsNullOrEmpty(Text) ? 0 : _GetCountOfFound(Text), Math.Max(Current, 1));
        }

        private void SetCount(int count, int current)
        {
            Count = count;
            Current = count == 0 ? 0 : Math.Min(current, count);
            NextCommand.RaiseCanExecuteChanged();
            PreviousCommand.RaiseCanExecuteChanged();
        }

        private void Move(int step)
        {
            if (Count == 0)
                return;
            Current = (Current - 1 + step + Count) % Count + 1;
            _Select();
        }
    }
}
