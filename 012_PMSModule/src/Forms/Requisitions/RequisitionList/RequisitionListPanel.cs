/*
 * User control code-behind that only builds its markup-defined element tree when constructed and
 * holds no data of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Requisitions.RequisitionList
{
    /// <summary>
    /// Interaction logic for RequisitionListPanel.xaml
    /// </summary>
    public partial class RequisitionListPanel : UserControl
    {
        #region constructor
        public RequisitionListPanel()
        {
            InitializeComponent();
        }

       

        #endregion
    }
}
