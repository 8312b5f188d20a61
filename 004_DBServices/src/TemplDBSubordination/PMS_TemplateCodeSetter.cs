/*
 * Loads single template-database entities by primary key, each in a freshly created MainContext,
 * and wraps the row together with that context in its entity class. SaveEntity later commits
 * through the context the entity carries. Because each wrapper keeps the context that loaded it,
 * edits made to a returned object are written only when SaveEntity, or another SaveChanges on that
 * same context, is called afterwards.
 */
using DBServices.EDM;
using DBServices.PMS;
using DBServices.UsualEntity;
using System.Linq;

namespace DBServices.TemplDBSubordination
{
    public static class PMS_TemplateCodeSetter
    {
        public static PMS_CounterType GetCounterTypeById(int id)
        {
            // Each lookup creates its own context and hands it to the wrapper, so objects returned
            // by separate calls are saved separately.
            var _context = MainContext.CreateCurrentContext();
            var item = _context.pms_CounterTypes.Where(i => i.Id == id).FirstOrDefault();
            // Returns null when no row has this Id, where Single would throw.
            return item == null ? null : new PMS_CounterType(item, _context);
        }
        public static PMS_JobType GetJobTypeById(int id)
        {
            var _context = MainContext.CreateCurrentContext();
            var item = _context.pms_JobTypes.Where(i => i.Id == id).FirstOrDefault();
            return item == null ? null : new PMS_JobType(item, _context);
        }
        public static Rank GetRankById(int id)
        {
            var _context = MainContext.CreateCurrentContext();
            var item = _context.C_Ranks.Where(i => i.Id == id).FirstOrDefault();
            return item == null ? null : new Rank(item, _context);
        }
        public static PMS_TGroup GetTGroupById(int id)
        {
            var _context = MainContext.CreateCurrentContext();
            var item = _context.pms_TGroups.Where(i => i.Id == id).FirstOrDefault();
            return item == null ? null : new PMS_TGroup(item, _context);
        }
        public static PMS_Template GetTemplateById(int id)
        {
            var _context = MainContext.CreateCurrentContext();
            var item = _context.pms_Templates.Where(i => i.Id == id).FirstOrDefault();
            return item == null ? null : new PMS_Template(item, _context);
        }
        public static PMS_TObject GetTObjectById(int id)
        {
            var _context = MainContext.CreateCurrentContext();
            var item = _context.pms_TObjects.Where(i => i.Id == id).FirstOrDefault();
            return item == null ? null : new PMS_TObject(item, _context);
        }
        public static PMS_Partition GetPartitionById(int id)
        {
            var _context = MainContext.CreateCurrentContext();
            var item = _context.pms_Partitions.Where(i => i.Id == id).FirstOrDefault();
            return item == null ? null : new PMS_Partition(item, _context);
        }
        public static PMS_SpareLib GetSpareLibById(int id)
        {
            var _context = MainContext.CreateCurrentContext();
            var item = _context.pms_SpareLibs.Where(i => i.Id == id).FirstOrDefault();
            return item == null ? null : new PMS_SpareLib(item, _context);
        }

        /// <summary>
        /// Returns true only when SaveChanges reports at least one written row; it returns false
        /// when the entity has no context or when nothing changed.
        /// </summary>
        public static bool SaveEntity<Entity>(Entity item) where Entity : ITemplDBSubordinateByCode
        {
            var context = item.GetContext();
            if (context != null)
                return context.SaveChanges() > 0;
            return false;
        }
    }
}
