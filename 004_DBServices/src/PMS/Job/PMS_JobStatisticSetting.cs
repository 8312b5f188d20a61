/*
 * Holds job statistic settings as two nullable integers in a company-managed, one-way directory
 * entity. Saving or adding a setting also calls PMS_JobHistoryRecord.ClearStatuses with the same
 * listUsedContext, so the clearing joins the caller's transaction bookkeeping. The static Get
 * reads the first settings row and decides, from readOnly, whether the returned wrapper keeps the
 * context.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using System.IO;
using System.Transactions;
using DBServices.EDM;

using DBServices.PMS.Job;
using DBServices.UsualEntity;
using DBServices.PMS;
using DBServices.PMS.Requisition;
using DBServices.PMS.FileInfo;

namespace DBServices.PMS.Job
{
    public class PMS_JobStatisticSetting : ChangingEntity<pms_JobStatisticSetting>
    {
        #region Implementation ChangingEntity

        internal static string EntitySetName { get { return "pms_JobStatisticSettings"; } }
        internal static string EntityName { get { return "pms_JobStatisticSetting"; } }

        #region ChangingEntity - DataOfEntity

        #region IntNullable - PeriodOfJobDataInputInDays

        /// <summary>
        /// Setters write to _entity and then raise the notification. Null is passed through
        /// unchanged.
        /// </summary>
        public Nullable<int> PeriodOfJobDataInputInDays { get { return _entity.PeriodOfJobDataInputInDays; }
            set
            {
                _entity.PeriodOfJobDataInputInDays = value;
                RaisePropertyChanged(() => PeriodOfJobDataInputInDays);
            }
        }

        #endregion //IntNullable - PeriodOfJobDataInputInDays

        #region IntNullable - PeriodOfJobDataInputInPercent

        public Nullable<int> PeriodOfJobDataInputInPercent { get { return _entity.PeriodOfJobDataInputInPercent; }
            set
            {
                _entity.PeriodOfJobDataInputInPercent = value;
                RaisePropertyChanged(() => PeriodOfJobDataInputInPercent);
            }
        }

        #endregion //IntNullable - PeriodOfJobDataInputInPercent

        #endregion //ChangingEntity - DataOfEntity

        #region ChangingEntity - Info

        /// <summary>
        /// Builds a new instance on every read: company-managed, one-way export and import, not
        /// owned by a ship.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                var manager = ChangingEntitySpecificity.Manager.Company;
                var exportImportType = ChangingEntitySpecificity.ExportImportType.OneWay;
                var isOwnedByShip = false;
                    return new ChangingEntitySpecificity(manager, exportImportType, isOwnedByShip);
            }
        }

        public override EntityTypeVariant EntityType
        {
            // Reports the shared Directory variant rather than a variant of its own.
            get { return EntityTypeVariant.Directory; }
        }

        #endregion // ChangingEntity - Info

        #region Constructors

        public PMS_JobStatisticSetting()
            : base(EntitySetName)
        { }

        /// <summary>Создает физический объект в _entity и загружает текущие параметры</summary>
        public PMS_JobStatisticSetting(int id)
            : base(EntitySetName, id)
        { }

        internal PMS_JobStatisticSetting(pms_JobStatisticSetting entity)
            : base(EntitySetName, entity)
        { }

        internal PMS_JobStatisticSetting(pms_JobStatisticSetting entity, MainContext context)
            : base(EntitySetName, entity, context)
        { }

        #endregion // Constructors

        #region GetData

        /// <summary>
        /// Создает context (_context) и объект (_entity) в подконтексте.
        /// </summary>
        /// <param name="id">ID созадваемого объекта _entity.</param>
        protected override void createContextAndEntity(int id)
        {
            _context = MainEntity.CreateCurrentContext();
            // Single throws when no row, or more than one row, matches the id.
            _entity = _context.pms_JobStatisticSettings.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        #endregion // GetData

        #region ChangingEntity - CreateAnalog

        internal override ChangingEntity<pms_JobStatisticSetting> GetNewChangingIC_EntityObject()
        {
            return new PMS_JobStatisticSetting();
        }

        #endregion // ChangingEntity - CreateAnalog
        
        #region Changing - Overriden Save and Add
        
        #region Save

        /// <summary>
        /// Statuses are cleared only when the base save reports that it saved something. A failed
        /// or empty save leaves them as they are.
        /// </summary>
        internal override bool SaveInTransact(ref List<UsedContext> listUsedContext)
        {
            var isSaved = base.SaveInTransact(ref listUsedContext);
            if (isSaved)
                PMS_JobHistoryRecord.ClearStatuses(ref listUsedContext);
            return isSaved;
        }

        #endregion // Save

        #region Add

        internal override void AddInTransact(ref List<UsedContext> listUsedContext)
        {
            // Unlike SaveInTransact, an add always clears the statuses afterwards.
            base.AddInTransact(ref listUsedContext);
            PMS_JobHistoryRecord.ClearStatuses(ref listUsedContext);
        }

        #endregion // Add

        #endregion

        #region GetCurrentForStatistic

        /// <summary>
        /// Returns null when the table is empty. Only one row is read, and with no ordering the
        /// code does not fix which row is chosen when there are several.
        /// </summary>
        public static PMS_JobStatisticSetting Get(bool readOnly)
        {
            MainContext context = MainEntity.CreateCurrentContext();
            PMS_JobStatisticSetting result = null;
            var entity = context.pms_JobStatisticSettings.FirstOrDefault();
            if (entity != null)
                result = readOnly ? new PMS_JobStatisticSetting(entity) : new PMS_JobStatisticSetting(entity, context);
            // The context is disposed here only in the readOnly case.
            if (readOnly) context.Dispose();
            return result;
        }

        #endregion // GetCurrentForStatistic

        #endregion //Implementation ChangingEntity
    }
}
