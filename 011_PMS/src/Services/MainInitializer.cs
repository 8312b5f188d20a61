/*
 * Wires the application's modules together at startup: the import/export, current-ship and PMS
 * modules are initialized, then each module receives callbacks into the main window and the
 * migration managers so it can reload, hide or show content, log out or open the propositions
 * dialog. The delegates cast the passed window to MainWindow, so it must be one.
 * InitializeCommands sets up menu commands separately.
 */
using System.Windows;
using BaseApplicationClasses;
using BaseLib;
using DBSettings;
using DBSettings.Services;
using ImportExport;
using ImportExport.Managers;
using PMS.CorrectionMigration;
using PMS.DBMigrations;
using PMSModule;
using PMSModule.Forms.Fleet.VesselCatalogue.Propositions;
using PMSModule.Services;
using Resources.Services;
using Shared;


namespace PMS.Services
{
  public class MainInitializer
  {
    public static bool InitializeModules(MainWindowBase mainWindow)
    {
      ImportExport.Module.Initialize(isProgramInModeUpdate: false);
      CurrentShipManager.Initialize();
      PMSModule.Module.Initialize();

      // A single ship is fixed from AppManager's vessel info only when the module is neither None
      // nor HSEQ.
      if ((AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.None)
        && (AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.HSEQ))
        CurrentShipManager.SetSingleShip(AppManager.CommonInfo.VesselName, AppManager.CommonInfo.VesselNumber,
          AppManager.CommonInfo.VesselFlag);

      ImportExport.Module.InitializePropositionsFormShowMethod(() =>
      {
        var pForm = new PropositionsForm();
        pForm.ShowDialog();
        // The callback returns true unless the user chose to go to the vessel catalogue.
        return pForm.IsGoingToVesselCatalogue == false;
      });

      ImportExport.Module.InitializeCompanySettingsClearMethod(PMSCompanySetting.ClearSettings);

      InitializeDelegates(mainWindow);
      return true;
    }

    private static void InitializeDelegates(MainWindowBase mainWindow)
    {
      // The PMS module gets no reload action.
      PMSModule.Module.InitializeReloadMethod(null);

      ImportExport.Module.InitializeReloadMethod(() =>
      {
        var mainForm = (MainWindow)mainWindow;
        // The database is marked not ready but with a current version before analysis reruns.
        mainForm.HideContent(DBIsReady: false, dBVersionIsActual: true);
        Analyzer.AnalyzeAll(null,
          GlobalIEManager.ConfirmIfUploadingOrDownloadingIsRunning,
          GlobalIEManager.DatabaseChanged);
      }, null);

      DBSettings.Module.InitializeReloadMethod(((MainWindow)mainWindow).HideContent, ((MainWindow)mainWindow).ShowContent,
        DBMigrationManager.GetAllMigrations,
        CorrectionMigrationManager.GetAllMigrations,
        ImportExport.ViewCreator.ContinueShipRecoveringView_Show);

      Shared.Module.InitializeDelegatesPMS(((MainWindow)mainWindow).LogOut, ((MainWindow)mainWindow).ShowElementsByAccess);
    }

    public static void InitializeCommands()
    {
      MenuCommands.Initialize();

      PMSMenuCommands.Initialize();
    }
  }
}
