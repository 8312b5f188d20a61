/*
 * Data-only voyage record with two descriptions, a number and a closed flag. The end port is kept
 * both as a nullable id pair and as free text in PortEndOther.
 */
namespace ImportExport.SerializableEntities
{
    using System;

    public class SerializableMRV_Voyage : DualChanged
    {

        public string DescriptionCompany { get; set; }

        public string DescriptionShip { get; set; }

        public int Number { get; set; }

        public bool IsClose { get; set; }

        public string PortEndOther { get; set; }

        public int? IdPortEnd { get; set; }

        public int? IdPortEndOuter { get; set; }

    }
}
