using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.Services;
using DBServices.UsualEntity;

namespace DBServices.DMS
{
    /// <summary>
    /// Partition of the document titles, either of the vessel documentation or of the company's
    /// own documents. Partitions are managed by the company and sent one way to the ships.
    /// </summary>
    public class DMS_Partition : ChangingEntity<dms_Partition>
    {
        #region Properties

        internal static string EntitySetName { get { return "dms_Partitions"; } }
        internal static string EntityName { get { return "dms_Partition"; } }

        public string Name_rus
        {
            get { return _entity.Name_rus; }
            set { _entity.Name_rus = value; RaisePropertyChanged(() => Name_rus); }
        }

        public string Name_en
        {
            get { return _entity.Name_en; }
            set { _entity.Name_en = value; RaisePropertyChanged(() => Name_en); }
        }

        public string Number
        {
            get { return _entity.Number; }
            set { _entity.Number = value; RaisePropertyChanged(() => Number); }
        }

        public bool IsForVesselDocumentation
        {
            get { return _entity.IsForVesselDocumentation; }
            set { _entity.IsForVesselDocumentation = value; RaisePropertyChanged(() => IsForVesselDocumentation); }
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.dms_Partition; }
        }

        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company,
                                                     ChangingEntitySpecificity.ExportImportType.OneWay, false);
            }
        }

        #endregion

        #region Constructors

        public DMS_Partition() : base(EntitySetName) { }
        public DMS_Partition(int id) : base(EntitySetName, id) { }
        internal DMS_Partition(dms_Partition entity) : base(EntitySetName, entity) { }
        internal DMS_Partition(dms_Partition entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.dms_Partitions.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        internal override ChangingEntity<dms_Partition> GetNewChangingIC_EntityObject()
        {
            return new DMS_Partition();
        }

        #endregion

        /// <summary>
        /// The titles of the partition go first, each with its documents and files, in the same
        /// list of contexts, so no title is left pointing at a removed partition.
        /// </summary>
        internal override void DeleteInTransact(ref List<UsedContext> listUsedContext)
        {
            foreach (DMS_DocumentTitle title in DMS_DocumentTitle.GetAllByPartition(Id))
                title.DeleteWithImitatorInTransact(ref listUsedContext);

            base.DeleteInTransact(ref listUsedContext);
        }

        /// <summary>
        /// The partitions of the vessel documentation, or of the company documents, ordered by
        /// number as the numbers read ("2" before "10", "1.2" before "1.10").
        /// </summary>
        public static List<DMS_Partition> GetAll(bool isForVesselDocumentation)
        {
            var result = new List<DMS_Partition>();
            using (MainContext context = CreateCurrentContext())
            {
                foreach (var item in context.dms_Partitions.Where(i => i.IsForVesselDocumentation == isForVesselDocumentation))
                    result.Add(new DMS_Partition(item));
            }
            return result.OrderBy(i => i.Number, new MultipleNumberComparer()).ToList();
        }

        /// <summary>
        /// True when another partition of the same documentation kind already has this number;
        /// the partition idpartition itself is not counted.
        /// </summary>
        public static bool IsExistPartitionWithSameNumber(string number, int idpartition, bool isForVesselDocumentation)
        {
            using (MainContext context = CreateCurrentContext())
            {
                return context.dms_Partitions
                    .Where(item => item.IsForVesselDocumentation == isForVesselDocumentation)
                    .Where(item => item.Number == number)
                    .Any(item => item.Id != idpartition);
            }
        }

        public override string ToString()
        {
            return Name_rus;
        }
    }
}
