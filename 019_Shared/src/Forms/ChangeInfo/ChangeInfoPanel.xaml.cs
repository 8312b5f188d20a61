using System.Windows;
using System.Windows.Controls;
using DBServices;

namespace Shared.Forms.ChangeInfo
{
    /// <summary>
    /// Who created and last changed a record and when, on this side and the other, and when it
    /// last went out and came in with a package.
    /// </summary>
    public partial class ChangeInfoPanel : UserControl
    {
        public static readonly DependencyProperty ChangeInfoProperty =
            DependencyProperty.Register("ChangeInfo", typeof(IChangeInfo), typeof(ChangeInfoPanel), new FrameworkPropertyMetadata(null));

        public IChangeInfo ChangeInfo
        {
            get { return (IChangeInfo)GetValue(ChangeInfoProperty); }
            set { SetValue(ChangeInfoProperty, value); }
        }

        public ChangeInfoPanel()
        {
            InitializeComponent();
        }
    }
}
