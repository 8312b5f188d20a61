/*
 * Wraps a dms_smsPartition row as a change-tracked entity, loads and lists partitions, checks
 * whether a number is already taken and deletes a partition together with its documents. Property
 * setters write straight into the underlying entity and then raise a change notification. Static
 * queries each open a short-lived context, while an instance loaded by id keeps its own context.
 */
#region

using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.Services;
using DBServices.UsualEntity;

#endregion

namespace DBServices.DMS
{
    public class DMS_SmsPartition : ChangingEntity<dms_smsPartition>
    {
        #region Properties

        internal static string EntitySetName
        {
            get { return "dms_smsPartitions"; }
        }

        internal static string EntityName
        {
            get { return "dms_smsPartition"; }
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.dms_smsPartition; }
        }

        public string Name_rus
        {
            get { return _entity.Name_rus; }
            set
            {
                _entity.Name_rus = value;
                RaisePropertyChanged(() => Name_rus);
            }
        }

        public string Name_en
        {
            get { return _entity.Name_en; }
            set
            {
                _entity.Name_en = value;
                RaisePropertyChanged(() => Name_en);
            }
        }

        public string Number
        {
            get { return _entity.Number; }
            set
            {
                _entity.Number = value;
                RaisePropertyChanged(() => Number);
            }
        }

        public List<DMS_SmsDocument> SmsDocuments { get; set; }

        /// <summary>
        /// A new value is built on each read: company-managed, one-way, not ship-owned, so
        /// IsExportedByCompany is true and IsExportedByShip is false.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company,
                                                     ChangingEntitySpecificity.ExportImportType.OneWay, false);
            }
        }

        #endregion

        #region Constructor

        public DMS_SmsPartition()
            : base(EntitySetName)
        {
        }

        public DMS_SmsPartition(int id)
            : base(EntitySetName, id)
        {
        }

        internal DMS_SmsPartition(dms_smsPartition entity)
            : base(EntitySetName, entity)
        {
        }

        internal DMS_SmsPartition(dms_smsPartition entity, MainContext context)
            : base(EntitySetName, entity, context)
        {
        }

        /// <summary>
        /// The context is kept on the instance, and the row is loaded together with its change-info
        /// record; Single throws if no row has this id.
        /// </summary>
        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.dms_smsPartitions.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        #endregion

        #region Imitator

        /// <summary>
        /// Hands the base class a blank partition of the same type to use as an imitator.
        /// </summary>
        internal override ChangingEntity<dms_smsPartition> GetNewChangingIC_EntityObject()
        {
            return new DMS_SmsPartition();
        }

        #endregion

        /// <summary>
        /// Every document of this partition is deleted first, through its own imitator-based delete
        /// and with the same list of used contexts, and only after that is the partition itself
        /// deleted.
        /// </summary>
        internal override void DeleteInTransact(ref List<UsedContext> listUsedContext)
        {
            var fileDocuments = DMS_SmsDocument.GetAllByPartition(Id);

            foreach (var fileDocument in fileDocuments)
            {
                fileDocument.DeleteWithImitatorInTransact(ref listUsedContext);
            }
            base.DeleteInTransact(ref listUsedContext);
        }

        public static List<DMS_SmsPartition> GetAll()
        {
            var result = new List<DMS_SmsPartition>();
            IQueryable<dms_smsPartition> data;

            // The wrappers are created while the context is still open; the context is disposed
            // before sorting.
            using (var context = CreateCurrentContext())
            {
                data = context.dms_smsPartitions;

                foreach (var item in data)
                    result.Add(new DMS_SmsPartition(item));
            }

            // Sorting runs in memory with MultipleNumberComparer after the rows are read, not in
            // the database query.
            return result.OrderBy(i => i.Number, new MultipleNumberComparer()).ToList();
        }

        /// <summary>
        /// True when some other partition already has exactly this number; for example, with rows
        /// {Id 1, "2.1"} and {Id 3, "2.1"}, calling with "2.1" and 1 gives true because of Id 3.
        /// </summary>
        public static bool IsExistPartitionWithSameNumber(string number, int idpartition)
        {
            using (var context = CreateCurrentContext())
            {
                return context.dms_smsPartitions.Where(item => item.Number == number).Any(item => item.Id != idpartition);
            }
        }

        /// <summary>
        /// Shows the Russian name, which may be null when it was never set.
        /// </summary>
        public override string ToString()
        {
            return Name_rus;
        }
    }
}
