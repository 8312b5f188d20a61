namespace PMSModule.ViewModels.Services.Exchange1C
{
    /// <summary>
    /// Типы ошибки, при разборе файла XML.
    /// </summary>
    public enum ErrorTypeOnAnalyzeXmlFile
    {
        /// <summary>
        /// None is the first member, so an unassigned or default value of this type reads as
        /// success.
        /// </summary>
        None,       // успешно
        Parsing     // неудачный парсинг XML-файла
    }

    /// <summary>
    /// Типы ошибки, полученные при выполнения выгрузки в 1С.
    /// </summary>
    public enum ErrorTypeOnExchange1CExecute
    {
        /// <summary>
        /// None is the default value, so a result that was never set reads as no error.
        /// </summary>
        None,
        FailedExecution,        // неудачное выполнение
        FailedCreateMaterialCatalogue,      // ошибка при создании каталога материальной части.
        FailedCreateSection,        //  ошибка при создании раздела.
        FailedAddSpare,         // ошибка при добавлении запчасти (не удалось добавить запчасть).
        FailedChangeSpare,      // ошибка при изменении запчасти (не удалось удачно завершить процесс изменения запчасти).
        FailedDeleteSpare,      //  ошибка при удалении запчасти (не удалось удачно завершить процесс изменения запчасти).
        FailedFile,     // ошибка, связанная с обработкой xml файла

    }
}
