using System.Collections.ObjectModel;
using System.Linq;
using DBServices.EDM;

namespace DBServices.PMS
{
    /// <summary>
    /// Объект шаблона связан с записью базы шаблонов её кодом и версией.
    /// </summary>
    public partial class PMS_TObject : ITemplDBSubordinateByCode
    {
        public int? templdb_Code { get { return _entity.templdb_Code; } set { _entity.templdb_Code = value; RaisePropertyChanged(() => templdb_Code); } }
        public int? templdb_Version { get { return _entity.templdb_Version; } set { _entity.templdb_Version = value; RaisePropertyChanged(() => templdb_Version); } }

        /// <summary>
        /// Объекты шаблона в одном контексте: as their list context, or (asListContext false) as
        /// their own, so that saving it through any of them saves them all.
        /// </summary>
        public static ObservableCollection<PMS_TObject> GetAllForTemplate(PMS_Template template, bool asListContext)
        {
            MainContext context = CreateCurrentContext();
            int id = template.Id;
            var list = new ObservableCollection<PMS_TObject>();
            foreach (pms_TObject entity in context.pms_TObjects.Where(item => item.IdTemplate == id).ToList())
            {
                PMS_TObject item = asListContext ? new PMS_TObject(entity, context) : new PMS_TObject(entity) { _context = context };
                item.CurrentTemplate = template;
                list.Add(item);
            }
            return list;
        }
    }
}
