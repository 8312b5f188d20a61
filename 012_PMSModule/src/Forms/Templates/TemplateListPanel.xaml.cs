/*
 * Shows templates sorted into groups in one tree and the object tree of the chosen template in a
 * second tree. A Load method builds a PMS_TemplGroupTree and hands it to SetGroupTree, which binds
 * it, clears the current template and can choose one. Choosing a template in the group tree runs
 * GroupTree_CurrentSelectNodeChanged, which calls SetTemplate. SetTemplate saves the opened nodes
 * of the old template, loads the new template's tree, and publishes TemplateSelected and
 * NodeSelected. The panel is in editor mode only while ReadyAddNewTemplate has a subscriber; its
 * commands are bound on Loaded, and the list or tree is reloaded after each change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BaseLib.Tree;
using DBServices.PMS;
using PMSModule.Managers;
using PMSModule.Services;
using PMSModule.ViewModels.Template;
using Resources.Services;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace PMSModule.Forms.Templates
{
    /// <summary>
    /// Шаблоны по группам и дерево объектов выбранного шаблона. In the template editor (whose
    /// form handles ReadyAddNewTemplate) the toolbar adds, edits, deletes, includes sub-templates,
    /// copies and moves objects; the other forms only pick a template and a node.
    /// </summary>
    public partial class TemplateListPanel : UserControl
    {
        /// <summary>Command parameter of the Add and Edit buttons that work on the template, not on an object</summary>
        public static readonly string ForTemplate = "Template";

        #region Events
        /// <summary>
        /// Raised only by SetTemplate, and only when a template was set, not when the choice was
        /// cleared.
        /// </summary>
        public event Action TemplateSelectedChange;
        /// <summary>
        /// A subscriber switches the panel into editor mode (IsEditor). Add with the ForTemplate
        /// parameter raises this event.
        /// </summary>
        public event Action ReadyAddNewTemplate;
        /// <summary>
        /// Raised by Add without the ForTemplate parameter, when something subscribes.
        /// </summary>
        public event Action ReadyAddNewTObject;
        /// <summary>
        /// Raised by Edit without the ForTemplate parameter, when something subscribes.
        /// </summary>
        public event Action ReadyEditTObject;
        #endregion

        #region Properties
        /// <summary>
        /// A dependency property, so bindings follow it; only SetTemplate changes it, through the
        /// private setter.
        /// </summary>
        public static readonly DependencyProperty TemplateSelectedProperty = DependencyProperty.Register("TemplateSelected",
            typeof(PMS_Template), typeof(TemplateListPanel), new FrameworkPropertyMetadata(null));

        /// <summary>Template chosen in the group list, with its tree loaded; null for a group or nothing</summary>
        public PMS_Template TemplateSelected
        {
            get { return (PMS_Template)GetValue(TemplateSelectedProperty); }
            private set { SetValue(TemplateSelectedProperty, value); }
        }

        /// <summary>
        /// Set by SetTemplate and by the tree callback that LoadTemplateTree installs.
        /// </summary>
        public static readonly DependencyProperty NodeSelectedProperty = DependencyProperty.Register("NodeSelected",
            typeof(PMS_TemplateNode), typeof(TemplateListPanel), new FrameworkPropertyMetadata(null));

        /// <summary>Node chosen in the selected template's tree</summary>
        public PMS_TemplateNode NodeSelected
        {
            get { return (PMS_TemplateNode)GetValue(NodeSelectedProperty); }
            private set { SetValue(NodeSelectedProperty, value); }
        }

        /// <summary>Group of the chosen group node or of the chosen template</summary>
        public PMS_TGroup TGroupSelected { get; private set; }

        /// <summary>
        /// Null until the first successful load, which is why Select and the settings methods check
        /// it; each successful SetGroupTree replaces it.
        /// </summary>
        public PMS_TemplGroupTree TemplGroupTree { get; private set; }

        /// <summary>Mode given to each template tree that is loaded (what may be selected in it)</summary>
        public PMS_TemplateTree.ModeAction TemplTreeState { get; set; }

        /// <summary>Another template cannot be chosen once one is loaded</summary>
        public bool TemplIsFixed { get; set; }

        /// <summary>Another node cannot be chosen once one is selected by the owner</summary>
        public bool TNodeIsFixed { get; set; }

        /// <summary>
        /// Editor mode depends only on whether ReadyAddNewTemplate has a subscriber.
        /// </summary>
        private bool IsEditor { get { return ReadyAddNewTemplate != null; } }

        /// <summary>
        /// Every command's CanExecute and the groups button depend on this; a null UserAccess gives
        /// false.
        /// </summary>
        private bool CanManage
        {
            get { return IsEditor && Shared.Module.UserAccess != null && Shared.Module.UserAccess.IsTemplateEditor_manage; }
        }

        /// <summary>
        /// True only for a node that belongs to the main template and is not a link on a
        /// sub-template.
        /// </summary>
        private bool IsNodeOfMainTemplateSelected
        {
            get { return NodeSelected != null && NodeSelected.IsNodeOfMainTemplate && NodeSelected.IsNotLinkOnSubTempl; }
        }
        #endregion

        public TemplateListPanel()
        {
            InitializeComponent();
            groupSearchPanel.DataContext = new TemplateGroupsSearchViewModel(this);
            templSearchPanel.DataContext = new TemplateSearchViewModel(this);
            // When the button panel asks for a reload, the tree is rebuilt and the current node
            // kept.
            TreeBtnPanel.LoadTemplateTree += () => LoadTmpTree(NodeSelected);
        }

        #region Loading
        /// <summary>Loads all templates by groups and selects selectTemplate (or nothing)</summary>
        public bool LoadTmpList(PMS_Template selectTemplate = null)
        {
            return SetGroupTree(TGroupManager.LoadGroupTemplateTree(false, false), selectTemplate);
        }

        /// <summary>Loads the templates that may be included into parentTemplate as sub-templates</summary>
        public bool LoadSubTmpList(PMS_Template parentTemplate)
        {
            return SetGroupTree(TGroupManager.LoadGroupTemplateTree_AsSubTempate(parentTemplate), null);
        }

        /// <summary>Loads every template except excludeTemplates (those a recursive copy would put into themselves)</summary>
        public bool LoadTmpListCopy(List<PMS_Template> excludeTemplates)
        {
            // Stays null if building fails, so SetGroupTree returns false and the current list
            // stays bound.
            PMS_TemplGroupTree tree = null;
            try
            {
                List<PMS_TGroup> groups = PMS_TGroup.GetAll();
                // A group with Id 0 is put first to hold templates that have no group.
                groups.Insert(0, new PMS_TGroup() { Id = 0, Name = Properties.Resources.txtWithoutTGroup });
                tree = new PMS_TemplGroupTree(PMS_Template.GetAllCurentTObjCopyTo(excludeTemplates).ToList(), groups, TemplateGroupExpandNodeSettings.Get());
                tree.IsEnableSelection = true;
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex, true); }
            return SetGroupTree(tree, null);
        }

        /// <summary>Loads the templates with template chosen and node (when given) selected in its tree</summary>
        public bool LoadFixedTmpCopy(PMS_Template template, PMS_TemplateNode node)
        {
            // Fails when the list does not load or when template is not in it, because
            // TemplateSelected then stays null.
            if (!LoadTmpList(template) || TemplateSelected == null)
                return false;
            if (node != null)
                SelectNodeByID(node.ID);
            // After the initial choice, turns the trees off according to the fixed flags, so the
            // given template or node cannot be changed.
            GroupTree.IsEnabled = !TemplIsFixed;
            TemplTree.IsEnabled = !TNodeIsFixed;
            return true;
        }

        bool SetGroupTree(PMS_TemplGroupTree tree, PMS_Template selectTemplate)
        {
            if (tree == null) return false;
            TemplGroupTree = tree;
            // The selection callback is hooked before binding so that a selection made in the new
            // tree reaches this panel.
            tree.OnCurrentSelectNodeChanged = GroupTree_CurrentSelectNodeChanged;
            GroupTree.ItemsSource = tree.RootNodes;
            // Clears the previous template, which the new list may not contain; SetTemplate also
            // saves that template's opened nodes first.
            SetTemplate(null, null);
            if (selectTemplate != null)
                Select(selectTemplate.Id);
            return true;
        }

        /// <summary>Reloads the selected template's tree and selects selectNode (by its id) in it</summary>
        public void LoadTmpTree(PMS_TemplateNode selectNode)
        {
            // Passes a new template object with the same id, so SetTemplate loads its tree again
            // rather than reusing the old instance.
            if (TemplateSelected != null)
                SetTemplate(new PMS_Template(TemplateSelected.Id), selectNode);
        }

        /// <summary>Reloads the list and the tree after a change of the objects, keeping node selected</summary>
        public void ReLoadTmpTree(PMS_TemplateNode node)
        {
            // The id is read before LoadTmpList, because SetGroupTree clears TemplateSelected.
            int? idTemplate = TemplateSelected != null ? TemplateSelected.Id : (int?)null;
            if (!LoadTmpList(null) || !idTemplate.HasValue) return;
            Select(idTemplate.Value);
            if (node != null) SelectNodeByID(node.ID);
        }

        void SetTemplate(PMS_Template template, PMS_TemplateNode selectNode)
        {
            // Must run while TemplateSelected is still the old template, so its opened nodes are
            // saved under its own id.
            SaveExpandedNodesOfTemplateToSettings();
            // If the tree fails to load, the panel falls back to having no template.
            if (template != null && !LoadTemplateTree(template, selectNode))
                template = null;
            TemplateSelected = template;
            TemplTree.ItemsSource = template != null ? template.TemplateTree.RootNodes : null;
            TreeBtnPanel.Tree = template != null ? template.TemplateTree : null;
            // Takes the node that LoadTemplateTree selected.
            NodeSelected = template != null ? template.TemplateTree.CurrentSelectNode as PMS_TemplateNode : null;
            ((TemplateSearchViewModel)templSearchPanel.DataContext).ClearSearchPanel();
            // The event is not raised when the template is cleared.
            if (template != null && TemplateSelectedChange != null) TemplateSelectedChange();
        }

        bool LoadTemplateTree(PMS_Template template, PMS_TemplateNode selectNode)
        {
            try
            {
                // Expand settings and the last selected node are stored per template, using the id
                // text as the key.
                string folder = template.Id.ToString();
                // IsLoadTreeWithSubTempl on the button panel decides whether the contents of
                // sub-templates are loaded into the tree.
                template.LoadTemplateTree(TemplateExpandNodeSettings.Get(folder), TreeBtnPanel.IsLoadTreeWithSubTempl);
                PMS_TemplateTree tree = template.TemplateTree;
                tree.TreeMode = TemplTreeState;
                tree.IsEnableSelection = true;
                tree.OnCurrentSelectNodeChanged = () => NodeSelected = tree.CurrentSelectNode as PMS_TemplateNode;
                // A given node wins over the saved node. For example, with selectNode null and
                // saved id 15, node 15 is tried, and the first root is selected if it is not
                // found.
                int? idNode = selectNode != null ? selectNode.ID : TemplateExpandNodeSettings.GetLastSelectedNodeId(folder);
                if (!idNode.HasValue || !tree.SelectNodeByID(idNode.Value))
                    tree.RootNodes.First().Select();
                return true;
            }
            catch (UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Load, ex, true); }
            return false;
        }

        void GroupTree_CurrentSelectNodeChanged()
        {
            var node = TemplGroupTree.CurrentSelectNode as PMS_TemplateGroupNode;
            // Ignores selections that are not template-group nodes.
            if (node == null) return;
            // Choosing a group remembers that group and drops any loaded template.
            if (node.IsGroup)
            {
                TGroupSelected = node.Group;
                if (TemplateSelected != null) SetTemplate(null, null);
            }
            else
            {
                // For a template node, the group is its parent's group, or null when the parent is
                // not a group node.
                var groupNode = node.ParentNode as PMS_TemplateGroupNode;
                TGroupSelected = groupNode != null ? groupNode.Group : null;
                // The tree is reloaded only for a different template, so choosing the same one
                // again keeps its tree and node.
                if (TemplateSelected == null || TemplateSelected.Id != node.Template.Id)
                    SetTemplate(node.Template, null);
            }
        }
        #endregion

        #region Select
        /// <summary>Chooses the template with this id in the group list</summary>
        public void Select(int idTemplate)
        {
            // Does nothing before the first load. Choosing the node in the group tree is what
            // loads the template, through GroupTree_CurrentSelectNodeChanged.
            if (TemplGroupTree != null) TemplGroupTree.SelectNodeByID(idTemplate);
        }

        public void Select(PMS_Template template)
        {
            if (template != null) Select(template.Id);
        }

        /// <summary>Chooses template and then the node with node's id in its tree</summary>
        public void Select(PMS_Template template, PMS_TemplateNode node)
        {
            Select(template);
            if (node != null) SelectNodeByID(node.ID);
        }

        /// <summary>Chooses the template of the object and the object in its tree</summary>
        public void Select(PMS_TObject tObject)
        {
            if (tObject == null) return;
            // An object's id is used as its node id in the template tree.
            Select(tObject.IdTemplate);
            SelectNodeByID(tObject.Id);
        }

        /// <summary>
        /// Chooses node's template (when another one is chosen) and the node; expandNode - the
        /// node is opened too.
        /// </summary>
        public void Select(PMS_TemplateNode node, bool expandNode)
        {
            if (node == null) return;
            // Takes the main template of the node's tree, so a node shown inside a sub-template
            // still leads to the template that contains it.
            PMS_Template template = ((PMS_TemplateTree)node.Tree).MainTemplate;
            if (TemplateSelected == null || TemplateSelected.Id != template.Id)
                Select(template);
            // The node is opened only when it was found.
            if (SelectNodeByID(node.ID) && expandNode && NodeSelected != null)
                NodeSelected.IsExpanded = true;
        }

        /// <summary>
        /// Returns false when there is no template or no node with this id.
        /// </summary>
        public bool SelectNodeByID(int id)
        {
            return TemplateSelected != null && TemplateSelected.TemplateTree.SelectNodeByID(id);
        }
        #endregion

        #region Settings
        /// <summary>Keeps the opened groups and the chosen template for the next opening</summary>
        public void SaveExpandedNodesForGroupsToSettings()
        {
            // Is null before the first load; the template tree is saved separately.
            if (TemplGroupTree != null)
                TemplGroupTree.SaveExpandedNodesToSettings(new TemplateGroupExpandNodeSettings(), null);
            SaveExpandedNodesOfTemplateToSettings();
        }

        void SaveExpandedNodesOfTemplateToSettings()
        {
            // Only a template whose tree has been loaded has opened nodes to save.
            if (TemplateSelected != null && TemplateSelected.IsLoadedTree)
                TemplateSelected.TemplateTree.SaveExpandedNodesToSettings(new TemplateExpandNodeSettings(), TemplateSelected.Id.ToString());
        }
        #endregion

        #region Commands
        private void TemplListPan_Loaded(object sender, RoutedEventArgs e)
        {
            // Outside editor mode the menu is hidden, and every command stays disabled through
            // CanManage.
            TemplMenu.Visibility = IsEditor ? Visibility.Visible : Visibility.Collapsed;
            BtnTemplateGroups.IsEnabled = CanManage;
            // These bindings are added on Loaded and cleared on Unloaded, so loading the control
            // again does not add them twice.
            CommandBindings.Add(new CommandBinding(MenuCommands.Add, cmdAdd_Executed, cmdAdd_CanExecute));
            CommandBindings.Add(new CommandBinding(MenuCommands.Edit, cmdEdit_Executed, cmdEdit_CanExecute));
            CommandBindings.Add(new CommandBinding(MenuCommands.Delete, cmdDelete_Executed, cmdDelete_CanExecute));
            CommandBindings.Add(new CommandBinding(PMSMenuCommands.IncludeTempl, cmdIncludeTempl_Executed, cmdNodeOfMainTemplate_CanExecute));
            CommandBindings.Add(new CommandBinding(PMSMenuCommands.CopyFrom, cmdCopyFrom_Executed, cmdCopyFrom_CanExecute));
            CommandBindings.Add(new CommandBinding(PMSMenuCommands.CopyTo, cmdCopyTo_Executed, cmdNodeOfMainTemplate_CanExecute));
            CommandBindings.Add(new CommandBinding(MenuCommands.Move, cmdMove_Executed, cmdMove_CanExecute));
        }

        private void TemplListPan_Unloaded(object sender, RoutedEventArgs e)
        {
            CommandBindings.Clear();
        }

        private void cmdAdd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Adding a template needs only the manage right; adding an object also needs a
            // selected node of the main template.
            e.CanExecute = CanManage && (Equals(e.Parameter, ForTemplate) || IsNodeOfMainTemplateSelected);
        }

        private void cmdAdd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (Equals(e.Parameter, ForTemplate)) ReadyAddNewTemplate();
            else if (ReadyAddNewTObject != null) ReadyAddNewTObject();
        }

        private void cmdNodeOfMainTemplate_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanManage && IsNodeOfMainTemplateSelected;
        }

        private void cmdEdit_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Editing the template needs a selected template; editing an object needs a selected
            // node of the main template.
            e.CanExecute = CanManage && (Equals(e.Parameter, ForTemplate) ? TemplateSelected != null : IsNodeOfMainTemplateSelected);
        }

        /// <summary>The template (its name and group) in its own window, else the object in the editor</summary>
        private void cmdEdit_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (Equals(e.Parameter, ForTemplate))
            {
                PMS_Template template = TemplateSelected;
                // The template is captured so that after its window closes the list reloads with
                // the same template chosen.
                ViewCreator.TemplateEditView_Show(template, () => LoadTmpList(template));
            }
            else if (ReadyEditTObject != null) ReadyEditTObject();
        }

        private void BtnTemplateGroups_Click(object sender, RoutedEventArgs e)
        {
            PMS_Template template = TemplateSelected;
            // After the groups window closes, the list reloads with the same template chosen.
            ViewCreator.TemplateGroupsView_Show(() => LoadTmpList(template));
        }

        /// <summary>A node of the main template, or a sub-template link, which is then excluded</summary>
        private void cmdDelete_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Delete needs a node that obeys the main template, such as a main-template node or a
            // link on a sub-template.
            e.CanExecute = CanManage && NodeSelected != null && NodeSelected.IsNodeObeysToMainTemplate;
        }

        private void cmdDelete_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The head node of the main template stands for the whole template, so the template is
            // deleted and the list reloads with nothing chosen.
            if (NodeSelected.IsHead && NodeSelected.IsNodeOfMainTemplate)
            {
                if (TemplateManager.DeleteTemplate(TemplateSelected))
                    LoadTmpList(null);
            }
            else
            {
                // The parent is taken before deleting, so the reloaded tree selects it in place of
                // the deleted node.
                PMS_TemplateNode parent = NodeSelected.ParentNode as PMS_TemplateNode;
                if (TemplateManager.DeleteTObj(NodeSelected))
                    LoadTmpTree(parent);
            }
        }

        private void cmdIncludeTempl_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The node is captured for the dialog's callback, which includes the chosen
            // sub-template under it.
            PMS_TemplateNode parent = NodeSelected;
            var form = new TemplateChoiceForm(parent, subTemplate => IncludeSubTemplate(parent, subTemplate));
            form.ShowDialog();
        }

        /// <summary>Adds under parent the link on subTemplate, with its branch in the vessel catalogues</summary>
        bool IncludeSubTemplate(PMS_TemplateNode parent, PMS_Template subTemplate)
        {
            if (subTemplate == null) return false;
            // Returns the new link's id; 0 means nothing was included.
            int idLink = TemplateVesselCatalogueCreator.IncludeSubTemplate(subTemplate, ((PMS_TemplateTree)parent.Tree).MainTemplate, parent.TObject);
            if (idLink == 0) return false;
            // Opening the parent before the reload makes SetTemplate save it as open, so the new
            // link is visible.
            parent.IsExpanded = true;
            LoadTmpTree(parent);
            SelectNodeByID(idLink);
            return true;
        }

        private void cmdCopyFrom_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Copying from another template needs a selected node that is not the tree root.
            e.CanExecute = CanManage && NodeSelected != null && NodeSelected.IsNonTreeRoot;
        }

        private void cmdCopyFrom_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            OpenCopyForm(TemplateCopyForm.CopyActionType.CopyFrom);
        }

        private void cmdCopyTo_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            OpenCopyForm(TemplateCopyForm.CopyActionType.CopyTo);
        }

        void OpenCopyForm(TemplateCopyForm.CopyActionType action)
        {
            // The node is captured so that the tree reloads on it after the dialog closes.
            PMS_TemplateNode node = NodeSelected;
            var form = new TemplateCopyForm(action, node) { Owner = Window.GetWindow(this) };
            form.ShowDialog();
            // The tree reloads only when the dialog reports that the current tree changed.
            if (form.CurrentTreeWasChanged)
                LoadTmpTree(node);
        }

        private void cmdMove_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Moving needs a node that is not the root and that obeys the main template.
            e.CanExecute = CanManage && NodeSelected != null && NodeSelected.IsNonTreeRoot && NodeSelected.IsNodeObeysToMainTemplate;
        }

        private void cmdMove_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            PMS_TemplateNode node = NodeSelected;
            var form = new TemplateMoveObjectForm(node) { Owner = Window.GetWindow(this) };
            form.ShowDialog();
            // The tree reloads only when the move was done.
            if (form.WasMovingDone)
                LoadTmpTree(node);
        }
        #endregion
    }
}
