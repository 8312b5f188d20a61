/*
 * Data carriers for serializing job history. A counter record holds counter value and date pairs
 * for the current reading, the postponed, planned and on-enter values, and the current period. An
 * attached file entity holds a file's name, description, size, extension and the change info of
 * its data.
 */
using System;

namespace ImportExport.SerializableEntities
{
    /// <summary>
    /// Every member is nullable, so values missing from the source stay null through serialization
    /// instead of turning into zeros or default dates.
    /// </summary>
    public class SerializableJobHistoryCounterRecord
    {
        public int? IdCounter { get; set; }
        public int? IdCounterOuter { get; set; }
        public DateTime? DateValue { get; set; }
        public decimal? CounterValue { get; set; }
        public decimal? CurrentPeriod { get; set; }
        public int? CurrentPeriod_Y { get; set; }
        public int? CurrentPeriod_M { get; set; }
        public int? CurrentPeriod_D { get; set; }
        public int? IdCounterType { get; set; }
        public decimal? CounterValue_PostponedTo { get; set; }
        public DateTime? DateValue_PostponedTo { get; set; }
        public decimal? CounterValue_Plan { get; set; }
        public DateTime? DateValue_Plan { get; set; }
        public decimal? CounterValue_OnEnter { get; set; }
        public DateTime? DateValue_OnEnter { get; set; }
        public UnitDateValue? CurrentPeriodUnitDate { get; set; }
    }
    /// <summary>
    /// As a ChangedEnt it can go through the same change-tracked paging and import paths as other
    /// package entities.
    /// </summary>
    public class SerializableJobHistoryAttachedFile : ChangedEnt, ISerializableFileInfo
    {
        public int IdOuter { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
        public int? FileSize { get; set; }
        public string FileExtension { get; set; }
        public SerializableChangeInfo FileDataChangeInfo { get; set; }
    }
}
