using System.Linq;
using DBServices.EDM;

namespace DBServices.PMS
{
    /// <summary>
    /// Шаблон связан с записью базы шаблонов её кодом и версией.
    /// </summary>
    public partial class PMS_Template : ITemplDBSubordinateByCode
    {
        internal PMS_Template(pms_Template entity, MainContext context)
            : base(EntitySetName, entity, context, true)
        {
        }

        public int? templdb_Code { get { return _entity.templdb_Code; } set { _entity.templdb_Code = value; RaisePropertyChanged(() => templdb_Code); } }
        public int? templdb_Version { get { return _entity.templdb_Version; } set { _entity.templdb_Version = value; RaisePropertyChanged(() => templdb_Version); } }

        /// <summary>
        /// The version of the template base the loaded templates come from: the highest version
        /// among the templates that have a template base code; null when none has one.
        /// </summary>
        public static int? GetActualSolbeniaTemplateVersion()
        {
            using (MainContext context = CreateCurrentContext())
                return context.pms_Templates.Where(item => item.templdb_Code != null).Max(item => item.templdb_Version);
        }
    }
}
