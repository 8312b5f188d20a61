using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.HSEQ
{
    /// <summary>
    /// Observation or nonconformity found by an inspection, with the files attached to it. The
    /// ship and the company both change it and exchange it in both directions.
    /// </summary>
    public class HSEQ_Observation : ChangingEntity<hseq_Observation>
    {
        #region Properties

        internal static string EntitySetName { get { return "hseq_Observations"; } }
        internal static string EntityName { get { return "hseq_Observation"; } }

        public int IdInspection
        {
            get { return _entity.IdInspection; }
            set { _entity.IdInspection = value; RaisePropertyChanged(() => IdInspection); }
        }

        /// <summary>
        /// An ObservationType value.
        /// </summary>
        public int Type
        {
            get { return _entity.Type; }
            set { _entity.Type = value; RaisePropertyChanged(() => Type); }
        }

        public string Observation
        {
            get { return _entity.Observation; }
            set { _entity.Observation = value; RaisePropertyChanged(() => Observation); }
        }

        public string Reason
        {
            get { return _entity.Reason; }
            set { _entity.Reason = value; RaisePropertyChanged(() => Reason); }
        }

        public string CorrectAction
        {
            get { return _entity.CorrectAction; }
            set { _entity.CorrectAction = value; RaisePropertyChanged(() => CorrectAction); }
        }

        public string WarningAction
        {
            get { return _entity.WarningAction; }
            set { _entity.WarningAction = value; RaisePropertyChanged(() => WarningAction); }
        }

        public int? IdPersonInCompany
        {
            get { return _entity.IdPersonInCompany; }
            set { _entity.IdPersonInCompany = value; _ResponsibleCompanyPerson = null; RaisePropertyChanged(() => IdPersonInCompany); }
        }

        /// <summary>
        /// Name of the responsible person of the company as the ship receives it; the ship has no
        /// record of the company's persons.
        /// </summary>
        public string PersonInCompany
        {
            get { return _entity.PersonInCompany; }
            set { _entity.PersonInCompany = value; RaisePropertyChanged(() => PersonInCompany); }
        }

        public int? IdRankInShip
        {
            get { return _entity.IdRankInShip; }
            set { _entity.IdRankInShip = value; _ResponsibleShipRank = null; RaisePropertyChanged(() => IdRankInShip); }
        }

        public DateTime? PerformToDate
        {
            get { return _entity.PerformToDate; }
            set { _entity.PerformToDate = value; RaisePropertyChanged(() => PerformToDate); }
        }

        public int? Notification
        {
            get { return _entity.Notification; }
            set { _entity.Notification = value; RaisePropertyChanged(() => Notification); }
        }

        public DateTime? ClosedDate
        {
            get { return _entity.ClosedDate; }
            set { _entity.ClosedDate = value; RaisePropertyChanged(() => ClosedDate); }
        }

        public bool IsRequiredCompanyAttention
        {
            get { return _entity.IsRequiredCompanyAttention; }
            set { _entity.IsRequiredCompanyAttention = value; RaisePropertyChanged(() => IsRequiredCompanyAttention); }
        }

        public bool IsAgreedInCompany
        {
            get { return _entity.IsAgreedInCompany; }
            set { _entity.IsAgreedInCompany = value; RaisePropertyChanged(() => IsAgreedInCompany); }
        }

        public string CommentByCompany
        {
            get { return _entity.CommentByCompany; }
            set { _entity.CommentByCompany = value; RaisePropertyChanged(() => CommentByCompany); }
        }

        private HSEQ_Inspection _Inspection;
        public HSEQ_Inspection Inspection
        {
            get
            {
                if (_Inspection == null && _entity.hseq_InspectionReference.IsLoaded && _entity.hseq_Inspection != null)
                    _Inspection = new HSEQ_Inspection(_entity.hseq_Inspection);
                return _Inspection;
            }
            set { _Inspection = value; RaisePropertyChanged(() => Inspection); }
        }

        private Person _ResponsibleCompanyPerson;
        /// <summary>
        /// Null when no person is set or the person was not loaded with the observation.
        /// </summary>
        public Person ResponsibleCompanyPerson
        {
            get
            {
                if (_ResponsibleCompanyPerson == null && IdPersonInCompany != null && _entity.C_PersonReference.IsLoaded && _entity.C_Person != null)
                    _ResponsibleCompanyPerson = new Person(_entity.C_Person);
                return _ResponsibleCompanyPerson;
            }
        }

        private Rank _ResponsibleShipRank;
        /// <summary>
        /// Null when no rank is set or the rank was not loaded with the observation.
        /// </summary>
        public Rank ResponsibleShipRank
        {
            get
            {
                if (_ResponsibleShipRank == null && IdRankInShip != null && _entity.C_RankReference.IsLoaded && _entity.C_Rank != null)
                    _ResponsibleShipRank = new Rank(_entity.C_Rank);
                return _ResponsibleShipRank;
            }
        }

        /// <summary>
        /// Number of attached files, counted by the list loader; 0 otherwise.
        /// </summary>
        public int FilesCount { get; private set; }

        /// <summary>
        /// Null unless GetByIdWithFiles filled it.
        /// </summary>
        public List<HSEQ_ObservationFileInfo> FileList { get; private set; }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.hseq_Observation; }
        }

        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Both,
                                                     ChangingEntitySpecificity.ExportImportType.TwoWay, true);
            }
        }

        #endregion

        #region Constructors

        public HSEQ_Observation() : base(EntitySetName) { }
        public HSEQ_Observation(int id) : base(EntitySetName, id) { }
        internal HSEQ_Observation(hseq_Observation entity) : base(EntitySetName, entity) { }
        internal HSEQ_Observation(hseq_Observation entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.hseq_Observations.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        internal override ChangingEntity<hseq_Observation> GetNewChangingIC_EntityObject()
        {
            return new HSEQ_Observation();
        }

        #endregion

        #region Add, save, delete

        /// <summary>
        /// Adds the observation and then its files, all in one transaction.
        /// </summary>
        public virtual void AddComplex(List<HSEQ_ObservationFileInfo> files)
        {
            using (var transaction = dbEntity.CreateTransaction())
            {
                var listUsedContext = new List<UsedContext>();
                try
                {
                    AddInTransact(ref listUsedContext);
                    addFilesInTransact(files, ref listUsedContext);

                    transaction.Complete();
                    foreach (var item in listUsedContext)
                        item.Context.AcceptAllChanges();
                }
                finally
                {
                    foreach (var item in listUsedContext)
                        item.DisposeContextOnRequest();
                }
            }
        }

        /// <summary>
        /// Saves the observation, deletes the files for deleting (with a remove command for the
        /// ship of the inspection) and adds the new ones, in one transaction. True when the
        /// observation changed or a file was added.
        /// </summary>
        public virtual bool SaveComplex(List<HSEQ_ObservationFileInfo> filesForAdding, List<HSEQ_ObservationFileInfo> filesForDeleting)
        {
            UpdateChangeInfo();
            int? idShip = HSEQ_Inspection.GetIdShip(IdInspection);

            bool ret = false;
            using (var transaction = dbEntity.CreateTransaction())
            {
                var listUsedContext = new List<UsedContext>();
                try
                {
                    if (filesForDeleting != null)
                        foreach (var file in filesForDeleting)
                        {
                            RemoveCommandManager.AddRemovingCommandIfRequiredInTransact<HSEQ_ObservationFileInfo>(file, false, idShip, ref listUsedContext);
                            file.DeleteWithImitatorInTransact(ref listUsedContext);
                        }

                    ret |= SaveInTransact(ref listUsedContext);

                    addFilesInTransact(filesForAdding, ref listUsedContext);
                    ret |= filesForAdding != null && filesForAdding.Count > 0;

                    transaction.Complete();
                    foreach (var item in listUsedContext)
                        item.Context.AcceptAllChanges();
                }
                finally
                {
                    foreach (var item in listUsedContext)
                        item.DisposeContextOnRequest();
                }
            }
            return ret;
        }

        private void addFilesInTransact(List<HSEQ_ObservationFileInfo> files, ref List<UsedContext> listUsedContext)
        {
            if (files == null)
                return;
            foreach (var file in files)
            {
                // The owner is set before adding, so each link row points at this observation.
                file.IdOwner = Id;
                file.AddInTransact(ref listUsedContext);
            }
        }

        /// <summary>
        /// The files of the observation go before the observation itself.
        /// </summary>
        internal override void DeleteInTransact(ref List<UsedContext> listUsedContext)
        {
            foreach (var file in HSEQ_ObservationFileInfo.GetFilesForObservation(Id))
                file.DeleteWithImitatorInTransact(ref listUsedContext);

            base.DeleteInTransact(ref listUsedContext);
        }

        #endregion

        #region Get Methods

        /// <summary>
        /// The observation with its inspection, responsible person and rank, and its files. For
        /// editing (useForEdit) the observation and its files share one context that stays open for
        /// the save.
        /// </summary>
        public static HSEQ_Observation GetByIdWithFiles(int id, bool useForEdit)
        {
            MainContext context = CreateCurrentContext();
            try
            {
                var item = context.hseq_Observations
                    .Where(i => i.Id == id)
                    .Select(i => new { entity = i, changeInfo = i.C_ChangeInfo, inspection = i.hseq_Inspection, person = i.C_Person, rank = i.C_Rank })
                    .Single();
                var observation = useForEdit ? new HSEQ_Observation(item.entity, context) : new HSEQ_Observation(item.entity);

                observation.FileList = new List<HSEQ_ObservationFileInfo>();
                var files = context.hseq_Observation_Files.Where(f => f.IdObservation == id)
                    .Select(f => new { file = f.pms_FileInfo, changeInfo = f.pms_FileInfo.C_ChangeInfo }).ToList();
                foreach (var f in files)
                    observation.FileList.Add(useForEdit ? new HSEQ_ObservationFileInfo(f.file, context) : new HSEQ_ObservationFileInfo(f.file));
                observation.FilesCount = observation.FileList.Count;
                return observation;
            }
            finally
            {
                if (!useForEdit)
                    context.Dispose();
            }
        }

        /// <summary>
        /// The observations of an inspection, each with the number of its files. loadResponsibles
        /// loads the responsible person and rank with them; useForEdit keeps them in one open
        /// context for the save.
        /// </summary>
        public static List<HSEQ_Observation> GetObservationListForInspectionWithCountFiles(int idInspection, bool useForEdit, bool loadResponsibles)
        {
            var result = new List<HSEQ_Observation>();
            MainContext context = CreateCurrentContext();
            try
            {
                // The person and rank are loaded by projecting them beside the observation, so the
                // context ties them to its navigation properties.
                IQueryable<hseq_Observation> observations = context.hseq_Observations.Where(i => i.IdInspection == idInspection);
                var rows = loadResponsibles
                    ? observations.Select(i => new { entity = i, changeInfo = i.C_ChangeInfo, person = i.C_Person, rank = i.C_Rank, filesCount = i.hseq_Observation_Files.Count() })
                        .AsEnumerable().Select(i => new KeyValuePair<hseq_Observation, int>(i.entity, i.filesCount)).ToList()
                    : observations.Select(i => new { entity = i, changeInfo = i.C_ChangeInfo, filesCount = i.hseq_Observation_Files.Count() })
                        .AsEnumerable().Select(i => new KeyValuePair<hseq_Observation, int>(i.entity, i.filesCount)).ToList();
                foreach (var item in rows)
                {
                    var observation = useForEdit ? new HSEQ_Observation(item.Key, context) : new HSEQ_Observation(item.Key);
                    observation.FilesCount = item.Value;
                    result.Add(observation);
                }
            }
            finally
            {
                if (!useForEdit)
                    context.Dispose();
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Gives every observation of the list the same due date and notification and saves those
        /// that changed, in one transaction. True when at least one was saved.
        /// </summary>
        public static bool SavePerformToDateAndNotificationForObservations(List<HSEQ_Observation> observations, DateTime? performToDate, int? notification)
        {
            bool ret = false;
            using (var transaction = dbEntity.CreateTransaction())
            {
                var listUsedContext = new List<UsedContext>();
                try
                {
                    foreach (var observation in observations)
                    {
                        if (observation.PerformToDate == performToDate && observation.Notification == notification)
                            continue;
                        observation.PerformToDate = performToDate;
                        observation.Notification = notification;
                        observation.UpdateChangeInfo();
                        ret |= observation.SaveInTransact(ref listUsedContext);
                    }

                    transaction.Complete();
                    foreach (var item in listUsedContext)
                        item.Context.AcceptAllChanges();
                }
                finally
                {
                    foreach (var item in listUsedContext)
                        item.DisposeContextOnRequest();
                }
            }
            return ret;
        }
    }
}
