namespace ImportExport.Views.Recovering
{
    using System.Windows;
    
    /// <summary>
    /// Interaction logic for RecoveringView.xaml
    /// </summary>
    public partial class RecoveringView : Window
    {
        /// <summary>
        /// Window that hosts the office-side recovery package creation; its behaviour lives in
        /// RecoveringViewModel.
        /// </summary>
        public RecoveringView()
        {
            this.InitializeComponent();
        }
    }
}
