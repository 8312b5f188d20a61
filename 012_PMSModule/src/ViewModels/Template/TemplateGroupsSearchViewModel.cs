/*
 * Searches the template group tree of a TemplateListPanel by title, counting only nodes that are
 * templates, and selects the chosen hit's template in the panel.
 */
using BaseLib.Tree;
using DBServices.PMS;
using PMSModule.Forms.Templates;
using PMSModule.ViewModels;

namespace PMSModule.ViewModels.Template
{
    public class TemplateGroupsSearchViewModel : TextSearchByTreeViewModel
    {
        TemplateListPanel _TemplateListPanel;
        public TemplateGroupsSearchViewModel(TemplateListPanel templateListPanel)
        {
            _TemplateListPanel = templateListPanel;
        }

        protected override void Select()
        {
            if (CurrentNode != null)
            {
                // The cast expects every node of TemplGroupTree to be a PMS_TemplateGroupNode.
                _TemplateListPanel.Select(((PMS_TemplateGroupNode)CurrentNode).Template);
            }
        }


        protected override bool AdditionalCondition(ITreeNode node)
        {
            return ((PMS_TemplateGroupNode)node).IsTemplate;
        }

        protected override ITree GetTree()
        {
            // Without a panel there is no tree, so every search finds nothing.
            return _TemplateListPanel != null ? _TemplateListPanel.TemplGroupTree : null;
        }
    }
}
