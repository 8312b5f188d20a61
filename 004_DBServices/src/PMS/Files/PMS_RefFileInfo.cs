using System;
using System.Data.Objects.DataClasses;

namespace DBServices.PMS
{
    /// <summary>
    /// Ссылка записи судна (например, выполнения работы) на файл, которым управляет судно.
    /// </summary>
    [Serializable]
    public abstract class PMS_RefFileInfo : MainEntity
    {
        /// <summary>Id описания файла</summary>
        public abstract int IdFile { get; set; }
        /// <summary>Id записи-владельца</summary>
        public abstract int IdOwner { get; set; }
        /// <summary>Файл</summary>
        public abstract PMS_IFileInfo File { get; set; }

        protected PMS_RefFileInfo(string entitySetName) : base(entitySetName) { }
        protected PMS_RefFileInfo(string entitySetName, int id) : base(entitySetName, id) { }
        protected PMS_RefFileInfo(string entitySetName, EntityObject entity) : base(entitySetName, entity) { }
    }
}
