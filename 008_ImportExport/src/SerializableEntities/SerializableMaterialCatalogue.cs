/*
 * Named material catalogue with a description and a list of sections, which stays null until
 * assigned.
 */
using System.Collections.Generic;
using System.Windows.Documents;
using System.Transactions;
using BaseLib;

namespace ImportExport.SerializableEntities
{
    public class SerializableMaterialCatalogue : ManagedByCompany
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public List<SerializableMaterialCatalogueSection> Sections { get; set; }
    }
}
