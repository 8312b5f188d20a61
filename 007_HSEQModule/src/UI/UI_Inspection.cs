/*
 * Wraps an inspection entity for editing and display. Scalar properties pass straight through to
 * the entity. Inspector, InspectionName and Ship wrappers are built on first read from the stored
 * ids and cached. SetEntity creates wrappers for the entity's observations and files when these
 * are loaded. Status and workflow state live in UI-side fields: CalculateStatus and the
 * SetInspectionState methods fill them, and two of those methods also write the entity's stored
 * state. The string indexer validates ship, name and date.
 */
using BaseLib;
using DBServices;
using DBServices.EDM;
using DBServices.HSEQ;
using DBServices.UsualEntity;
using HSEQModule.UI.Directories;
using MVVMHelper.Validators;
using Shared;
using System;
using System.Collections.Generic;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace HSEQModule.UI
{
    public class UI_Inspection : UI_ChangingEntity<HSEQ_Inspection>
    {
        #region Fields
        private UI_InspectionState _InspectionState;
        private UI_Inspector _Inspector;
        private UI_InspectionName _InspectionName;
        private Ship _Ship;
        private List<UI_Observation> _ObservationList;
        private List<UI_FileItem<HSEQ_InspectionFileInfo>> _Files;
        private Status _InspStatus;
        /// <summary>
        /// UI-only flag, not stored in the entity, that makes a ship required in validation.
        /// </summary>
        private bool _IsForFleet_UI;
        #endregion

        #region Properties
        public int IdInspectionName
        {
            get { return _entity.IdInspectionName; }
            set
            {
                _entity.IdInspectionName = value;
                RaisePropertyChanged(() => IdInspectionName);
            }
        }

        /// <summary>
        /// Unlike most properties, IdShip and IsCreatedByCompany raise no change notification when
        /// set.
        /// </summary>
        public int? IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; }
        }

        public Boolean IsCreatedByCompany
        {
            get { return _entity.IsCreatedByCompany; }
            set { _entity.IsCreatedByCompany = value; }
        }

        public UI_InspectionState InspectionState
        {
            get { return _InspectionState; }
            set
            {
                _InspectionState = value;
                RaisePropertyChanged(() => InspectionState);
            }
        }

        public int? IdInspector
        {
            get { return _entity.IdInspector; }
            set
            {
                _entity.IdInspector = value;
                RaisePropertyChanged(() => IdInspector);
            }
        }

        public string InspectorOther
        {
            get { return _entity.InspectorOther; }
            set
            {
                _entity.InspectorOther = value;
                RaisePropertyChanged(() => InspectorOther);
            }
        }

        public DateTime Date
        {
            get { return _entity.Date; }
            set
            {
                _entity.Date = value;
                RaisePropertyChanged(() => Date);
            }
        }

        public DateTime? PerformToDate
        {
            get { return _entity.PerformToDate; }
            set
            {
                _entity.PerformToDate = value;
                RaisePropertyChanged(() => PerformToDate);
            }
        }

        public int? Notification
        {
            get { return _entity.Notification; }
            set
            {
                _entity.Notification = value;
                RaisePropertyChanged(() => Notification);
            }
        }

        public string Port
        {
            get { return _entity.Port; }
            set
            {
                _entity.Port = value;
                RaisePropertyChanged(() => Port);
            }
        }

        public string CommentByCompany
        {
            get { return _entity.CommentByCompany; }
            set
            {
                _entity.CommentByCompany = value;
                RaisePropertyChanged(() => CommentByCompany);
            }
        }

        public string CommentByShip
        {
            get { return _entity.CommentByShip; }
            set
            {
                _entity.CommentByShip = value;
                RaisePropertyChanged(() => CommentByShip);
            }
        }

        /// <summary>
        /// Counts come from the entity and are not re-announced when observations change.
        /// </summary>
        public int ObservationCount { get { return _entity.ObservationCount; } }
        public int ClosedObservationCount { get { return _entity.ClosedObservationCount; } }

        public UI_Inspector Inspector
        {
            get
            {
                // Built on first read and then cached, so changing IdInspector directly does not
                // replace an already built wrapper.
                if (_Inspector == null && IdInspector.HasValue)
                {
                    if (_entity.Inspector != null)
                        _Inspector = new UI_Inspector(_entity.Inspector);
                    else
                    {
                        // When the related entity is not loaded, the wrapper holds a new inspector
                        // entity with only its Id set.
                        var inspector = new HSEQ_Inspector() { Id = IdInspector.Value };
                        _Inspector = new UI_Inspector(inspector);
                    }
                }
                return _Inspector;
            }
            set
            {
                _Inspector = value;
                // Keeps the id in step with the wrapper; assigning null clears the id.
                IdInspector = (value != null) ? value.Id : (int?)null;
                RaisePropertyChanged(() => Inspector);
            }
        }

        /// <summary>
        /// Prefers the selected inspector's name, then a non-blank InspectorOther, else null; with
        /// no inspector and InspectorOther "  ", the result is null.
        /// </summary>
        public string InspectorForViewing { get { return (Inspector != null) ? Inspector.Name : (!String.IsNullOrWhiteSpace(InspectorOther)) ? InspectorOther : null; } }

        public UI_InspectionName InspectionName
        {
            get
            {
                // An id of 0 means no name chosen, matching the setter, which writes 0 for null.
                if (_InspectionName == null && IdInspectionName > 0)
                {
                    if (_entity.InspectionName != null)
                        _InspectionName = new UI_InspectionName(_entity.InspectionName);
                    else
                    {
                        var inspectionName = new HSEQ_InspectionName() { Id = IdInspectionName };
                        _InspectionName = new UI_InspectionName(inspectionName);
                    }
                }
                return _InspectionName;
            }
            set
            {
                _InspectionName = value;
                IdInspectionName = (value != null) ? value.Id : 0;
                RaisePropertyChanged(() => InspectionName);
            }
        }


        public Ship Ship
        {
            get
            {
                // Loaded once through the property setter, so the first read also raises a Ship
                // notification.
                if (_Ship == null)
                    if (IdShip != null)
                        Ship = (AppManager.CommonInfo.Module_IsShip) ? CurrentShipManager.CurrentShip : ShipManager.GetShip(IdShip.Value);
                return _Ship;
            }
            set
            {
                _Ship = value;
                RaisePropertyChanged(() => Ship);
            }
        }

        public IChangeInfo ChangeInfo
        {
            get { return _entity.ChangeInfoForViewing; }
        }

        public List<UI_Observation> ObservationList
        {
            get { return _ObservationList; }
            set
            {
                _ObservationList = value;
                RaisePropertyChanged(() => ObservationList);
            }
        }

        public List<UI_FileItem<HSEQ_InspectionFileInfo>> Files
        {
            get { return _Files; }
            set
            {
                _Files = value;
                RaisePropertyChanged(() => Files);
            }
        }

        public bool HasChanges
        {
            get { return _entity.HasChanges; }
            set
            {
                _entity.HasChanges = value;
                RaisePropertyChanged(() => HasChanges);
            }
        }

        public Status InspStatus
        {
            get { return _InspStatus; }
            set
            {
                _InspStatus = value;
                RaisePropertyChanged(() => InspStatus);
            }
        }

        public bool IsForFleet_UI
        {
            get { return _IsForFleet_UI; }
            set
            {
                _IsForFleet_UI = value;
                RaisePropertyChanged(() => IsForFleet_UI);
            }
        }
        #endregion

        #region Constructors
        public UI_Inspection() : base() { }
        public UI_Inspection(HSEQ_Inspection entity)
            : base(entity)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Wrappers are built after the base stores the entity, because both helpers read its
        /// lists.
        /// </summary>
        public override void SetEntity(HSEQ_Inspection entity)
        {
            base.SetEntity(entity);
            generateObservations();
            generateFiles();
        }

        private void generateObservations()
        {
            // Runs only while ObservationList is still null, so a later SetEntity keeps the
            // wrappers built earlier.
            if (_entity.ObservationList != null && ObservationList == null)
            {
                ObservationList = new List<UI_Observation>();
                foreach (var observation in _entity.ObservationList)
                    ObservationList.Add(new UI_Observation(observation));
            }
        }

        private void generateFiles()
        {
            // Same rule as for observations: files are wrapped only once and only if the entity
            // has a file list.
            if (_entity.FileList != null && Files == null)
            {
                Files = new List<UI_FileItem<HSEQ_InspectionFileInfo>>();
                foreach (var file in _entity.FileList)
                {
                    Files.Add(new UI_FileItem<HSEQ_InspectionFileInfo>(file));
                }
            }
        }

        public void LoadChangeInfo()
        {
            _entity.LoadChangeInfoForView();
            RaisePropertyChanged(() => ChangeInfo);
        }

        public override void Delete()
        {
            // Deletion is passed on to the entity together with IdShip, so the ship-side remove
            // command targets this inspection's ship.
            _entity.DeleteAndCreateRemoveCommandForShip(IdShip);
        }

        public void CalculateStatus(DateTime? dateCheck)
        {
            // The entity computes the status for the given check date, which may be null, and the
            // integer is cast to Status.
            InspStatus = (Status)_entity.GetStatus(dateCheck);
        }

        /// <summary>
        /// Changes both the stored state and the UI state, so the change persists with the entity.
        /// </summary>
        public void SetInspectionState_Editing()
        {
            _entity.InspState = (int)DBServices.HSEQ.InspectionState.Editing;
            InspectionState = UI_InspectionState.Edit;
        }

        public void SetInspectionState_ReadyForExport()
        {
            // The stored state becomes ObservationClosing while the UI state reads ReadyForExport.
            _entity.InspState = (int)DBServices.HSEQ.InspectionState.ObservationClosing;
            InspectionState = UI_InspectionState.ReadyForExport;
        }

        public void SetInspectionState_ObservationsClosing()
        {
            // This and the next method change only the UI state; the entity's InspState is left as
            // it is.
            InspectionState = UI_InspectionState.ObservationClosing;
        }

        public void SetInspectionState_ObservationsClosed()
        {
            InspectionState = UI_InspectionState.ObservationsClosed;
        }
        #endregion

        #region Binding
        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    // A ship must be chosen only for company-created inspections in fleet mode;
                    // otherwise IdShip is not checked.
                    case "IdShip"  : return (IsCreatedByCompany && IsForFleet_UI) ? ValidatorVM.SelectedId_CheckOnEmpty(IdShip) : null;
                    // Reading InspectionName here may build and cache its wrapper from
                    // IdInspectionName.
                    case "InspectionName": return ValidatorVM.CheckOnNull(InspectionName);
                    case "Date": return ValidatorVM.CheckOnNull(Date);

                    default: return null;
                }
            }
        }
        #endregion
    }
}
