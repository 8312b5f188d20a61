/*
 * Adapts the generic tree text search to the vessel catalogue panel: the panel's tree is searched,
 * and the node found is handed back to the panel for selection.
 */
using BaseLib.Tree;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.Forms.Fleet.VesselCatalogue;
using System.Linq;
using System.Linq.Expressions;
using DBServices.PMS;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue
{
    public class VesselCatalogSearchViewModel : TextSearchByTreeViewModel
    {
        private VesselCataloguePanel _VesselCataloguePanel;

        public VesselCatalogSearchViewModel(VesselCataloguePanel vesselCataloguePanel)
        {
            _VesselCataloguePanel = vesselCataloguePanel;
        }

        protected override ITree GetTree()
        {
            return _VesselCataloguePanel != null ? _VesselCataloguePanel.Tree : null;
        }

        protected override void Select()
        {
            if (CurrentNode != null)
            {
                // The detour through object forces a runtime cast; a current node that is not a
                // PMS_ObjectNode throws InvalidCastException.
                _VesselCataloguePanel.Select((PMS_ObjectNode)(object)CurrentNode);
            }
        }

        internal void ClearSearchPanel()
        {
            base.Clear();
        }
    }
}
