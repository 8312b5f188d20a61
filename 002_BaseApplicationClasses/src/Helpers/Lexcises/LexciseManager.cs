/*
 * Reads and copies the license file, named License, in the license directory that
 * LexciseLoadManager provides. GetLexcise and GetLicenseBytes read the installed file.
 * DeserializeFromArchive reads the entry of the same name from a license archive into memory, and
 * LexciseLoadManager uses it to match an archive to an installation id before unpacking it. Both
 * deserializers run XmlSerializer for the Lexcise type and return null after logging any failure.
 */
namespace BaseApplicationClasses.Helpers.Lexcises
{
    using System;
    using System.IO;

    using BaseLib;
    using BaseLib.Project_features.Lexcises;

    /// <summary>
    /// Класс для работы с лицензией.
    /// </summary>
    public class LexciseManager
    {
        /// <summary>
        /// Used both as the file name on disk and as the entry name inside an archive, so the two
        /// must stay the same.
        /// </summary>
        private static readonly string LEXCISE_FILE_NAME = "License";

        static string LexciseFilePath
        {
            get { return Path.Combine(LexciseLoadManager.PathToLexciseDir, LEXCISE_FILE_NAME); }
        }

        /// <summary>
        /// Проверяет есть ли лицензия.
        /// </summary>
        /// <returns></returns>
        public static bool HasLicense()
        {
            var path = LexciseFilePath;
            // Only existence is checked; a file that is present but fails to deserialize still
            // counts as a license here.
            var fileExist = File.Exists(path);
            if (!fileExist)
                AppManager.WriteLog("No License!");
            return fileExist;
        }

        /// <summary>
        /// Выдает байты с содержимым лицензии.
        /// </summary>
        public static byte[] GetLicenseBytes()
        {
            var path = LexciseFilePath;
            // A missing file gives null without a log entry, unlike HasLicense. A read error is
            // logged and also gives null.
            if (!File.Exists(path))
                return null;
            try
            {
                return File.ReadAllBytes(path);
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Can't read License bytes!");
                return null;
            }
        }

        /// <summary>
        /// Выдает лицензию.
        /// </summary>
        public static Lexcise GetLexcise()
        {
            var path = LexciseFilePath;
            // Null means either no file or a file that could not be deserialized; callers can't
            // tell these apart.
            return !File.Exists(path) ? null : Deserialize(path);
        }

        private static Lexcise Deserialize(string path)
        {
            // Declared outside the try so that finally can close it whether deserialization
            // succeeded or threw. It stays null if OpenRead itself failed.
            FileStream stream = null;
            try
            {
                stream = File.OpenRead(path);
                var deserializer = new System.Xml.Serialization.XmlSerializer(typeof(Lexcise));
                var res = (Lexcise)deserializer.Deserialize(stream);
                return res;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Can't deserialized!");
                return null;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }

        internal static Lexcise DeserializeFromArchive(string pathToArchive)
        {
            MemoryStream stream = null;
            try
            {
                // The entry is read into a MemoryStream and deserialized from there, so the
                // archive is not unpacked to disk.
                stream = ZipManager.GetFileFromArchive(pathToArchive, LEXCISE_FILE_NAME, true);
                var deserializer = new System.Xml.Serialization.XmlSerializer(typeof(Lexcise));
                var res = (Lexcise)deserializer.Deserialize(stream);
                return res;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Can't deserialized from archive!");
                return null;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }

        public static bool Copy(string copyFromPath)
        {
            try
            {
                var fromPath = Path.Combine(copyFromPath, LEXCISE_FILE_NAME);
                if (!File.Exists(fromPath))
                {
                    AppManager.WriteLog(string.Format("Lexcise not found '{0}'!", fromPath));
                    return false;
                }
                AppManager.WriteLog(string.Format("Copy lexcise from '{0}' to '{1}'!", fromPath, LexciseFilePath));
                // File.Copy is called without the overwrite flag, so an existing License at the
                // destination makes it throw. That is logged below and gives false, just as a
                // missing source does above.
                File.Copy(fromPath, LexciseFilePath);
                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Can't copy lexcise!");
                return false;
            }
        }
    }
}
