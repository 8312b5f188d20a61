/*
 * Keeps a calendar's selected range and the Period held by the inner periodPanel in step, and
 * passes every period change on to the owner. The constructor subscribes to that Period and raises
 * it once so the calendar shows the initial range. Selecting dates in the calendar updates the
 * Period; the Today, Week and Month buttons update it directly; either way Period.PeriodChanged
 * redraws the calendar, updates IsOneDaySelected and raises PeriodChanged. The equality check in
 * calendar_SelectedDatesChanged stops the calendar and Period from updating each other endlessly.
 */
#region

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BaseLib.AdditionalTypes;
using PMSModule.Services;
using UIMessager.Services.Message;

#endregion

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning
{
    /// <summary>
    ///     Interaction logic for PlanningPeriodFilterPanel.xaml
    /// </summary>
    public partial class PlanningPeriodFilterPanel : UserControl
    {
        public static readonly DependencyProperty IsOneDaySelectedProperty = DependencyProperty.Register(
            "IsOneDaySelected", typeof(bool), typeof(PlanningPeriodFilterPanel), new FrameworkPropertyMetadata(true));

        public static readonly DependencyProperty PeriodProperty = DependencyProperty.Register(
            "Period", typeof(Period), typeof(PlanningPeriodFilterPanel), new FrameworkPropertyMetadata());

        public PlanningPeriodFilterPanel()
        {
            InitializeComponent();

            if (periodPanel.Period != null)
            {
                periodPanel.Period.PeriodChanged += ChangedSelectedPeriod;
                periodPanel.Period.OnPeriodChanged();
            }
        }

        #region public prop
        public bool IsOneDaySelected { get { return (bool)GetValue(IsOneDaySelectedProperty); } private set { SetValue(IsOneDaySelectedProperty, value); } }

        public Period Period { get { return (Period)GetValue(PeriodProperty); } set { SetValue(PeriodProperty, value); } }
        #endregion

        #region Delegates
        public delegate void PeriodChangedHandler(Period period);
        #endregion
        
        #region Events

        public event PeriodChangedHandler PeriodChanged;

        /// <summary>
        /// Expects both dates to be set, because .Value throws on a null date.
        /// </summary>
        private void ChangedSelectedPeriod(DateTime? startDate, DateTime? endDate)
        {
            SetPeriodInCalendar(startDate.Value, endDate.Value);
            IsOneDaySelected = periodPanel.Period.PeriodIsOneDay;

            if (PeriodChanged != null)
                PeriodChanged(periodPanel.Period);
        }

        private void SetPeriodInCalendar(DateTime startDate, DateTime endDate)
        {
            // AddRange adds to the existing selection, so clearing first stops old days from
            // staying selected.
            this.calendar.SelectedDates.Clear();
            this.calendar.SelectedDates.AddRange(startDate, endDate);
        }

        private void calendar_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            // With nothing selected both bounds are null and the Period stays unchanged.
            DateTime? start = calendar.SelectedDates.Count() > 0 ? (DateTime?)calendar.SelectedDates.Min() : null;
            DateTime? end = calendar.SelectedDates.Count() > 0 ? (DateTime?)calendar.SelectedDates.Max() : null;

            // Setting the Period only when it differs breaks the loop, because SetPeriod raises
            // PeriodChanged, which reselects the same range in the calendar.
            if (start != null && end != null && (periodPanel.Period.DateFrom != start || periodPanel.Period.DateTo != end))
                periodPanel.Period.SetPeriod((DateTime)start, (DateTime)end);

            // Marking the event handled keeps the calendar's selection change from bubbling up to
            // enclosing controls.
            e.Handled = true;
        }
        #endregion

        #region Events
        /// <summary>
        /// Each button changes only the Period; the calendar and the owner are then updated through
        /// PeriodChanged.
        /// </summary>
        private void BtnToday_Click(object sender, RoutedEventArgs e)
        {
            periodPanel.Period.SetToday();
        }

        private void BtnWeek_Click(object sender, RoutedEventArgs e)
        {
            periodPanel.Period.SetWeek();
        }

        private void BtnMonth_Click(object sender, RoutedEventArgs e)
        {
            periodPanel.Period.SetMonth();
        }

        private void calendar_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            base.OnPreviewMouseUp(e);

            // The calendar keeps mouse capture after a click on its days; releasing it lets the
            // next click reach other controls instead of being taken by the calendar.
            if (Mouse.Captured is System.Windows.Controls.Primitives.CalendarItem)
            {
                Mouse.Capture(null);
            }
        }
        #endregion
    }
}
