using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;

namespace BaseLib
{
    public class WindowsServiceManager
    {
        /// <summary>
        /// Перезапуск сервиса с запросом к Администратору
        /// </summary>
        /// <returns>true - если сервис запущен (до метода он уже буд запущен или запустился)</returns>
        public static bool RestartService_RunAsAdmin(string serviceName, int adminTaskManagerMethod, string assemblyPath)
        {
            // The elevated helper is tried on any failure of the direct restart, including a
            // service that is not installed.
            if (RestartService(serviceName))
                return true;
            else
            {
                AppManager.WriteLog(string.Format("Try to start (run as admin) service: {0}", serviceName));
                if (RunAdminTaskManager(adminTaskManagerMethod, assemblyPath, serviceName))
                {
                    AppManager.WriteLog(string.Format("Starting of service {0} is successfull!", serviceName));
                    return true;
                }
                else
                {
                    AppManager.WriteLog(string.Format("Starting of service {0} is failed!", serviceName));
                    return false;
                }
            }
        }

        /// <summary>
        /// Перезапуск сервиса (Остановка -> старт)
        /// </summary>
        /// <param name="serviceName">Название сервиса</param>
        /// <returns>true - если сервис запущен (до метода он уже буд запущен или запустился)</returns>
        public static bool RestartService(string serviceName, bool writeLog = true)
        {
            try
            {
                ServiceController[] controllers = ServiceController.GetServices();
                // Exact, case-sensitive match on the service name. An unknown service returns
                // false without logging.
                ServiceController controller = controllers.Where(i => i.ServiceName == serviceName).FirstOrDefault();
                if (controller == null) return false;

                // если сервис остановлен или в процессе его остановки то просто запускаем его
                if (controller.Status == ServiceControllerStatus.Stopped || controller.Status == ServiceControllerStatus.StopPending)
                {
                    controller.Start();
                    controller.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 1, 0)); // если не запустился за минуту, то программа вызовет исключение
                    if(writeLog)
                        AppManager.WriteLog(string.Format("Start service: {0}", serviceName));
                }
                else // останавлваем его, проверяем что сервис действительно остановлен, затем снова запускаем и ждем запуска сервис
                {
                    // Any other state, including running, start pending or paused, is stopped and
                    // then started again.
                    controller.Stop();
                    // Each wait throws after one minute. The catch turns that into false, which
                    // can leave the service stopped.
                    controller.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 1, 0));
                    if (writeLog)
                        AppManager.WriteLog(string.Format("Stop service: {0}", serviceName));

                    controller.Start();
                    controller.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 1, 0)); // если не запустился за минуту, то программа вызовет исключение
                    if (writeLog)
                        AppManager.WriteLog(string.Format("Start service: {0}", serviceName));
                }

                return true;
            }
            catch (System.Exception exc)
            {
                if(writeLog)
                    AppManager.WriteLog(exc, string.Format("Failed to restart service: {0}!", serviceName));

                return false;
            }
        }

        private static bool RunAdminTaskManager(int adminTaskManagerMethod, string assemblyPath, string serviceName)
        {
            // The arguments are the method number and the quoted service name with inner quotes
            // escaped: 3 and My "Svc" give 3 "My \"Svc\"".
            string context = string.Format("{0} \"{1}\"", adminTaskManagerMethod, (serviceName ?? string.Empty).Replace("\"", "\\\""));
            try
            {
                var startInfo = new ProcessStartInfo(assemblyPath, context);
                // "runas" brings up the elevation prompt. Declining it makes Process.Start throw,
                // which ends in false.
                startInfo.Verb = "runas";
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                Process p = Process.Start(startInfo);
                // Blocks with no timeout until the helper exits; only exit code 0 counts as
                // success.
                p.WaitForExit();

                bool isExitSuccess = p.ExitCode == 0;

                return isExitSuccess;
            }
            catch (System.Exception exc)
            {
                AppManager.WriteLog(exc, "Can't to run as admin (For service starting):  " + assemblyPath);
                return false;
            }
        }
    }
}
