namespace ImportExport.Views.Recovering
{
    using System.Windows;
    
    /// <summary>
    /// Interaction logic for ShipRecoveringView.xaml
    /// </summary>
    public partial class ShipRecoveringView : Window
    {
        /// <summary>
        /// Window that hosts the on-board recovery steps; its behaviour lives in
        /// ShipRecoveringViewModel.
        /// </summary>
        public ShipRecoveringView()
        {
            this.InitializeComponent();
        }
    }
}
