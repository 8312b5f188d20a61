/*
 * Modal window opened by HistoryView_Show, whose constructor only calls InitializeComponent to
 * build its markup.
 */
using System.Windows;
using System.Windows.Controls;

using DBServices;
using DBServices.UsualEntity;
using HSEQModule.ViewModels.Inspections;

namespace HSEQModule.Views.Inspections
{
    public partial class HistoryView : Window
    {
        public HistoryView()
        {
            InitializeComponent();
        }
    }
}
