/*
 * Applies admin size limits, in bytes, to lists of download or upload packages: a per-package
 * limit and a limit on the total. GetMaxSizes picks the pair of limits from the package type, and
 * a limit of zero or less means no limit. AllPackagesArePassed gives a yes or no for a whole list,
 * while GetPassedPackages splits a list into packages that fit and packages that do not.
 */
using System.Collections.Generic;
using System.Linq;
using static ImportExport.Services.ADESettings;
using ImportExport.UI;

namespace ImportExport.Managers.ADE
{
    public static class PackageSizeManager
    {
        /// <summary>
        /// True for a null or empty list. False if any package exceeds the per-package limit or the
        /// sum exceeds the total limit; for example, limits 100 and 250 with sizes 90, 90, 90 pass
        /// individually but sum to 270, so the result is false.
        /// </summary>
        public static bool AllPackagesArePassed<T>(List<T> packages)
            where T : I_UI_LoadingPackage
        {
            if (packages != null && packages.Count > 0)
            {
                var maxSizePackage = 0;
                var maxSizeAllPacakages = 0;
                GetMaxSizes<T>(ref maxSizePackage, ref maxSizeAllPacakages);

                if (maxSizePackage > 0)
                {
                    if (packages.Where(i => i.Size > maxSizePackage).Count() > 0) return false;
                }

                if (maxSizeAllPacakages > 0)
                {
                    int size = packages.Sum(i => i.Size);
                    return size <= maxSizeAllPacakages;
                }
            }

            return true;
        }

        /// <summary>
        /// Both returned lists are always non-null, and both are empty for null or empty input.
        /// </summary>
        public static List<T> GetPassedPackages<T>(List<T> packages, out List<T> notPassed)
            where T : I_UI_LoadingPackage
        {
            var result = new List<T>();
            notPassed = new List<T>();

            if (packages != null && packages.Count > 0)
            {
                var maxSizePackage = 0;
                var maxSizeAllPackages = 0;
                GetMaxSizes<T>(ref maxSizePackage, ref maxSizeAllPackages);

                var allPackagesSize = 0;
                bool lastMomentExit = false;
                // Smallest first, so as many packages as possible fit under the total. For
                // example, with no per-package limit, a total of 250 and sizes 200, 60, 40: 40 and
                // 60 pass (sum 100), and 200 brings the sum to 300, so it goes to notPassed.
                foreach (var package in packages.OrderBy(i => i.Size))
                {
                    if (lastMomentExit)
                    {
                        notPassed.Add(package);
                        continue;
                    }

                    // An oversized package goes to notPassed and is not added to the running
                    // total.
                    if (maxSizePackage > 0 && package.Size > maxSizePackage)
                    {
                        notPassed.Add(package);
                        continue;
                    }

                    allPackagesSize += package.Size;
                    if (maxSizeAllPackages > 0 && allPackagesSize > maxSizeAllPackages)
                    {
                        // Once the total is exceeded, this package and every later, larger one go
                        // to notPassed without further checks.
                        lastMomentExit = true;
                        notPassed.Add(package);
                    }
                    else result.Add(package);
                }
            }

            return result;
        }

        /// <summary>
        /// For any other type both values keep the caller's zeros, so no limits apply.
        /// </summary>
        private static void GetMaxSizes<T>(ref int maxSizePackage, ref int maxSizeAllPackages) where T : I_UI_LoadingPackage
        {
            if (typeof(T) == typeof(UI_DownloadingPackage))
            {
                maxSizePackage = AdminSettings.MaxSizeForImportPackage_InBytes;
                maxSizeAllPackages = AdminSettings.MaxSizeForAllImportPackage_InBytes;
            }
            if (typeof(T) == typeof(UI_UploadingPackage))
            {
                maxSizePackage = AdminSettings.MaxSizeForExportPackage_InBytes;
                maxSizeAllPackages = AdminSettings.MaxSizeForAllExportPackage_InBytes;
            }
        }
    }
}
