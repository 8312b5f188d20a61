using System.Windows;
using Shared.ViewModels.Vessel;

namespace Shared.Vessel
{
    /// <summary>
    /// The fleet management of a company install: ships, their types and groups. The caller shows
    /// the form only when WasLoadedSuccessfully.
    /// </summary>
    public partial class VesselsForm : Window
    {
        private readonly VesselsViewModel _ViewModel;

        public VesselsForm()
        {
            InitializeComponent();
            _ViewModel = new VesselsViewModel();
            DataContext = _ViewModel;
        }

        public bool WasLoadedSuccessfully
        {
            get { return _ViewModel.WasLoadedSuccessfully; }
        }
    }
}
