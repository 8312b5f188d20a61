/*
 * Builds a salted hardware fingerprint from three machine identifiers: the processor ID and the
 * first card entry's product and serial, both read through WMI, plus the operating system serial
 * from BaseLib. Each reader falls back to the shared noInformation text when its value comes out
 * empty, and the two WMI readers log any exception and use the same fallback. A missing component
 * therefore still adds a fixed marker rather than vanishing. GetHardwareId joins the three parts
 * and hashes them with the caller's salt through CodingManager.GetHash.
 */
using System;
using System.Management;

using BaseLib;
using BaseLib.OS;

namespace BaseApplicationClasses.Helpers
{
    public static class HardwareManager
    {
        #region types

        #endregion

        #region fields and properties

        /// <summary>
        /// Fallback text returned by each reader when its value is empty, so machines lacking the
        /// same component share this part of the fingerprint.
        /// </summary>
        public static readonly String noInformation = "NO INFORMATION";

        #endregion

        #region methods

        public static String GetHardwareId(String salt)
        {
            String cpuId = GetCPUID();
            String moboId = GetMotherboardID();
            String osId = GetOSID();

            // Parts are joined with no separator, so the CPU, board, OS order is part of the
            // identity and changing it changes every resulting hash.
            var info = cpuId + moboId + osId;
            return CodingManager.GetHash(info, salt);
        }

        public static String GetCPUID()
        {
            String cpuID = "";
            try
            {
                ManagementObjectSearcher cpuSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Processor");
                foreach (ManagementObject cpuO in cpuSearcher.Get())
                {
                    // Assigns only while still empty, so the result is the first processor with a
                    // non-empty ID; later instances are enumerated but ignored.
                    if (String.IsNullOrEmpty(cpuID)) //Get only first one
                        cpuID = cpuO["ProcessorId"].ToString();
                }
            }
            catch (Exception e) { AppManager.WriteLog(e, "Can't get cpu!"); }

            return String.IsNullOrEmpty(cpuID) ? noInformation : cpuID;
        }

        /// <summary>
        /// https://msdn.microsoft.com/en-us/library/aa394344(v=vs.85).aspx
        /// /// </summary>
        /// <returns></returns>
        public static String GetMotherboardID()
        {
            String mbInfo = "";
            try
            {
                ManagementObjectSearcher baseBoardSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM CIM_Card");
                foreach (ManagementObject baseBoardO in baseBoardSearcher.Get())
                {
                    if (String.IsNullOrEmpty(mbInfo)) //Get only first one
                    {
                        String serialNumber = baseBoardO["SerialNumber"].ToString();
                        String name = baseBoardO["Product"].ToString();

                        // With both values empty the separator is null, Format yields an empty
                        // string and the fallback below applies; with both present the result
                        // reads like "Board 1234".
                        String space = (String.IsNullOrEmpty(serialNumber) && String.IsNullOrEmpty(name)) ? null : " ";
                        mbInfo = String.Format("{0}{1}{2}", name, space, serialNumber);
                    }
                }
            }
            catch (Exception e) { AppManager.WriteLog(e, "Can't get motherboard!"); }

            return String.IsNullOrEmpty(mbInfo) ? noInformation : mbInfo;
        }

        public static String GetOSID()
        {
            BaseLib.OS.OperatingSystem os = CurrentOS.GetCurrentOS();
            String osSerialNumber = os.GetSerialNumber();

            return String.IsNullOrEmpty(osSerialNumber) ? noInformation : osSerialNumber;
        }

        #endregion
    }
}
