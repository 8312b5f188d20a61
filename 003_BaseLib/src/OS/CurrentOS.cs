/*
 * Builds an OperatingSystem description by copying every property of each Win32_OperatingSystem
 * WMI instance into name/value pairs. It then adds the runtime's version and bitness. Finally it
 * classifies the release into OSVersion by matching the major.minor version together with
 * substrings of the WMI caption. A WMI failure is logged, and the object is still built from
 * whatever pairs were collected.
 */
using System;
using System.Collections.Generic;
using System.Management;

namespace BaseLib.OS
{
    public static class CurrentOS
    {
        public static OperatingSystem GetCurrentOS()
        {
            List<Parameter> parameters = new List<Parameter>();
            // Queries the standard CIMV2 namespace for all operating-system instances.
            ManagementObjectSearcher search = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem");
            try
            {
                foreach (ManagementObject item in search.Get())
                {
                    foreach (PropertyData result in item.Properties)
                    {
                        parameters.Add(new Parameter(result.Name, result.Value));
                    }
                }
            }
            catch (Exception ex)
            {
                // Pairs added before the failure are kept and construction continues.
                AppManager.WriteLog(ex, "Getting OperatingSystem with WMI faild!");
            }
            OperatingSystem os = new OperatingSystem(parameters);
            // The version comes from the runtime rather than the WMI Version property, so
            // classification follows what Environment reports.
            os.VersionOS = Environment.OSVersion.Version;
            os.Is64BitOperatingSystem = Environment.Is64BitOperatingSystem;
            // Name is the WMI Caption, looked up from the collected pairs.
            os.OS = getOS(os.VersionOS, os.Name);
            return os;
        }

        private static OSVersion getOS(Version versionOS, string nameOS)
        {
            // Version 5.2 with an "XP" caption is taken as XP before the Server 2003 branch is
            // tried.
            if ((IsEqualMajorMinor(versionOS, new Version(5, 1)) || IsEqualMajorMinor(versionOS, new Version(5, 2))) && nameOS.Contains("XP"))
                return OSVersion.WXP;
            else if (IsEqualMajorMinor(versionOS, new Version(5, 2)) && nameOS.Contains("2003"))
                if (nameOS.Contains("R2"))
                    return OSVersion.WServer2003R2;
                else
                    return OSVersion.WServer2003;
            else
            {
                // Each version test has no else, so a version match whose caption fits neither
                // name falls through the later tests to Other. Within a version, substring order
                // decides: at 6.1 any caption containing "7" is W7 before "2008" is considered.
                if (IsEqualMajorMinor(versionOS, new Version(6, 0)))
                    if (nameOS.Contains("Vista"))
                        return OSVersion.WVista;
                    else if (nameOS.Contains("2008"))
                        return OSVersion.WServer2008;
                if (IsEqualMajorMinor(versionOS, new Version(6, 1)))
                    if (nameOS.Contains("7"))
                        return OSVersion.W7;
                    else if (nameOS.Contains("2008"))
                        return OSVersion.WServer2008R2;
                if (IsEqualMajorMinor(versionOS, new Version(6, 2)))
                    if (nameOS.Contains("8"))
                        return OSVersion.W8;
                    else if (nameOS.Contains("2012"))
                        return OSVersion.WServer2012;
                // The "8" test matches captions such as "8.1". Server 2012 R2 captions reach the
                // "2012" test instead.
                if (IsEqualMajorMinor(versionOS, new Version(6, 3)))
                    if (nameOS.Contains("8"))
                        return OSVersion.W8_1;
                    else if (nameOS.Contains("2012"))
                        return OSVersion.WServer2012R2;
                if (IsEqualMajorMinor(versionOS, new Version(10, 0)))
                    if (nameOS.Contains("10"))
                        return OSVersion.W10;

                return OSVersion.Other;
            }
        }

        /// <summary>
        /// Build and revision numbers are ignored, so only major.minor decides.
        /// </summary>
        private static bool IsEqualMajorMinor(Version version1, Version version2)
        {
            if (version1.Major == version2.Major && version1.Minor == version2.Minor)
                return true;

            return false;
        }
    }

    /// <summary>
    /// Other is the first member, so it is the default value.
    /// </summary>
    public enum OSVersion
    {
        Other,
        WXP, WServer2003,
        WServer2003R2, WVista,
        WServer2008, W7,
        WServer2008R2, W8,
        WServer2012, W8_1,
        WServer2012R2, W10
    }



}
