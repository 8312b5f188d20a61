/*
 * Creates each window, sets its view model as DataContext and shows it. The update and
 * update-settings windows are modal through ShowDialog; the others are modeless through Show.
 */
using BaseApplicationClasses.Views;
using System;

namespace BaseApplicationClasses.ViewModels
{
    public class ViewCreator
    {
        public static void StartView_Show(StartViewModel vm, bool closeMainWindowBefore, bool thisWindowMustBeMain)
        {
            var view = new StartView();

            // The cast requires the current main window to be a MainWindowBase. It is captured now
            // but closed only when the view model raises OnCloseMainWindowBeforeLoad, and the new
            // view becomes the main window before the old one closes.
            if (closeMainWindowBefore)
            {
                var oldWindow = (MainWindowBase)System.Windows.Application.Current.MainWindow;
                vm.OnCloseMainWindowBeforeLoad += () =>
                {
                    System.Windows.Application.Current.MainWindow = view;
                    oldWindow.CloseWindow();
                };
            }

            view.DataContext = vm;
            if (thisWindowMustBeMain)
            {
                System.Windows.Application.Current.MainWindow = view;
            }
            view.Show();
        }

        public static void LicenseRequestView_Show(LicenseRequestViewModel vm)
        {
            var view = new LicenseRequestView();

            // The view model closes the window through OnClose and gets validation results through
            // OnValidateHasError, which is wired to the view's HasErrors.
            vm.OnClose += () =>
            {
                view.Close();
            };
            vm.OnValidateHasError += view.HasErrors;

            view.DataContext = vm;
            view.Show();
        }

        public static void AboutForm_Show(string name)
        {
            var view = new AboutForm();
            var vm = new AboutFormViewModel(name);

            view.DataContext = vm;
            view.Show();
        }

        public static void UpdateProgamView_Show(string updatesPath, Func<bool> CheckBackgroundProcesses, Action showNextWindow = null)
        {
            var view = new ProgramUpdateInfoView();
            var vm = new ProgramUpdateInfoViewModel(updatesPath, CheckBackgroundProcesses, showNextWindow);

            view.DataContext = vm;
            view.ShowDialog();
        }

        public static void ProgramUpdateSettingsView_Show()
        {
            var view = new ProgramUpdateSettingsView();
            var vm = new ProgramUpdateSettingsModifyViewModel();

            view.DataContext = vm;
            view.ShowDialog();
        }
    }
}
