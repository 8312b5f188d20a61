using DBServices.EDM;

namespace DBServices
{
    /// <summary>
    /// Изменяемая сущность-запись журнала, хранимая в строке типа IC_Entity: её выгрузка и загрузка
    /// идут через строки этого типа (загрузчики экспорта-импорта берут их из контекста).
    /// </summary>
    public interface IChangingLogRecord<IC_Entity> : IChangingEntity
        where IC_Entity : class, IC_LogRecordWithChangeInfo
    {
    }

    /// <summary>
    /// Изменяемая сущность, хранимая в строке типа IC_Entity, которую другая сторона знает по IDOuter.
    /// </summary>
    public interface IChangingEntity<IC_Entity> : IChangingLogRecord<IC_Entity>
        where IC_Entity : class, IC_EntityWithChangeInfo
    {
    }

    /// <summary>
    /// Изменяемая сущность о файле, хранимая в строке типа IC_Entity, с отдельной записью об
    /// изменениях данных файла.
    /// </summary>
    public interface IChangingEntityFileInfo<IC_Entity> : IChangingLogRecord<IC_Entity>, Files.IChangingEntityFileInfo
        where IC_Entity : class, IC_LogRecordWithChangeInfo, IC_FileInfoWithChangeInfoFileData
    {
        /// <summary>Id сущности о файле (both bases name it)</summary>
        new int Id { get; set; }
    }
}
