/*
 * Builds an export package as a temporary zip, and subclasses supply the package number and
 * version info. SaveExportDataInTempArchive can export files, then serializes the package info and
 * the package. It writes the packet, its hash, the info and the version into a randomly named
 * working directory, zips that directory into the export directory and removes the working
 * directory. MoveArchive is called afterwards to put that zip at its final path.
 */
using System;
using System.IO;
using BaseLib;
using DBServices.EI.Export;
using ImportExport.SerializableEntities;
using ImportExport.SerializableEntities.Main;

namespace ImportExport.Managers.Export.PackageSaver
{
    public abstract class PackageSaver
    {
        #region Protected fields

        protected string ExportDir = "PMS\\export";

        #endregion

        #region Protected methods

        /// <summary>
        /// Deletes any existing file at the destination first so File.Move does not fail on it.
        /// Then it removes the directory that held the temporary archive; failures there are
        /// ignored, so a completed move is never reported as an error.
        /// </summary>
        protected void MoveArchive(string path, string tempArchiveName)
        {
            if (File.Exists(path)) File.Delete(path);

            File.Move(tempArchiveName, path);

            try
            {
                Directory.Delete(Path.GetDirectoryName(tempArchiveName), true);
            }
            catch { }
        }

        /// <summary>
        /// Returns the temporary zip path, or null if serialization or writing fails. The working
        /// directory is removed in every case by the finally block.
        /// </summary>
        protected string SaveExportDataInTempArchive(ExportManager dbExortManager, SerializablePackage package, bool exportFiles)
        {
            // A random suffix keeps concurrent or repeated exports of the same package number from
            // sharing a working directory.
            var exportPack = $"{ExportDir}\\{GetPackageNumber()}-{Path.GetRandomFileName()}";
            var temp = new TEMP_MARINER(ExportDir, false);
            var adder = new TEMP_MARINER(exportPack, true);
            var fileAdder = new TEMP_MARINER($"{exportPack}\\{Module.PACKET_FILES_DIR_NAME}", true);
            string linksArchiveName = null;
            try
            {
                // Exported files go into their own subdirectory inside the working directory, so
                // they end up in the same zip.
                if (exportFiles)
                {
                    FileDataExporter.ExportFiles(dbExortManager, package, fileAdder);
                }

                var packageInfoStream = PackageInfoManager.GetSerializedPackageInfo(package);
                if (packageInfoStream == null)
                {
                    AppManager.WriteLog("Can't serialize package info!");
                    return null;
                }

                var packageStream = PackageSerializationManager.Serialize(package);
                if (packageStream == null)
                {
                    AppManager.WriteLog("Can't serialize package!");
                    return null;
                }

                var succeeded = SaveToDirectory(packageStream, packageInfoStream, adder.DirName);
                if (succeeded)
                {
                    // Stays null unless the directory was written successfully, so callers can
                    // test the result for null.
                    linksArchiveName = $"{temp.DirName}\\archive{GetPackageNumber()}.zip";
                    ZipManager.CreateArchiveFromDir(adder.DirName, linksArchiveName, false);
                }
            }
            finally
            {
                adder.Remove();
            }
            return linksArchiveName;
        }

        protected abstract int GetPackageNumber();

        #endregion

        #region Private methods

        /// <summary>
        /// Closes all four streams on exit, including the two passed in by the caller, so those
        /// must not be reused afterwards. A false result can leave partial files, which the
        /// caller's cleanup removes.
        /// </summary>
        private bool SaveToDirectory(MemoryStream packetSteam, MemoryStream packetInfoSteam, string dirPathToSave)
        {
            MemoryStream packetHashSteam = null;
            MemoryStream versionStream = null;
            try
            {
                packetHashSteam = CodingManager.GetHashAsStream(packetSteam, AppManager.CommonInfo.CompanyName);
                // Rewinds after hashing so the packet file gets the full stream contents wherever
                // hashing left the position.
                packetSteam.Position = 0;
                string packetFileName = $"{dirPathToSave}\\{Module.PACKET_FILE_NAME}";
                FileManager.CreateFileFromStream(packetFileName, packetSteam);

                string packetHashFileName = $"{dirPathToSave}\\{Module.PACKET_HASH_FILE_NAME}";
                FileManager.CreateFileFromStream(packetHashFileName, packetHashSteam);

                string packetInfoFileName = $"{dirPathToSave}\\{Module.PACKET_INFO_FILE_NAME}";
                FileManager.CreateFileFromStream(packetInfoFileName, packetInfoSteam);

                string versionFilePath = $"{dirPathToSave}\\{Module.VERSION_INFO_FILE_NAME}";
                versionStream = VersionInfoManager.GetSerializedVersion(GetSerializableVersion());
                if (versionStream == null)
                {
                    AppManager.WriteLog("Can't serialize version!");
                    return false;
                }

                // Rewinds before writing so the whole serialized version is copied to the file.
                versionStream.Position = 0;
                FileManager.CreateFileFromStream(versionFilePath, versionStream);
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Could not write serialization entity and its hash!");
                return false;
            }
            finally
            {
                if (packetSteam != null)
                    packetSteam.Close();
                if (packetInfoSteam != null)
                    packetInfoSteam.Close();
                if (packetHashSteam != null)
                    packetHashSteam.Close();
                if (versionStream != null)
                    versionStream.Close();
            }
            return true;
        }

        protected abstract SerializableVersionInfo GetSerializableVersion();

        #endregion
    }
}
