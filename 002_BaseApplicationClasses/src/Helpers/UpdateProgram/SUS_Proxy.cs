/*
 * Builds a client for the local program-update service. CreateProxy reads the current service
 * settings; if none can be loaded, it logs the failure and returns null, so callers must check the
 * result. Otherwise it points the client at an HTTP endpoint on localhost at the configured port,
 * using the binding from GetBinding.
 */
using BaseApplicationClasses.SUS;
using BaseLib;
using BaseLib.Project_features.ProgramUpdates;
using System.ServiceModel;

namespace BaseApplicationClasses.Helpers.UpdateProgram
{
    internal class SUS_Proxy
    {
        public static SolbeniaUpdateServiceClient CreateProxy()
        {
            SUS_Settings settings = SUS_Settings.GetCurrentSettings();
            if (settings == null)
            {
                AppManager.WriteLog("Failed get settings for update program service!");
                return null;
            }
            var _address = new EndpointAddress(string.Format("http://localhost:{0}/SUS/", settings.Port));

            var client = new SolbeniaUpdateServiceClient(GetBinding(), _address);
            return client;
        }

        private static BasicHttpBinding GetBinding()
        {
            // Message size and array-length quotas are raised to int.MaxValue, so large replies
            // aren't rejected by the default limits. The default web proxy is not used, and every
            // timeout is set to five minutes.
            var binding = new BasicHttpBinding()
                              {
                                  MaxReceivedMessageSize = int.MaxValue,
                                  UseDefaultWebProxy = false,
                                  ReaderQuotas = { MaxArrayLength = int.MaxValue },
                                  SendTimeout = new System.TimeSpan(0, 5, 0),
                                  OpenTimeout = new System.TimeSpan(0, 5, 0),
                                  CloseTimeout = new System.TimeSpan(0, 5, 0),
                                  ReceiveTimeout = new System.TimeSpan(0, 5, 0),
                              };
            return binding;
        }
    }
}
