/*
 * Wraps a pms_CounterType row as a company directory entry. Its name, unit, optional special unit
 * and daily increase limit are read and written straight through to the row. Every setter except
 * the template codes raises a change notification. Each static query opens its own context,
 * materializes the rows before that context is disposed, and then wraps them. IsUsed looks for
 * references in the counter, object-counter and job-period tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Тип счетчика (справочник компании): единица измерения или особая единица (часы и минуты).
    /// </summary>
    public class PMS_CounterType : PMS_ChangingEntity<pms_CounterType>, ITemplDBSubordinateByCode
    {
        /// <summary>
        /// Every base constructor below receives this set name, so all four ways of building the
        /// wrapper address the same entity set.
        /// </summary>
        internal static string EntitySetName { get { return "pms_CounterTypes"; } }
        internal static string EntityName { get { return "pms_CounterType"; } }

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        public string Unit
        {
            get { return _entity.Unit; }
            set { _entity.Unit = value; RaisePropertyChanged(() => Unit); }
        }

        /// <summary>Особая единица измерения (вместо Unit); null - обычная единица</summary>
        public SpecialUnitValue? SpecialUnit
        {
            // The row stores the unit as a nullable int. Null passes through both casts unchanged,
            // so a type with no special unit reads back as null and IsSpecial is false.
            get { return (SpecialUnitValue?)_entity.SpecialUnit; }
            set { _entity.SpecialUnit = (int?)value; RaisePropertyChanged(() => SpecialUnit); }
        }

        /// <summary>Наибольший прирост показаний за сутки; null - без ограничения</summary>
        public decimal? MaxIncreasePerDay
        {
            get { return _entity.MaxIncreasePerDay; }
            set { _entity.MaxIncreasePerDay = value; RaisePropertyChanged(() => MaxIncreasePerDay); }
        }

        /// <summary>Счетчик особой единицы (часы и минуты): его показания целые в старших единицах</summary>
        public bool IsSpecial { get { return SpecialUnit.HasValue; } }

        public int? templdb_Code { get { return _entity.templdb_Code; } set { _entity.templdb_Code = value; } }
        public int? templdb_Version { get { return _entity.templdb_Version; } set { _entity.templdb_Version = value; } }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.Directory; } }

        internal override ChangingEntitySpecificity Specificity
        {
            // A new object is built on each read: the company manages the directory and it is
            // exported one way.
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company, ChangingEntitySpecificity.ExportImportType.OneWay, false); }
        }

        public PMS_CounterType() : base(EntitySetName) { }
        public PMS_CounterType(int id) : base(EntitySetName, id) { }
        internal PMS_CounterType(pms_CounterType entity) : base(EntitySetName, entity) { }
        internal PMS_CounterType(pms_CounterType entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws when no row has this id, so loading by a missing id fails here rather
            // than giving an empty wrapper.
            _entity = _context.pms_CounterTypes.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_CounterType() as T;
        }

        public static List<PMS_CounterType> GetAll()
        {
            using (MainContext context = CreateCurrentContext())
            {
                // The sort by name runs in the query. ToList executes it while the context is
                // still open, and only then are the rows wrapped in memory.
                return context.pms_CounterTypes.Include(ChangeInfoRecord.EntityName).OrderBy(item => item.Name)
                    .ToList().Select(item => new PMS_CounterType(item)).ToList();
            }
        }

        /// <summary>Тип указанного счетчика</summary>
        public static PMS_CounterType GetByCounter(int idCounter)
        {
            using (MainContext context = CreateCurrentContext())
            {
                // Follows the counter's navigation to its type in a single query. FirstOrDefault
                // gives null when no counter has this id, so the method then returns null. Unlike
                // GetAll, this query does not include the change-info record.
                pms_CounterType entity = context.pms_Counters.Where(item => item.Id == idCounter).Select(item => item.pms_CounterType).FirstOrDefault();
                return entity != null ? new PMS_CounterType(entity) : null;
            }
        }

        /// <summary>Типы счетчиков, назначенных объекту</summary>
        public static List<PMS_CounterType> GetAllForObj(PMS_Object obj)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int idObject = obj.Id;
                // Distinct collapses a type shared by several counters of the object: with three
                // counters, two of them of one type, two types come back. obj must not be null
                // because its Id is read first.
                return context.pms_Object_Counters.Where(item => item.IdObject == idObject).Select(item => item.pms_CounterType)
                    .Distinct().OrderBy(item => item.Name).ToList().Select(item => new PMS_CounterType(item)).ToList();
            }
        }

        /// <summary>Используется ли тип счетчиками, объектами или периодами шаблонов работ</summary>
        public bool IsUsed()
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = Id;
                // The checks short-circuit, so the later tables are queried only when the earlier
                // ones find no reference to this id.
                return context.pms_Counters.Any(item => item.IdType == id)
                    || context.pms_Object_Counters.Any(item => item.IdCounterType == id)
                    || context.pms_TJobPeriods.Any(item => item.IdCounterType == id);
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
