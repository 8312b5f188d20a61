/*
 * A modal window that shows a message and a list of variants, and returns true only through Yes.
 */
using System.Collections.Generic;
using System.Windows;
using UIMessager.Services.Message;

namespace UIMessager.Forms
{
    /// <summary>
    /// The window of MsgSpecialConfirm: Yes closes it with true, No or closing with false.
    /// </summary>
    public partial class SpecialConfirmForm : Window
    {
        public SpecialConfirmForm(string message, string variantsCaption, List<MsgSpecialConfirm.ConfirmVariantType> variants)
        {
            InitializeComponent();
            // The main window becomes the owner only if it exists and is visible; otherwise the
            // window has no owner.
            Owner = Application.Current != null && Application.Current.MainWindow != null && Application.Current.MainWindow.IsVisible ? Application.Current.MainWindow : null;
            txtMessage.Text = message;
            txtVariantsCaption.Text = variantsCaption;
            // The caller's own variant objects become the items, which is how choices made here
            // reach the caller.
            lstVariants.ItemsSource = variants;
        }

        private void Yes_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the modal window and makes ShowDialog return true. Any
            // other way of closing leaves it false.
            DialogResult = true;
        }
    }
}
