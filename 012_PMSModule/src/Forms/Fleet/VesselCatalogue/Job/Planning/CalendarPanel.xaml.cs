using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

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
