/*
 * Plain data holder for one outer inspection on the ship side: identity, names, planned and actual
 * dates, closed flag, notice, result code and its observation list. Each property simply stores or
 * returns its backing field, with no validation and no link between values such as FactDate and
 * IsClosed.
 */
using System;
using System.Collections.Generic;

namespace ImportExport.Entities.Import
{
    public class ShipOuterInspection
    {

        #region Variables

        int _Id;
        string _InspName;
        string _Inspection;
        DateTime _PlanDate;
        /// <summary>
        /// Nullable, unlike PlanDate, so an inspection can exist with a plan date but no actual
        /// date yet.
        /// </summary>
        DateTime? _FactDate;
        bool _IsClosed;
        string _Notice;
        /// <summary>
        /// Numeric result code whose meaning is set by the code that fills it; nothing here
        /// restricts its range.
        /// </summary>
        int _Result;
        /// <summary>
        /// Backing field for the Observations property, whose public name differs from this field
        /// name.
        /// </summary>
        List<ShipOuterObservation> _ShipObservations;
        #endregion

        #region Properties

        public int Id
        {
            set
            {
                _Id = value;
            }
            get
            {
                return _Id;
            }
        }

        public string InspName
        {
            set
            {
                _InspName = value;
            }
            get
            {
                return _InspName;
            }
        }

        public string Inspection
        {
            set
            {
                _Inspection = value;
            }
            get
            {
                return _Inspection;
            }
        }

        public DateTime PlanDate
        {
            set
            {
                _PlanDate = value;
            }
            get
            {
                return _PlanDate;
            }
        }

        public DateTime? FactDate
        {
            set
            {
                _FactDate = value;
            }
            get
            {
                return _FactDate;
            }
        }

        public bool IsClosed
        {
            set
            {
                _IsClosed = value;
            }
            get
            {
                return _IsClosed;
            }
        }

        public string Notice
        {
            set
            {
                _Notice = value;
            }
            get
            {
                return _Notice;
            }
        }

        public int Result
        {
            set
            {
                _Result = value;
            }
            get
            {
                return _Result;
            }
        }

        /// <summary>
        /// Returns the same list instance that was assigned, or null if none was assigned.
        /// </summary>
        public List<ShipOuterObservation> Observations
        {
            set
            {
                _ShipObservations = value;
            }
            get
            {
                return _ShipObservations;
            }
        }

        #endregion
    }
}
