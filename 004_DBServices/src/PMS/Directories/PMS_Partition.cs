/*
 * Wraps a pms_Partition row of the ship catalogue, which carries a number and a name. The list
 * queries can narrow the result to a given set of ids, and GetUsedInCatalogForShip also to
 * partitions holding objects of one ship. Both list queries sort by number in memory with
 * MultipleNumberComparer, after the rows are loaded. Two instance checks serve editing: one finds
 * another partition with the same number, the other finds objects or counters inside this
 * partition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Раздел каталога судна (справочник компании)
    /// </summary>
    public class PMS_Partition : PMS_ChangingEntity<pms_Partition>, ITemplDBSubordinateByCode
    {
        internal static string EntitySetName { get { return "pms_Partitions"; } }
        internal static string EntityName { get { return "pms_Partition"; } }

        public string Number
        {
            get { return _entity.Number; }
            set { _entity.Number = value; RaisePropertyChanged(() => Number); }
        }

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        public int? templdb_Code { get { return _entity.templdb_Code; } set { _entity.templdb_Code = value; } }
        public int? templdb_Version { get { return _entity.templdb_Version; } set { _entity.templdb_Version = value; } }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.Directory; } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company, ChangingEntitySpecificity.ExportImportType.OneWay, false); }
        }

        public PMS_Partition() : base(EntitySetName) { }
        public PMS_Partition(int id) : base(EntitySetName, id) { }
        internal PMS_Partition(pms_Partition entity) : base(EntitySetName, entity) { }
        internal PMS_Partition(pms_Partition entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws when no partition has this id.
            _entity = _context.pms_Partitions.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_Partition() as T;
        }

        /// <summary>Разделы (только указанные, если список задан), по номеру</summary>
        public static List<PMS_Partition> GetAll(List<int> partitions = null)
        {
            using (MainContext context = CreateCurrentContext())
            {
                IQueryable<pms_Partition> query = context.pms_Partitions.Include(ChangeInfoRecord.EntityName);
                // Contains becomes an IN filter on ids. A null list means no filter, while an
                // empty list matches no partition at all.
                if (partitions != null) query = query.Where(item => partitions.Contains(item.Id));
                // The custom comparer cannot be translated into SQL, so rows are loaded first and
                // the ordering by number happens on the wrappers.
                return query.ToList().Select(item => new PMS_Partition(item))
                    .OrderBy(item => item.Number, new Services.MultipleNumberComparer()).ToList();
            }
        }

        /// <summary>Разделы, в которых есть объекты судна (среди указанных, если список задан)</summary>
        public static List<PMS_Partition> GetUsedInCatalogForShip(int? idShip, List<int> partitions = null)
        {
            using (MainContext context = CreateCurrentContext())
            {
                // A partition qualifies only if at least one of its objects belongs to the given
                // ship. Counters in the partition do not count here.
                IQueryable<pms_Partition> query = context.pms_Partitions.Include(ChangeInfoRecord.EntityName)
                    .Where(item => item.pms_Objects.Any(o => o.IdShip == idShip));
                if (partitions != null) query = query.Where(item => partitions.Contains(item.Id));
                // The optional id filter is applied on top of the ship filter, so the result is
                // the intersection of the two.
                return query.ToList().Select(item => new PMS_Partition(item))
                    .OrderBy(item => item.Number, new Services.MultipleNumberComparer()).ToList();
            }
        }

        /// <summary>Есть ли другой раздел с тем же номером</summary>
        public bool IsExistPartitionWithSameNumber()
        {
            using (MainContext context = CreateCurrentContext())
            {
                string number = Number;
                int id = Id;
                // The partition's own id is excluded. A new partition has Id 0, so every existing
                // partition with the same number counts: with number 5.1 and one saved 5.1, the
                // answer is true.
                return context.pms_Partitions.Any(item => item.Number == number && item.Id != id);
            }
        }

        /// <summary>Есть ли объекты или счетчики в разделе</summary>
        public bool IsExistObjectsInPartition()
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = Id;
                // Counters are checked as well as objects. The second query runs only when no
                // object references the partition.
                return context.pms_Objects.Any(item => item.IdPartition == id) || context.pms_Counters.Any(item => item.IdPartition == id);
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
