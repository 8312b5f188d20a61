/*
 * Abstract export base that adds nothing beyond two constructors passing through to
 * DualChangedEntityToSerializeConverter under the same type constraints.
 */
using DBServices;
using DBServices.EI.Export;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    public abstract class ManagedByTwoEntityToSerializeConverter<DbE, SerializeE> : DualChangedEntityToSerializeConverter<DbE, SerializeE>
        where DbE : IChangingEntity
        where SerializeE : DualChanged, new()
    {
        protected ManagedByTwoEntityToSerializeConverter() { }
        public ManagedByTwoEntityToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package) { }
    }
}
