/*
 * Runs the WPF application's startup and its main-window swaps. Startup refuses to run if another
 * instance already holds a named mutex. It then loads initialization info from the assembly the
 * derived class supplies, lets that class set up its databases, and applies language and style
 * resources. After that it shows an update view, a start view or the main window, each of which
 * can lead on to the next. Window swaps hide the old window, make the new one MainWindow, then
 * close the old one. Unhandled dispatcher exceptions are logged and reported, and then the app
 * shuts down.
 */
using System;
using System.Linq;
using System.Windows;
using UIMessager.Services.Message;
using System.Threading;
using UIMessager.Forms;
using BaseApplicationClasses.ViewModels;
using BaseLib.Project_features.Lexcises;
using DBServices;
using System.Windows.Threading;
using System.Windows.Controls;
using BaseApplicationClasses.Helpers;
using BaseLib;
using System.Reflection;

namespace BaseApplicationClasses
{
    public abstract class AppMain : AppBase
    {
        /// <summary>
        /// Kept in a static field so the named mutex stays referenced while the app runs;
        /// InstanceCheck creates it.
        /// </summary>
        static Mutex InstanceCheckMutex;
        /// <summary>
        /// Null when the running Application is not an AppMain.
        /// </summary>
        public static AppMain CurrentApp { get { return Application.Current as AppMain; } }
        static DeveloperContactInfo contactInfo { get; set; }
        protected abstract MainWindowBase GetMainWindow();
        protected abstract Assembly GetAssembly();
        protected abstract void InitializeDatabases();

        public AppMain() { }
        public AppMain(string path)
            : base(path)
        {
            Startup += new StartupEventHandler(App_Startup);
            DispatcherUnhandledException += Application_DispatcherUnhandledException;
            
            // Connection-string lookups are wired before startup runs, so InitializeDatabases and
            // later data access can resolve database names.
            DB.GetConnectionFromDbName += DBSettings.Services.ConnectionManager.GetDBConnectionString;
            DB.GetConnectionCompactFromDbName += DBSettings.Services.ConnectionManager.GetCompactConnectionString;
        }

        void App_Startup(object sender, StartupEventArgs e)
        {
            // Startup order matters: instance check, initialization info, databases, language and
            // style, then window routing.
            if (!InstanceCheck())
            {
                new BaseErrorForm("Another instance of the app is running.").ShowDialog();
                return;
            }
            // Registered for the TextBox class, so every TextBox in the app selects all its text
            // when it gains focus.
            EventManager.RegisterClassHandler(typeof(TextBox), System.Windows.Controls.TextBox.GotFocusEvent, 
                                              new RoutedEventHandler(TextBox_GotFocus));
            
            InitializeInfo = InitializeInfoManager.GetInitializeInfo(GetAssembly());
            // Missing initialization info ends the app before InitializeDatabases is called.
            if (InitializeInfo == null)
            {
                Shutdown();
                return;
            }

            InitializeDatabases();

            if (AppMain.PrepareApplication(SettingsForApplication.LanguageAndStyle))
            {
                Lexcise lexcise;
                // A non-null reason means the start view must be shown before the main window.
                RequestReasons? requestReason = BaseHelper.CheckAndSetData(out lexcise);
                string updatesPath;
                // When updates are found at start, the update view runs first; its callback
                // resumes ShowLexiseOrMainWindow with hasNewUpdetes set to true.
                if(UpdateProgramHelper.HasUpdatesBeforeStart(out updatesPath))
                    ShowUpdateProgramFormFirst(requestReason, lexcise, updatesPath, null);                
                else
                    ShowLexiseOrMainWindow(lexcise, requestReason, false);
            }
            else
            {
                string errorMsg = "Failed to configure this application. The application will be closed.";
                BaseErrorForm errf = new BaseErrorForm(errorMsg);
                errf.Show();
            }
        }

        static bool InstanceCheck()
        {
            bool createdNew;
            // The name joins program name, module type and version, so only instances with all
            // three equal exclude each other; a different version gets its own mutex.
            string mutexName = AppManager.CommonInfo.ProgramName + AppManager.CommonInfo.GetTypeModuleToString() + AppManager.CommonInfo.Version.ToString();
            // With initiallyOwned true, createdNew is false when a mutex with this name already
            // exists, for example one held by another running process.
            InstanceCheckMutex = new Mutex(true, mutexName, out createdNew);
            return createdNew;
        }

        void ShowLexiseOrMainWindow(Lexcise info, RequestReasons? reason, bool hasNewUpdetes)
        {
            // A reason wins over updates; without one, the update view (already MainWindow) is
            // replaced, otherwise a fresh main window is shown.
            if (reason != null)
                ShowLexciseFormFirst((RequestReasons)reason, info, hasNewUpdetes);
            else 
                if (hasNewUpdetes)
                    ShowMainWindowAfterRequest();             
                else
                    GetMainWindow().Show();
        }

        void ShowMainWindowAfterRequest()
        {
            // The new window becomes MainWindow before the old one is closed, so MainWindow never
            // refers to a closed window.
            Window oldWindow = Application.Current.MainWindow;
            oldWindow.Hide();
            MainWindowBase newWindow = GetMainWindow();
            Application.Current.MainWindow = newWindow;
            oldWindow.Close();
            newWindow.Show();
        }

        void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // A logging failure is swallowed so that the user still sees an error.
            try { ProgLog.Write(e.Exception, "------------ WARNING!!! UNHANDLED EXCEPTION ----------------"); }
            catch { }

