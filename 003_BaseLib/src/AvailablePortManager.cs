/*
 * Finds free TCP ports by checking candidate ports against the ports of the machine's active TCP
 * listeners, which UsedPorts reads fresh on every call. IsPortAvailable checks one port and
 * GetFirstFreePort scans upward from a start port. If reading the listeners throws, both log the
 * error and return a failure value: false or 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace BaseLib
{
    public static class AvailablePortManager
    {
        public static Int32 MinPortRange
        {
            get { return 80; }
        }

        public static Int32 MaxPortRange
        {
            get { return 65535; }
        }

        internal static int GetPortForUpdateService()
        {
            // Scans upward from 50159; a result of 0 means either no free port was found or the
            // lookup failed.
            return GetFirstFreePort(50159);
        }

        //Check if port is free
        public static Boolean IsPortAvailable(Int32 port)
        {
            try
            {
                var ports = UsedPorts();
                if (ports == null || ports.Count == 0) return true;

                return !ports.Contains(port);
            }
            catch (Exception ex)
            {
                BaseLib.AppManager.WriteLog(ex, "Can't check if port is free!");
                return false;
            }
        }

        public static Int32 GetFirstFreePort(Int32 portStartIndex)
        {
            try
            {
                var portMaxIndex = MaxPortRange;
                var ports = UsedPorts();
                var port = 0;

                // With no listeners at all, the start port is returned as is, without the upper
                // bound the loop applies.
                if (ports == null || ports.Count == 0) return portStartIndex;

                // The bound is exclusive, so 65535 is never returned; if every port from the start
                // up to 65534 is listened on, port stays 0.
                for (var i = portStartIndex; i < portMaxIndex; i++)
                {
                    if (!ports.Contains(i))
                    {
                        port = i;
                        break;
                    }
                }

                return port;
            }
            catch (Exception ex)
            {
                BaseLib.AppManager.WriteLog(ex, "Can't get free port!");
                return 0;
            }
        }

        private static List<int> UsedPorts()
        {
            var properties = IPGlobalProperties.GetIPGlobalProperties();
            // Only TCP listeners count, so UDP sockets and outgoing connections do not make a port
            // used.
            var connects = properties.GetActiveTcpListeners();

            var ports = connects.Select(p => p.Port).ToList();

            return ports;
        }
    }
}
