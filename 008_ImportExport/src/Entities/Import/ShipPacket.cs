/*
 * Plain data holder for a ship-side import packet, with the same header fields as the company
 * export packet but carrying lists of ship outer and inner inspections. Properties just store and
 * return fields, so nothing ensures that the lists are non-null or that the header values are
 * filled.
 */
using System;
using System.Collections.Generic;

namespace ImportExport.Entities.Import
{

    public class ShipPacket
    {

        #region Variables

        string _CompanyName;
        DateTime _ExportDate;
        string _ShipName;
        string _ShipImo;
        /// <summary>
        /// Backs ShipOuterInspections even though the field name does not say outer.
        /// </summary>
        List<ShipOuterInspection> _ShipInspections;
        List<ShipInnerInspection> _ShipInnerInspections;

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

        /// <summary>
        /// Null until assigned, so readers must handle a packet that has no outer inspection list.
        /// </summary>
        public List<ShipOuterInspection> ShipOuterInspections
        {
            set
            {
                _ShipInspections = value;
            }
            get
            {
                return _ShipInspections;
            }
        }

        public List<ShipInnerInspection> ShipInnerInspections
        {
            set
            {
                _ShipInnerInspections = value;
            }
            get
            {
                return _ShipInnerInspections;
            }
        }

        #endregion
    }
}
