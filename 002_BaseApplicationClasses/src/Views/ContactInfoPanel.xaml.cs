/*
 * Code-behind for the contact information user control; the constructor only builds the content
 * declared in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace BaseApplicationClasses.Views
{
    /// <summary>
    /// Логика взаимодействия для ContactInfoPanel.xaml
    /// </summary>
    public partial class ContactInfoPanel : UserControl
    {
        public ContactInfoPanel()
        {
            InitializeComponent();
        }
    }
}
