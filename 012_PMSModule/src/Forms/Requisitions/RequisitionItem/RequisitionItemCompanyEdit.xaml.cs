using System.Windows;

namespace PMSModule.Forms.Requisitions.RequisitionItem
{
    /// <summary>
    /// A spare line of a requisition processed by the company: status, confirmed number and comments (RequisitionItemModifyByCompanyViewModel).
    /// </summary>
    public partial class RequisitionItemCompanyEdit : Window
    {
        public RequisitionItemCompanyEdit()
        {
            InitializeComponent();
        }
    }
}
