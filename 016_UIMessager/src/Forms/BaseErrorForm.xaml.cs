using System.Windows;

namespace UIMessager.Forms
{
    /// <summary>
    /// An error window that needs nothing of the program but its text: it is shown while the
    /// program starts, before its resources and windows are there.
    /// </summary>
    public partial class BaseErrorForm : Window
    {
        public BaseErrorForm(string message)
        {
            InitializeComponent();
            txtMessage.Text = message;
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
