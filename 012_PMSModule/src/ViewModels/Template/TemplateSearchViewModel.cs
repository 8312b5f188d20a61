/*
 * Searches the tree of the template currently selected in a TemplateListPanel, with every node
 * title as a candidate, and selects the chosen hit in that panel.
 */
using BaseLib.Tree;
using DBServices.PMS;
using PMSModule.Forms.Templates;
using PMSModule.ViewModels;

namespace PMSModule.ViewModels.Template
{
    public class TemplateSearchViewModel : TextSearchByTreeViewModel
    {
        TemplateListPanel _TemplateListPanel;
        public TemplateSearchViewModel(TemplateListPanel templateListPanel)
        {
            _TemplateListPanel = templateListPanel;
        }

        protected override void Select()
        {
            if (CurrentNode != null)
            {
                // The cast expects every node of TemplateTree to be a PMS_TemplateNode.
                _TemplateListPanel.Select((PMS_TemplateNode)CurrentNode, true);
            }
        }


        protected override ITree GetTree()
        {
            // With no template selected there is no tree, so the count is zero.
            return _TemplateListPanel != null && _TemplateListPanel.TemplateSelected != null ?
                _TemplateListPanel.TemplateSelected.TemplateTree : null;
        }

        /// <summary>
        /// Exposes the inherited Clear to the panel's code in this assembly.
        /// </summary>
        internal void ClearSearchPanel()
        {
            Clear();
        }
    }
}
