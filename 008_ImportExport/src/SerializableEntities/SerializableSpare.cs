using System;
using System.Collections.Generic;
using DBServices;

namespace ImportExport.SerializableEntities 
{
    /// <summary>
    /// Serializable object Spare
    /// </summary>
    public class SerializableSpare : DualChanged
    {
        /// <summary>
        /// Name
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Parameters
        /// </summary>
        public String Parameters { get; set; }

        /// <summary>
        /// Unit
        /// </summary>
        public UnitValue Unit { get; set; }

        /// <summary>
        /// Additional Info
        /// </summary>
        public String AdditionalInfo { get; set; }

        /// <summary>
        /// Catalogue Number
        /// </summary>
        public String CatalogueNumber { get; set; }

        /// <summary>
        /// Id SpareLibRef, uses only on Ship
        /// </summary>
        public int? IDLib { get; set; }

        /// <summary>
        /// reference to SpareLibChangeInfo
        /// </summary>
        public SerializableChangeInfo SpareLibChangeInfo { get; set; }


        /// <summary>
        /// Only the Outer id is carried for the catalogue section; no local counterpart is defined
        /// here.
        /// </summary>
        public int? IdMaterialCatalogueSectionOuter { get; set; }


        /// <summary>
        /// Manufacturer catalogue is carried as an Outer and local id pair, both nullable.
        /// </summary>
        public int? IdManufacturerCatalogOuter { get; set; }

        public int? IdManufacturerCatalog { get; set; }


        #region References

        /// <summary>
        /// One Spare has many "Objects of spare in machine"
        /// </summary>
        public List<SerializableObjectSpare> ObjectSpares { get; set; }

        /// <summary>
        /// One Spare has many "Jobs spare".
        /// </summary>
		public List<SerializableJobSpare> JobSpares { get; set; }       

        #endregion References

    }
}
