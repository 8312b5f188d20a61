/*
 * Wraps an HSEQ_Observation entity for editing in the UI. Most properties pass straight through to
 * the entity and raise change notifications. The setters of PerformToDate, Notification,
 * ClosedDate and IsAgreedInCompany also notify the derived ObservationStatus and ObservationState,
 * so that bound views recompute them. The responsible person and rank are built lazily, either
 * from objects loaded on the entity or from the bare ids. SetEntity builds the Files list from the
 * entity's file list, while Add and Save convert UI file items back to entity objects and hand
 * them to the entity's AddComplex and SaveComplex.
 */
using DBServices.HSEQ;
using DBServices.UsualEntity;
using EQUIPAGEModule.UI;
using MVVMHelper.Validators;
using System;
using System.Collections.Generic;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewModelBaseSolutions.UIEntityHelper.Files;


namespace HSEQModule.UI
{
    /// <summary>
    /// Представляет несоответствие.
    /// </summary>
    public class UI_Observation : UI_ChangingEntity<HSEQ_Observation>
    {
        #region Поля
        /// <summary>
        /// Number is held only in this wrapper and is not written to the entity, so saving through
        /// the entity does not carry it.
        /// </summary>
        private int _Number;
        private UI_Person _ResponsibleAtCompanyPerson;
        private UI_Rank _ResponsibleShipRank;

        /// <summary>
        /// Remains null until generateFiles finds a file list on the entity.
        /// </summary>
        private List<UI_FileItem<HSEQ_ObservationFileInfo>> _Files;
        #endregion Поля

        #region Свойства для работы с БД

        public int IdInspection
        {
            get { return _entity.IdInspection; }
            set
            {
                // No change notification is raised here, unlike most other setters.
                _entity.IdInspection = value;
            }
        }

        public int Number
        {
            get { return _Number; }
            set
            {
                _Number = value;
                RaisePropertyChanged(() => Number);
            }
        }

        public State ObservationState
        {
            get
            {
                // Closed takes precedence over agreed. For example, an observation with a
                // ClosedDate and IsAgreedInCompany true reports Closed.
                if (ClosedDate != null)
                    return State.Closed;
                if (IsAgreedInCompany)
                    return State.Agreed;

                return State.Empty;
            }
        }

        public ObservationType Type
        {
            // The stored int is cast directly, so an int with no matching enum member yields an
            // unnamed enum value rather than an error.
            get { return (ObservationType)_entity.Type; }
            set
            {
                _entity.Type = (int)value;
                RaisePropertyChanged(() => Type);
            }
        }

        public String Observation
        {
            get { return _entity.Observation; }
            set
            {
                _entity.Observation = value;
                RaisePropertyChanged(() => Observation);
            }
        }

        public String Reason
        {
            get { return _entity.Reason; }
            set
            {
                _entity.Reason = value;
                RaisePropertyChanged(() => Reason);
            }
        }

        public String CorrectAction
        {
            get { return _entity.CorrectAction; }
            set
            {
                _entity.CorrectAction = value;
                RaisePropertyChanged(() => CorrectAction);
            }
        }

        public String WarningAction
        {
            get { return _entity.WarningAction; }
            set
            {
                _entity.WarningAction = value;
                RaisePropertyChanged(() => WarningAction);
            }
        }

        public int? IdPersonInCompany
        {
            get { return _entity.IdPersonInCompany; }
            set
            {
                _entity.IdPersonInCompany = value;
                RaisePropertyChanged(() => IdPersonInCompany);
            }
        }

        public int? IdRankInShip
        {
            get { return _entity.IdRankInShip; }
            set
            {
                _entity.IdRankInShip = value;
                RaisePropertyChanged(() => IdRankInShip);
            }
        }

        public DateTime? PerformToDate
        {
            get { return _entity.PerformToDate; }
            set
            {
                _entity.PerformToDate = value;
                RaisePropertyChanged(() => PerformToDate);
                // A new deadline can move the status between None, Notification and Overdue.
                RaisePropertyChanged(() => ObservationStatus);
            }
        }

        public int? Notification
        {
            get { return _entity.Notification; }
            set
            {
                _entity.Notification = value;
                RaisePropertyChanged(() => Notification);
                RaisePropertyChanged(() => ObservationStatus);
            }
        }

        public DateTime? ClosedDate
        {
            get { return _entity.ClosedDate; }
            set
            {
                _entity.ClosedDate = value;
                RaisePropertyChanged(() => ClosedDate);
                RaisePropertyChanged(() => ObservationStatus);
                // Closing or reopening changes both derived values, so both are notified.
                RaisePropertyChanged(() => ObservationState);
            }
        }

        public Boolean IsRequiredCompanyAttention
        {
            get { return _entity.IsRequiredCompanyAttention; }
            set
            {
                _entity.IsRequiredCompanyAttention = value;
                RaisePropertyChanged(() => IsRequiredCompanyAttention);
            }
        }

