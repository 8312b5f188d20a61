/*
 * Catalogue section that refers to its catalogue and an optional parent by outer ids, and nests
 * SubSections of its own type to form a tree.
 */
using System.Collections.Generic;
using System.Windows.Documents;
using System.Transactions;
using BaseLib;

namespace ImportExport.SerializableEntities
{
    public class SerializableMaterialCatalogueSection : ManagedByCompany
    {
        public string Name { get; set; }
        public int IdMaterialCatalogueOuter { get; set; }
        public int? IdParentOuter { get; set; }
        public List<SerializableMaterialCatalogueSection> SubSections { get; set; }
    }
}
