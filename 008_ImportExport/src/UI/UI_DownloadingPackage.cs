using System.Windows;

using BaseLib;

namespace ImportExport.UI
{
    /// <summary>
    /// Packag for downloading/loading
    /// </summary>
    public class UI_DownloadingPackage : I_UI_LoadingPackage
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
        /// Download packet file size
        /// </summary>
        public int Size { get; private set; }

        #region Constr

        /// <summary>
        /// Vessel joins name and IMO for display. Name "X" with imo "123" gives "X (123)". IMO is
        /// also kept on its own.
        /// </summary>
        public UI_DownloadingPackage( string name, string imo, int packageNumber, int size )
        {
            Vessel = string.Format( "{0} ({1})", name, imo );
            IMO = imo;
            PackageNumber = packageNumber;
            Size = size;
        }

        #endregion
    }
}
