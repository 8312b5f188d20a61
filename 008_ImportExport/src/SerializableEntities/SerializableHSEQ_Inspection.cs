/*
 * Plain data holder for one inspection record: each member is an auto-property, and the only
 * constructor takes no arguments, so the object can be created empty and then filled property by
 * property.
 */
using System;

namespace ImportExport.SerializableEntities
{
    public class SerializableHSEQ_Inspection : DualChanged
    {
        public DateTime Date { get; set; }
        public DateTime? PerformToDate { get; set; }
        public int State { get; set; }
        public bool IsCreatedByCompany { get; set; }
        public string InspectorOther { get; set; }
        public string Port { get; set; }
        public string CommentByCompany { get; set; }
        public string CommentByShip { get; set; }
        public int? Notification { get; set; }
        public int? IdInspectionName { get; set; }
        /// <summary>
        /// Unlike the nullable ids around it, this one cannot be null and reads 0 when never set.
        /// </summary>
        public int IdInspectionNameOuter { get; set; }
        public int? IdInspector { get; set; }
        public int? IdInspectorOuter { get; set; }

        public SerializableHSEQ_Inspection()
        {

        }

    }
}
