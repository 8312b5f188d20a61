/*
 * Window code-behind that loads its XAML layout and has a method that focuses the txtNameRus field
 * defined there.
 */
using System.Windows;

namespace DMSModule.Views.SMS.SmsPartition
{
    /// <summary>
    /// Interaction logic for SmsPartitionsView.xaml
    /// </summary>
    public partial class SmsPartitionsView : Window
    {
        public SmsPartitionsView()
        {
            InitializeComponent();
        }

        public void SetFocusAtFirstField()
        {
            txtNameRus.Focus();
        }
    }
}
