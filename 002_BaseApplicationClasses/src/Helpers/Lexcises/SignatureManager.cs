/*
 * Reads and copies the Signature file, which sits beside License in the license directory.
 * GetSignature deserializes it as XML into a Signature, GetSignatureBytes returns that object's
 * Content, and Copy brings the file in from another directory. A missing or unreadable file gives
 * null or false.
 */
namespace BaseApplicationClasses.Helpers.Lexcises
{
    using System;
    using System.IO;

    using BaseLib;
    using BaseLib.Project_features.Lexcises;

    /// <summary>
    /// Класс для работы с подписью лицензии.
    /// </summary>
    public class SignatureManager
    {
        private static readonly string SIGNATURE_FILE_NAME = "Signature";

        static string SignatureFilePath
        {
            get { return Path.Combine(LexciseLoadManager.PathToLexciseDir, SIGNATURE_FILE_NAME); }
        }
       
        /// <summary>
        /// Проверяет есть ли подпись.
        /// </summary>
        /// <returns></returns>
        public static bool HasSignature()
        {
            var path = SignatureFilePath;
            // Only existence is checked, so a present but malformed file still counts as a
            // signature.
            var fileExist = File.Exists(path);
            if (!fileExist)
                AppManager.WriteLog("No signature!");
            return fileExist;
        }


        /// <summary>
        /// Выдает байты с содержимым подписи.
        /// </summary>
        public static byte[] GetSignatureBytes()
        {
            var signature = GetSignature();
            // The bytes are the deserialized Content member, not the raw file. Null comes from a
            // missing or unreadable file.
            return signature == null ? null : signature.Content;
        }

        /// <summary>
        /// Выдает подпись.
        /// </summary>
        public static Signature GetSignature()
        {
            var path = SignatureFilePath;
            // A missing file returns null without a log entry, unlike HasSignature.
            if (!File.Exists(path))
                return null;
            FileStream stream = null;
            try
            {
                stream = File.OpenRead(path);
                var deserializer = new System.Xml.Serialization.XmlSerializer(typeof(Signature));
                var res = (Signature)deserializer.Deserialize(stream);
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

        public static bool Copy(string copyFromPath)
        {
            try
            {
                var fromPath = Path.Combine(copyFromPath, SIGNATURE_FILE_NAME);
                // Unlike LexciseManager.Copy, a missing source returns false without a log entry.
                if (!File.Exists(fromPath))
                    return false;
                // Called without the overwrite flag, so an existing Signature at the destination
                // throws, and the catch turns that into false.
                File.Copy(fromPath, SignatureFilePath);
                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Can't copy signature!");
                return false;
            }
        }
    }
}
