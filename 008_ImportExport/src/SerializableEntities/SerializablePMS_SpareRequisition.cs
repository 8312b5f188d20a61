/*
 * Spare requisition record with a description and a required Date, optional perform-to and closed
 * dates, integer Status and Kind, urgency and company-created flags, a ship comment and a port.
 * Department, type and destination references are given as local and outer id pairs, and only the
 * department's outer id is required.
 */
using System;
using System.Transactions;
using BaseLib;

namespace ImportExport.SerializableEntities
{
    public class SerializablePMS_SpareRequisition : DualChanged
    {
        public string Description { get; set; }
        public DateTime Date{ get; set; }
        public DateTime? PerformToDate { get; set; }
        public DateTime? ClosedDate { get; set; }
        public int Status{ get; set; }
        public bool IsUrgent { get; set; } 
        public string CommentForShip { get; set; }
        public int? IdRequisitionDepartment { get; set; }
        public int IdRequisitionDepartmentOuter { get; set; }
        public int? IdRequisitionType { get; set; }
        public int? IdRequisitionTypeOuter { get; set; }
        public int? IdRequisitionDestination { get; set; }
        public int? IdRequisitionDestinationOuter { get; set; }
        public int Kind { get; set; }
        public string Port{ get; set; }
        public bool CreatedByCompany { get; set; } 

    }
}
