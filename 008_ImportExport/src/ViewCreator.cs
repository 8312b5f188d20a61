/*
 * Opens the module's import, export, package and recovery windows modally. Each method, once past
 * its checks, builds a window and its view model from the caller's arguments, sets the view model
 * as the window's DataContext and calls ShowDialog, so the call returns only after the window is
 * closed. The export and import windows first ask GlobalIEManager whether an exchange may start.
 * The two package-browsing windows open only when their view model reports it loaded.
 * MultiExportProccessingView_Show alone returns a result, read from its view model after the
 * window closes.
 */
using System.Collections.Generic;
using System.Windows;

using DBServices.UsualEntity;
using ImportExport.ViewModels;
using ImportExport.Views;
using UIMessager.Services.Message;
using DBServices;
using ImportExport.ViewModels.ADE;
using ImportExport.Views.ADE;
using ImportExport.Views.MultipleIE;
using ImportExport.ViewModels.MultipleIE;
using ImportExport.UI;
using ImportExport.Managers;

using ImportExport.Properties;
using System;

namespace ImportExport
{
    public class ViewCreator
    {
        #region ExportView

        public static void ExportView_Show(ExportViewModel.ExportExecuted onExportExecuted)
        {
            // When an exchange may not start, only an information message is shown: no window is
            // created and onExportExecuted is not handed to any view model.
            if (!GlobalIEManager.CanStartExport())
            {
                MsgInformation.Show(Properties.Resources.mDataIsExchanging1);
                return;
            }

            // create window
            var win = new ExportView();

            // create view model
            var viewModel = new ExportViewModel(onExportExecuted);

            // Subscribed before ShowDialog so the view model's handler is attached for the whole
            // life of the window and runs when the user closes it.
            win.Closing += viewModel.Window_Closing;

            // Data is loaded before the view model becomes the DataContext, so the window's
            // bindings attach to a view model that already holds its data.
            viewModel.LoadData();
            win.DataContext = viewModel;

            // Blocks until the dialog closes; whatever the export does in the meantime goes
            // through the view model and the callback it was given.
            win.ShowDialog();
        }

        #endregion

        #region ExportPackageBrowsingView

        public static void ExportPackageBrowsingView_Show(ExportImportPackage selectedPackage,
            ExportPackageBrowsingViewModel.OnPackageChanged onPackageChanged)
        {
            // create window
            var win = new ExportPackageBrowsingView();

            // create view model
            var viewModel = new ExportPackageBrowsingViewModel(selectedPackage, onPackageChanged);

            // If the view model could not load the selected package, the window is created but
            // never shown and the method returns without a message.
            if (viewModel.IsLoaded)
            {
                win.DataContext = viewModel;
                win.ShowDialog();
            }
        }

        #endregion

        #region ImportView

        /// <summary>
        /// Unlike the export path, no LoadData call is made here; the callback and the isReimport
        /// flag go straight to the view model's constructor.
        /// </summary>
        public static void ImportView_Show(System.Func<bool> onIxportExecuted, bool isReimport )
        {
            // Same guard as for export, but through CanStartImport, with the same message when an
            // exchange may not start.
            if (!GlobalIEManager.CanStartImport())
            {
                MsgInformation.Show(Properties.Resources.mDataIsExchanging1);
                return;
            }

            // create window
            var win = new ImportView();

            // create view model
            var viewModel = new ImportViewModel(onIxportExecuted, isReimport);

            win.Closing += viewModel.Window_Closing;

            win.DataContext = viewModel;

            win.ShowDialog();
        }

        #endregion

        #region ImportPackageBrowsingView

        public static void ImportPackageBrowsingView_Show(ExportImportPackage selectedPackage,
        ImportPackageBrowsingViewModel.OnPackageChanged onPackageChanged)
        {
            // create window
            var win = new ImportPackageBrowsingView();

            // create view model
            var viewModel = new ImportPackageBrowsingViewModel(selectedPackage, onPackageChanged);

            // As with export browsing, a view model that did not load leaves the window unshown
            // and nothing tells the user.
            if (viewModel.IsLoaded)
            {
                win.DataContext = viewModel;
                win.ShowDialog();
            }
        }

        #endregion

        #region Multiple export/import

        /// <summary>
        /// showExportTab defaults to true and goes to the view model's constructor first, ahead of
        /// onImported, the reverse of this method's parameter order.
        /// </summary>
        public static void MultipleExportImportView_Show(Action onImported, bool showExportTab = true)
        {
            // create window
            var win = new MultipleIEView();

            // create view model
            var viewModel = new MultipleIEViewModel(showExportTab, onImported);

            win.DataContext = viewModel;
            win.ShowDialog();
        }

        #endregion

        #region ADE settings
        /// <summary>
        /// Takes no arguments; unlike the admin variant below, no callback is passed, so the caller
        /// learns of nothing the window changes.
        /// </summary>
        public static void ADESettingsViewForSysAdmin_Show()
        {
            // create window
            var win = new ADESettingsForSysAdminView();

            // create view model
            var viewModel = new ADESettingsForSysAdminViewModel();

            win.DataContext = viewModel;
            win.ShowDialog();
        }
        /// <summary>
        /// onADESettingsChanged is handed to the view model, which decides when to call it.
        /// </summary>
        public static void ADESettingsViewForAdmin_Show(Action onADESettingsChanged)
        {
            // create window
            var win = new ADESettingsForAdminView();

            // create view model
            var viewModel = new ADESettingsForAdminViewModel(onADESettingsChanged);

            win.DataContext = viewModel;
            win.ShowDialog();
        }