            try
            {
                var msg = new UserMsg(); 
                msg.Show(MsgError.BaseType.LoadData, null);
            }
            catch (Exception exf)
            {
                // The styled message failed, so a plain modal error form is shown instead.
                try { ProgLog.Write(exf, "Can't show styled error from SharedModule"); }
                catch { }

                var errf = new BaseErrorForm("Data loading failed!");
                errf.ShowDialog();
            }
   
            // The exception is marked handled, but the app shuts down anyway.
            e.Handled = true;
            Shutdown();
        }

        void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as System.Windows.Controls.TextBox).SelectAll();
        }

        public enum SettingsForApplication { OnlyStyle, LanguageAndStyle }
        /// <summary>
        /// LanguageAndStyle sets language then style; OnlyStyle skips language. The first failure
        /// returns false, so a language failure means style is never applied.
        /// </summary>
        protected static bool PrepareApplication(SettingsForApplication settings)
        {
            if (settings == SettingsForApplication.LanguageAndStyle)
                if (!AppMain.SetLanguage())
                    return false;
            if (!AppMain.SetStyle())
                return false;
            return true;
        }

        static bool SetStyle()
        {
            try
            {
                // Style dictionaries are loaded into the application's merged resource
                // dictionaries; any exception is logged and reported as false.
                global::Resources.StyleSettings.StyleSettings.GetResourcesDictionaire(Application.Current.Resources.MergedDictionaries);
                return true;
            }
            catch (Exception e)
            {
                CurrentApp.ProgLog.Write(e, "ERROR in SetStyle");
                return false;
            }
        }

        static bool SetLanguage()
        {
            try
            {
                BaseApplicationClasses.Helpers.LanguageHelper.SetLanguage(); 
                return true;
            }
            catch (Exception e)
            {
                CurrentApp.ProgLog.Write(e, "ERROR in SetLanguage");
                return false;
            }
        }

        /// <summary>
        /// Settings are reapplied before the new main window is built, so that window is created
        /// after the language and style steps have run. On failure the user sees a modal error and
        /// the app shuts down.
        /// </summary>
        public void ChangeMainWindow(SettingsForApplication settings, bool saveCurrentUser = true)
        {
            if (AppMain.PrepareApplication(settings))
            {
                if(saveCurrentUser)
                    Shared.User.UserLoader.SaveCurrentUserIfExists();
                var oldWindow = (MainWindowBase)Application.Current.MainWindow;
                oldWindow.Hide();
                oldWindow.InitializeCommands();
                var newWindow = GetMainWindow();
                Application.Current.MainWindow = newWindow;
                // The new window is already MainWindow here, so closing the old one does not leave
                // the app without a main window.
                oldWindow.CloseWindow();                
                newWindow.Show();
            }
            else
            {
                string errorMsg = "Failed to apply changes. The application will be closed.";
                BaseErrorForm errf = new BaseErrorForm(errorMsg);
                errf.ShowDialog();
                Shutdown();
                return;
            }
        }

        public static void HideMainWindow()
        {
            Application.Current.MainWindow.Hide();
        }

        public static void ShowHiddenMainWindow()
        {
            // Only this method checks Application.Current for null; HideMainWindow does not.
            if (Application.Current != null)
                Application.Current.MainWindow.Show();
        }

        public void ShowLexciseFormInMainWindow()
        {
            var startVMFactory = new ViewModels.ViewModelsFactories.StartViewVMFactory();
            // Uses the factory overload without a reason; once the start view finishes, its
            // callback swaps in a new main window.
            BaseApplicationClasses.ViewModels.ViewCreator.StartView_Show(
                startVMFactory.Get(new StartViewModel.ShowMainWindow(ShowMainWindowAfterRequest)), true, false);
        }

        void ShowLexciseFormFirst(RequestReasons reason, Lexcise info, bool needChangeWindow)
        {
            var StartVMFactory = new ViewModels.ViewModelsFactories.StartViewVMFactory();
            // needChangeWindow is true when the update view is currently MainWindow and must be
            // replaced.
            BaseApplicationClasses.ViewModels.ViewCreator.StartView_Show(
                    StartVMFactory.Get(reason, info, new StartViewModel.ShowMainWindow(ShowMainWindowAfterRequest)), false, needChangeWindow);
        }

        public void ShowUpdateProgramFormInMainWindow(Func<bool> checkBackgroundProcesses)
        {
            string UpdatesPath;
            // When no updates are found, only an information message is shown.
            if (UpdateProgramHelper.HasUpdates(out UpdatesPath))
                ViewCreator.UpdateProgamView_Show(UpdatesPath, checkBackgroundProcesses, null);
            else
                UIMessager.Services.Message.MsgInformation.Show(BaseApplicationClasses.Properties.Resources.txtNoAvailableUpdates);
        }

        void ShowUpdateProgramFormFirst(RequestReasons? reason, Lexcise info, string updatesPath, Func<bool> checkBackgroundProcesses)
        {
            // At startup, checkBackgroundProcesses is passed as null; the continuation resumes
            // routing as if new updates were handled.
            BaseApplicationClasses.ViewModels.ViewCreator.UpdateProgamView_Show(updatesPath, checkBackgroundProcesses,
                new Action(
                    delegate
                    {
                        ShowLexiseOrMainWindow(info, reason, true);
                    }
                  )
                );
        }

        public void ShowUpdateProgramSettings()
        {
            BaseApplicationClasses.ViewModels.ViewCreator.ProgramUpdateSettingsView_Show();
        }
    }
}
