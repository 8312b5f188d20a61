/*
 * Builds WCF clients for the ADE server over a basic HTTP binding. The endpoint address and the
 * credentials come from system-admin settings that are loaded lazily and cached in static fields.
 * Update reloads the settings and rebuilds the address, falling back to a local default URI when
 * no server path is configured. The parameterless CreateADE_Proxy uses the cached values, while
 * the overload with arguments ignores the settings and uses the address and credentials it is
 * given.
 */
using System;
using System.ServiceModel;
using ImportExport.ADE_ServerProxy;

namespace ImportExport.Managers.ADE
{
    class ADE_Proxy
    {
        #region Server Settings

        static readonly string _Port = "8080";
        static readonly string _ServiceLocation = "ADE";
        static readonly string _Protocol = "http";
        static readonly string _HostName = "localhost";

        #endregion

        #region Variables

        /// <summary>
        /// Shared static cache of the settings, filled by Load. It stays null if the settings
        /// service returns null.
        /// </summary>
        static UI.UI_ADESettingsForSysAdmin _Settings;

        static EndpointAddress _Adress;

        #endregion

        #region Base Members

        static string BaseUri
        {
            get
            {
                return string.Format("{0}://{1}:{2}/{3}",
                    _Protocol,
                    _HostName,
                    _Port,
                    _ServiceLocation);
            }
        }

        #endregion

        #region Public Members

        static EndpointAddress Adress
        {
            get
            {
                // If Load keeps returning null settings, Update runs again on every read, and each
                // time it rebuilds the address from BaseUri.
                if (_Settings == null || _Adress == null)
                {
                    Update();
                }

                return _Adress;
            }
        }

        static string UserName
        {
            get
            {
                if (_Settings == null)
                    Load();

                // When the settings are still null after Load, the proxy is built with a null user
                // name.
                return _Settings != null ? _Settings.UserName : null;
            }
        }

        static string Password
        {
            get
            {
                if (_Settings == null)
                    Load();

                return _Settings != null ? _Settings.Password : null;
            }
        }

        public static string CurrentServerPath
        {
            get
            {
                return Adress.Uri.ToString();
            }
        }

        /// <summary>
        /// Always reloads the settings, so a changed ServerPath or changed credentials take effect
        /// on the next CreateADE_Proxy call.
        /// </summary>
        public static void Update()
        {
            Load();

            _Adress = new EndpointAddress(!(_Settings == null || string.IsNullOrEmpty(_Settings.ServerPath)) ?
                _Settings.ServerPath :
                BaseUri);
        }

        public static ADE_Server_FunctionalityClient CreateADE_Proxy()
        {

            // Adress is evaluated first, and it may call Update and Load, so the UserName and
            // Password reads that follow usually find the settings already cached.
            return
                GetProxy(Adress, UserName, Password);
        }

        public static ADE_Server_FunctionalityClient CreateADE_Proxy(string remoteAdress, string userName, string password)
        {
            EndpointAddress ea = new EndpointAddress(remoteAdress);
            return GetProxy(ea, userName, password);
        }
        #endregion

        #region Help Members

        static ADE_Server_FunctionalityClient GetProxy(
            EndpointAddress adress,
            string userName,
            string password)
        {

            // The credentials are attached to the client, and the binding sends them as HTTP Basic
            // authentication.
            return new ADE_Server_FunctionalityClient(GetBinding(), adress)
            {
                ClientCredentials =
                {
                    UserName =
                    {
                        UserName = userName,
                        Password = password
                    }
                }
            };
        }

        static BasicHttpBinding GetBinding()
        {
            // Message size and array quotas are raised to Int32.MaxValue (2147483647) so large
            // packets are accepted. The system default web proxy is bypassed, and each timeout is
            // five minutes.
            return  new BasicHttpBinding()
            {
                MaxReceivedMessageSize = 2147483647,
                UseDefaultWebProxy = false,
                Security = {
                              Mode = BasicHttpSecurityMode.TransportCredentialOnly,
                              Transport = { ClientCredentialType = System.ServiceModel.HttpClientCredentialType.Basic }
                          },
                ReaderQuotas = { MaxArrayLength = Int32.MaxValue },
                SendTimeout = new TimeSpan(0, 5, 0),
                OpenTimeout = new TimeSpan(0, 5, 0),
                CloseTimeout = new TimeSpan(0, 5, 0),
                ReceiveTimeout = new TimeSpan(0, 5, 0)
            };
        }

        static void Load()
        {
            // Replaces the cached settings object on every call, including with null.
            _Settings = new ViewModels.ADESettingsService().GetForSysAdmin(true);
        }

        #endregion
    }
}
