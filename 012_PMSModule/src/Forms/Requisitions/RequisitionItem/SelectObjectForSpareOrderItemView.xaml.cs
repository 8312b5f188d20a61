using System.Windows;

namespace PMSModule.Forms.Requisitions.RequisitionItem
{
    /// <summary>
    /// Choice of the object a spare line is ordered for (SelectObjectForSpareOrderItemViewModel).
    /// </summary>
    public partial class SelectObjectForSpareOrderItemView : Window
    {
        public SelectObjectForSpareOrderItemView()
        {
            InitializeComponent();
        }
    }
}
