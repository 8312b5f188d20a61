using System;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace DBServices.PMS
{
    /// <summary>
    /// Постраничный просмотр списка: the page shown (from the first), the page size and the number
    /// of records found by the last load. Moving to another page calls the list's load method,
    /// which reads the page through Page.
    /// </summary>
    public class PageNavigator : NotificationObject
    {
        private readonly Action _LoadMethod;
        private int _PageIndex;
        private int _TotalCount;

        public int PageSize { get; private set; }

        /// <summary>Номер страницы (с 1)</summary>
        public int PageNumber { get { return _PageIndex + 1; } }

        /// <summary>Число страниц (не меньше одной)</summary>
        public int PageCount { get { return Math.Max(1, (TotalCount + PageSize - 1) / PageSize); } }

        /// <summary>Число записей, найденных последней загрузкой</summary>
        public int TotalCount
        {
            get { return _TotalCount; }
            private set
            {
                _TotalCount = value;
                RaisePropertyChanged(() => TotalCount);
                RaisePropertyChanged(() => PageCount);
                RaiseCommandsCanExecute();
            }
        }

        public DelegateCommand PreviousPageCommand { get; private set; }
        public DelegateCommand NextPageCommand { get; private set; }

        public PageNavigator(int pageSize, Action loadMethod)
        {
            PageSize = pageSize > 0 ? pageSize : 1;
            _LoadMethod = loadMethod;
            PreviousPageCommand = new DelegateCommand(() => GoToPage(_PageIndex - 1), () => _PageIndex > 0);
            NextPageCommand = new DelegateCommand(() => GoToPage(_PageIndex + 1), () => PageNumber < PageCount);
        }

        /// <summary>Возврат на первую страницу (without loading)</summary>
        public void Reset()
        {
            SetPageIndex(0);
        }

        /// <summary>
        /// The records of the current page of an ordered query; the number found is kept, and a page
        /// beyond the last one (the list became shorter) moves to the last one.
        /// </summary>
        internal IQueryable<T> Page<T>(IQueryable<T> orderedQuery)
        {
            TotalCount = orderedQuery.Count();
            if (_PageIndex >= PageCount) SetPageIndex(PageCount - 1);
            return orderedQuery.Skip(_PageIndex * PageSize).Take(PageSize);
        }

        private void GoToPage(int pageIndex)
        {
            if (pageIndex < 0 || pageIndex >= PageCount) return;
            SetPageIndex(pageIndex);
            if (_LoadMethod != null) _LoadMethod();
        }

        private void SetPageIndex(int pageIndex)
        {
            _PageIndex = pageIndex;
            RaisePropertyChanged(() => PageNumber);
            RaiseCommandsCanExecute();
        }

        private void RaiseCommandsCanExecute()
        {
            PreviousPageCommand.RaiseCanExecuteChanged();
            NextPageCommand.RaiseCanExecuteChanged();
        }
    }
}
