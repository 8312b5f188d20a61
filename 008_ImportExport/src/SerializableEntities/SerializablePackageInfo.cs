/*
 * Header of an exchange package: ship name and number, package number, creation date and, for a
 * recovery package, the last export package number. Each is a plain property over its own field.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ImportExport.SerializableEntities
{
    public class SerializablePackageInfo
    {
        #region
        #region fields
        private string _ShipName;
        private string _ShipNumber;
        /// <summary>
        /// A plain int, so a package info that never had it set reads 0.
        /// </summary>
        private int _PackageNumber;
        /// <summary>
        /// Nullable; null when no creation date was set.
        /// </summary>
        private DateTime? _CreateDate;
        /// <summary>
        /// For a recovery package, as SerializablePackage.LastExportPackageNumber; 0 in packages
        /// written before it.
        /// </summary>
        private int _LastExportPackageNumber;
        
        #endregion

        #region Properties
        public string ShipName
        {
            get { return _ShipName; }
            set { _ShipName = value; }
        }

        public string ShipNumber
        {
            get { return _ShipNumber; }
            set { _ShipNumber = value; }
        }

        public int PackageNumber
        {
            get { return _PackageNumber; }
            set { _PackageNumber = value; }
        }

        public DateTime? CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; }
        }

        public int LastExportPackageNumber
        {
            get { return _LastExportPackageNumber; }
            set { _LastExportPackageNumber = value; }
        }
        

        #endregion
        #endregion
    }
}
