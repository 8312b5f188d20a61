using System;

namespace ImportExport.UI
{
    /// <summary>
    /// Package file waiting for upload to the exchange server
    /// </summary>
    public class UI_UploadingPackage : I_UI_LoadingPackage, I_UI_Package
    {
        /// <summary>
        /// Vessel name
        /// </summary>
        public string Vessel { get; private set; }

        /// <summary>
        /// IMO number of vessel
        /// </summary>
        public string IMO { get; private set; }

        /// <summary>
        /// Package number
        /// </summary>
        public int PackageNumber { get; private set; }

        /// <summary>
        /// Package file size
        /// </summary>
        public int Size { get; private set; }

        /// <summary>
        /// Full path of the package file
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// Name of the package file, as the server keeps it
        /// </summary>
        public string FileName { get { return System.IO.Path.GetFileName(Path); } }

        /// <summary>
        /// DateTime.MinValue while the package info gave no date
        /// </summary>
        public DateTime CreateDate { get; private set; }

        /// <summary>
        /// True for a file from a folder the user chose: it stays there after the upload, while a
        /// file of the upload folder is deleted.
        /// </summary>
        public bool FromUserSelectedFolder { get; private set; }

        #region Constr

        /// <summary>
        /// Unlike UI_DownloadingPackage, Vessel is the name alone, since the server is sent it as
        /// the ship name.
        /// </summary>
        public UI_UploadingPackage(string name, string imo, int packageNumber, int size, string path, DateTime createDate, bool fromUserSelectedFolder)
        {
            Vessel = name;
            IMO = imo;
            PackageNumber = packageNumber;
            Size = size;
            Path = path;
            CreateDate = createDate;
            FromUserSelectedFolder = fromUserSelectedFolder;
        }

        #endregion

        public void SetDate(DateTime createDate)
        {
            CreateDate = createDate;
        }
    }
}
