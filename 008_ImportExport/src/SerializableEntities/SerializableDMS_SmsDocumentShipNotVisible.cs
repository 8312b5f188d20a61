/*
 * Company-managed record holding an SMS document's ids, one nullable and one outer.
 */
namespace ImportExport.SerializableEntities
{
    public class SerializableDMS_SmsDocumentShipNotVisible : ManagedByCompany
    {
        public int? IdSmsDocument { get; set; }
        public int IdSmsDocumentOuter { get; set; }
    }
}
