/*
 * Builds and reads update packages: a zip archive holding the XML-serialized UpdateInfo, a salted
 * hash of that XML, and the installer. CreatePackage stages the three entries in a temporary
 * folder and zips them; CheckHash, GetUpdateInfo and SaveMSIToDirectory read a package back,
 * fetching each entry by name. The salt comes from the package file name, so creation and checking
 * must use the same name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.IO;
using System.Xml.Serialization;

namespace BaseLib.Project_features.ProgramUpdates
{
    [Serializable]
    public class UpdateInfo
    {
        public int InstallationId { get; set; }
        public int ModuleId { get; set; }
        public string ProjectName { get; set; }
        public string Version { get; set; }

        public UpdateInfo()
        {
        }
    }

    public class UpdateInfoManager
    {
        static readonly string UpdateInfoName = "Info.data";
        static readonly string HashFileName = "hash.h";
        static readonly string MsiFileName = "setup.msi";
         
        /// <summary>
        /// Passes the info and hash entry names with the salt to ZipManager.CheckHash; renaming the
        /// archive changes the salt used.
        /// </summary>
        public static bool CheckHash(string path)
        {
            string salt = GetSalt(path);
            return ZipManager.CheckHash(path, UpdateInfoName, HashFileName, salt);
        }

        private static string GetSalt(string path)
        {
            // Only the file name counts, plus a fixed suffix: "C:\a\pkg.zip" and "D:\pkg.zip" get
            // the same salt.
            return Path.GetFileName(path) + "2018";
        }

        public static UpdateInfo GetUpdateInfo(string path)
        {
            // Null when the archive has no info entry; a stream that fails to deserialize also
            // yields null, with a log entry.
            MemoryStream ms = ZipManager.GetFileFromArchive(path, UpdateInfoName,searchByOnlyName:true);
            if (ms == null)
                return null;
            return DeserializeUpdateInfo(ms);
        }

        public static bool SaveMSIToDirectory(string updatesPath,string pathTosave)
        {
            try
            {
                MemoryStream msi = ZipManager.GetFileFromArchive(updatesPath, MsiFileName,searchByOnlyName:true);
                if (msi == null)
                {
                    AppManager.WriteLog(String.Format("Can't find msi file {0} at archive {1}!", MsiFileName, updatesPath));
                    return false;
                }
                // pathTosave is the full target file path, not a folder.
                FileManager.CreateFileFromStream(pathTosave, msi);
                return true;
            }
            catch(Exception ex)
            {
                AppManager.WriteLog(ex, "Can't get msi file from archive!");
                return false;
            }
        }

        public static string GetFileExtension(string programName,int module)
        {
            // Joins name and module number with no separator: ("Prog", 3) gives "Prog3".
            return String.Format("{0}{1}", programName, module);
        }

        public static bool CreatePackage(string pathToMSI,UpdateInfo info,string path)
        {
            // Randomly named staging folder, removed in finally whether or not packaging succeeds.
            var tm = new TEMP_MARINER(Path.Combine("UpdatesSolbenia", Path.GetRandomFileName()), true);
            MemoryStream infoStream = null;
            MemoryStream hashStream = null;

            try
            {
                infoStream = SerializeUpdateInfo(info);
                // The hash covers the serialized XML, salted with the target archive's file name,
                // matching what CheckHash later uses.
                hashStream = CodingManager.GetHashAsStream(infoStream, GetSalt(path));

                // Serialization leaves the stream at its end; rewinding makes the written file
                // hold the whole XML.
                infoStream.Position = 0;
                FileManager.CreateFileFromStream(Path.Combine(tm.DirName, UpdateInfoName), infoStream);
                FileManager.CreateFileFromStream(Path.Combine(tm.DirName, HashFileName), hashStream);
                // Exceptions here, such as a missing installer, reach the caller after the finally
                // cleanup.
                File.Copy(pathToMSI, Path.Combine(tm.DirName, MsiFileName));

                ZipManager.CreateArchiveFromDir(tm.DirName, path, false);
                return true;
            }
            finally
            {
                if(infoStream != null)
                    infoStream.Close();
                if (hashStream != null)
                    hashStream.Close();
                tm.Remove();
            }
        }

        private static MemoryStream SerializeUpdateInfo(UpdateInfo info)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(UpdateInfo));
            var ms = new MemoryStream();                
            // The returned stream is positioned at its end; callers must rewind before reading.
            serializer.Serialize(ms, info);
            return ms;
        }

        private static UpdateInfo DeserializeUpdateInfo(MemoryStream ms)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(UpdateInfo));
                UpdateInfo res = (UpdateInfo)serializer.Deserialize(ms);
                // The stream is closed on success and failure alike, so callers must not reuse it.
                ms.Close();
                return res;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Can't deserialize programm update info!");
                ms.Close();
                return null;
            }
        }
    }
}
