/*
 * Exports file-bearing entities to ships by handing all data work to an IFileDataLoader: the
 * existence check, fetching the entities for export, collecting change info and reading file
 * bytes. The subclass keeps the base change-info collection and then records export info for each
 * exported entity for which the loader returns one.
 */
using System.Collections.Generic;
using DBServices.EI.EntityLoaders.ILoaders.FileData;
using DBServices.Files;
using DBServices.UsualEntity;

namespace DBServices.EI.Export.Exporters.FileData
{
    public class FileDataExporterToShip<ChEntity> : IFileDataExporter<ChEntity> where ChEntity : IChangingEntity, IChangingEntityFileInfo
    {
        /// <summary>
        /// Set only by the constructor; every operation below forwards to it.
        /// </summary>
        internal IFileDataLoader<ChEntity> _loader { get; set; }

        #region Construction and initialization

        internal FileDataExporterToShip(IFileDataLoader<ChEntity> loader, EIArgs args, int partCount, ExportChangeInfoCollector changeInfoCollector)
            : base(args, partCount, changeInfoCollector)
        {
            _loader = loader;
        }

        #endregion

        #region Operations

        public override bool IsDataForExportExisted()
        {
            return _loader.IsDataForExportToShipExisted(_Args);
        }

        internal override List<ChEntity> GetDataForExport()
        {
            // Passes the base paginator with the arguments, so the loader returns the portion that
            // the paginator selects.
            return _loader.GetForExportToShip(_Args, _Pagenator);
        }

        internal override List<ChangeInfoRecord> CollectChangeInfoOfExportedEntity(ChEntity exportedEntity)
        {
            return _loader.CollectChangeInfoOfExportedEntity(exportedEntity);
        }

        /// <summary>
        /// Returns the bytes the loader reads for the given file id.
        /// </summary>
        public override byte[] GetFileData(int id)
        {
            return _loader.GetFileData(id);
        }

        #endregion
    }

    public class FileDataOwnedByCompanyExporterToShip<ChEntity> : FileDataExporterToShip<ChEntity>
        where ChEntity : IChangingEntity, IChangingEntityFileInfo
    {
        internal FileDataOwnedByCompanyExporterToShip(IFileDataLoader<ChEntity> loader, EIArgs args, int partCount, ExportChangeInfoCollector changeInfoCollector)
            : base(loader, args, partCount, changeInfoCollector)
        { }

        protected override void CollectChangeInfo(List<ChEntity> exportResultEntityList)
        {
            // The base collection runs first; export info is then added per entity, and entities
            // whose export info is null are skipped.
            base.CollectChangeInfo(exportResultEntityList);

            foreach(var exportedEntity in exportResultEntityList)
            {
                IFileDataExportInfo exportInfo = CollectExportInfoOfExportedEntity(exportedEntity);
                if (exportInfo != null)
                    _ChangeInfoCollector.CollectExportInfo(exportInfo);
            }
        }

        protected IFileDataExportInfo CollectExportInfoOfExportedEntity(ChEntity exportedEntity)
        {
            return _loader.CollectExportInfoOfExportedEntity(_Args, exportedEntity);
        }
    }
}
