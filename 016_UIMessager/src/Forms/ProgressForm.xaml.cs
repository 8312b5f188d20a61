using System.Windows;

namespace UIMessager.Forms
{
    /// <summary>
    /// Shown while a long operation runs; the caller closes it when the operation ends.
    /// </summary>
    public partial class ProgressForm : Window
    {
        public ProgressForm()
        {
            InitializeComponent();
        }

        public ProgressForm(string title) : this()
        {
            Title = title;
        }
    }
}
