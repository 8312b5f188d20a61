/*
 * Serializable metadata for one file. It holds links to a requisition, a spare order item and a
 * job order item, then the name, description, size and extension, and the change info of the
 * file's data. Every property is a plain get and set over its own field, with no checks and no
 * change notification.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ImportExport.SerializableEntities
{
    public class SerializableFileInfo : DualChanged, ISerializableFileInfoDual
    {
        #region
        #region fields

        /// <summary>
        /// Each link is a pair of nullable ints, an id and an id from the other side. Null means no
        /// value, and nothing here prevents several links from being set at the same time.
        /// </summary>
        private int? _IdRequisition;
        private int? _IdRequisitionOuter;
        private int? _IdSpareOrderItem;
        private int? _IdSpareOrderItemOuter;
        private int? _IdJobOrderItem;
        private int? _IdJobOrderItemOuter;
        
        private string _FileName;
        private string _Description;
        /// <summary>
        /// Stored as a nullable int, so a size of 2^31 bytes or more cannot be held.
        /// </summary>
        private int? _FileSize;
        private string _FileExtension;

        /// <summary>
        /// Change info for the file's data, kept in its own field apart from the metadata, and null
        /// until set.
        /// </summary>
        private SerializableChangeInfo _FileDataChangeInfo;
        #endregion

        #region Common infos
        /// <summary>
        /// LinkId to requisition id
        /// </summary>
        public int? IdRequisition
        {
            get { return _IdRequisition; }
            set { _IdRequisition = value; }
        }

        /// <summary>
        /// Id from other 
        /// </summary>
        public int? IdRequisitionOuter
        {
            get { return _IdRequisitionOuter; }
            set { _IdRequisitionOuter = value; }
        }
        
        /// <summary>
        /// LinkId to spare order item id
        /// </summary>
        public int? IdSpareOrderItem
        {
            get { return _IdSpareOrderItem; }
            set { _IdSpareOrderItem = value; }
        }

        /// <summary>
        /// Id from other 
        /// </summary>
        public int? IdSpareOrderItemOuter
        {
            get { return _IdSpareOrderItemOuter; }
            set { _IdSpareOrderItemOuter = value; }
        }
        
        /// <summary>
        /// LinkId to job order item id
        /// </summary>
        public int? IdJobOrderItem
        {
            get { return _IdJobOrderItem; }
            set { _IdJobOrderItem = value; }
        }

        /// <summary>
        /// Id from other 
        /// </summary>
        public int? IdJobOrderItemOuter
        {
            get { return _IdJobOrderItemOuter; }
            set { _IdJobOrderItemOuter = value; }
        }
        #endregion


        #region Reference

        /// <summary>
        /// Имя файла
        /// </summary>
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
        /// <summary>
        /// Описание
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        /// <summary>
        /// Размер (байт)
        /// </summary>
        public int? FileSize
        {
            get { return _FileSize; }
            set { _FileSize = value; }
        }
        /// <summary>
        /// Set independently of FileName; nothing here keeps the two consistent.
        /// </summary>
        public string FileExtension
        {
            get { return _FileExtension; }
            set { _FileExtension = value; }
        }

        public SerializableChangeInfo FileDataChangeInfo
        {
            get { return _FileDataChangeInfo; }
            set { _FileDataChangeInfo = value; }
        }

        #endregion
        #endregion
    }
}
