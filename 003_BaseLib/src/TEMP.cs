using System.IO;
using System.Windows;

namespace BaseLib
{
    /// <summary>
    /// TMP. Представление временной директории
    /// </summary>
    public class TEMP
    {
        /// <summary>
        /// Директория с временных файлов в программе (User)
        /// </summary>
        public static readonly string TMP_DIR = System.Environment.GetEnvironmentVariable("TEMP", System.EnvironmentVariableTarget.User);

        /// <summary>
        /// Имя папки
        /// </summary>
        public string DirName { get; protected set; }

        /// <param name="directoryName">Имя присваиваемой директории (будет создано относительно TEMP)</param>
        /// <param name="IsRecreateIfExisted">Если такой каталог уже есть, то он будет переоздан</param>
        public TEMP(string directoryName, bool IsRecreateIfExisted)
        {
            // DirName holds the full path, not only the name passed in.
            DirName = CreateDirInTemp(directoryName, IsRecreateIfExisted);
        }

        /// <summary>
        /// Создание папки в директории для временных файлов(АППДАТА)
        /// Возвращает полный путь созднной папки
        /// </summary>
        /// <param name="tempDirectoryName">Имя папки, которая будет создана в директории Временных файлов %AppData%\Temp</param>
        /// <param name="IsRecreateIfExisted">Если такой каталог уже есть, то он будет переоздан</param>
        public static string CreateDirInTemp(string tempDirectoryName, bool IsRecreateIfExisted)
        {
            // TMP_DIR comes from the user-level TEMP variable, not the process environment, and is
            // read once when the type loads.
            string tmp = Path.Combine(TMP_DIR, tempDirectoryName);
            // Recreating deletes the folder with all its contents first. The name may hold a
            // relative subpath; CreateDirectory makes any missing parents.
            if (IsRecreateIfExisted && Directory.Exists(tmp)) Directory.Delete(tmp, true);
            if (!Directory.Exists(tmp)) Directory.CreateDirectory(tmp);

            return tmp;
        }

        /// <summary>
        /// Удаляет директорию со всем своим содержимым
        /// </summary>
        public bool Remove()
        {
            try
            {
                if (Directory.Exists(DirName))
                    Directory.Delete(DirName, true);
                // Also returns true when the folder is already gone.
                return true; 
            }
            catch (System.Exception exc)
            {
                AppManager.WriteLog(exc, string.Format("Error in deleting directory: {0}", DirName));
                return false;
            }
        }

        /// <summary>
        /// Создание нового файла во временной директории.
        /// </summary>
        /// <returns>Возвращает полный путь к созданному файлу</returns>
        public string CreateTmpFile(string FileName, byte[] fileData)
        {
            string tmpFlePath = Path.Combine(DirName, FileName);

            FileStream fs = null;
            try
            {
                // FileMode.Create overwrites an existing file of the same name.
                fs = new FileStream(tmpFlePath, FileMode.Create);
                BinaryWriter sw = new BinaryWriter(fs);
                fs.Write(fileData, 0, fileData.Length);
                return tmpFlePath;
            }
            finally
            {
                if (fs != null) fs.Close();
            }
        }

        /// <summary>
        /// Создание нового файла во временной директории.
        /// </summary>
        /// <returns>Возвращает полный путь к созданному файлу</returns>
        public static string CreateTmpFile(string FileName, byte[] fileData, string ContainerFolderName)
        {
            // false keeps an existing folder and the other files in it.
            TEMP TmpInfo = new TEMP(ContainerFolderName, false);
            return TmpInfo.CreateTmpFile(FileName, fileData);
        }
    }

    /// <summary>
    /// Директория с временными файлами: MarinerCore
    /// </summary>
    public class TEMP_MARINER : TEMP
    {
        public static readonly string PROG_DIR_NAME = "Mariner";

        public static readonly string TMP_PROG_DIR = Path.Combine(TMP_DIR, PROG_DIR_NAME);
        
        /// <param name="subDirectoryName">Имя присваиваемой поддиректории</param>
        /// <param name="IsRecreateIfExisted">Если поддиректория уже есть, то он будет переоздана</param>
        public TEMP_MARINER(string subDirectoryName, bool IsRecreateIfExisted) : base(Path.Combine(PROG_DIR_NAME , subDirectoryName), IsRecreateIfExisted) { }

        /// <summary>
        /// Создание нового файла во временной директории, при необходимости переименовывая его
        /// </summary>
        /// <returns>Возвращает полный путь к созданному файлу</returns>
        public static new string CreateTmpFile(string FileName, byte[] fileData, string ContainerFolderName)
        {
            // Reuses the container folder if it exists; files go to
            // %TEMP%\Mariner\<ContainerFolderName>. This hides the base method, so the name is
            // only cleaned when called through TEMP_MARINER.
            TEMP_MARINER TmpInfo = new TEMP_MARINER(ContainerFolderName, false);

            // Сначала проверяем наличие запрещенных символов в имени файла
            string invalidCharsToPattern = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            // Strips every invalid file-name and path character, including slashes and
            // backslashes, so the name cannot carry a subfolder path.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(string.Format("[{0}]", System.Text.RegularExpressions.Regex.Escape(invalidCharsToPattern)));
            FileName = r.Replace(FileName, "");

            // If only an extension is left, e.g. "???.txt" becoming ".txt", a random base name is
            // used and the extension is kept.
            if (string.IsNullOrWhiteSpace(Path.GetFileNameWithoutExtension(FileName)))
                FileName = string.Format("{0}{1}", Path.GetFileNameWithoutExtension(System.IO.Path.GetRandomFileName()), Path.GetExtension(FileName)); // на всякий случай

            return TmpInfo.CreateTmpFile(FileName, fileData);
        }
    }

}
