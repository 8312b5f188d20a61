/*
 * Wraps an HSEQ_InspectionPlan entity for data binding in the UI. Scalar properties read and write
 * straight through to the wrapped entity. InspectionName and Ship build or fetch their related
 * object on first read and cache it in a field. The indexer reports no validation errors for any
 * column.
 */
using DBServices.HSEQ;
using DBServices.UsualEntity;
using HSEQModule.UI.Directories;
using System;
using ViewModelBaseSolutions.UIEntityHelper;

namespace HSEQModule.UI
{
    /// <summary>
    /// Представляет план.
    /// </summary>
    public class UI_InspectionPlan : UI_CEntity<HSEQ_InspectionPlan>
    {
        /// <summary>
        /// Cached wrapper for the inspection name, built on the first read of InspectionName and
        /// reused afterwards.
        /// </summary>
        private UI_InspectionName _InspectionName;
        private Ship _Ship;
        
        public int IdInspectionName
        {
            get { return _entity.IdInspectionName; }
            set
            {
                _entity.IdInspectionName = value;
                RaisePropertyChanged(() => IdInspectionName);
            }
        }

        public int IdShip
        {
            get { return _entity.IdShip; }
            // This setter raises no change notification and leaves any cached _Ship as it is.
            set { _entity.IdShip = value; }
        }

        public DateTime PlanDate
        {
            get { return _entity.PlanDate; }
            set
            {
                _entity.PlanDate = value;
                RaisePropertyChanged(() => PlanDate);
            }
        }

        public DateTime? FactDate
        {
            get { return _entity.FactDate; }
            set
            {
                _entity.FactDate = value;
                RaisePropertyChanged(() => FactDate);
            }
        }

        public UI_InspectionName InspectionName
        {
            get
            { if (_InspectionName == null)
                {
                    if (_entity.InspectionName != null)
                        _InspectionName = new UI_InspectionName(_entity.InspectionName);
                    else
                    {
                        // The entity has no loaded name object, so a placeholder is built that
                        // carries only the id and no other name data.
                        var inspectionName = new HSEQ_InspectionName()
                        {
                            Id = IdInspectionName
                        };
                        _InspectionName = new UI_InspectionName(inspectionName);
                    }
                }

                return _InspectionName;
            }
            set
            {
                _InspectionName = value;
                // The value must not be null, because its Id is read. Writing through the
                // IdInspectionName setter also raises that property's notification.
                IdInspectionName = value.Id;
                RaisePropertyChanged(() => InspectionName);
            }
        }

        public Ship Ship
        {
            get
            {
                // The lookup goes through the Ship setter, so the first read also raises a change
                // notification. If the lookup yields null, the field stays null and the lookup
                // runs again on the next read.
                if (_Ship == null)
                    Ship = Shared.ShipManager.GetShip(IdShip);
                
                return _Ship;
            }
            set
            {
                _Ship = value;
                RaisePropertyChanged(() => Ship);
            }
        }

        #region Constructors
        public UI_InspectionPlan() : base() { }
        public UI_InspectionPlan(HSEQ_InspectionPlan entity) : base(entity) { }
        #endregion Constructors


        #region Методы валидации
        public override string this[string columnName]
        {
            get
            {
                // Returning null for every column means no property of a plan ever shows a
                // validation error.
                return null;
            }
        }
        #endregion Методы валидации
    }
}
