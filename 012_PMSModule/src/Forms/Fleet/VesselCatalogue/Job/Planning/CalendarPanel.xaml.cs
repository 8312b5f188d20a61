using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BaseLib.AdditionalTypes;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning
{
    /// <summary>
    /// Логика взаимодействия для CalendarPanel.xaml
    /// </summary>
    public partial class CalendarPanel : UserControl
    {
        public CalendarPanel()
        {
            InitializeComponent();
        }

        #region Loading by the planning window (JobsPlanningForm)

        public delegate void ShowDayHandler(DateTime day, bool dayInPeriod);
        /// <summary>
        /// A day of the calendar was clicked: the day, and whether it lies in the loaded period.
        /// </summary>
        public event ShowDayHandler ShowDayClick;

        public static readonly DependencyProperty IsLoadOnlyActualPlanProperty = DependencyProperty.Register("IsLoadOnlyActualPlan",
            typeof(bool), typeof(CalendarPanel), new FrameworkPropertyMetadata(false, Filter_OnChanged));
        public bool IsLoadOnlyActualPlan
        {
            get { return (bool)GetValue(IsLoadOnlyActualPlanProperty); }
            set { SetValue(IsLoadOnlyActualPlanProperty, value); }
        }

        public static readonly DependencyProperty JobFilterAndSearchConditionVMProperty = DependencyProperty.Register("JobFilterAndSearchConditionVM",
            typeof(JobFilterAndSearchConditionViewModel), typeof(CalendarPanel), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// The job type, responsible and partition the plan is filtered by.
        /// </summary>
        public JobFilterAndSearchConditionViewModel JobFilterAndSearchConditionVM
        {
            get { return (JobFilterAndSearchConditionViewModel)GetValue(JobFilterAndSearchConditionVMProperty); }
            set { SetValue(JobFilterAndSearchConditionVMProperty, value); }
        }

        private Period _loadedPeriod;

        /// <summary>
        /// Shows the plan of a period of more than one day under the filter; false without a filter
        /// or for one day. The plan is read in the background, which reports its own errors.
        /// </summary>
        public bool LoadByPeriod(Period period)
        {
            if (JobFilterAndSearchConditionVM == null || period == null || period.PeriodIsOneDay)
                return false;
            var model = DataContext as CalendarViewModel;
            if (model == null)
                DataContext = model = new CalendarViewModel(JobFilterAndSearchConditionVM, JobFilterAndSearchConditionVM,
                    day => { if (ShowDayClick != null) ShowDayClick(day, _loadedPeriod.IsDateInCurrentPeriod(day)); });
            _loadedPeriod = period;
            model.Reload(period, IsLoadOnlyActualPlan);
            return true;
        }

        /// <summary>
        /// A loaded calendar is read again when the actual-plan choice changes.
        /// </summary>
        private static void Filter_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            CalendarPanel panel = (CalendarPanel)obj;
            if (panel._loadedPeriod != null)
                panel.LoadByPeriod(panel._loadedPeriod);
        }

        #endregion

        private void BtnScrollHome_Click(object sender, RoutedEventArgs e)
        {
            calendarScroll.ScrollToHome();
        }

        /// <summary>
        /// The button scrolls by a whole page, while the mouse wheel scrolls by one line.
        /// </summary>
        private void BtnScrollLineUp_Click(object sender, RoutedEventArgs e)
        {
            calendarScroll.PageUp();
        }

        private void BtnScrollLineDown_Click(object sender, RoutedEventArgs e)
        {
            calendarScroll.PageDown();
        }

        private void BtnScrollEnd_Click(object sender, RoutedEventArgs e)
        {
            calendarScroll.ScrollToEnd();
        }

        private void srollCalendar(object sender, MouseWheelEventArgs e)
        {
            // Marking the event handled stops the wheel event from reaching outer scroll viewers.
            // Any delta that is not positive, zero included, scrolls down one line.
            e.Handled = true;
            if (e.Delta > 0)
            {
                calendarScroll.LineUp();
            }
            else
            {
                calendarScroll.LineDown();
            }
        }
    }
}
