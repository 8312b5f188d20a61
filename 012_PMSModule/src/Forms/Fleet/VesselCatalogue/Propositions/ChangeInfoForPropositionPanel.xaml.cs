/*
 * A user control that holds one IChangeInfo value in a dependency property so that the panel's
 * XAML can bind to it. The code-behind only registers that property and loads the markup.
 */
using CommonProduct = DBServices.PMS;
using DBServices;
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Propositions
{
    /// <summary>
    /// Логика взаимодействия для ChangeInfoForPropositionPanel.xaml
    /// </summary>
    public partial class ChangeInfoForPropositionPanel : UserControl
    {
        /// <summary>
        /// The property is registered with a null default, so bindings inside the panel see null
        /// until a parent sets or binds ChangeInfo.
        /// </summary>
        public static DependencyProperty ChangeInfoProperty = DependencyProperty.Register("ChangeInfo", typeof(IChangeInfo)
                                                               , typeof(ChangeInfoForPropositionPanel), new FrameworkPropertyMetadata(null));
        public IChangeInfo ChangeInfo
        {
            get { return (IChangeInfo)GetValue(ChangeInfoProperty); }
            set { SetValue(ChangeInfoProperty, value); }
        }

        public ChangeInfoForPropositionPanel()
        {
            InitializeComponent();
        }
    }
}
