namespace DBServices.EDM
{
    /// <summary>
    /// Интерфейс сущности файла с записью об изменениях (общий для библиотек файлов)
    /// </summary>
    public interface IC_FileInfoWithChangeInfo : IC_FileInfo, IC_LogRecordWithChangeInfo
    {
    }

    /// <summary>
    /// Интерфейс сущности файла с записью об изменениях и ID на другой стороне
    /// </summary>
    public interface IC_FileInfoWithChangeInfoAndIDOuter : IC_FileInfoWithChangeInfo, IC_EntityWithChangeInfo
    {
    }
}
