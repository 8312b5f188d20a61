/*
 * Code-behind for a user control that only loads its XAML layout and has no logic of its own.
 */
using BaseApplicationClasses.ViewModels;
using BaseLib;
using System.Windows;
using System.Windows.Controls;

namespace BaseApplicationClasses.Views
{
    /// <summary>
    /// Логика взаимодействия для LexciseInfoPanel.xaml
    /// </summary>
    public partial class LexciseInfoPanel : UserControl
    {
        public LexciseInfoPanel()
        {
            InitializeComponent();
        }
    }
}
