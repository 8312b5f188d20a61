using DBServices;
using DBServices.PMS;
using FileSystemWorker;

namespace Shared
{
    /// <summary>
    /// Loads a file the user picks from disk into a file record of the maintenance module.
    /// </summary>
    public static class FileManager
    {
        /// <summary>
        /// Shows the open-file dialog (limited to one extension when both extension and type are
        /// given) and copies the picked file into the record: its data into the record's content,
        /// its size and extension, and its name when the record has none. The picked path, or null
        /// when nothing was picked or the file could not be read.
        /// </summary>
        public static string BrowserAndThenUploadSelectFile(PMS_IFileInfo file, string defaultFileExtension = null, string fileType = null)
        {
            return new FileUploader(new FileInfoForUpload(file)).ShowDialogAndUploadSelectFile(defaultFileExtension, fileType);
        }

        /// <summary>
        /// Shows the open-file dialog and copies the picked file into the library file (its data,
        /// size and extension, and its name when it has none). The picked path, or null.
        /// </summary>
        public static string BrowserAndThenUploadSelectFile(PMS_FileLibInfo file, string defaultFileExtension = null, string fileType = null)
        {
            return new FileUploader(new FileLibInfoForUpload(file)).ShowDialogAndUploadSelectFile(defaultFileExtension, fileType);
        }

        /// <summary>
        /// Copies the file at filePath into the library file (its data, size and extension, and its
        /// name when it has none); flag1C takes the uploader's silent path of the exchange with 1C.
        /// </summary>
        public static bool UploadFile(string filePath, PMS_FileLibInfo file, bool flag1C = false)
        {
            return new FileUploader(new FileLibInfoForUpload(file)).UploadFile(filePath, flag1C);
        }

        /// <summary>
        /// Opens a stored file (its data loaded from the base when it is not yet) as a read-only
        /// temporary copy.
        /// </summary>
        public static void OpenFile(DBServices.UsualEntity.IFile file)
        {
            new FileDownloader(new StoredFile(file)).OpenFile();
        }

        /// <summary>
        /// Saves a copy of a stored file where the user chooses.
        /// </summary>
        public static void DownloadFile(DBServices.UsualEntity.IFile file)
        {
            new FileDownloader(new StoredFile(file)).DownloadFile();
        }

        /// <summary>
        /// A stored file as the downloader reads it: its data are loaded on demand.
        /// </summary>
        private class StoredFile : IFile
        {
            private readonly DBServices.UsualEntity.IFile _file;

            public StoredFile(DBServices.UsualEntity.IFile file)
            {
                _file = file;
            }

            public string FileName { get { return _file.FileName; } set { _file.FileName = value; } }
            public int? FileSize { get { return _file.FileSize; } set { _file.FileSize = value; } }
            public string FileExtension { get { return _file.FileExtension; } set { _file.FileExtension = value; } }
            public byte[] FileDataBytes { get { return _file.FileData; } set { _file.FileData = value; } }
            public string FileFullName { get { return _file.FileFullName; } }
            public bool IsFileDateLoaded { get { return _file.IsFileDateLoaded; } }
            public void LoadFileData() { _file.LoadFileData(); }
        }

        /// <summary>
        /// A library file as the uploader fills it.
        /// </summary>
        private class FileLibInfoForUpload : IFile
        {
            private readonly PMS_FileLibInfo _file;

            public FileLibInfoForUpload(PMS_FileLibInfo file)
            {
                _file = file;
            }

            public string FileName { get { return _file.FileName; } set { _file.FileName = value; } }
            public int? FileSize { get { return _file.FileSize; } set { _file.FileSize = value; } }
            public string FileExtension { get { return _file.FileExtension; } set { _file.FileExtension = value; } }
            public byte[] FileDataBytes { get { return _file.FileData; } set { _file.FileData = value; } }
            public string FileFullName { get { return _file.FileFullName; } }
            public bool IsFileDateLoaded { get { return _file.IsFileDateLoaded; } }

            public void LoadFileData()
            {
                _file.LoadFileData();
            }
        }

        /// <summary>
        /// A file record as the uploader fills it; the data goes into the record's content.
        /// </summary>
        private class FileInfoForUpload : IFile
        {
            private readonly PMS_IFileInfo _file;

            public FileInfoForUpload(PMS_IFileInfo file)
            {
                _file = file;
            }

            public string FileName
            {
                get { return _file.FileName; }
                set { _file.FileName = value; }
            }

            public int? FileSize
            {
                get { return _file.FileSize; }
                set { _file.FileSize = value; }
            }

            public string FileExtension
            {
                get { return _file.FileExtension; }
                set { _file.FileExtension = value; }
            }

            public byte[] FileDataBytes
            {
                get { return _file.File.Data; }
                set { _file.File.Data = value; }
            }

            public string FileFullName
            {
                get { return _file.FileFullName; }
            }

            /// <summary>
            /// A record being uploaded holds its data in memory: there is nothing to load.
            /// </summary>
            public bool IsFileDateLoaded
            {
                get { return true; }
            }

            public void LoadFileData()
            {
            }
        }
    }
}
