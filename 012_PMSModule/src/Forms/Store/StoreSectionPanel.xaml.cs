/*
 * Shows the store's section tree and an edit panel for adding, editing and deleting sections.
 * LoadStoreTree fetches a fresh PMS_StoreTree from StoreManager, binds its root nodes to the tree
 * view and then restores a selection through Select. The Add, Edit and Delete command bindings are
 * attached to both the main and the context menu on Loaded and removed on Unloaded. Preparing an
 * add or edit puts a section object into SectionEdited and sets Action, and the button handlers
 * then act on that object and reload the tree. Menus are visible only in constructor mode and only
 * for users with store-manage access.
 */
namespace PMSModule.Forms.Store
{
    #region Using Directives

    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;

    using DBServices.PMS;

    using PMSModule.ViewModels;

    using BaseLib.Services;

    using UIMessager.Services.Message;
    using UIMessager.Services.UserMsgManager;
    using UIMessager.Properties;

    using Resources.Services;
    using Resources.Validators;

    using Resources;
    using Shared;
    using Converters;

    #endregion

    public partial class StoreSectionPanel : UserControl
    {
        #region Fields

        /// <summary>
        /// Defaults to View; the panel sets Add or Edit when it prepares a section, and None after
        /// a successful add or save, or on cancel.
        /// </summary>
        public static DependencyProperty ActionProperty =
            DependencyProperty.Register("Action", typeof(ActionMode), typeof(StoreSectionPanel), new FrameworkPropertyMetadata(ActionMode.View));

        /// <summary>
        /// The change callback calls AccessManage, so menu visibility follows this flag at any
        /// time, not only on Loaded.
        /// </summary>
        public static DependencyProperty IsConstructorModeProperty =
           DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(StoreSectionPanel), new FrameworkPropertyMetadata(false, IsConstructorModeProperty_OnChanged));

