/*
 * Window code-behind that loads its XAML layout and lets a caller move keyboard focus to the
 * txtNameRus field.
 */
using System.Windows;

namespace DMSModule.Views.DMS.Partition
{
    /// <summary>
    /// Interaction logic for PartitionsView.xaml
    /// </summary>
    public partial class PartitionsView : Window
    {
        public PartitionsView()
        {
            InitializeComponent();
        }

        public void SetFocusAtFirstField()
        {
            txtNameRus.Focus();
        }
    }
}
