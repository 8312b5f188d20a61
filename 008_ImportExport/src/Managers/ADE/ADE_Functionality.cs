/*
 * Wraps the ADE server operations in static methods. Each method creates a fresh proxy through
 * ADE_Proxy, forwards the client message unchanged and returns the server's answer as it is. Only
 * Ping can target a different server with explicit credentials; every other method uses the
 * proxy's default settings.
 */
using System;
using ImportExport.ADE_ServerProxy;
using System.ServiceModel;
using System.Windows;

namespace ImportExport.Managers.ADE
{
    public class ADE_Functionality
    {
        public static ServerAnswer_ListForDownload GetListForDownload(ClientMessage_ListForDownload message)
        {
            // A new proxy is built for each call, and any exception from the remote call
            // propagates to the caller.
            ADE_Server_FunctionalityClient proxy = ADE_Proxy.CreateADE_Proxy();

            return proxy.GetListForDownload(message);
        }

        public static ServerAnswer_UploadPackageInfo UploadPackageInfo(ClientMessage_UploadedPackageInfo message)
        {
            ADE_Server_FunctionalityClient proxy = ADE_Proxy.CreateADE_Proxy();

            return proxy.UploadPackageInfo(message);
        }

        public static Boolean UploadPackageData(ClientMessage_UploadedPackageData message)
        {
            ADE_Server_FunctionalityClient proxy = ADE_Proxy.CreateADE_Proxy();

            return proxy.UploadPackageData(message);
        }

        public static ServerAnswer_DownloadedPackageInfo DownloadPackageInfo(ClientMessage_DownloadedPackageInfo message)
        {
            ADE_Server_FunctionalityClient proxy = ADE_Proxy.CreateADE_Proxy();

            return proxy.DownloadPackageInfo(message);
        }

        public static byte[] DownloadPackageData(ClientMessage_DownloadedPackageData message)
        {
            ADE_Server_FunctionalityClient proxy = ADE_Proxy.CreateADE_Proxy();

            return proxy.DownloadPackageData(message);
        }

        public static ServerAnswer_AvailableForUploadPackages CheckIfPackagesAreUploaded(ClientMessage_AvailableForUploadPackages message)
        {
            ADE_Server_FunctionalityClient proxy = ADE_Proxy.CreateADE_Proxy();

            // The proxy operation is named CheckIfPackagesAreUpload, which differs from this
            // wrapper's name.
            return proxy.CheckIfPackagesAreUpload(message);
        }

        public static String Ping(String remoteAdress, String userName, String password)
        {
            ADE_Server_FunctionalityClient proxy;
            // A null address selects the default proxy, and userName and password are then
            // ignored; any other address builds a proxy for that endpoint with the given
            // credentials.
            if (remoteAdress == null)
                proxy = ADE_Proxy.CreateADE_Proxy();
            else proxy = ADE_Proxy.CreateADE_Proxy(remoteAdress, userName, password);
            // The ping carries this module's service version numbers and the lowest server service
            // version it accepts, each as an array of numbers.
            return proxy.Ping(new ClientMessage_Ping() { ClientVersion = Module.ServiceVersion.Numbers.ToArray(),
                                                                MinRemoteServiceVersion = Module.MinServerServiceVersion.Numbers.ToArray() });
        }
    }
}
