/*
 * Wraps either a template or a group as a node of PMS_TemplGroupTree; which one is set decides its
 * ID, title and role. Selection is allowed only while the owning tree is in None mode. New
 * children are created as templates that take the group of this node.
 */
using BaseLib.Tree;

namespace DBServices.PMS
{
    public class PMS_TemplateGroupNode : ITreeNode
    {
        #region --//-- Связанные объекты --//--
        private PMS_Template _template;
        public PMS_Template Template
        {
            get { return _template; }
            set { _template = value; }
        }
        private PMS_TGroup _group;
        public PMS_TGroup Group
        {
            get { return _group; }
            set { _group = value; }
        }
        #endregion

        #region --//-- Свойства --//--
        public override int ID
        {
            // Group ids are negated so they don't clash with template ids: template 5 gives 5 and
            // group 5 gives -5. A node with neither gives 0.
            get { return IsTemplate ? Template.Id : (IsGroup ? -Group.Id : 0); }
        }
        public override string Title
        {
            get { return IsGroup ? Group.Name : (IsTemplate ? Template.Name : null); }
        }
        public bool IsGroup
        {
            get { return Group != null; }
        }
        public bool IsTemplate
        {
            get { return Template != null; }
        }
        #endregion

        #region --//-- Конструкторы --//--
        public PMS_TemplateGroupNode(PMS_TemplGroupTree tree, PMS_Template template)
        {
            this.Tree = tree;
            Template = template;
        }

        public PMS_TemplateGroupNode(PMS_TemplGroupTree objTree, PMS_TGroup group)
        {
            this.Tree = objTree;
            Group = group;
        }

        #endregion

		protected override bool AllowSelection()
        {
			// Every mode other than None forbids selecting a node.
			switch (((PMS_TemplGroupTree)Tree).TreeMode)
            {
                case PMS_TemplGroupTree.ModeAction.None:
                    return true;
            }
            return false;
        }

        public override ITreeNode CreateChildNode()
        {
            // The new template takes the group of this node: the group itself on a group node
            // (none on the pseudo-group with Id 0), or the group of this node's template.
            PMS_Template t = new PMS_Template() { IdTGroup = IsGroup ? (Group.Id > 0 ? Group.Id : (int?)null) : Template.IdTGroup };
            // The new node is given this node as parent and takes its path from it, but it is not
            // added to Nodes.
            PMS_TemplateGroupNode node = new PMS_TemplateGroupNode((PMS_TemplGroupTree)Tree, t) { ParentNode = this };
            node.SetPathByParent();
            return node;
        }
		
		internal void ExpandSubTemplNodesRecursivelyDown(bool expand)
        {
            // Sets this node and every descendant; each child must be a PMS_TemplateGroupNode, and
            // each Nodes collection must be non-null.
            this.IsExpanded = expand;
            foreach (PMS_TemplateGroupNode n in this.Nodes)
                n.ExpandSubTemplNodesRecursivelyDown(expand);
        }
		
		#region --//-- Методы --//--
        public override string ToString()
        {
            return Title;
        }
		#endregion
    }
}
