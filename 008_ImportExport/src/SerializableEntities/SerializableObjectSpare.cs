/*
 * Links a spare to a spare owner, each by a nullable local id and a required outer id, with a
 * decimal required number.
 */
using System.Transactions;
using BaseLib;

namespace ImportExport.SerializableEntities
{
    public class SerializableObjectSpare : DualChanged
    {
        public decimal RequiredNumber { get; set; }
        public int? IdSpare{ get; set; }
        public int IdSpareOuter{ get; set; }
        public int? IdSpareOwner { get; set; }
        public int IdSpareOwnerOuter { get; set; }
    }
}
