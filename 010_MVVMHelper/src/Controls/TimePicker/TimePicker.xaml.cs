using System.Windows;
using System.Windows.Controls;

namespace MVVMHelper.Controls.TimePicker
{
    /// <summary>
    /// Interaction logic for TimePicker.xaml
    /// </summary>
    public partial class TimePicker : UserControl
    {
        /// <summary>
        /// Builds the Border declared in TimePicker.xaml.
        /// </summary>
        public TimePicker()
        {
            InitializeComponent();
        }
    }
}
