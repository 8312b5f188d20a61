/*
 * Serializable carriers for per-record change metadata and for named, numbered partitions owned by
 * a company.
 */
using DBServices.UsualEntity;
using System;
using System.Xml.Serialization;

namespace ImportExport.SerializableEntities
{
    /// <summary>
    /// Travels with each serialized record. Import code reads IsAdding to decide whether a record
    /// is new.
    /// </summary>
    public class SerializableChangeInfo
    {
        public bool IsAdding { get; set; }
        public bool IsModifiedBySuperUser { get; set; }
        public bool IsNotUsed { get; set; }

        public EntityState FutureState { get; set; }
        public DateTime? ModifyDate { get; set; }
        public DateTime? CreateDate { get; set; }

        public string UserEditor { get; set; }
        public string UserCreator { get; set; }
    }

    public class SerializablePartition : ManagedByCompany
    {
        public string Name { get; set; }
        public string Number { get; set; }
    }
}
