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
    }
}
