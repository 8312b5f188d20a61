/*
 * Window hosting a spares panel for one owner. The constructor passes the owner and the edit
 * permission to the panel. On load, the window closes itself if the panel reports that its load
 * failed.
 */
using DBServices;
using DBServices.PMS;
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.SpareLibrary
{
    public partial class SpareListForm : Window
    {
        public SpareListForm(PMS_IChangingEntityExpansion SparesOwner, bool CanEditing)
        {
            InitializeComponent();
            SparesPanel.CanEditing = CanEditing;
            SparesPanel.SpareOwner = SparesOwner;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (!SparesPanel.WasLoadedSuccessful)
                Close();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
