using System.Windows;
using Shared.ViewModels.User;

namespace Shared.User.Forms
{
    /// <summary>
    /// The users of the program and their roles. A password can only be typed, so the box hands
    /// it to the selected user as it changes and is cleared when another user is selected.
    /// </summary>
    public partial class UsersForm : Window
    {
        private readonly UsersViewModel _ViewModel;

        public UsersForm()
        {
            InitializeComponent();
            _ViewModel = new UsersViewModel();
            _ViewModel.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "SelectedUser")
                    txtPassword.Clear();
            };
            DataContext = _ViewModel;
        }

        public bool WasLoadedSuccessfully
        {
            get { return _ViewModel.WasLoadedSuccessfully; }
        }

        private void TxtPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (_ViewModel.SelectedUser != null && txtPassword.Password.Length > 0)
                _ViewModel.SelectedUser.Password = txtPassword.Password;
        }
    }
}