        #endregion

        #region DownloadingPackagesView

        /// <summary>
        /// The list and processSelected are both given to the view model; the method itself never
        /// calls processSelected.
        /// </summary>
        public static void DownloadingPackagesView_Show(List<UI_DownloadingPackage> dataForDownload, Action<List<UI_DownloadingPackage>> processSelected)
        {
            // create window
            var win = new DownloadingPackagesView();

            // create view model
            var viewModel = new DownloadingPackagesViewModel(dataForDownload, processSelected);

            win.DataContext = viewModel;
            win.ShowDialog();
        }

        #endregion

        #region UploadingPackagesView

        /// <summary>
        /// uploadFromFolder defaults to false and is passed to the view model together with the
        /// list.
        /// </summary>
        public static void UploadingPackagesView_Show(List<UI_UploadingPackage> dataForDownload, bool uploadFromFolder = false)
        {
            // create window
            var win = new UploadingPackagesView();

            // create view model
            var viewModel = new UploadingPackagesViewModel(dataForDownload, uploadFromFolder);

            win.DataContext = viewModel;
            win.ShowDialog();
        }

        #endregion

        #region Multiple import processing

        /// <summary>
        /// The packages and the fastImport flag pass unchanged to the view model; nothing is
        /// returned to the caller.
        /// </summary>
        public static void MultiImportProccessingView_Show(List<UI_PackageForImport> packages, bool fastImport)
        {
            // create window
            var win = new MultipleImportProccessingView();

            // create view model
            var viewModel = new MultipleImportProccessingViewModel(packages, fastImport);

            win.DataContext = viewModel;
            win.ShowDialog();
        }

        #endregion

        #region Multiple export processing

        /// <summary>
        /// closeParentView is handed to the view model together with the packages, fastExport flag
        /// and path.
        /// </summary>
        public static bool MultiExportProccessingView_Show(List<UI_VesselForExport> packages, bool fastExport, string path, Action closeParentView)
        {
            // create window
            var win = new MultipleExportProccessingView();

            // create view model
            var viewModel = new MultipleExportProccessingViewModel(packages, fastExport, path, closeParentView);

            win.DataContext = viewModel;
            win.ShowDialog();

            // Read only after ShowDialog returns, so the result reflects the view model's state
            // when the dialog closed.
            return viewModel.AllExported;
        }

        #endregion

        /// <summary>
        /// Outside any region but built the same way, with a view model that takes no arguments.
        /// </summary>
        public static void UploadPackageFromFolderView_Show()
        {
            // create window
            var win = new UploadPackageFromFolderView();

            // create view model
            var viewModel = new UploadFromFolderViewModel();

            win.DataContext = viewModel;
            win.ShowDialog();
        }

        #region Recovering

        /// <summary>
        /// The office: the window that makes a ship's recovery package.
        /// </summary>
        public static void RecoveringView_Show()
        {
            var win = new ImportExport.Views.Recovering.RecoveringView();
            win.DataContext = new ImportExport.ViewModels.Recovering.RecoveringViewModel();
            win.ShowDialog();
        }

        /// <summary>
        /// The ship: the window that rebuilds the ship's database from a recovery package. The
        /// database steps (check, restore, create, update) and hiding the main window's content
        /// are the caller's; the block check stops it while another operation holds the database.
        /// </summary>
        public static void ShipRecoveringView_Show(Func<bool> checkIfHasDB, Func<bool> restoreDB, Func<bool> createDB, Func<bool> updateDB,
            Action<bool, bool> hideContent, Func<bool> checkIfDBIsBlocked)
        {
            // The six callbacks pass to the view model's constructor by position, so their order
            // here must match that constructor.
            var win = new ImportExport.Views.Recovering.ShipRecoveringView();
            win.DataContext = new ImportExport.ViewModels.Recovering.ShipRecoveringViewModel(checkIfHasDB, restoreDB, createDB, updateDB, hideContent, checkIfDBIsBlocked);
            win.ShowDialog();
        }

        /// <summary>
        /// The ship: the same window when the loading of the last recovery package stopped before
        /// its end; the package is loaded again into the database as it is. Otherwise nothing opens.
        /// </summary>
        public static void ContinueShipRecoveringView_Show(Func<bool> checkIfDBIsBlocked)
        {
            if (!ImportExport.Managers.Recovering.RecoverManager.LastImportPackageIsRecoveryAndWasNotFullLoaded())
                return;
            var win = new ImportExport.Views.Recovering.ShipRecoveringView();
            // Built with the block check alone, unlike the full recovery window above that also
            // gets the database and hide-content callbacks.
            win.DataContext = new ImportExport.ViewModels.Recovering.ShipRecoveringViewModel(checkIfDBIsBlocked);
            win.ShowDialog();
        }

        #endregion

    }
}
