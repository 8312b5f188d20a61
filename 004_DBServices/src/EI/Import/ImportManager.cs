using System;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.UsualEntity;
using DBServices.EI.EntityLoaders;
using DBServices.EI.Import.Importers;
using DBServices.Files;

namespace DBServices.EI.Import
{
    /// <summary>
    /// Per-package entry point for import; every importer it hands out shares one args object built
    /// from the package ship.
    /// </summary>
    public class ImportManager
    {
        EIArgs _Args { get; set; }
        LoaderByIdOrIDOuter _LoaderByIdOrIDOuter { get; set; }
        ExportImportPackage _Package { get; set; }
        
        public ImportManager(ExportImportPackage package)
        {
            // Args carry only the ship id here, so loaders scope lookups to the package's ship.
            _Args = new EIArgs(package.IdShip);
            _Package = package;
            _LoaderByIdOrIDOuter = new LoaderByIdOrIDOuter(_Args);
        }

        public Importer<ChEntity> GetImporter<ChEntity>() where ChEntity : IChangingEntity
        {
            ILoader<ChEntity> entityLoader = LoadersFactory<ChEntity>.GetEntityLoader();
            return new Importer<ChEntity>(entityLoader, _Package, _Args);
        }

        public FileContentImporter<TFile> GetFileContentImporter<TFile>() where TFile : UsualEntity.IFileExportImport
        {
            return new FileContentImporter<TFile>(_Package);
        }

        // метод, проверяющий наличие сущности с указанным ID
        // используется при загрузке сущности из пакета
        // в случае, когда требуется загрузить сущность вместе со ссылкой, но со ссылкой нет никаких других полей, кроме Id
        // в таком случае сущность будет загружена по Id, без учета IdOuter
        public bool IsEntityWithIdExisted<ChEntity>(int id) where ChEntity : IChangingEntity
        {
            return _LoaderByIdOrIDOuter.IsEntityWithIdExisted<ChEntity>(id);
        }
        
        // Метод для загрузки сущности ипорта по IDOuter 
        // используется при загрузке сущности из пакета в случае, когда ищем сущность для обновления
        public int? GetEntityIdByIDOuter<ChEntity>(int idOuter) where ChEntity : IChangingEntity
        {
            return _LoaderByIdOrIDOuter.GetIdByIDOuter<ChEntity>(idOuter);
        }
        
        // Метод для загрузки сущности ипорта по IDOuter 
        // используется при загрузке сущности из пакета в случае, когда ищем сущность для обновления
        public ChEntity GetByIdOrIDOuter<ChEntity>(int? idOuter, int? id, bool loadRefFullInfo) where ChEntity : IChangingEntity
        {
            // An Id takes priority over IDOuter; when id is null, idOuter must have a value or
            // Value throws.
            return
                id.HasValue
                    ? _LoaderByIdOrIDOuter.GetEntityById<ChEntity>(id.Value, loadRefFullInfo)
                    : _LoaderByIdOrIDOuter.GetEntityByIDOuter<ChEntity>(idOuter.Value, loadRefFullInfo);

        }

        /// <summary>
        /// создает команду на удаление для пакета импорта
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="entity">экземпляр сущности для удаления</param>
        /// <param name="cmdDate">дата выхнолнения команды</param>
        /// <param name="isReject">флаг отмены выполнения команды</param>
        /// <returns></returns>
        public RemoveCommand CreateRemoveCommand<TEntity>(TEntity entity, DateTime cmdDate, bool isReject) where TEntity : IChangingEntity
        {
            // The command is tied to the package ship, not to the entity's own ship.
            return RemoveCommandManager.CreateRemovingCommandForEntity(entity, _Args.IdShip, isReject, cmdDate);
        }
    }
}
