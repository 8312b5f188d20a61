/*
 * Talks to the ADE server through ADE_Functionality to list, upload and download import/export
 * packages, and to ping it. Each public call builds a client message marked with whether this
 * module is the company side, sends it, and turns the answer into UI rows, a file on disk or a
 * bool. Uploads resume: the server reports how many bytes it already holds, and the file is sent
 * from that offset in parts sized by user settings. Downloads fetch numbered parts in order and
 * append them to one file inside the target folder. Exceptions are logged and turned into null or
 * false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BaseLib;
using ImportExport.ADE_ServerProxy;
using static ImportExport.Services.ModuleSettings;
using ImportExport.UI;

namespace ImportExport.Managers.ADE
{
    public class ADEService
    {
        /// <summary>
        /// Returns one row per offered package, flattening each vessel's package list. For example,
        /// two vessels with 3 and 1 packages give 4 rows, each carrying its vessel's name and IMO.
        /// Any failure returns null, while nothing to download returns an empty list, so callers
        /// can tell the two apart.
        /// </summary>
        public static List<UI_DownloadingPackage> GetListForDownload()
        {
            try
            {
                var answer = ADE_Functionality.GetListForDownload(CreateClientMessage_ListForDownload());
                List<UI_DownloadingPackage> result = new List<UI_DownloadingPackage>();

                foreach (var downloadInfo in answer.DataForDownloads)
                {
                    foreach (var package in downloadInfo.Packages)
                    {
                        result.Add(new UI_DownloadingPackage(downloadInfo.Name, downloadInfo.IMO, package.PackageNumber, package.Size));
                    }                    
                }

                Logger.WriteLog(string.Format("ADE: Has {0} package(s) for download.", result.Count), false);
                return result;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Get list for download failed!");
                return null;
            }
        }
        
        /// <summary>
        /// The request carries the module side and, for each vessel, the last imported package
        /// number and the numbers already downloaded, as built by GetVesselPackagesInfoList.
        /// </summary>
        private static ClientMessage_ListForDownload CreateClientMessage_ListForDownload()
        {
            return new ClientMessage_ListForDownload
            {
                IsCompany = AppManager.CommonInfo.Module_IsCompany,
                VesselPackagesInfos = GetVesselPackagesInfoList()
            };
        }
        /// <summary>
        /// In a company module there is one entry per ship in ShipFactory.ShipList, or an empty
        /// array when that list is null. In a ship module there is a single entry for the current
        /// ship: null is passed as the ship to the import managers and Name is left unset.
        /// LastImportedPackageNumber is 0 when nothing has been imported yet.
        /// </summary>
        private static VesselPackagesInfo[] GetVesselPackagesInfoList()
        {
            var temp = new List<VesselPackagesInfo>();            
            if (AppManager.CommonInfo.Module_IsCompany)
            {
                var allShips = Shared.ShipFactory.ShipList;
                if (allShips != null)
                {
                    foreach (var ship in allShips)
                    {
                        var item = new VesselPackagesInfo();
                        item.IMO = ship.Number;
                        item.Name = ship.Name;
                        var lastPackage = ImportInfoManager.GetLastImportPackageByShip(ship);
                        item.LastImportedPackageNumber = lastPackage != null ? lastPackage.Number : 0;
                        item.DownloadedPackageNumbers = MultipleImportExport.MultipleImportManager.GetDownloadedPackageNumbers(ship);
                        temp.Add(item);
                    }
                }
            }
            else
            {
                var item = new VesselPackagesInfo();
                item.IMO = Shared.Module.CurrentShip.Number;                
                var lastPackage = ImportInfoManager.GetLastImportPackageByShip(null);
                item.LastImportedPackageNumber = lastPackage != null ? lastPackage.Number : 0;                
                item.DownloadedPackageNumbers = MultipleImportExport.MultipleImportManager.GetDownloadedPackageNumbers(null);
                temp.Add(item);
            }
            return temp.ToArray();            
        }

        /// <summary>
        /// Returns true at once when CheckIfPackageIsUploaded says so. Otherwise it registers the
        /// package through UploadPackageInfo, checks the server's byte count against the file, then
        /// sends the remaining bytes in parts. A failed part ends the upload with false; the next
        /// call starts again from whatever count the server then reports.
        /// </summary>
        public static bool UploadPackage(string imo, string shipName, int packageNumber, string packageName, DateTime createDate, string filePath)
        {
            if (CheckIfPackageIsUploaded(imo, packageNumber)) return true;

            int sizeOfFile;
            var answer = UploadPackageInfo(imo, shipName, packageNumber, packageName, createDate, filePath, out sizeOfFile);
            if (answer == null)
            {
                return false;
            }
            if (answer.Id == null)
            {
                AppManager.WriteLog("UploadPackage failed: infoPackage is null!");
                return false;                
            }
            // Resuming needs the file to be at least as long as what the server already holds;
            // 1,000 bytes on disk against 1,500 on the server cannot continue.
            if (sizeOfFile < answer.CountOfUploadedBytes)
            {
                AppManager.WriteLog("UploadPackage failed: this is another package (its size is smaller)!");
                return false;
            }
            try
            {
                using (var fs = System.IO.File.Open(filePath, FileMode.Open))
                using (var br = new BinaryReader(fs))
                {
                    var countOfUploadedBytes = answer.CountOfUploadedBytes;
                    br.BaseStream.Position = countOfUploadedBytes;
                    // When the answer's IsAdded is false, user settings are refreshed first, so
                    // the part size read next comes from the refreshed values.
                    if (!answer.IsAdded) UserSettings.Update();
                    // The part size is converted from megabytes to bytes. A setting of 2 gives
                    // 2,097,152 bytes, so a 5,000,000-byte file starting at 0 is sent at offsets
                    // 0, 2,097,152 and 4,194,304, with the last part 805,696 bytes long.
                    var bufferSize = UserSettings.CommonAppSettings.SizeOfUploadedPart_Mb*1024*1024;
                    do
                    {
                        var data = new byte[bufferSize];
                        var length = br.Read(data, 0, bufferSize);
                        // Only the final part reads short; trimming the buffer stops unused
                        // trailing zero bytes from being sent with it.
                        if (length < bufferSize) data = data.Take(length).ToArray();
                        // Each part carries its starting offset and the package id; a false result
                        // ends the whole upload.
                        if (!UploadPackageData(answer.Id.Value, countOfUploadedBytes, data)) return false;
                        countOfUploadedBytes += length;
                    } while (fs.Position != fs.Length);

                    br.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "UploadPackage failed!");
                return false;
            }
        }
        /// <summary>
        /// Registers the package and returns the server answer, which holds the package id and the
        /// byte count the server already has. The out size is set to 0 before the try, so it is
        /// assigned even when reading the file length or the call throws and null is returned.
        /// </summary>
        private static ServerAnswer_UploadPackageInfo UploadPackageInfo(string imo, string shipName, int packageNumber, string packageName, DateTime createDate, string filePath, out int sizeOfPackageAtDisk)
        {
            sizeOfPackageAtDisk = 0;
            try
            {
                sizeOfPackageAtDisk = (int)(new FileInfo(filePath).Length);
                var clientMessage = new ClientMessage_UploadedPackageInfo
                {
                    CreateDate = createDate,
                    CountOfBytes = sizeOfPackageAtDisk,
                    IMO = imo,
                    IsCompany = AppManager.CommonInfo.Module_IsCompany,
                    PackageName = packageName,
                    PackageNumber = packageNumber,
                    ShipName = shipName
                };
                return ADE_Functionality.UploadPackageInfo(clientMessage);
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "UploadPackageInfo failed!");
                return null;
            }
        }
        /// <summary>
        /// Sends one part with its offset and returns the server's result, or false after logging
        /// an exception.
        /// </summary>
        private static bool UploadPackageData(int packageInfoId, int countOfUploadedBytes, byte[] data)
        {
            try
            {
                var clientMessage = new ClientMessage_UploadedPackageData
                {
                    Data = data,
                    CountOfUploadedBytes = countOfUploadedBytes,
                    Id = packageInfoId
                };
                return ADE_Functionality.UploadPackageData(clientMessage);
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "UploadPackageData failed!");
                return false;
            }           
        }

        /// <summary>
        /// Sends all given packages in one request and returns the input items whose IMO and
        /// package number appear in the answer, in the answer's order. Answer entries with no
        /// matching input are skipped. A null answer or null answer list gives an empty list; an
        /// exception gives null.
        /// </summary>
        public static List<UI_UploadingPackage> CheckIfPackagesAreUploaded(List<UI_UploadingPackage> packages)
        {
            try
            {
                var result = new List<UI_UploadingPackage>();
                var clientMessage = new ClientMessage_AvailableForUploadPackages()
                {
                    IsCompany = AppManager.CommonInfo.Module_IsCompany,
                    Packages = packages.Select(i => new AvailableForUploadPackage {IMO = i.IMO, PackageNumber = i.PackageNumber}).ToArray()
                };
                var answer = ADE_Functionality.CheckIfPackagesAreUploaded(clientMessage);
                if (answer != null && answer.Packages != null)
                {
                    foreach (var item in answer.Packages)
                    {
                        var pac = packages.Where(i => i.IMO == item.IMO && i.PackageNumber == item.PackageNumber).FirstOrDefault();
                        if (pac != null) result.Add(pac);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "UploadPackageData failed!");
                return null;
            }
        }

        /// <summary>
        /// This is the single-package form of the same request. An empty package list in the answer
        /// gives true. A non-empty list, a null answer or any exception gives false, which lets
        /// UploadPackage go on to upload.
        /// </summary>
        public static bool CheckIfPackageIsUploaded(string imo, int packageNumber)
        {
            try
            {
                var ps = new List<AvailableForUploadPackage>();
                ps.Add(new AvailableForUploadPackage{IMO = imo, PackageNumber = packageNumber});
                var clientMessage = new ClientMessage_AvailableForUploadPackages()
                {
                    IsCompany = AppManager.CommonInfo.Module_IsCompany,
                    Packages = ps.ToArray()
                };
                var answer = ADE_Functionality.CheckIfPackagesAreUploaded(clientMessage);
                if (answer == null || answer.Packages == null)
                {
                    AppManager.WriteLog("Check if package is uploaded is failed: null answer!");
                    return false;
                }
                return answer.Packages.Count() == 0 ? true : false;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Check if package is uploaded is failed!");
                return false;
            }
        }

        /// <summary>
        /// Gets the package id, file name and part count, checks that the name stays inside folder,
        /// then fetches parts 1 to CountOfParts in order and appends each to the file.
        /// FileMode.Create replaces any existing file of that name. A null part stops the download
        /// with false.
        /// </summary>
        public static bool DownloadPackage(string imo, int packageNumber, string folder)
        {
            var answer = DownloadPackageInfo(imo, packageNumber);
            if (answer == null) return false;
            if (answer.PackageInfoId == null)
            {
                AppManager.WriteLog("DownloadPackage failed: infoPackage is null!");
                return false;
            }
            try
            {
                var dawnloadPath = Path.Combine(folder, answer.PackageName);
                // The file name comes from the server, so a name that resolves outside folder is
                // rejected before anything is written.
                if (!IsInsideFolder(folder, dawnloadPath))
                {
                    AppManager.WriteLog(string.Format("DownloadPackage failed: package name points outside the download folder ({0})!", answer.PackageName));
                    return false;
                }
                using (var fs = new FileStream(dawnloadPath, System.IO.FileMode.Create))
                using (var br = new BinaryWriter(fs))
                {                             
                    for (int i = 1; i <= answer.CountOfParts; i++)
                    {
                        var bytes = DownloadPackageData(answer.PackageInfoId.Value, i);
                        if (bytes == null)
                        {
                            AppManager.WriteLog("DownloadPackageData is null!");
                            return false;
                        }
                        br.Write(bytes);
                        bytes = null;
                    }
                    br.Close();
                }
                Logger.WriteLog(string.Format("Downloading is successfull ({0})!", dawnloadPath), false);
                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "UploadPackage failed!");
                return false;
            }
        }

        /// <summary>
        /// Returns true when path resolves to a location under folder. A trailing separator is
        /// added to the base first, so with folder C:\dl the path C:\dl2\a.zip is not counted as
        /// inside. A null or empty folder means the current directory, and the comparison ignores
        /// case.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            var baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString())) baseFull += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        private static ServerAnswer_DownloadedPackageInfo DownloadPackageInfo(string imo, int packageNumber)
        {
            try
            {
                var clientMessage = new ClientMessage_DownloadedPackageInfo
                {
                    IMO = imo,
                    IsCompany = AppManager.CommonInfo.Module_IsCompany,
                    PackageNumber = packageNumber
                };
                return ADE_Functionality.DownloadPackageInfo(clientMessage);
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, string.Format("DownloadingPackageInfo failed (imo {0}, packageNumber {1})!", imo, packageNumber));
                return null;
            }
        }
        /// <summary>
        /// Fetches one part by its 1-based number and returns null on exception, which
        /// DownloadPackage treats as a failed download.
        /// </summary>
        private static byte[] DownloadPackageData(int packageInfoId, int numberOfUploadingParts)
        {
            try
            {
                var clientMessage = new ClientMessage_DownloadedPackageData
                {
                    PackageInfoId = packageInfoId,
                    Number = numberOfUploadingParts
                };
                return ADE_Functionality.DownloadPackageData(clientMessage);
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, string.Format("DownloadingPackageData failed (packageInfoId {0}, numberOfUploadingParts {1})!", packageInfoId, numberOfUploadingParts));
                return null;
            }
        }
      
        
        /// <summary>
        /// Returns true only when the server answers exactly "Ok". Any other answer is logged with
        /// the server path, using ADE_Proxy.CurrentServerPath when no path was given. The exception
        /// log includes the login but not the password.
        /// </summary>
        public static bool Ping(string path = null, string userName = null, string password = null)   
        {
            try
            {
                var answer = ADE_Functionality.Ping(path, userName, password);
                if (answer == "Ok") return true;
                var currentPath = string.IsNullOrEmpty(path) ? ADE_Proxy.CurrentServerPath : path;
                AppManager.WriteLog(string.Format("Ping to ADE Server failed (Path={0}). Ping return: {1}!", currentPath, answer));
                return false;
            }
            catch (Exception ex)
            {
                var currentPath = string.IsNullOrEmpty(path) ? ADE_Proxy.CurrentServerPath : path;
                AppManager.WriteLog(ex, string.Format("Ping to ADE Server failed (Path={0}, login={1})!", currentPath, userName));
                return false;
            }
        }
    }
}
