/*
 * Holds a user control whose constructor only loads its XAML-defined layout through
 * InitializeComponent. It has no state or logic of its own.
 */
using DBServices;
using System.Windows;
using System.Windows.Controls;

namespace ImportExport.Forms.Panels
{
    /// <summary>
    /// Interaction logic for InspectionImportPacketPanel.xaml
    /// </summary>
    public partial class InspectionImportPacketPanel : UserControl
    {
        #region Constructors
        public InspectionImportPacketPanel()
        {
            InitializeComponent();
        }
        #endregion
    }
}
