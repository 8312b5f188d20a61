using System.Windows;
using System.Windows.Controls;
using BaseLib.AdditionalTypes;

namespace Shared.Forms.Panels
{
    /// <summary>
    /// Two dates of a period. The panel starts with a period of its own (today), so a form can
    /// read and subscribe to Period right after InitializeComponent; a binding replaces it.
    /// </summary>
    public partial class DatePeriodPanel : UserControl
    {
        public static readonly DependencyProperty PeriodProperty =
            DependencyProperty.Register("Period", typeof(Period), typeof(DatePeriodPanel), new FrameworkPropertyMetadata(null));

        public Period Period
        {
            get { return (Period)GetValue(PeriodProperty); }
            set { SetValue(PeriodProperty, value); }
        }

        public DatePeriodPanel()
        {
            InitializeComponent();
            Period = new Period();
        }
    }
}
