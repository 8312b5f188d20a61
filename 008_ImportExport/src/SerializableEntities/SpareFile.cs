using DBServices.PMS;

namespace ImportExport.SerializableEntities
{
    /// <summary>
    /// Запасной файл
    /// Для сериализации
    /// </summary>
    public class ManagedByTwoWithParentFile : DualChanged
    {
        /// <summary>
        /// Each link is carried twice: the nullable local id and the sender's outer id used to
        /// resolve it on import.
        /// </summary>
        public int? IdShipFileInfo { get; set; }
        public int IdShipFileInfoOuter { get; set; }

        public int? IdFileOwner { get; set; }
        public int IdFileOwnerOuter { get; set; }
    }

    /// <summary>
    /// Запасной файл ПС
    /// Для сериализации
    /// </summary>
    public class SerializableSpareFile : ManagedByTwoWithParentFile
    {
        public SerializableChangeInfo TSpareFileChangeInfo { get; set; }
    }
}
