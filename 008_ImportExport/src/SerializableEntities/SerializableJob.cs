/*
 * Carries a job's fields in serializable form on top of DualChanged. Each reference id is nullable
 * and paired with an ...Outer counterpart, and the shown code keeps the two values independent.
 */
using BaseLib;

namespace ImportExport.SerializableEntities
{
    public class SerializableJob : DualChanged
    {
        public int? IdObject { get; set; }

        public int? IdObjectOuter { get; set; }

        public int? IdJobType { get; set; }

        public int? IdJobTypeOuter { get; set; }

        public int? IdResponsibleRank { get; set; }

        public int? IdResponsibleRankOuter { get; set; }

        public int? IdResponsible { get; set; }

        public int? IdResponsibleOuter { get; set; }

        public string Description { get; set; }

        public string AdditionalInfo { get; set; }

        public string Note { get; set; }

        public string Instruction { get; set; }

        public string InstructionRef { get; set; }

        /// <summary>
        /// Nullable, so an absent value is distinct from false. IsStarted and
        /// HasModificationsWithPeriods below always hold a value, false by default.
        /// </summary>
        public bool? IsOneTime { get; set; }

        public bool? IsSupervised { get; set; }

        public bool IsStarted { get; set; }

        public int NormPerformance { get; set; }

        public bool HasModificationsWithPeriods { get; set; }
    }
}
