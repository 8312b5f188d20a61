using System;
using ImportExport.Managers;

namespace ImportExport.Managers.Import
{
    /// <summary>
    /// Пользователь отсавляет последнее описанное в Enum'e ошибок сообщение. Ошибки пытаюстя разложить по порядку
    /// </summary>
    public enum ErrorTypeOnImportExecute
    {
        /// <summary>
        /// Implicit values from 0; None is the default, so inserting a member shifts every later
        /// value.
        /// </summary>
        None,
        SomebodyLoadedPackage,
        FailedExecution,
        FailedPreparation,
        SomebodyStartsOtherOperation
    }
}
