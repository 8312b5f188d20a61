/*
 * Holds a document's two names, its number and two partition ids as plain get/set properties with
 * no checks, on top of what ManagedByCompany carries.
 */
namespace ImportExport.SerializableEntities
{
    public class SerializableDMS_SmsDocument : ManagedByCompany
    {
        #region Fields

        private string name_rus;
        private string name_en;
        private string number;

        /// <summary>
        /// Nullable, so a document may have no partition id, while idSmsPartitionOuter is a plain
        /// int that reads 0 until set.
        /// </summary>
        private int? idSmsPartition;
        private int idSmsPartitionOuter;

        #endregion

        #region Properties

        public string Name_rus { get { return name_rus; } set { name_rus = value; } }
        public string Name_en { get { return name_en; } set { name_en = value; } }
        public string Number { get { return number; } set { number = value; } }

        public int? IdSmsPartition { get { return idSmsPartition; } set { idSmsPartition = value; } }
        public int IdSmsPartitionOuter { get { return idSmsPartitionOuter; } set { idSmsPartitionOuter = value; } }

        #endregion
    }
}
