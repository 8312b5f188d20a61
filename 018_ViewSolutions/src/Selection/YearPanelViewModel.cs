/*
 * Holds a year that the two commands step down or up by one. Every assignment to Year, from a
 * command or a binding, notifies the view and then calls the optional callback.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace ViewSolutions.Selection
{
    /// <summary>
    /// Выбор года (предыдущий/следующий); onYearChanged is called after every change of the year.
    /// </summary>
    public class YearPanelViewModel : NotificationObject
    {
        private readonly Action _onYearChanged;
        private int _Year;

        public int Year
        {
            get { return _Year; }
            set
            {
                _Year = value;
                RaisePropertyChanged(() => Year);
                // There is no comparison with the old value, so assigning the same year still
                // calls the callback.
                if (_onYearChanged != null)
                    _onYearChanged();
            }
        }

        public DelegateCommand PreviousYearCommand { get; private set; }
        public DelegateCommand NextYearCommand { get; private set; }

        public YearPanelViewModel(int year, Action onYearChanged)
        {
            // The field is set directly, so the initial year raises neither a notification nor the
            // callback.
            _Year = year;
            _onYearChanged = onYearChanged;
            PreviousYearCommand = new DelegateCommand(() => Year--);
            NextYearCommand = new DelegateCommand(() => Year++);
        }
    }
}
