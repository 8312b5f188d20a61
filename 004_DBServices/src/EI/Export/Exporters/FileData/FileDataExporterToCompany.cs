/*
 * Exports entities that carry external file-storage info ashore by handing each step to an
 * IFileDataLoader. The existence check, the paged data fetch, change-info collection and byte
 * retrieval each call the loader's company-side method. Those calls use the arguments and pager
 * held by the base exporter.
 */
using System.Collections.Generic;


using DBServices.EI.EntityLoaders.ILoaders.FileData;
using DBServices.Files;

namespace DBServices.EI.Export.Exporters.FileData
{
    //Экспорт сущностей, которые имеют сведения о внешнем файловом хранилище, на берег
    public class FileDataExporterToCompany<ChEntity>: IFileDataExporter<ChEntity>
        where ChEntity :  IChangingEntity, IChangingEntityFileInfo
    {
        IFileDataLoader<ChEntity> _loader;
        #region Конструктор
        /// <summary>
        /// The loader is kept for every later call, while args, part count and the change-info
        /// collector go to the base constructor.
        /// </summary>
        internal FileDataExporterToCompany(IFileDataLoader<ChEntity> loader, EIArgs args, int partCount, ExportChangeInfoCollector changeInfoCollector): base(args, partCount, changeInfoCollector)
        {
            _loader = loader;
        }
        #endregion

        #region Переопределенные методы
       public override bool IsDataForExportExisted()
        {
            return _loader.IsDataForExportToCompanyExisted(_Args);
        }
        internal override List<ChEntity> GetDataForExport()
        {
            // _Pagenator from the base class decides which part of the entities this call returns.
            return _loader.GetForExportToCompany(_Args, _Pagenator);
        }
        internal override List<UsualEntity.ChangeInfoRecord> CollectChangeInfoOfExportedEntity(ChEntity exportedEntity)
        {
            return _loader.CollectChangeInfoOfExportedEntity(exportedEntity);
        }
        public override byte [] GetFileData(int id)
        {
            return _loader.GetFileData(id);
        }
        #endregion
    }
}
