/*
 * Adapts an entity loader to the exporter base for packages sent to the company. Each exporter
 * step forwards to the matching loader method, passing the shared arguments and, for data
 * retrieval, the paginator held by the base. The constructor hands arguments, part count and
 * change-info collector to the base and keeps the loader.
 */
using System.Collections.Generic;
using DBServices.UsualEntity;
using BaseLib;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.Files;
using DBServices.EI.Export;
namespace DBServices.EI.Export.Exporters
{
    public class ExporterToCompany<ChEntity>:
        IExporter<ChEntity> where ChEntity:IChangingEntity
    {
        private ILoader<ChEntity> _loader { get; set; }

        internal ExporterToCompany(ILoader<ChEntity> loader,EIArgs args,int partCount,
                                    ExportChangeInfoCollector changeInfoCollector) :
                                    base(args,partCount,changeInfoCollector)
        {
            _loader = loader;
        }

        #region ExporterMembers

        public override bool IsDataForExportExisted()
        {
            return _loader.IsDataForExportToCompanyExisted(_Args);
        }

        internal override List<ChEntity> GetDataForExport()
        {
            // The paginator from the base is passed along, so each call returns only the current
            // page of entities.
            return _loader.GetForExportToCompany(_Args, _Pagenator);
        }

        internal override List<ChangeInfoRecord> CollectChangeInfoOfExportedEntity(ChEntity exportedEntity)
        {
            return _loader.CollectChangeInfoOfExportedEntity(exportedEntity);
        }

        #endregion ExporterMembers
    }
}
