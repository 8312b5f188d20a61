/*
 * Detaches templates and their TObjects from codes in the external template database, or marks
 * them as checked for detaching. A full free nulls both templdb_Code and templdb_Version, while a
 * check nulls only templdb_Version. A checked row therefore keeps its code but has no version,
 * which is exactly the state GetTemplatesCheckedAsFreeFromCode queries for.
 */
using DBServices.EDM;
using DBServices.PMS;
using DBServices.UsualEntity;
using System.Collections.Generic;
using System.Linq;

namespace DBServices.TemplDBSubordination
{
    public static class PMS_TemplatesFreeFromCodes
    {
        /// <summary>
        /// Освобождает(или проверяет возможность освобождения) связи  Шаблонов с коллизиями и их ТО с внешними кодами
        /// </summary>
        public static void FreeOrCheckFreeTemplateWithTObjectsFromCode(int templId, bool onlyCheck)
        {
            var templ = new PMS_Template(templId);
            if (onlyCheck)
                CheckFreeEntityFromCode(templ);
            else
                FreeEntityFromCode(templ);
            var tobjects = PMS_TObject.GetAllForTemplate(templ, false);
            // Stops here when the template has no TObjects, which also avoids reading element 0 of
            // an empty list.
            if (tobjects.Count == 0) return;
            var _context = tobjects[0]._context;
            // All TObjects are edited first, then committed with a single SaveChanges on the first
            // object's context.
            foreach (var tobj in tobjects)
            {
                if (!onlyCheck)
                    tobj.templdb_Code = null;
                tobj.templdb_Version = null;
            }
            if (_context != null)
                _context.SaveChanges();
        }

        /// <summary>
        /// Проверяет удовлетворяет ли объект условиям для отсоединения его от кода во внешней базе
        /// </summary>
        public static void CheckFreeEntityFromCode<Entity>(Entity entity) where Entity : ITemplDBSubordinateByCode
        {
            entity.templdb_Version = null;
            var _context = entity.GetContext();
            if (_context != null)
                _context.SaveChanges();
        }
        /// <summary>
        /// Отсоединяет объект от кода во внешней базе
        /// </summary>
        public static void FreeEntityFromCode<Entity>(Entity entity) where Entity : ITemplDBSubordinateByCode
        {
            entity.templdb_Code = null;
            entity.templdb_Version = null;
            var _context = entity.GetContext();
            if (_context != null)
                _context.SaveChanges();
        }

        public static List<int> GetTemplatesCheckedAsFreeFromCode()
        {
            using (var _context = MainContext.CreateCurrentContext())
            {
                // Returns the Ids of templates that still hold a code but have a null version, the
                // state left by the check path.
                return _context.pms_Templates.Where(i => i.templdb_Code.HasValue && !i.templdb_Version.HasValue).Select(i => i.Id).ToList();
            }
        }

    }
}
