/*
 * Builds a two-level tree for picking PMS templates: each group becomes a root node, and its
 * children are its templates. The tree's mode decides how nodes may be selected. The constructor
 * stores the template and group lists and builds all nodes at once, restoring expansion state from
 * the optional settings. Templates with no group go under the group whose Id is 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using BaseLib.Tree;

namespace DBServices.PMS
{
    public class PMS_TemplGroupTree : ITree
    {
        public enum ModeAction { None, CopyFrom, CopyTo, MoveFrom, MoveTo }

        private ModeAction _TreeMode;
        public ModeAction TreeMode
        {
            get { return _TreeMode; } 
            set 
            {
                _TreeMode = value;
                // MoveTo excludes the source node from selection, and every other mode selects a
                // single node. Recursive selection applies only to CopyFrom and MoveFrom; for
                // example, setting MoveFrom gives SingleSelect with Recursive.
                this.SelectType = value == ModeAction.MoveTo ? NodeSelectType.ExcludeSourseNode : NodeSelectType.SingleSelect;
                this.RecursiveSelectType = value == ModeAction.None || value == ModeAction.CopyTo || value == ModeAction.MoveTo ? 
                    NodeRecursiveSelectType.Exclude : NodeRecursiveSelectType.Recursive;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("TreeMode"));
            }
        }

        private PMS_ObjectNode _NodeSourceMoving;
        public PMS_ObjectNode NodeSourceMoving
        {
            get { return _NodeSourceMoving; }
            set
            {
                // The moving source can be set only in MoveTo mode; any other mode throws.
                if (!(this.TreeMode == ModeAction.MoveTo)) throw new Exception("Доступно только в режиме дерева 'MoveTo'!");
                _NodeSourceMoving = value;
            }
        }

        private List<PMS_Template> Templates;
        private List<PMS_TGroup> Groups;

        #region --//-- Конструктор TemplGroupTree  --//--
        public PMS_TemplGroupTree(List<PMS_Template> templates, List<PMS_TGroup> groups, IExpandNodeSettings expandedInfo)
        {
            this.Templates = templates;
            this.Groups = groups;

            this.RootNodes = new ObservableCollection<ITreeNode>();

            CreateTree(expandedInfo);
        }
		
		#endregion

        #region --//-- Построение дерева --//--
        private void CreateTree(IExpandNodeSettings expandedInfo)
        {
			PMS_TemplateGroupNode node;
			List<PMS_TemplateGroupNode> nodes;
						
            // группы
            foreach (PMS_TGroup item in Groups)
            {
                node = new PMS_TemplateGroupNode(this, item);
				// Templates are matched to a group by IdTGroup; a template whose group is missing
				// from the list gets no node.
				nodes = new List<PMS_TemplateGroupNode>();
				
                // With null settings the expansion state is left untouched.
                if (expandedInfo != null) node.IsExpanded = expandedInfo.IsExpand(node.ID);
				
				// добовляем шаблоны
				foreach (PMS_Template o in Templates.Where(o => (o.IdTGroup == item.Id || (o.IdTGroup == null && item.Id == 0))).OrderBy(o => o.Name, new Services.MultipleNumberComparer()))
                    nodes.Add(CreateNode(o, node));
                
                node.Nodes = new ObservableCollection<ITreeNode>();
                // Children are added in Title order using the multiple-number comparer; the groups
                // themselves stay in list order.
                foreach (PMS_TemplateGroupNode n in nodes.OrderBy(i => i.Title, new Services.MultipleNumberComparer()))
                    node.Nodes.Add(n);

                RootNodes.Add(node);
            }
		}
		
		private PMS_TemplateGroupNode CreateNode(PMS_Template tepmlate, PMS_TemplateGroupNode parentNode)
        {
            PMS_TemplateGroupNode node = new PMS_TemplateGroupNode(this, tepmlate);
            // Template nodes get an empty child collection, so code that walks Nodes finds no
            // null.
            node.Nodes = new ObservableCollection<ITreeNode>();
			node.ParentNode = parentNode;
            return node;
        }
		#endregion
	}
}
