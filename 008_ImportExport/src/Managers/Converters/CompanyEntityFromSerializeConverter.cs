/*
 * Base classes for exporting and importing records the company side manages. On export, each entry
 * is marked as an addition or an edit by comparing the record's creation stamp with the last
 * package's date. The import side only passes its arguments on to the dual-changed base.
 */
using BaseLib;
using DBServices.EI.Import;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using DBServices.UsualEntity;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    public abstract class ManagedByCompanyEntityToSerializeConverter<DbE, SerializeE> : DualChangedEntityToSerializeConverter<DbE, SerializeE>
        where DbE : DBServices.IChangingEntity
        where SerializeE : ImportExport.SerializableEntities.DualChanged, new()
    {
        protected ManagedByCompanyEntityToSerializeConverter() { }

        /// <summary>
        /// Records managed by the company go to the ships.
        /// </summary>
        protected override ConverterSpecificity ConverterSpecificity
        {
            get { return new ConverterSpecificity(true, false, false, DefaultProjects); }
        }
        public ManagedByCompanyEntityToSerializeConverter(DBServices.EI.Export.ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        {
        }
        protected override void SetIsAdded(SerializeE serializeEntity, DbE entity)
        {
            // IsAdding is true when no earlier package exists, so a first export sends everything
            // as new. It is also true when the record was created at or after the last package. A
            // record with no CreateDate is sent as an edit once a prior package exists.
            serializeEntity.ChangeInfo.IsAdding = (DBExportManager.Args.LastPackageDate == null || (serializeEntity.ChangeInfo.CreateDate != null &&
                                                        serializeEntity.ChangeInfo.CreateDate.Value >= DBExportManager.Args.LastPackageDate.Value));
        }
    }

    public abstract class ManagedByCompanyEntityFromSerializeConverter<SerializeE, DbE> : DualChangedEntityFromSerializeConverter<SerializeE, DbE>
        where SerializeE : DualChanged
        where DbE : DBServices.IChangingEntity
    {
        protected ManagedByCompanyEntityFromSerializeConverter() { }
        public ManagedByCompanyEntityFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs arg)
            : base(package, dbImportManager, arg)
        {
        }
    }
}
