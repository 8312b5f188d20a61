/*
 * Wraps a pms_JobType row as a company directory entry with a name and a replacement flag, both
 * passed straight to the row with change notification. An instance can be built new, by id, or
 * from a row that is already loaded. GetAll lists all types by name. IsUsedInJobs tells whether
 * any job or job template refers to this type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Тип работы (справочник компании); работы замены отмечены IsReplacement.
    /// </summary>
    public class PMS_JobType : PMS_ChangingEntity<pms_JobType>, ITemplDBSubordinateByCode
    {
        internal static string EntitySetName { get { return "pms_JobTypes"; } }
        internal static string EntityName { get { return "pms_JobType"; } }

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        public bool IsReplacement
        {
            get { return _entity.IsReplacement; }
            // This setter only changes the wrapped row in memory; it writes nothing to the
            // database itself.
            set { _entity.IsReplacement = value; RaisePropertyChanged(() => IsReplacement); }
        }

        public int? templdb_Code { get { return _entity.templdb_Code; } set { _entity.templdb_Code = value; } }
        public int? templdb_Version { get { return _entity.templdb_Version; } set { _entity.templdb_Version = value; } }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.Directory; } }

        internal override ChangingEntitySpecificity Specificity
        {
            // Same settings as the other company directories: company-managed and exported one
            // way.
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company, ChangingEntitySpecificity.ExportImportType.OneWay, false); }
        }

        public PMS_JobType() : base(EntitySetName) { }
        public PMS_JobType(int id) : base(EntitySetName, id) { }
        internal PMS_JobType(pms_JobType entity) : base(EntitySetName, entity) { }
        internal PMS_JobType(pms_JobType entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Loads the row together with its change-info record. Single throws when the id does
            // not exist.
            _entity = _context.pms_JobTypes.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_JobType() as T;
        }

        public static List<PMS_JobType> GetAll()
        {
            using (MainContext context = CreateCurrentContext())
            {
                // The query is materialized before the context's using block ends. After that
                // point the wrappers hold detached rows.
                return context.pms_JobTypes.Include(ChangeInfoRecord.EntityName).OrderBy(item => item.Name)
                    .ToList().Select(item => new PMS_JobType(item)).ToList();
            }
        }

        /// <summary>Используется ли тип работами или шаблонами работ</summary>
        public bool IsUsedInJobs()
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = Id;
                // Jobs are checked first. Job templates are queried only when no job uses the
                // type.
                return context.pms_Jobs.Any(item => item.IdJobType == id) || context.pms_TJobs.Any(item => item.IdJobType == id);
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
