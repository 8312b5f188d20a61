namespace BaseApplicationClasses.Helpers.Lexcises
{
    using System;
    using System.IO;

    using BaseLib;

    /// <summary>
    /// Класс для контроля за загрузкой лицензии.
    /// </summary>
    public static class LexciseLoadManager
    {
        /// <summary>
        /// Extension of licence archives searched by LoadLexcise(installId, dir).
        /// </summary>
        public static readonly string LEXCISE_ARCHIVE_FILE_EXTENSION = "lic";
        private static readonly string LEXCISE_DIR = "Lic";

        /// <summary>
        /// Licence directory sits under the version-independent common directory, so a licence
        /// survives program upgrades.
        /// </summary>
        public static string PathToLexciseDir
        {
            get
            {
                var commonPath = AppManager.CommonAppDirWithoutVersion;
                return Path.Combine(commonPath, LEXCISE_DIR);
            }
        }

        /// <summary>
        /// Загружает лицензию из архива.
        /// </summary>
        /// <param name="path">Путь к архиву с лицензией.</param>
        /// <returns>Пришла ли по указанному пути лицензия.</returns>
        public static bool LoadLexcise(string path)
        {
            try
            {
                // Unpacks every archive entry into the licence directory; any failure returns
                // false.
                ZipManager.UnpackToDir(path, PathToLexciseDir);
                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Can't save User lexcise!");
                return false;
            }
        }

        /// <summary>
        /// Ищет соответсвтующий лицензиии файл и загружает его.
        /// </summary>
        /// <param name="installId">ID установки программы.</param>
        /// <param name="pathToDirectory">Путь к директории с файлами лицензий.</param>
        /// <returns>Загрузилась ли лицензия.</returns>
        public static bool LoadLexcise(int installId, string pathToDirectory)
        {
            try
            {
                // Directory.GetFiles already returns full paths, so the Path.Combine below leaves
                // them unchanged.
                var files = Directory.GetFiles(pathToDirectory, "*." + LEXCISE_ARCHIVE_FILE_EXTENSION);
                foreach (var fileName in files)
                {
                    var filePath = Path.Combine(pathToDirectory, fileName);
                    var lexcise = LexciseManager.DeserializeFromArchive(filePath);
                    // The first archive whose installation id matches is installed; later matches
                    // are ignored, and unreadable archives are skipped.
                    if (lexcise != null && lexcise.PublicData.InstallationId == installId)
                        return LoadLexcise(filePath);
                }
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Can't find lexcise!");
            }
            return false;
        }

        public static bool CopyLexcise()
        {
            // Derives a sibling licence directory by replacing the name in the path, then copies
            // the licence and, only if that succeeds, the signature.
            var dir = PathToLexciseDir.Replace("MARINOS", "Planned Maintenance System");
            return LexciseManager.Copy(dir) && SignatureManager.Copy(dir);
        }
    }
}
