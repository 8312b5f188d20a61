/*
 * Carries one ship-managed job plan entry in a package: the job, responsible person and order item
 * links, the plan date, the result and extra text.
 */
using DBServices.PMS;
using System;

namespace ImportExport.SerializableEntities
{
    public class SerializableJobPlan : ManagedByShip
    {
        public int? IdJob { get; set; }
        public int IdJobOuter { get; set; }
        public int? IdResponsibleOuter { get; set; }
        public int? IdJobOrderItemOuter { get; set; }
        public DateTime PlanDate { get; set; }
        public JobPlanResult Result { get; set; }
        public string AdditionalInfo { get; set; }
    }
}
