/*
 * Scans the import folder for package files, reads each file's package info, and works out for
 * each ship which packages follow on from its last import. GetPackagesForImport lists the folder,
 * keeps only this company's packages, groups them by IMO and passes each group to
 * CheckPackagesForShip, which orders the packages and flags gaps. HasPackagesForImport and
 * GetDownloadedPackageNumbers build on the same folder scan. A BackgroundWorker lets callers stop
 * the scan, which sets e.Cancel and returns null. The public methods log exceptions and return
 * null.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel;
using BaseApplicationClasses;
using BaseLib;
using DBServices.UsualEntity;
using ImportExport.Managers.ADE;
using static ImportExport.Services.ModuleSettings;
using ImportExport.SerializableEntities;
using ImportExport.UI;
using System;

namespace ImportExport.Managers.MultipleImportExport
{
    public class MultipleImportManager
    {
        /// <summary>
        /// Returns the numbers of package files whose IMO matches the given ship, or the current
        /// ship when none is given. It passes no worker, so the scan can't be cancelled, and it
        /// returns null if the folder can't be read.
        /// </summary>
        public static int[] GetDownloadedPackageNumbers(Ship ship = null)
        {
            try
            {
                var downloudedPackages = MultipleImportManager.GetPackagesInFolder(null, null);
                var imo = ship == null ? Shared.Module.CurrentShip.Number : ship.Number;
                downloudedPackages = downloudedPackages.Where(i => i.IMO == imo).ToList();
                return downloudedPackages.Select(i => i.PackageNumber).ToArray();
            }
            catch (System.Exception Ex)
            {
                AppManager.WriteLog(Ex, "Can't get packages in folder for import!");
                return null;
            }
        }

        private static List<UI_PackageForImport> GetPackagesInFolder(BackgroundWorker bg, DoWorkEventArgs e)
        {
            List<UI_PackageForImport> packages = new List<UI_PackageForImport>();

            string folderPath = UserSettings.CommonAppSettings.ImportFolderName;
            // The EndsWith filter keeps only names that end exactly with the import extension,
            // because a search pattern can also match longer extensions.
            List<string> files = Directory.GetFiles(folderPath, "*" + Module.IMPORT_EXTENTION).Where(str => str.EndsWith(Module.IMPORT_EXTENTION)).ToList();
            if (files == null || files.Count() == 0)
            {
                return packages;
            }

            foreach (var item in files)
            {
                if (bg != null)
                    if (bg.CancellationPending)
                    {
                        e.Cancel = true;
                        return null;
                    }

                // Files whose package info comes back null are skipped silently.
                var psInfo = PackageInfoManager.GetPackageInfo(item);
                if (psInfo != null)
                {
                    packages.Add(new UI_PackageForImport(psInfo, item));
                }
            }

            return packages;
        }

        /// <summary>
        /// True when at least one package is found, importable or not. Cancellation and errors give
        /// null, so they also give false.
        /// </summary>
        public static bool HasPackagesForImport(BackgroundWorker bg, DoWorkEventArgs e)
        {
            var packages = GetPackagesForImport(false, bg, e);

            return packages != null && packages.Count() > 0 ? true : false;
        }

        public static List<UI_PackageForImport> GetPackagesForImport(Boolean onlyImportable, BackgroundWorker bg, DoWorkEventArgs e)
        {
            try
            {
                List<UI_PackageForImport> allPackages = GetPackagesInFolder(bg, e);
                // An empty folder gives null here, not an empty list.
                if (allPackages.Count == 0)
                    return null;

                allPackages = PackageManager.GetPakagesOnlyForThisCompany<UI_PackageForImport>(allPackages);

                var packFromIMO = allPackages.GroupBy(i => i.IMO);
                List<UI_PackageForImport> allImportedPackages = new List<UI_PackageForImport>();


                foreach (var item in packFromIMO)
                {
                    // Unlike the folder scan, this loop reads bg without a null check, so callers
                    // must pass a worker.
                    if (bg.CancellationPending)
                    {
                        e.Cancel = true;
                        return null;
                    }

                    var packagesForShip = CheckPackagesForShip(item.Key, item.ToList(), onlyImportable);
                    if (packagesForShip != null)
                        allImportedPackages.AddRange(packagesForShip);
                }

                return allImportedPackages;
            }
            catch (System.Exception Ex)
            {
                AppManager.WriteLog(Ex, "Can't get packages for fast import!");
                return null;
            }
        }

        /// <summary>
        /// On shore the ship is looked up by IMO, an unknown IMO gives null, and the ship's id is
        /// stamped on each package. On a ship the last import is loaded without an id.
        /// </summary>
        private static List<UI_PackageForImport> CheckPackagesForShip(string imo, List<UI_PackageForImport> packages, Boolean onlyImportable)
        {
            ExportImportPackage package;

            if (!AppManager.CommonInfo.Module_IsShip)
            {
                var dbShip = Ship.GetShipByIMO(imo);
                if (dbShip == null)
                    return null;

                packages.ForEach(i => i.IdShip = dbShip.Id);
                package = ExportImportPackage.LoadLastImportInfo(dbShip.Id);
            }
            else
                package = ExportImportPackage.LoadLastImportInfo(null);

            int lastImportPackageNumber;

            if (package == null)
                lastImportPackageNumber = 0;
            else
            {
                // A last package that was not fully loaded counts as not imported, so it is
                // offered again. For example, last number 7 with WasNotFullLoaded gives 6, which
                // lets package 7 through.
                lastImportPackageNumber = package.WasNotFullLoaded.Value ? package.Number - 1 : package.Number;
            }

            packages = packages.Where(i => i.PackageNumber > lastImportPackageNumber).OrderBy(i => i.PackageNumber).ToList();
            List<UI_PackageForImport> importedPackages = new List<UI_PackageForImport>();

            int importedPackageNumber = lastImportPackageNumber;
            List<int> lostedPackages = new List<int>();
            foreach (var item in packages)
            {
                // A number that doesn't follow the previous one means packages are missing. With
                // last import 6 and packages 7, 9 and 10, package 7 passes. At 9, number 8 is
                // recorded as missing, so 9 and 10 both get CanImport false and list 8 as needed.
                // With onlyImportable the loop stops at 9 and returns only 7.
                if (importedPackageNumber + 1 != item.PackageNumber)
                {
                    if (onlyImportable)
                        break;
                    else
                        for (int i = importedPackageNumber + 1; i < item.PackageNumber; i++)
                            lostedPackages.Add(i);
                }

                if (lostedPackages.Count > 0)
                    item.CanImport = false;
                lostedPackages.ForEach(i => item.NeededPackagesForImport.Add(i));

                importedPackages.Add(item);
                // The next gap is measured from this package's number, even when it can't be
                // imported.
                importedPackageNumber = item.PackageNumber;
            }

            return importedPackages;
        }
    }
}
