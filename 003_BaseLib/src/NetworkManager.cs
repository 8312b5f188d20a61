/*
 * Answers questions about the local machine's network identity and whether other hosts can be
 * reached. GetIPAddresses gathers the non-loopback IPv4 unicast addresses of all interfaces, and
 * GetHostName reads the DNS host name. IsLocalServer compares a server name against both, and
 * against the literal "(local)". PingRemoteServer sends a single small ICMP echo. Failures are
 * logged and come back as an empty or partial list, null, or false instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using BaseLib;

namespace BaseLib
{
    public static class NetworkManager
    {
        public static List<IPAddress> GetIPAddresses()
        {
            var ips = new List<IPAddress>();
            
            // An exception ends the whole scan, but addresses gathered before it are still
            // returned.
            try
            {
                NetworkInterface[] netIntfArray = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface netIntf in netIntfArray)
                {
                    foreach (UnicastIPAddressInformation unicastAddr in netIntf.GetIPProperties().UnicastAddresses)
                    {
                        if (unicastAddr.Address.AddressFamily == AddressFamily.InterNetwork
                            && !IPAddress.IsLoopback(unicastAddr.Address))
                        {
                            ips.Add(unicastAddr.Address);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error getting IP-addresses");
            }

            return ips;

        }

        public static string GetHostName()
        {
            try
            {
                var host = Dns.GetHostName();
                return host;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error getting Host name");
                return null;
            }
        }

        public static bool IsLocalServer(string serverName)
        {
            var host = GetHostName();

            // The host name match ignores case, while the IP match below is ordinal and
            // case-sensitive.
            if (string.Compare(host, serverName, StringComparison.OrdinalIgnoreCase) == 0) return true;

            var ips = GetIPAddresses();

            foreach (var ip in ips)
            {
                if (string.Compare(ip.ToString(), serverName) == 0) return true;
            }

            if (string.Compare("(local)", serverName, StringComparison.OrdinalIgnoreCase) == 0) return true;

            return false;
        }

        public static bool PingRemoteServer(string server)
        {
            try
            {
                int timeout = 120;
                byte[] buffer = new byte[4];
                Ping pingSender = new Ping();
                // Waits at most 120 ms, with a 4-byte payload and a TTL of 30; a timeout gives a
                // non-success status and so returns false.
                PingReply reply = pingSender.Send(server, timeout, buffer, new PingOptions() { Ttl = 30 });

                if (reply.Status == IPStatus.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Ping error");
                return false;
            }
        }
    }

}
