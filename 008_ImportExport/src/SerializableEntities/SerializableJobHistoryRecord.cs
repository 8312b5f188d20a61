/*
 * Defines the XML-serializable form of a job history record used in exchange packages, along with
 * a small record that refers to a file by its outer id. Besides plain values, a record nests its
 * counter records, file references, store inventory records, attached files and an optional
 * follow-up record of the same type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ImportExport.SerializableEntities;
using DBServices.PMS;

namespace ImportExport.SerializableEntities
{
    public class SerializableJobHistoryRecord : ChangedEnt
    {
        /// <summary>
        /// XmlSerializer writes this property as the IdJobHistoryRecordOuter element. All other
        /// properties use their own names as element names.
        /// </summary>
        [XmlElement(ElementName = "IdJobHistoryRecordOuter")]
        public int IdOuter { get; set; }
        public int? IdJob { get; set; }
        public int IdJobOuter { get; set; }
        public int? IdJobPlanOuter { get; set; }
        public int? IdResponsibleOuter { get; set; }
        public DateTime ExecuteDate { get; set; }
        public string ControlState { get; set; }
        public string JobDoneInfo { get; set; }
        public JobHistRecordType RecordType { get; set; }
        public int? IdJobHistoryRecordPreviousPostponedOuter { get; set; }
        public bool? IsNotOnTime_Do { get; set; }
        public List<SerializableJobHistoryCounterRecord> JobHistoryCounterRecords { get; set; }
        public List<SerializableJobHistoryRecordFile> Files { get; set; }
        /// <summary>
        /// The property's type is the same class, so the XML can nest records inside each other,
        /// one level per postponement.
        /// </summary>
        public SerializableJobHistoryRecord JobHistoryRecordAfterPostponed { get; set; }
        public List<SerializableStoreInventory> StoreInventoryRecords { get; set; }
        public List<SerializableJobHistoryAttachedFile> AttachedFiles { get; set; }
        public DateTime? PostponedDate { get; set; }



        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while
        /// reading.
        /// </summary>
        public SerializableJobHistoryRecord()
        { }
    }

    /// <summary>
    /// A file reference holds only the file's outer id.
    /// </summary>
    public class SerializableJobHistoryRecordFile
    {
        public int IdFileOuter { get; set; }
    }
}
