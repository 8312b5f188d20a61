/*
 * Data-only class for an observation: a type code, free-text fields, two optional dates, an
 * optional notification number, two flags and a person name. Each reference is a pair of a
 * nullable Id and an Outer id. For the inspection the Outer id is a plain int, so it reads 0
 * rather than null when unset, while both rank ids are nullable.
 */
namespace ImportExport.SerializableEntities
{

    public class SerializableHSEQ_Observation : DualChanged
    {
        public int Type { get; set; }

        public string Observation { get; set; }

        public string Reason { get; set; }

        public string CorrectAction { get; set; }

        public string WarningAction { get; set; }

        public string CommentByCompany { get; set; }

        public System.DateTime? ClosedDate { get; set; }

        public System.DateTime? PerformToDate { get; set; }

        public int? Notification { get; set; }

        public bool IsRequiredCompanyAttention { get; set; }

        public bool IsAgreedInCompany { get; set; }

        public string PersonInCompany { get; set; }

        public int? IdInspection { get; set; }

        public int IdInspectionOuter { get; set; }

        public int? IdRankInShip { get; set; }

        public int? IdRankInShipOuter { get; set; }
    }
}
