/*
 * Drives program self-update through a separately installed Windows update service. It confirms
 * the service is installed, running and answering a ping, picks the newest update package from the
 * service's update folder, and checks that package against this program. It then asks the service
 * proxy to install the extracted MSI. RestartService, RunUpdatedProgram and SetNewLexcise restart
 * the service, launch the newly installed version and load a lexcise from the package's folder.
 * Folder and port come from SUS_Settings, and whether an update is due before start comes from
 * US_Settings. Each step logs its outcome, and most failures return false or null instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceProcess;
using System.Text.RegularExpressions;

using AdminTaskManager;

using BaseLib;
using BaseLib.Project_features.ProgramUpdates;

using BaseApplicationClasses.Helpers.Lexcises;
using BaseApplicationClasses.Helpers.UpdateProgram;

namespace BaseApplicationClasses.Helpers
{
    public class UpdateProgramHelper
    {
        static readonly String SERVICE_NAME = "SolbeniaUpdater";

        #region IsServiceRunning ------------------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Надо ли запускать обновление
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        internal static Boolean HasUpdates(out String fileName)
        {
            // Reset first so the out parameter is null whenever the service check fails and
            // CheckUpdates is skipped.
            fileName = null;

            // CheckUpdates can leave fileName set even when it returns false, so callers should
            // rely on the return value, not on fileName being non-null.
            return CheckService() && CheckUpdates(out fileName);
        }

        /// <summary>
        /// Загружать ли новую ревизию до запуска программы
        /// </summary>
        /// <returns></returns>
        internal static Boolean HasUpdatesBeforeStart(out String fileName)
        {
            fileName = null;

            if (CheckService())
            {
                var us_settings = US_Settings.GetCurrentSettings();
                if (us_settings == null) return false;

                // The NeedUpdate flag from US_Settings gates the folder scan; with it off no
                // package is looked for.
                return us_settings.NeedUpdate && CheckUpdates(out fileName);
            }
            return false;
        }

        /// <summary>
        /// Устанавливает обновление программы
        /// </summary>
        /// <returns></returns>
        internal static Boolean UpdateProgramm(String updatesPath)
        {
            TEMP tempDir = null;
            try
            {
                // TEMP receives the package's file name without extension, e.g. prog_1.2 for
                // C:\Upd\prog_1.2.pkg, and the MSI is extracted into that directory as setup.msi.
                tempDir = new TEMP(Path.GetFileNameWithoutExtension(updatesPath), true);
                String path = Path.Combine(tempDir.DirName, "setup.msi");

                if (!UpdateInfoManager.SaveMSIToDirectory(updatesPath, path)) return false;
                // A proxy that cannot be created ends the update with false after the MSI has been
                // extracted; the finally block still runs.
                var proxy = SUS_Proxy.CreateProxy();
                if (proxy == null) return false;

                // Outside development mode the target is two levels above the running directory,
                // so C:\Prog\App\1.2.0 gives C:\Prog; in development mode the user picks a folder,
                // and an empty choice stops the update.
                String installPath = AppManager.InitializeInfo.IsDevelopmentMode ? 
                                        FileDialogManager.ChooseDirectory(null, true, "Выберите папку для установки (только в режиме разработки)") :
                                        Directory.GetParent(Directory.GetParent(AppManager.CurrentDir).FullName).FullName;
                if (String.IsNullOrEmpty(installPath)) return false;

                AppManager.WriteLog(String.Format("Try to update program by updates {0} ...", updatesPath));
                // The proxy call hands the service both the extracted MSI path and the install
                // folder; its boolean result is what this method returns.
                Boolean result = proxy.Install(new BaseApplicationClasses.SUS.UpdateInfo() { PathMSI = path, InstallPath = installPath });
                if (result)
                    AppManager.WriteLog("Program updating was successfull!");
                else
                    AppManager.WriteLog("Program updating was failed!");

                return result;
            }
            catch (Exception e)
            {
                AppManager.WriteLog(e, String.Format("Can't update program from updates: {0}!", updatesPath));
                return false;
            }
            finally
            {
                // Remove is called on every exit after the temp directory was created, including
                // the early returns above.
                if (tempDir != null)
                    tempDir.Remove();
            }
        }

        /// <summary>
        /// Получает инф. об обновлении программы
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        internal static UpdateInfo GetUpdateInfo(String path)
        {
            try
            {
                // Any exception from reading the package is logged and turned into null.
                return UpdateInfoManager.GetUpdateInfo(path);
            }
            catch (Exception e)
            {
                AppManager.WriteLog(e, "Failed get update info for program!");
                return null;
            }
        }

        /// <summary>
        /// Запускает программу с новой версии
        /// </summary>
        /// <param name="newVersion"></param>
        internal static void RunUpdatedProgram(String newVersion)
        {
            try
            {
                String fullPath = System.Reflection.Assembly.GetEntryAssembly().Location;
                String appVersion = AppManager.CommonInfo.Version.ToString();
                // Every occurrence of the current version text in the entry assembly's path is
                // replaced, so ...\1.2.0\App.exe becomes ...\1.3.0\App.exe for newVersion 1.3.0; a
                // path without the version text stays unchanged.
                String newFullPath = fullPath.Replace(appVersion, newVersion);

                // Only starts the new process; this method does not close the running one.
                if (File.Exists(newFullPath))
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo(newFullPath);
                    Process.Start(startInfo);

                    AppManager.WriteLog(String.Format("Run program {0}", newFullPath));
                }
                else
                    AppManager.WriteLog(String.Format("Can't find new program {0}!", newFullPath));
            }
            catch (Exception e)
            {
                AppManager.WriteLog(e, "Failed to run updated  program!");
            }
        }

        /// <summary>
        /// Устанавливает новый лексикон
        /// </summary>
        /// <param name="installationId"></param>
        /// <param name="updatesPath"></param>
        internal static void SetNewLexcise(Int32 installationId, String updatesPath)
        {
            String dirName;
            try
            {
                // Only the directory lookup is guarded; an exception from LoadLexcise below is not
                // caught here.
                dirName = Path.GetDirectoryName(updatesPath);
            }
            catch (Exception e)
            {
                AppManager.WriteLog(e, "Failed to load new lexcise!");
                return;
            }

            // Success or failure of the load is only logged; nothing is returned to the caller.
            if (LexciseLoadManager.LoadLexcise(installationId, dirName))
                AppManager.WriteLog("Loading of Lexcise is successfully!");
            else
                AppManager.WriteLog("Loading of Lexcise is failed!");
        }

        #endregion

        #region Service ------------------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Перезапускает сервис накота обновления (находит сервиса и перезапускает его)
        /// </summary>
        /// <returns></returns>
        internal static Boolean RestartService()
        {
            SUS_Settings us_settings = null;
            try
            {
                // Settings are read only to put the port and update folder into the log lines; the
                // restart call itself does not use them.
                us_settings = SUS_Settings.GetCurrentSettings();

                AppManager.WriteLog(String.Format("Try to start update service: Port is {0}, update folder is {1}",
                                                  us_settings.Port, us_settings.UpdateFolder));
                // Restarts the service with elevated rights; the method number is passed through to
                // WindowsServiceManager unchanged.
                Boolean result = WindowsServiceManager.RestartService_RunAsAdmin(SERVICE_NAME, (int)TaskManager.AdminMethod.RestartService, TaskManager.GetAssemblyLocation());
                return result;
            }
            catch (Exception e)
            {
                // us_settings is still null if reading the settings threw, so the message then
                // omits port and folder.
                if (us_settings != null)
                    AppManager.WriteLog(e, String.Format("Failed to restart update service: Port is {0}, update folder is {1}!",
                                                         us_settings.Port, us_settings.UpdateFolder));
                else
                    AppManager.WriteLog(e, "Failed to restart update service!");
                return false;
            }
        }

        /// <summary>
        /// Запущен ли сервис накота обновления
        /// </summary>
        /// <returns></returns>
        internal static bool IsServiceRunning()
        {
            try
            {
                var services = ServiceController.GetServices();
                var service = services.Where(i => i.ServiceName == SERVICE_NAME).FirstOrDefault();

                // A missing service and any status other than Running, such as StartPending, both
                // give false.
                if (service == null) return false;
                return service.Status == ServiceControllerStatus.Running;
            }
            catch (Exception e)
            {
                AppManager.WriteLog(e, "Failed to check state of update service!");
                return false;
            }
        }

        /// <summary>
        /// Установлен ли сервис
        /// </summary>
        /// <returns></returns>
        public static bool IsServiceInstalled()
        {
            try
            {
                var services = ServiceController.GetServices();
                var service = services.Where(i => i.ServiceName == SERVICE_NAME).FirstOrDefault();

                // Only the presence of a service with this exact name is checked, whatever its
                // state.
                return !(service == null);
            }
            catch (Exception e)
            {
                AppManager.WriteLog(e, "Failed to check if update service is installed!");
                return false;
            }
        }

        /// <summary>
        /// Проверяет, работают ли обновления
        /// </summary>
        /// <returns></returns>
        private static Boolean CheckService()
        {
            try
            {
                // Checks go from cheapest to costliest: installed, then running, then a live ping
                // through a new proxy; only the stopped case is logged.
                if (!IsServiceInstalled()) return false;
                if (!IsServiceRunning())
                {
                    AppManager.WriteLog("Update service is stopped!");
                    return false;
                }

                var proxy = SUS_Proxy.CreateProxy();
                return proxy != null && proxy.Ping();
            }
            catch (Exception e)
            {
                AppManager.WriteLog(e, "Can't ping update service!");
                return false;
            }
        }

        #endregion

        #region Updates ------------------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// Проверяет наличие обновлений в папке
        /// </summary>
        /// <returns></returns>
        private static Boolean CheckUpdates(out String fileName)
        {
            fileName = null;

            var us_settings = SUS_Settings.GetCurrentSettings();
            if (us_settings == null) return false;

            // An unset or missing update folder ends the check without logging.
            if (String.IsNullOrWhiteSpace(us_settings.UpdateFolder) || !Directory.Exists(us_settings.UpdateFolder)) return false;

            try
            {
                // Null means no file with this program's update extension exists in the folder.
                fileName = GetLatestUpdatesFile(us_settings.UpdateFolder);
                if (fileName == null) return false;

                var updateInfo = UpdateInfoManager.GetUpdateInfo(fileName);
                if (updateInfo != null)
                {
                    // The package must name this program and this module; a package for another
                    // program or module in the same folder is rejected and logged.
                    if (updateInfo.ProjectName != AppManager.CommonInfo.ProgramNameForUpdating)
                    {
                        AppManager.WriteLog(String.Format("Failed program name {0} in update info for program (updates: {1})!",
                                                          updateInfo.ProjectName, fileName));
                        return false;
                    }
                    if (updateInfo.ModuleId != (Int32)AppManager.CommonInfo.Module)
                    {
                        AppManager.WriteLog(String.Format("Failed program module {0} in update info for program (updates: {1})!",
                                                          updateInfo.ModuleId, fileName));
                        return false;
                    }

                    ProgramVersion updVersion = new ProgramVersion(updateInfo.Version);
                    // A version whose Numbers list is empty or is just the single number 0 is
                    // rejected without logging.
                    if (updVersion.Numbers.Count == 0 || (updVersion.Numbers.Count == 1 && updVersion.Numbers[0] == 0)) return false;

                    // A result of 0 or below, meaning equal or older under ProgramVersionComparer,
                    // rejects the package, so only a newer version passes.
                    if (new ProgramVersionComparer().Compare(updVersion, AppManager.CommonInfo.Version) <= 0) return false;

                    // The hash check runs last, after the name, module and version tests have
                    // passed.
                    Boolean result = UpdateInfoManager.CheckHash(fileName);
                    if (result)
                    {
                        AppManager.WriteLog(String.Format("Has updates for program (updates: {0})!", fileName));
                        return true;
                    }
                    else
                    {
                        AppManager.WriteLog(String.Format("Corrupted hash in update info for program (updates: {0})!", fileName));
                        return false;
                    }
                }
                else
                    return false;
            }
            catch (Exception e)
            {
                AppManager.WriteLog(e, "Can't check updates for program!");
                return false;
            }
        }

        /// <summary>
        /// Находит последний файл обновления
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static String GetLatestUpdatesFile(String path)
        {
            // The extension depends on program name and module, so each program and module sees
            // only its own packages in a shared folder.
            String extension = UpdateInfoManager.GetFileExtension(AppManager.CommonInfo.ProgramNameForUpdating, (Int32)AppManager.CommonInfo.Module);

            String[] files = Directory.GetFiles(path, "*." + extension);
            // An empty folder gives null, which CheckUpdates treats as no update.
            if (files == null || files.Count() == 0) return null;

            // Picks the last file by name order, not by date, with digit runs compared by numeric
            // value, so 10 sorts after 9. GetFiles already returns full paths, so
            // Path.Combine returns the file name unchanged.
            var fileName = files.OrderBy(i => Regex.Replace(i, @"\d+", m => m.Value.PadLeft(20, '0')), StringComparer.Ordinal)
                                .ThenBy(i => i, StringComparer.Ordinal).ToList().Last();
            return Path.Combine(path, fileName);
        }

        /// <summary>
        /// Открывает в проводнике папку с обновлениями
        /// </summary>
        public static Boolean OpenFolderForUpdates()
        {
            try
            {
                var us_settings = SUS_Settings.GetCurrentSettings();

                // Returns false without opening anything when the folder does not exist;
                // exceptions, including a failed settings read, are logged and give false.
                if (!Directory.Exists(us_settings.UpdateFolder)) return false;
                FileManager.OpenFolder(us_settings.UpdateFolder);
                return true;
            }
            catch (Exception e)
            {
                AppManager.WriteLog(e, "Can't open folder for update!");
                return false;
            }
        }

        #endregion
    }
}
