using System.Windows;

namespace PMSModule.Forms.Requisitions.RequisitionItem
{
    /// <summary>
    /// Registration in the ship store of a received spare: section, location, minimum and note (RegisterSpareInStoreViewModel).
    /// </summary>
    public partial class RegSpareInStore : Window
    {
        public RegSpareInStore()
        {
            InitializeComponent();
        }
    }
}
