using System.Windows;

namespace PMSModule.Forms.Requisitions.RequisitionItem
{
    /// <summary>
    /// A job line of a requisition processed by the company: status, confirmed number and comments (RequisitionItemModifyByCompanyJobViewModel).
    /// </summary>
    public partial class RequisitionItemJobCompanyEdit : Window
    {
        public RequisitionItemJobCompanyEdit()
        {
            InitializeComponent();
        }
    }
}
