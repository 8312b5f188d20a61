/*
 * Data-only service period with a required DateFrom, an optional DateTo and the person's Outer id.
 */
namespace ImportExport.SerializableEntities
{
    using System;


    public class SerializablePersonServiceTime : DualChanged
    {
        public DateTime DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public int IdPersonOuter { get; set; }
    }
}
