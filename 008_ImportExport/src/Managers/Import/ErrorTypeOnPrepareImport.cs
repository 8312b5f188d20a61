using System;

namespace ImportExport.Managers.Import
{
    /// <summary>
    /// Пользователь отсавляет последнее описанное в Enum'e ошибок сообщение. Ошибки пытаюстя разложить по порядку
    /// </summary>
    public enum ErrorTypeOnPrepareImport
    {
        /// <summary>
        /// Members have implicit values from 0, so inserting one in the middle shifts every later
        /// value and changes their order.
        /// </summary>
        None,
        InvalidCompany,
        InvalidShip,
        CorruptedPacket,
        PackageNumberIsSmall,
        PackageNumberIsBig,
        NeedReimportPackage,
        NeedUpdateProgramm,
        LoadingFailed,
        InvalidModule
    }
}
