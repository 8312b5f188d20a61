/*
 * Shows the company name from AppManager.CommonInfo when the control loads, or a placeholder text
 * in the designer.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using BaseLib;

namespace PMSModule.Forms.Panels
{
    /// <summary>
    /// Логика взаимодействия для CompanyNamePanel.xaml
    /// </summary>
    public partial class CompanyNamePanel : UserControl
    {
        public CompanyNamePanel()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The designer check ensures AppManager is read only while the application is actually
            // running.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                companyName.Text = AppManager.CommonInfo.CompanyName;
            }
            else companyName.Text = "CompanyName";
        }
    }
}
