/*
 * Builds the exporters that read entities for a package going to a ship or to the company, and
 * afterwards records that export in the database in one transaction. Every exporter it hands out
 * shares the same EIArgs, part size and collector. SaveExportResult later reads the collector's
 * lists, so whatever the exporters have gathered by then is what gets stamped. Saving adds the
 * package, then writes the package's date and id into each gathered change-info record and, for
 * packages with files, into the file-data records. All of this runs in one TransactionScope whose
 * contexts are accepted only after Complete.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using DBServices;
using DBServices.UsualEntity;
using DBServices.Files;
using DBServices.EI.Export.Exporters;
using DBServices.EI.EntityLoaders.ILoaders.FileData;
using DBServices.EI.Export.Exporters.FileData;
using System.Transactions;

namespace DBServices.EI.Export
{
    public class ExportManager
    {
        #region Properties

        public EIArgs Args { get; private set; }

        /// <summary>
        /// Batch size passed to every exporter; stays 0 when the id-only constructor is used.
        /// </summary>
        int _RecordsPartCount;

        /// <summary>
        /// Resolves single entities for GetById using the same Args.
        /// </summary>
        LoaderByIdOrIDOuter _LoaderByIdOrIDOuter { get; set; }
        /// <summary>
        /// One collector instance shared by all exporters from this manager; SaveExportResult reads
        /// its ChangeInfoList, ChangeInfoFileDataList and FileDataExportInfoList.
        /// </summary>
        ExportChangeInfoCollector _ChangeInfoCollector { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Full constructor for a package export: the ship id and the current and previous export
        /// dates go into Args, which all exporters and the loader then read.
        /// </summary>
        public ExportManager(
            int? idShip
            , DateTime currentPackageExportDate
            , DateTime? lastPackageExportDate
            , int recordsPartCount)
        {
            Args = new EIArgs(
                idShip
                , currentPackageExportDate
                , lastPackageExportDate
                );

            _RecordsPartCount = recordsPartCount;

            _LoaderByIdOrIDOuter = new LoaderByIdOrIDOuter(Args);
            _ChangeInfoCollector = new ExportChangeInfoCollector();
        }

        /// <summary>
        /// Fills only Args and the loader: _ChangeInfoCollector stays null and _RecordsPartCount
        /// stays 0. GetById and the remove-command methods touch neither, while the exporter
        /// factories pass both on and SaveExportResult reads the collector's lists directly.
        /// </summary>
        public ExportManager(int? idShip)
        {
            Args = new EIArgs(idShip);

            _LoaderByIdOrIDOuter = new LoaderByIdOrIDOuter(Args);
        }

        #endregion

        #region GetExporter

        /// <summary>
        /// Each call makes a new exporter around a loader from LoadersFactory, but passes the
        /// shared collector, so records from several entity types build up in one place for
        /// SaveExportResult.
        /// </summary>
        public IExporter<ChEntity> GetExporterToShip<ChEntity>()
            where ChEntity : IChangingEntity
        {
            var loader = LoadersFactory<ChEntity>.GetEntityLoader();
            return new ExporterToShip<ChEntity>(
                loader
                , Args
                , _RecordsPartCount
                , _ChangeInfoCollector
                );
        }

        public IExporter<ChEntity> GetExporterToCompany<ChEntity>()
            where ChEntity : IChangingEntity
        {
            var loader = LoadersFactory<ChEntity>.GetEntityLoader();
            return new ExporterToCompany<ChEntity>(
                loader
                , Args
                , _RecordsPartCount
                , _ChangeInfoCollector
                );
        }

        #endregion
        #region GetFileDataExporter

        /// <summary>
        /// File-data variant: the loader comes from GetEntityFileDataLoader and the entity type
        /// must also expose file info.
        /// </summary>
        public IFileDataExporter<ChEntity> GetFileDataExporterToShip<ChEntity>()
           where ChEntity : IChangingEntity, IChangingEntityFileInfo
        {
            var loader = LoadersFactory<ChEntity>.GetEntityFileDataLoader();
            return new FileDataExporterToShip<ChEntity>(
                loader
                , Args
                , _RecordsPartCount
                , _ChangeInfoCollector
                );
        }

        public IFileDataExporter<ChEntity> GetFileDataExporterToCompany<ChEntity>()
           where ChEntity : IChangingEntity, IChangingEntityFileInfo
        {
            var loader = LoadersFactory<ChEntity>.GetEntityFileDataLoader();
            return new FileDataExporterToCompany<ChEntity>(
                loader
                , Args
                , _RecordsPartCount
                , _ChangeInfoCollector
                );
        }

        /// <summary>
        /// Same inputs as GetFileDataExporterToShip, but builds the exporter for files owned by the
        /// company.
        /// </summary>
        public IFileDataExporter<ChEntity> GetOwnedByCompanyFileDataExporterToShip<ChEntity>()
           where ChEntity : IChangingEntity, IChangingEntityFileInfo
        {
            var loader = LoadersFactory<ChEntity>.GetEntityFileDataLoader();
            return new FileDataOwnedByCompanyExporterToShip<ChEntity>(
                loader
                , Args
                , _RecordsPartCount
                , _ChangeInfoCollector
                );
        }

        #endregion

        #region GetRemoveCommand

        /// <summary>
        /// Each remove-command method builds a fresh RemoveCommandExporter over Args; nothing is
        /// cached between calls, so an existence check followed by a fetch uses two separate
        /// exporters.
        /// </summary>
        public bool IsRemoveCommandsForExportToCompanyExisted()
        {
            RemoveCommandExporter exporter
                = new RemoveCommandExporter(Args);

            return exporter.IsRemoveCommandsForExportToCompanyExisted();
        }

        public List<RemoveCommand> GetRemoveCommandForExportToCompany()
        {
            RemoveCommandExporter exporter
                = new RemoveCommandExporter(Args);

            return exporter.GetForExportToCompany();
        }
        public bool IsRemoveCommandsForExportToShipExisted()
        {
            RemoveCommandExporter exporter
                = new RemoveCommandExporter(Args);

            return exporter.IsRemoveCommandsForExportToShipExisted();
        }

        public List<RemoveCommand> GetRemoveCommandForExportToShip()
        {
            RemoveCommandExporter exporter
                = new RemoveCommandExporter(Args);

            return exporter.GetForExportToShip();
        }

        #endregion
        #region GetById

        /// <summary>
        /// Delegates to the loader created in the constructor; loadRefFullInfo is passed through
        /// unchanged.
        /// </summary>
        public ChEntity GetById<ChEntity>(int id, bool loadRefFullInfo)
            where ChEntity : IChangingEntity
        {
            return _LoaderByIdOrIDOuter.GetEntityById<ChEntity>(id, loadRefFullInfo);
        }

        #endregion
        #region SaveExportResult

        /// <summary>
        /// The package is added first because the steps after it copy package.Id and
        /// package.CreateDate into the records. Each step saves its own context with
        /// DetectChangesBeforeSave only, so the contexts keep their pending state until the scope
        /// is completed. If any step throws, Complete is skipped, the scope rolls back on dispose,
        /// and the finally block still disposes every context collected so far. The same package
        /// object is returned.
        /// </summary>
        public ExportImportPackage SaveExportResult(ExportImportPackage package)
        {
            using (TransactionScope transaction = dbEntity.CreateTransaction())
            {
                List<UsedContext> listUsedContext = new List<UsedContext>();
                try
                {
                    package.AddInTransact(ref listUsedContext);

                    ProcessChangeInfoBeforExportInTransact(
                        _ChangeInfoCollector.ChangeInfoList, package, ref listUsedContext);

                    // File change-info and file export-info records are stamped only when the
                    // package carries files; otherwise those collector lists are left untouched.
                    if (package.HasFiles)
                    {
                        ProcessChangeInfoBeforExportInTransact(
                            _ChangeInfoCollector.ChangeInfoFileDataList, package, ref listUsedContext);

                        ProcessFileDataExportInfoBeforExportInTransact(
                            _ChangeInfoCollector.FileDataExportInfoList, package, ref listUsedContext);
                    }

                    // AcceptAllChanges runs after Complete, so object states are reset only once
                    // the transaction is marked to commit.
                    transaction.Complete();
                    foreach (UsedContext context in listUsedContext)
                        context.Context.AcceptAllChanges();
                }
                finally
                {
                    foreach (UsedContext context in listUsedContext)
                        context.DisposeContextOnRequest();
                }
            }

            return package;
        }

        #region Private

        /// <summary>
        /// Attaches every collected change-info record to one new context and marks it as exported
        /// in this package. An empty list still creates and saves a context, which is added to the
        /// list so it is disposed with the rest.
        /// </summary>
        static void ProcessChangeInfoBeforExportInTransact(
            List<ChangeInfoRecord> changeInfoList
            , ExportImportPackage package
            , ref List<UsedContext> listUsedContext
            )
        {
            var context = MainEntity.CreateCurrentContext();
            foreach (ChangeInfoRecord _changeInfo in changeInfoList)
            {
                _changeInfo.AttachEntityToNewContext(context);
                _changeInfo.LastExportDate = package.CreateDate;
                _changeInfo.IdPackageLastExport = package.Id;

                // Only NormalOnlyEdit becomes Waiting; any other state is kept as it is.
                if (_changeInfo.State == DBServices.UsualEntity.EntityState.NormalOnlyEdit)
                    _changeInfo.State = DBServices.UsualEntity.EntityState.Waiting;
            }
            context.SaveChanges(SaveOptions.DetectChangesBeforeSave);
            //Изменения сохраняем, context остается UsedForSelecting
            listUsedContext.Add(new UsedContext(context, true));
        }

        /// <summary>
        /// Same pattern for file export-info records, which are cast to MainEntity to attach them;
        /// an item that is not a MainEntity throws InvalidCastException.
        /// </summary>
        static void ProcessFileDataExportInfoBeforExportInTransact(
            List<IFileDataExportInfo> infoList
            , ExportImportPackage package
            , ref List<UsedContext> listUsedContext
            )
        {
            var context = MainEntity.CreateCurrentContext();
            foreach (IFileDataExportInfo info in infoList)
            {
                ((MainEntity)info).AttachEntityToNewContext(context);
                info.LastExportDate = package.CreateDate;

                // Id 0 marks a record not yet stored, so it is added inside the same transaction,
                // passing the shared list so its contexts join the accept and dispose loops in
                // SaveExportResult.
                if (info.Id == 0) ((MainEntity)info).AddInTransact(ref listUsedContext);
            }
            context.SaveChanges(SaveOptions.DetectChangesBeforeSave);
            //Изменения сохраняем, context остается UsedForSelecting
            listUsedContext.Add(new UsedContext(context, true));
        }

        #endregion
        #endregion
    }
}
