using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.HSEQ
{
    /// <summary>
    /// Inspection of a ship (IdShip set) or audit of the company (IdShip null), with its
    /// observations and files. The ship and the company both change it and exchange it in both
    /// directions. InspState holds an InspectionState: it is edited, then its observations are
    /// closed, then the inspection is closed and goes to the history.
    /// </summary>
    public class HSEQ_Inspection : ChangingEntity<hseq_Inspection>
    {
        #region Properties

        internal static string EntitySetName { get { return "hseq_Inspections"; } }
        internal static string EntityName { get { return "hseq_Inspection"; } }

        public int IdInspectionName
        {
            get { return _entity.IdInspectionName; }
            set { _entity.IdInspectionName = value; _InspectionName = null; RaisePropertyChanged(() => IdInspectionName); }
        }

        public int? IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; RaisePropertyChanged(() => IdShip); }
        }

        public bool IsCreatedByCompany
        {
            get { return _entity.IsCreatedByCompany; }
            set { _entity.IsCreatedByCompany = value; RaisePropertyChanged(() => IsCreatedByCompany); }
        }

        public int? IdInspector
        {
            get { return _entity.IdInspector; }
            set { _entity.IdInspector = value; _Inspector = null; RaisePropertyChanged(() => IdInspector); }
        }

        /// <summary>
        /// Inspector typed by hand when he is not in the directory.
        /// </summary>
        public string InspectorOther
        {
            get { return _entity.InspectorOther; }
            set { _entity.InspectorOther = value; RaisePropertyChanged(() => InspectorOther); }
        }

        public DateTime Date
        {
            get { return _entity.Date; }
            set { _entity.Date = value; RaisePropertyChanged(() => Date); }
        }

        public DateTime? PerformToDate
        {
            get { return _entity.PerformToDate; }
            set { _entity.PerformToDate = value; RaisePropertyChanged(() => PerformToDate); }
        }

        /// <summary>
        /// Days before PerformToDate from which the inspection is shown as due.
        /// </summary>
        public int? Notification
        {
            get { return _entity.Notification; }
            set { _entity.Notification = value; RaisePropertyChanged(() => Notification); }
        }

        public string Port
        {
            get { return _entity.Port; }
            set { _entity.Port = value; RaisePropertyChanged(() => Port); }
        }

        public string CommentByCompany
        {
            get { return _entity.CommentByCompany; }
            set { _entity.CommentByCompany = value; RaisePropertyChanged(() => CommentByCompany); }
        }

        public string CommentByShip
        {
            get { return _entity.CommentByShip; }
            set { _entity.CommentByShip = value; RaisePropertyChanged(() => CommentByShip); }
        }

        /// <summary>
        /// An InspectionState value.
        /// </summary>
        public int InspState
        {
            get { return _entity.InspState; }
            set { _entity.InspState = value; RaisePropertyChanged(() => InspState); }
        }

        private HSEQ_InspectionName _InspectionName;
        public HSEQ_InspectionName InspectionName
        {
            get
            {
                if (_InspectionName == null && _entity.hseq_InspectionNameReference.IsLoaded && _entity.hseq_InspectionName != null)
                    _InspectionName = new HSEQ_InspectionName(_entity.hseq_InspectionName);
                return _InspectionName;
            }
            set { _InspectionName = value; RaisePropertyChanged(() => InspectionName); }
        }

        private HSEQ_Inspector _Inspector;
        public HSEQ_Inspector Inspector
        {
            get
            {
                if (_Inspector == null && IdInspector != null && _entity.hseq_InspectorReference.IsLoaded && _entity.hseq_Inspector != null)
                    _Inspector = new HSEQ_Inspector(_entity.hseq_Inspector);
                return _Inspector;
            }
            set { _Inspector = value; RaisePropertyChanged(() => Inspector); }
        }

        /// <summary>
        /// Number of observations, and of the closed ones among them, counted by the loaders.
        /// </summary>
        public int ObservationCount { get; private set; }
        public int ClosedObservationCount { get; private set; }

        /// <summary>
        /// True when the company agreed to close at least one observation that is not closed yet.
        /// </summary>
        public bool HasApprovedObservationsToClose { get; private set; }

        /// <summary>
        /// True while the inspection, one of its observations or one of their files holds changes
        /// received by the exchange that nobody has looked at yet (see SetWatchedValue).
        /// </summary>
        public bool HasChanges { get; set; }

        /// <summary>
        /// Null unless GetByIdWithObservations filled them.
        /// </summary>
        public List<HSEQ_Observation> ObservationList { get; private set; }
        public List<HSEQ_InspectionFileInfo> FileList { get; private set; }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.hseq_Inspection; }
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

        public HSEQ_Inspection() : base(EntitySetName) { }
        public HSEQ_Inspection(int id) : base(EntitySetName, id) { }
        internal HSEQ_Inspection(hseq_Inspection entity) : base(EntitySetName, entity) { }
        internal HSEQ_Inspection(hseq_Inspection entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.hseq_Inspections.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        internal override ChangingEntity<hseq_Inspection> GetNewChangingIC_EntityObject()
        {
            return new HSEQ_Inspection();
        }

        #endregion

        #region Status

        /// <summary>
        /// 0 with no due date or once closed, 1 when overdue at dateCheck (today when null), 2 from
        /// Notification days before the due date on (the values of the modules' Status).
        /// </summary>
        public int GetStatus(DateTime? dateCheck)
        {
            if ((InspectionState)InspState == InspectionState.Closed)
                return 0;
            return GetStatus(PerformToDate, Notification, dateCheck ?? DateTime.Today);
        }

        internal static int GetStatus(DateTime? performToDate, int? notification, DateTime dateCheck)
        {
            if (performToDate == null)
                return 0;
            if (performToDate.Value < dateCheck)
                return 1;
            if (notification != null && performToDate.Value.AddDays(-notification.Value) <= dateCheck)
                return 2;
            return 0;
        }

        /// <summary>
        /// Counts the open fleet inspections of a ship that are overdue, and those only due, at
        /// checkdate.
        /// </summary>
        public static void CalculateInspectionStatusStatisticsForShip(int? idShip, DateTime checkdate, out int countOverdue, out int countNotify)
        {
            countStatus(i => i.IdShip == idShip, checkdate, out countOverdue, out countNotify);
        }

        /// <summary>
        /// The same over the inspections of every ship; a null date counts at today.
        /// </summary>
        public static void CalculateInspectionStatusStatisticsForFleet(DateTime? checkdate, out int countOverdue, out int countNotify)
        {
            countStatus(i => i.IdShip != null, checkdate ?? DateTime.Today, out countOverdue, out countNotify);
        }

        /// <summary>
        /// The same over the audits of the company.
        /// </summary>
        public static void CalculateInspectionStatusStatisticsForCompany(DateTime checkdate, out int countOverdue, out int countNotify)
        {
            countStatus(i => i.IdShip == null, checkdate, out countOverdue, out countNotify);
        }

        private static void countStatus(System.Linq.Expressions.Expression<Func<hseq_Inspection, bool>> condition, DateTime checkdate, out int countOverdue, out int countNotify)
        {
            int closed = (int)InspectionState.Closed;
            List<int> statuses;
            using (var context = CreateCurrentContext())
            {
                statuses = context.hseq_Inspections.Where(condition)
                    .Where(i => i.InspState != closed && i.PerformToDate != null)
                    .Select(i => new { i.PerformToDate, i.Notification })
                    .AsEnumerable()
                    .Select(i => GetStatus(i.PerformToDate, i.Notification, checkdate))
                    .ToList();
            }
            countOverdue = statuses.Count(s => s == 1);
            countNotify = statuses.Count(s => s == 2);
        }

        #endregion

        #region Get Methods

        /// <summary>
        /// The inspections of the query with their name, inspector, observation counts and the
        /// unseen-changes flag; the context is closed on return.
        /// </summary>
        private static List<HSEQ_Inspection> getWithCounts(Func<IQueryable<hseq_Inspection>, IQueryable<hseq_Inspection>> filter)
        {
            var result = new List<HSEQ_Inspection>();
            using (var context = CreateCurrentContext())
            {
                var query = filter(context.hseq_Inspections).Select(i => new
                {
                    entity = i,
                    changeInfo = i.C_ChangeInfo,
                    name = i.hseq_InspectionName,
                    inspector = i.hseq_Inspector,
                    observationCount = i.hseq_Observations.Count(),
                    closedObservationCount = i.hseq_Observations.Count(o => o.ClosedDate != null),
                    hasApproved = i.hseq_Observations.Any(o => o.ClosedDate == null && o.IsAgreedInCompany),
                    hasChanges = i.C_ChangeInfo.IsOldCopyNonEmpty
                        || i.hseq_Observations.Any(o => o.C_ChangeInfo.IsOldCopyNonEmpty)
                        || i.hseq_Inspection_Files.Any(f => f.pms_FileInfo.C_ChangeInfo.IsOldCopyNonEmpty)
                        || i.hseq_Observations.Any(o => o.hseq_Observation_Files.Any(f => f.pms_FileInfo.C_ChangeInfo.IsOldCopyNonEmpty))
                });
                foreach (var item in query)
                {
                    var inspection = new HSEQ_Inspection(item.entity);
                    inspection.ObservationCount = item.observationCount;
                    inspection.ClosedObservationCount = item.closedObservationCount;
                    inspection.HasApprovedObservationsToClose = item.hasApproved;
                    inspection.HasChanges = item.hasChanges;
                    result.Add(inspection);
                }
            }
            return result;
        }

        public static HSEQ_Inspection GetById(int id)
        {
            return getWithCounts(q => q.Where(i => i.Id == id)).Single();
        }

        /// <summary>
        /// The inspection with its observations (each with the number of its files, person and
        /// rank) and its files.
        /// </summary>
        public static HSEQ_Inspection GetByIdWithObservations(int id)
        {
            var inspection = GetById(id);
            inspection.ObservationList = HSEQ_Observation.GetObservationListForInspectionWithCountFiles(id, false, true);
            inspection.FileList = HSEQ_InspectionFileInfo.GetFilesForInspection(id, false);
            return inspection;
        }

        /// <summary>
        /// The fleet inspections not closed yet, newest first; in the company module those of the
        /// same date follow each other by ship.
        /// </summary>
        public static List<HSEQ_Inspection> GetFlotInspectionList(bool isCompanyModule)
        {
            int closed = (int)InspectionState.Closed;
            return order(getWithCounts(q => q.Where(i => i.IdShip != null && i.InspState != closed)), isCompanyModule);
        }

        public static List<HSEQ_Inspection> GetCompanyInspectionList()
        {
            int closed = (int)InspectionState.Closed;
            return order(getWithCounts(q => q.Where(i => i.IdShip == null && i.InspState != closed)), false);
        }

        /// <summary>
        /// The closed fleet inspections dated from..to, both days included.
        /// </summary>
        public static List<HSEQ_Inspection> GetFlotHistory(bool isCompanyModule, DateTime from, DateTime to)
        {
            int closed = (int)InspectionState.Closed;
            DateTime toNextDay = to.Date.AddDays(1);
            return order(getWithCounts(q => q.Where(i => i.IdShip != null && i.InspState == closed && i.Date >= from && i.Date < toNextDay)), isCompanyModule);
        }

        public static List<HSEQ_Inspection> GetCompanyHistory(DateTime from, DateTime to)
        {
            int closed = (int)InspectionState.Closed;
            DateTime toNextDay = to.Date.AddDays(1);
            return order(getWithCounts(q => q.Where(i => i.IdShip == null && i.InspState == closed && i.Date >= from && i.Date < toNextDay)), false);
        }

        private static List<HSEQ_Inspection> order(List<HSEQ_Inspection> list, bool byShip)
        {
            var ordered = list.OrderByDescending(i => i.Date);
            return (byShip ? ordered.ThenBy(i => i.IdShip) : ordered).ToList();
        }

        /// <summary>
        /// The ship of the inspection; null for a company audit or an unknown id.
        /// </summary>
        internal static int? GetIdShip(int idInspection)
        {
            using (var context = CreateCurrentContext())
            {
                return context.hseq_Inspections.Where(i => i.Id == idInspection).Select(i => i.IdShip).FirstOrDefault();
            }
        }

        #endregion

        #region State and watching

        /// <summary>
        /// Saves the inspection as ready for export (observations closing) or back in editing. The
        /// state is written through an imitator, so the given instance keeps its state until the
        /// caller sets it.
        /// </summary>
        public static void SaveReadyForExportOrEditInspectionState(HSEQ_Inspection inspection, bool readyForExport)
        {
            saveState(inspection, readyForExport ? InspectionState.ObservationClosing : InspectionState.Editing);
        }

        public static void SaveClosedInspectionState(HSEQ_Inspection inspection)
        {
            saveState(inspection, InspectionState.Closed);
        }

        private static void saveState(HSEQ_Inspection inspection, InspectionState state)
        {
            var imitator = inspection.CreateSelfImitator() as HSEQ_Inspection;
            imitator.AttachEntityToNewContext(null);

            imitator.InspState = (int)state;
            imitator.SaveComplex();
        }

        /// <summary>
        /// true marks the inspection as not looked at; false marks it, its observations and all
        /// their files as looked at.
        /// </summary>
        public static void SetWatchedValue(HSEQ_Inspection inspection, bool value)
        {
            using (var context = CreateCurrentContext())
            {
                int id = inspection.Id;
                var idsChangeInfo = new List<int> { inspection.IdChangeInfo };
                if (!value)
                {
                    idsChangeInfo.AddRange(context.hseq_Observations.Where(o => o.IdInspection == id).Select(o => o.IdChangeInfo));
                    idsChangeInfo.AddRange(context.hseq_Inspection_Files.Where(f => f.IdInspection == id).Select(f => f.pms_FileInfo.IdChangeInfo));
                    idsChangeInfo.AddRange(context.hseq_Observation_Files.Where(f => f.hseq_Observation.IdInspection == id).Select(f => f.pms_FileInfo.IdChangeInfo));
                }
                foreach (var changeInfo in context.C_ChangeInfos.Where(c => idsChangeInfo.Contains(c.Id)))
                    changeInfo.IsOldCopyNonEmpty = value;
                context.SaveChanges();
            }
        }

        #endregion

        /// <summary>
        /// The observations (with their files) and the files of the inspection go before the
        /// inspection itself.
        /// </summary>
        internal override void DeleteInTransact(ref List<UsedContext> listUsedContext)
        {
            foreach (var observation in HSEQ_Observation.GetObservationListForInspectionWithCountFiles(Id, false, false))
                observation.DeleteWithImitatorInTransact(ref listUsedContext);

            foreach (var file in HSEQ_InspectionFileInfo.GetFilesForInspection(Id, false))
                file.DeleteWithImitatorInTransact(ref listUsedContext);

            base.DeleteInTransact(ref listUsedContext);
        }
    }
}
