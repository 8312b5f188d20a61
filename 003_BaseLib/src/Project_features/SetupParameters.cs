/*
 * Stores the setup language id as XML in a per-module, per-version folder under a given base
 * folder, and reads it back. Saving creates that folder first; loading returns null when the file
 * is missing or unreadable, logging only read failures. A separate loader reads the same file name
 * straight from the current app's common folder instead of a versioned subfolder.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using BaseLib.Project_features;
using BaseLib.Project_features.ProgramUpdates;

namespace BaseLib.Project_features
{
    [Serializable]
    public class SetupParameters
    {
        public int SetupLanguageID { get; set; }

        public SetupParameters()
        {}
    }

    public static class SetupParametersManager
    {
        public const string SETUP_PARAMETERS_FILE_NAME = "setup_params";
        /// <summary>
        /// Folder name is the module text, a space unless the module is None, then "v" and the
        /// version: module text "Mod" with version "1.2" gives folder "Mod v1.2" under the base.
        /// </summary>
        public static string GetSetupParametersFileFolderPath(string commonAppDataWithProjectNameFolderPath,CommonProgrammInfo.TypeModule module,string version)
        {
            var space = module == CommonProgrammInfo.TypeModule.None?"":" ";
            return Path.Combine(commonAppDataWithProjectNameFolderPath, String.Format("{0}{1}v{2}",CommonProgrammInfo.GetTypeModuleToString(module),space,version));
        }
        public static string GetSetupParametersFilePath(string commonAppDataWithProjectNameFolderPath,CommonProgrammInfo.TypeModule module, string version)
        {
            return Path.Combine(GetSetupParametersFileFolderPath(commonAppDataWithProjectNameFolderPath, module, version),SETUP_PARAMETERS_FILE_NAME);
        }
        public static bool SaveSetupParameters(SetupParameters setupParams, string commonAppDataWithProjectNameFolderPath, CommonProgrammInfo.TypeModule module, string version)
        {
            string fileFolderPath = GetSetupParametersFileFolderPath(commonAppDataWithProjectNameFolderPath, module,version);
            // Stops before writing if the folder cannot be created.
            if(!FileManager.CreatePublicFolder(fileFolderPath))
                return false;
            string filePath = Path.Combine(fileFolderPath,SETUP_PARAMETERS_FILE_NAME);
            TextWriter textWriter = null;
            try
            {
                var serializer = new XmlSerializer(typeof(SetupParameters));
                // false means overwrite: an existing file is replaced, not appended to.
                textWriter = new StreamWriter(filePath, false);
                serializer.Serialize(textWriter, setupParams);
                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, string.Format("Setup parameters saving in file \"{0}\" failed!", filePath));
                return false;
            }
            finally
            {
                // Closing the writer flushes its buffer; without it the file could end up empty or
                // cut off.
                if (textWriter != null)
                    textWriter.Close();
            }
        }

        public static SetupParameters LoadSetupParameters(string commonAppDataWithProjectNameFolderPath, CommonProgrammInfo.TypeModule module, string version)
        {
            string filePath = GetSetupParametersFilePath(commonAppDataWithProjectNameFolderPath, module,version);
            return LoadSetupParameters(filePath);
        }

        public static SetupParameters LoadSetupParametersForCurrentApp()
        {
            // No module or version subfolder here: the path is the common app folder plus the
            // fixed file name.
            string filePath = Path.Combine(AppManager.CommonAppDir, SETUP_PARAMETERS_FILE_NAME);
            return LoadSetupParameters(filePath);
        }

        private static SetupParameters LoadSetupParameters(string path)
        {
            // A missing file is a normal case, returning null without a log entry.
            if (!File.Exists(path))
                return null;

            FileStream stream = null;
            try
            {
                stream = File.OpenRead(path);
                XmlSerializer serializer = new XmlSerializer(typeof(SetupParameters));
                SetupParameters res = (SetupParameters)serializer.Deserialize(stream);
                return res;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Can't deserialize SetupParameters!");
                return null;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }
    }
}