        /// <summary>
        /// Passed to StoreManager.LoadStoreTree, and decides whether a new section gets the current
        /// ship id or none.
        /// </summary>
        public static DependencyProperty IsShipStoreProperty =
           DependencyProperty.Register("IsShipStore", typeof(bool), typeof(StoreSectionPanel), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Has a private setter, so only LoadStoreTree replaces the tree.
        /// </summary>
        public static DependencyProperty StoreTreeProperty =
           DependencyProperty.Register("StoreTree", typeof(PMS_StoreTree), typeof(StoreSectionPanel), new FrameworkPropertyMetadata(null));

        #endregion

        #region Properties

        public PMS_StoreNode StoreSelectedNode
        {
            // Null when no tree is loaded or the current selection is not a PMS_StoreNode; every
            // command handler checks this before touching Section.
            get { return StoreTree == null || !(StoreTree.CurrentSelectNode is PMS_StoreNode) ? null : (PMS_StoreNode)(StoreTree.CurrentSelectNode); }
        }

        public ActionMode Action
        {
            get { return (ActionMode)GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }

        /// <summary>
        /// Copied into the tree's TreeMode on each load, so a change takes effect only at the next
        /// LoadStoreTree.
        /// </summary>
        public PMS_StoreTree.ModeAction StoreTreeState { get; set; }

        public bool IsConstructorMode
        {
            get { return (bool)GetValue(IsConstructorModeProperty); }
            set { SetValue(IsConstructorModeProperty, value); }
        }
        public bool IsShipStore
        {
            get { return (bool)GetValue(IsShipStoreProperty); }
            set { SetValue(IsShipStoreProperty, value); }
        }
        public PMS_StoreTree StoreTree
        {
            get { return (PMS_StoreTree)GetValue(StoreTreeProperty); }
            private set { SetValue(StoreTreeProperty, value); }
        }

        /// <summary>
        /// Backed by the edit panel's DataContext, so assigning a new section rebinds every edit
        /// field to that object.
        /// </summary>
        private PMS_StoreSection SectionEdited
        {
            get { return (PMS_StoreSection)SectionEditPanel.DataContext; }
            set { SectionEditPanel.DataContext = value; }
        }

        /// <summary>
        /// Comes from Shared.Module.CurrentShipId and may be null.
        /// </summary>
        private int? idShip
        {
            get { return Shared.Module.CurrentShipId; }
        }
        #endregion

        #region Methods.Loading

        /// <summary>
        /// A null Node falls back to the current selection, and that node's section (or null) is
        /// handed to the other overload so it can be reselected after the reload.
        /// </summary>
        public bool LoadStoreTree(PMS_StoreNode Node)
        {
            if (Node == null)
                Node = StoreTree.CurrentSelectNode as PMS_StoreNode;

            return LoadStoreTree(Node == null ? null : Node.Section);
        }

        /// <summary>
        /// The section to reselect is read before the reload because the reload replaces StoreTree
        /// and its selection. Returns true only when a tree was loaded and bound; errors are shown
        /// to the user and yield false.
        /// </summary>
        public bool LoadStoreTree(PMS_StoreSection section = null)
        {
            if (section == null && StoreSelectedNode != null)
                section = StoreSelectedNode.Section;

            try
            {

                StoreTree = StoreManager.LoadStoreTree(IsShipStore);
                if (StoreTree == null)
                {
                    // Clearing the items keeps nodes of the previous tree from staying on screen.
                    treeViewStoreSection.ItemsSource = null;
                    return false;
                }
                StoreTree.TreeMode = StoreTreeState;
                treeViewStoreSection.ItemsSource = StoreTree.RootNodes;
                // Selection is enabled before Select restores the remembered section.
                StoreTree.IsEnableSelection = true;

                Select(section);

                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (Exception e) { new UserMsg().Show(MsgError.BaseType.Load, e, true); }

            return false;
        }

        private bool ReloadSection()
        {
            try
            {
                // A new PMS_StoreSection is built from the selected node's Id, so edits go to this
                // separate object and the tree node stays unchanged until the tree is reloaded.
                SectionEdited = new PMS_StoreSection(StoreSelectedNode.Section.Id);
                return true;
            }
            catch (UserMsgException e)
            {
                e.Show();
            }
            catch (Exception e) { new UserMsg().Show(MsgError.BaseType.Load, e, true); }

            return false;
        }

        /// <summary>
        /// Returns true when Save ran without an exception; WasSaved carries Save's own result, and
        /// the caller reloads the tree only when it is true. A validation error on the name field
        /// shows a message and returns false.
        /// </summary>
        private bool SaveSection(out bool WasSaved)
        {
            WasSaved = false;

            if (ValidateHelper.HasErrors(txt_SectionName))
            {
                MsgError.Show(global::UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }

            try
            {
                WasSaved = SectionEdited.Save();
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (Exception e) { new UserMsg().Show(MsgError.BaseType.Save, e, true); }

            return false;
        }

        private bool AddSection()
        {
            if (ValidateHelper.HasErrors(txt_SectionName, true))
            {
                MsgError.Show(global::UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }

            try
            {
                SectionEdited.AddComplex();

                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (Exception e) { new UserMsg().Show(MsgError.BaseType.Add, e, true); }

            return false;
        }

        /// <summary>
        /// Refuses deletion while the section has child sections or store items, then asks for
        /// confirmation. Returns true only after the delete call, so the caller reloads the tree
        /// only then.
        /// </summary>
        private bool DeleteSection()
        {
            try
            {
                if (StoreSelectedNode.Section.SectionChildren != null && StoreSelectedNode.Section.SectionChildren.Count > 0)
                {
                    MsgInformation.Show(Properties.ResourcesMsg.mNotDelStoreSectionBecauseHasSections);
                    return false;
                }

                if (StoreSelectedNode.Section.HasStoreItems())
                {
                    MsgInformation.Show(Properties.ResourcesMsg.mNotDelStoreSectionBecauseHasStoreItems);
                    return false;
                }

                if (MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelStoreSection) == MessageBoxResult.No)
                    return false;

                StoreSelectedNode.Section.DeleteAndCreateRemoveCommandForCompany();
                return true;
            }
            catch (UserMsgException e) { e.Show(); }
            catch (Exception e) { new UserMsg().Show(MsgError.BaseType.Delete, e, true); }

            return false;
        }

        #endregion

        #region Methods.Sections

        private void GetReadyForSectionAdding()
        {
            // The parent is the selected section, or none when the selection is a fictitious node;
            // IdShip is set only for a ship store.
            SectionEdited = new PMS_StoreSection() { IdShip = IsShipStore ? idShip : null, IdParent = StoreSelectedNode == null || StoreSelectedNode.IsFictitiousNode ? (int?)null : StoreSelectedNode.Section.Id };

            Action = ActionMode.Add;
            txt_SectionName.Focus();
        }

        private bool GetReadyForSectionEditing()
        {
            if (ReloadSection())
            {
                Action = ActionMode.Edit;
                txt_SectionName.Focus();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Tries the given section's node first; if nothing ends up selected (null section or id
        /// not found) the first root node is selected. The selected node is then expanded, or the
        /// whole tree if still nothing is selected.
        /// </summary>
        public void Select(PMS_StoreSection section)
        {
            if (section != null)
                SelectNodeByID(section.Id);

            if (StoreSelectedNode == null)
                SelectNodeByID(((PMS_StoreNode)StoreTree.RootNodes[0]).ID);

            if (StoreSelectedNode != null)
                StoreSelectedNode.Expand(true, true);
            else
                StoreTree.Expand(true);
        }
        public void SelectNodeByID(int IDNode)
        {
            StoreTree.SelectNodeByID(IDNode);
        }

        #endregion

        public StoreSectionPanel()
        {
            InitializeComponent();
        }

        #region EventHandlers

        /// <summary>
        /// Bindings are added here and cleared on Unloaded, so each new load starts with one set of
        /// bindings.
        /// </summary>
        private void StoreSectionPanel_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();
            AccessManage();
        }

        private void StoreSectionPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }

        private static void IsConstructorModeProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            StoreSectionPanel control = (StoreSectionPanel)obj;
            control.AccessManage();
        }
        /// <summary>
        /// Menus show only when both IsConstructorMode is true and the user has the store-manage
        /// right; either failing hides both menus.
        /// </summary>
        private void AccessManage()
        {
            if (!IsConstructorMode || !Shared.Module.UserAccess.IsStore_manage)
            {
                StoreSectionMenu.Visibility = Visibility.Collapsed;
                StoreSectionContextMenu.Visibility = Visibility.Collapsed;
            }
            else
            {
                StoreSectionMenu.Visibility = Visibility.Visible;
                StoreSectionContextMenu.Visibility = Visibility.Visible;
            }
        }

        private void cmdAddSection_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (StoreSelectedNode == null)
                return;

            GetReadyForSectionAdding();
        }

        private void cmdEditSection_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (StoreSelectedNode == null)
                return;

            GetReadyForSectionEditing();
        }

        private void cmdDelSection_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (StoreSelectedNode == null)
                return;

            if (DeleteSection())
                LoadStoreTree((PMS_StoreSection)null);
        }

        #region Buttons

        /// <summary>
        /// Ignores the click unless the panel is in Add mode with a section prepared.
        /// </summary>
        private void BtnSectionAdd_Click(object sender, RoutedEventArgs e)
        {
            if (SectionEdited == null || Action != ActionMode.Add)
                return;

            if (AddSection())
            {
                // The node is looked up by SectionEdited.Id after the reload; Action is reset even
                // if the reload failed.
                if (LoadStoreTree((PMS_StoreSection)null))
                    SelectNodeByID(SectionEdited.Id);
                Action = ActionMode.None;
            }
        }

        private void BtnSectionSave_Click(object sender, RoutedEventArgs e)
        {
            if (SectionEdited == null || Action != ActionMode.Edit)
                return;

            bool WasSaved;
            if (SaveSection(out WasSaved))
            {
                if (WasSaved)
                    LoadStoreTree(StoreSelectedNode);

                Action = ActionMode.None;
            }
        }

        private void BtnSectionCancel_Click(object sender, RoutedEventArgs e)
        {
            Action = ActionMode.None;
        }

        #endregion

        #region CanExecute

        private void cmdAddSection_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = StoreSelectedNode != null;
        }

        /// <summary>
        /// Also used as the CanExecute of the Delete binding, so Edit and Delete are both disabled
        /// on fictitious nodes.
        /// </summary>
        private void cmdEditSection_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = StoreSelectedNode != null && !StoreSelectedNode.IsFictitiousNode;
        }

