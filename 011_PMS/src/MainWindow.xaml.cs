using System.Windows;
using BaseApplicationClasses;
using BaseApplicationClasses.Helpers;
using BaseLib;
using PMS.Services;
using PMS.ViewModels;
using Shared.User;
using Shared.User.Forms;

namespace PMS
{
    /// <summary>
    /// The program's main window: the menu of MainWindowViewModel over the maintenance module's
    /// panel. The modules are initialised before the view model is made; the database is
    /// analysed once the window is loaded, and the content is shown to a logged-in user only.
    /// </summary>
    public partial class MainWindow : MainWindowBase
    {
        private readonly MainWindowViewModel _VM;

        public MainWindow()
        {
            InitializeComponent();
            InitializeCommands();
            InitializeModules(this);
            _VM = new MainWindowViewModel();
            DataContext = _VM;
            Loaded += (sender, e) => _VM.AnalizeDBState();
        }

        public override bool InitializeModules(MainWindowBase mainWindow)
        {
            return MainInitializer.InitializeModules(mainWindow);
        }

        public override void InitializeCommands()
        {
            MainInitializer.InitializeCommands();
        }

        /// <summary>
        /// The database can't be worked with: it is not there or not ready, of another version, or
        /// its work is stopped.
        /// </summary>
        public override void HideContent(bool DBIsReady, bool dBVersionIsActual)
        {
            Content_Panel.Visibility = Visibility.Collapsed;
            DBNotReady_Panel.Visibility = DBIsReady ? Visibility.Collapsed : Visibility.Visible;
            _VM.DBStateChanged(dBVersionIsActual);
        }

        /// <summary>
        /// The database fits the program: the content is shown once a user is logged in (the user
        /// kept over a rebuilt window, else one asked for), on the tab the user last chose and with
        /// the company's counts on its buttons; without a user the program closes.
        /// </summary>
        public override void ShowContent()
        {
            DBNotReady_Panel.Visibility = Visibility.Collapsed;
            _VM.DBStateChanged(true);
            if (Shared.Module.UserAccess == null && !UserLoader.RestoreSavedUser() && !AskLogIn())
            {
                CloseWindow();
                return;
            }
            Content_Panel.Visibility = Visibility.Visible;
            _VM.MenuButtonVM.SetProjectTabAsRemember();
            PMSModule.Module.CompanylStatisticVM.CalculateAllCompanyStatistic();
            ShowElementsByAccess();
        }

        /// <summary>
        /// Called by Shared.Module.LogOut once the user is cleared: the content is hidden until
        /// another user logs in.
        /// </summary>
        public void LogOut()
        {
            Content_Panel.Visibility = Visibility.Collapsed;
            if (!AskLogIn())
            {
                CloseWindow();
                return;
            }
            Content_Panel.Visibility = Visibility.Visible;
            ShowElementsByAccess();
        }

        public void ShowElementsByAccess()
        {
            _VM.CurrentUserChange();
        }

        private bool AskLogIn()
        {
            return new LogInForm() { Owner = this }.ShowDialog() == true;
        }

        private void MenuLogOut_Click(object sender, RoutedEventArgs e)
        {
            Shared.Module.LogOut();
        }

        /// <summary>
        /// A changed language rebuilds the main window in it.
        /// </summary>
        private void MenuEnglish_Click(object sender, RoutedEventArgs e)
        {
            if (LanguageHelper.SetEnglish())
                AppMain.CurrentApp.ChangeMainWindow(AppMain.SettingsForApplication.LanguageAndStyle);
        }

        private void MenuRussian_Click(object sender, RoutedEventArgs e)
        {
            if (LanguageHelper.SetRussian())
                AppMain.CurrentApp.ChangeMainWindow(AppMain.SettingsForApplication.LanguageAndStyle);
        }

        private void MenuLicence_Click(object sender, RoutedEventArgs e)
        {
            AppMain.CurrentApp.ShowLexciseFormInMainWindow();
        }

        private void MenuUserGuide_Click(object sender, RoutedEventArgs e)
        {
            UserGuideHelper.OpenUserGuideFile();
        }

        private void MenuAbout_Click(object sender, RoutedEventArgs e)
        {
            BaseApplicationClasses.ViewModels.ViewCreator.AboutForm_Show(AppManager.CommonInfo.ProgramName);
        }
    }
}