        public Boolean IsAgreedInCompany
        {
            get { return _entity.IsAgreedInCompany; }
            set
            {
                _entity.IsAgreedInCompany = value;
                RaisePropertyChanged(() => IsAgreedInCompany);
                RaisePropertyChanged(() => ObservationState);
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

        public string PersonInCompany
        {
            get { return _entity.PersonInCompany; }
            set
            {
                _entity.PersonInCompany = value;
                RaisePropertyChanged(() => PersonInCompany);
            }
        }


        #endregion Свойства для работы с БД

        #region Вычисляемые свойства
        public UI_Person ResponsibleAtCompanyPerson
        {
            get
            {
                // No object is built while IdPersonInCompany is null, and the getter then returns
                // null.
                if (_ResponsibleAtCompanyPerson == null && IdPersonInCompany != null)
                { if (_entity.ResponsibleCompanyPerson != null)
                        ResponsibleAtCompanyPerson = new UI_Person(_entity.ResponsibleCompanyPerson);
                    else
                    {
                        // Placeholder that carries only the id, used when the entity has no loaded
                        // person object.
                        var person = new Person() { Id = (int)IdPersonInCompany };
                        _ResponsibleAtCompanyPerson = new UI_Person(person);
                    }
                }

                return _ResponsibleAtCompanyPerson;
            }
            set
            {
                _ResponsibleAtCompanyPerson = value;
                // Assigning null clears IdPersonInCompany as well.
                IdPersonInCompany = value != null ? (int?)value.Id : null;
                RaisePropertyChanged(() => ResponsibleAtCompanyPerson);
            }
        }

        public UI_Rank ResponsibleShipRank
        {
            get
            {
                if (_ResponsibleShipRank == null && IdRankInShip != null)
                { if (_entity.ResponsibleShipRank != null)
                        _ResponsibleShipRank = new UI_Rank(_entity.ResponsibleShipRank);
                    else
                    {
                        var rank = new Rank() { Id = (int)IdRankInShip };
                        _ResponsibleShipRank = new UI_Rank(rank);
                    }
                }

                return _ResponsibleShipRank;
            }
            set
            {
                _ResponsibleShipRank = value;
                // Assigning null clears IdRankInShip as well.
                IdRankInShip = value != null ? (int?)value.Id : null;
                RaisePropertyChanged(() => ResponsibleShipRank);
            }
        }

        /// <summary>
        /// Worked cases, with PerformToDate set and no ClosedDate. A date of yesterday gives
        /// Overdue. A date three days ahead with Notification 5 gives today minus two, which is not
        /// after today, so the result is Notification. The same date with Notification 2 gives
        /// tomorrow, so the result is None.
        /// </summary>
        public Status ObservationStatus
        {
            get
            {
                if (PerformToDate == null || ClosedDate != null)
                    return Status.None;

                // DateTime.Today is midnight, so any PerformToDate falling today is not yet
                // overdue.
                if (PerformToDate < DateTime.Today)
                    return Status.Overdue;

                // Notification is a number of days before PerformToDate at which the warning
                // starts.
                if (Notification != null && PerformToDate.Value.AddDays(-Notification.Value) <= DateTime.Today)
                    return Status.Notification;

                return Status.None;
            }
        }

        public int FilesCount
        {
            // The count is read from the entity, not counted from the Files list.
            get { return _entity.FilesCount; }
        }

        public bool HasFiles
        {
            get { return FilesCount > 0; }
        }

        public DBServices.IChangeInfo ChangeInfo
        {
            get { return _entity.ChangeInfoForViewing; }
        }

        public List<UI_FileItem<HSEQ_ObservationFileInfo>> Files
        {
            get { return _Files; }
            set
            {
                _Files = value;
                RaisePropertyChanged(() => Files);
            }
        }
        #endregion Вычисляемые свойства


        #region C-tors
        public UI_Observation() : base() { }
        public UI_Observation(HSEQ_Observation entity) : base(entity) { }

        public override void SetEntity(HSEQ_Observation entity)
        {
            base.SetEntity(entity);
            // The file items are built after the base class has stored the new entity, because
            // generateFiles reads _entity.
            generateFiles();
        }

        private void generateFiles()
        {
            // The list is built only while Files is still null, so a later SetEntity call keeps
            // the existing list.
            if (_entity.FileList != null && Files == null)
            {
                Files = new List<UI_FileItem<HSEQ_ObservationFileInfo>>();
                foreach (var file in _entity.FileList)
                {
                    Files.Add(new UI_FileItem<HSEQ_ObservationFileInfo>(file));
                }
            }
        }

        #endregion C-tors

        #region Methods

        public void Add(List<UI_FileItem<HSEQ_ObservationFileInfo>> files)
        {
            // The UI file items are converted to their entity objects before being passed to the
            // entity.
            var list = UIEntityListConvertor.GetTEntityList<UI_FileItem<HSEQ_ObservationFileInfo>, HSEQ_ObservationFileInfo>(files);
            _entity.AddComplex(list);
        }

        public bool Save(List<UI_FileItem<HSEQ_ObservationFileInfo>> filesForAdding, List<UI_FileItem<HSEQ_ObservationFileInfo>> filesForDeleting)
        {
            var listAdd = UIEntityListConvertor.GetTEntityList<UI_FileItem<HSEQ_ObservationFileInfo>, HSEQ_ObservationFileInfo>(filesForAdding);
            var listDel = UIEntityListConvertor.GetTEntityList<UI_FileItem<HSEQ_ObservationFileInfo>, HSEQ_ObservationFileInfo>(filesForDeleting);
            // Both lists are converted the same way, and the entity's SaveComplex decides the
            // returned success flag.
            return _entity.SaveComplex(listAdd, listDel);
        }

        public void DeleteAndCreateRemoveCommandForShip(int? idShip)
        {
            _entity.DeleteAndCreateRemoveCommandForShip(idShip);
        }

        #region Методы валидации

        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Type":
                        // Type is checked for null by the validator.
                        return ValidatorVM.CheckOnNull(Type);
                    case "Observation":
                        // The description must be between 1 and 1500 characters, as passed to the
                        // string validator.
                        return ValidatorVM.String_CheckOnEmpty(Observation, min: 1, max: 1500);
                    default:
                        // Any other column reports no error.
                        return null;
                }
            }
        }
        #endregion Методы валидации
        #endregion Methods
    }
}