        #endregion

        #endregion

        #region Commands

        private void InitializeCommands()
        {
            // Each binding object is added to both menus, so the main menu and the context menu
            // run the same handlers.
            CommandBinding cmdAddSection = new CommandBinding(MenuCommands.Add);
            cmdAddSection.Executed += cmdAddSection_Executed;
            cmdAddSection.CanExecute += cmdAddSection_CanExecute;
            StoreSectionMenu.CommandBindings.Add(cmdAddSection);
            StoreSectionContextMenu.CommandBindings.Add(cmdAddSection);

            CommandBinding cmdEditSection = new CommandBinding(MenuCommands.Edit);
            cmdEditSection.Executed += cmdEditSection_Executed;
            cmdEditSection.CanExecute += cmdEditSection_CanExecute;
            StoreSectionMenu.CommandBindings.Add(cmdEditSection);
            StoreSectionContextMenu.CommandBindings.Add(cmdEditSection);

            CommandBinding cmdDelSection = new CommandBinding(MenuCommands.Delete);
            cmdDelSection.Executed += cmdDelSection_Executed;
            cmdDelSection.CanExecute += cmdEditSection_CanExecute;
            StoreSectionMenu.CommandBindings.Add(cmdDelSection);
            StoreSectionContextMenu.CommandBindings.Add(cmdDelSection);
        }

        /// <summary>
        /// Removes every binding on both menus, not only the ones added by InitializeCommands.
        /// </summary>
        private void ClearCommands()
        {
            StoreSectionMenu.CommandBindings.Clear();
            StoreSectionContextMenu.CommandBindings.Clear();
        }

        #endregion
    }
}
