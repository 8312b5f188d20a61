/*
 * Plain data holder that bundles one company-side export: the company name, export date, ship name
 * and IMO, plus separate lists of inner and outer company inspections. Each property reads and
 * writes its own backing field with no checks, so whatever code builds or reads the packet sets
 * all the values.
 */
using System;
using System.Collections.Generic;

namespace ImportExport.Entities.Export
{

    /// <summary>
    /// No constructor sets anything, so both inspection lists stay null and ExportDate stays
    /// DateTime.MinValue until a caller assigns them.
    /// </summary>
    public class CompanyPacket
    {

        #region Variables

        string _CompanyName;
        DateTime _ExportDate;
        string _ShipName;
        string _ShipImo;

        /// <summary>
        /// Inner and outer inspections are kept in two separate lists rather than one mixed list.
        /// </summary>
        List<CompanyInnerInspection> _CompanyInnerInspections;
        List<CompanyOuterInspection> _CompanyOuterInspections;

        #endregion

        #region Properties

        public string CompanyName
        {
            set
            {
                _CompanyName = value;
            }
            get
            {
                return _CompanyName;
            }
        }

        public DateTime ExportDate
        {
            set
            {
                _ExportDate = value;
            }
            get
            {
                return _ExportDate;
            }
        }

        public string ShipName
        {
            set
            {
                _ShipName = value;
            }
            get
            {
                return _ShipName;
            }
        }

        public string ShipImo
        {
            set
            {
                _ShipImo = value;
            }
            get
            {
                return _ShipImo;
            }
        }

        public List<CompanyInnerInspection> CompanyInnerInspections
        {
            set
            {
                _CompanyInnerInspections = value;
            }
            get
            {
                return _CompanyInnerInspections;
            }
        }

        public List<CompanyOuterInspection> CompanyOuterInspections
        {
            set
            {
                _CompanyOuterInspections = value;
            }
            get
            {
                return _CompanyOuterInspections;
            }
        }

        #endregion
    }
}
