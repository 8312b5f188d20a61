/*
 * Adapts a loader to the exporter contract for export toward a ship. Each overridden step forwards
 * to the loader's ship-export method, passing the export arguments and paginator held by the base.
 * The existence check, the paged fetch and change-info collection therefore all work from the same
 * arguments.
 */
using System.Collections.Generic;
using DBServices.UsualEntity;
using DBServices.EI.EntityLoaders.ILoaders;

namespace DBServices.EI.Export.Exporters
{
    public class ExporterToShip<ChEntity> : IExporter<ChEntity>
        where ChEntity : IChangingEntity
    {
        #region Свойства
        private ILoader<ChEntity> _loader { get; set; }
        #endregion

        internal ExporterToShip(ILoader<ChEntity> loader, EIArgs args, int partCount, ExportChangeInfoCollector changeInfoCollector)
            : base(args, partCount, changeInfoCollector)
        {
            _loader = loader;
        }

        public override bool IsDataForExportExisted()
        {
            return _loader.IsDataForExportToShipExisted(_Args);
        }

        internal override List<ChEntity> GetDataForExport()
        {
            // _Pagenator decides which slice of the filtered rows this call returns.
            return _loader.GetForExportToShip(_Args, _Pagenator);
        }

        internal override List<ChangeInfoRecord> CollectChangeInfoOfExportedEntity(ChEntity exportedEntity)
        {
            return _loader.CollectChangeInfoOfExportedEntity(exportedEntity);
        }
    }
}
