using System.Windows;

namespace PMSModule.Forms.Requisitions.ReferenceBooks
{
    /// <summary>
    /// Interaction logic for Types.xaml
    /// </summary>
    public partial class Types : Window
    {
        public Types()
        {
            // Loads the markup; this window adds no code-behind logic.
            InitializeComponent();
        }
    }
}
