/*
 * A WPF panel that shows one ship's object catalogue as a tree and lets the user add, delete and
 * template-bind objects from a menu and a context menu. Setting CurrentShip and calling one of the
 * load methods builds a PMS_ObjectTree from the database, using the panel's load flags and the
 * ship's saved expanded-node settings. Tree expansion is saved before each reload so the rebuilt
 * tree can restore it. Each command asks the selected node whether it applies, runs a manager or
 * creator call, and then reloads the tree with a chosen node selected. Selection changes on the
 * loaded tree are passed on to the OnCurrentSelectNodeChanged callback.
 */
using BaseLib;
using BaseLib.Services;
using BaseLib.Tree;
using DBServices.PMS;
using MVVMHelper.Controls;
using PMSModule.Forms.Fleet.VesselCatalogue.Object;
using PMSModule.Forms.Templates;
using PMSModule.Managers;
using PMSModule.Services;
using PMSModule.ViewModels.Fleet.VesselCatalogue;
using Resources;
using Shared;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using UIMessager.Forms;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;
using PMSModule.Forms.TreePanels;

namespace PMSModule.Forms.Fleet.VesselCatalogue
{
    /// <summary>
    /// Interaction logic for VesselCataloguePanel.xaml
    /// </summary>
    public partial class VesselCataloguePanel
    {
        #region Dependency Property Keys and Implementation

        /// <summary>
        /// Registered in the static constructor. Tree has a change callback that sets ObjTree's
        /// DataContext, and three of the others share the mode callback.
        /// </summary>
        public static readonly DependencyProperty TreeProperty;
        public static readonly DependencyProperty IsConstructorCatalogueModeProperty;
        public static readonly DependencyProperty ShowSolbeniaTemplateBackgroundProperty;
        public static readonly DependencyProperty ShowIdAndCodeProperty;
        public static readonly DependencyProperty IsLoadObjInState_NormalOnlyEditProperty;
        public static readonly DependencyProperty IsLoadObjInState_WaitingProperty;
        public static readonly DependencyProperty NodeIsFixedProperty;
        #endregion

        #region Action / PublicEvents

        /// <summary>
        /// Called with the newly selected node, or null when there is no tree, each time the loaded
        /// tree reports a selection change.
        /// </summary>
        public Action<DBServices.PMS.PMS_ObjectNode> OnCurrentSelectNodeChanged { get; set; }

        #endregion

        #region ConstructorAndLoaded

        /// <summary>
        /// IsConstructorCatalogueMode, ShowSolbeniaTemplateBackground and ShowIdAndCode share one
        /// change callback, so changing any of them rebuilds the whole tree.
        /// </summary>
        static VesselCataloguePanel()
        {

            #region Initialize properties
            FrameworkPropertyMetadata catalogueModeChangedMetadata = new FrameworkPropertyMetadata(false,
                CatalogueModeProperty_OnChanged);
            IsConstructorCatalogueModeProperty = DependencyProperty.Register("IsConstructorCatalogueMode", typeof(bool), typeof(VesselCataloguePanel), catalogueModeChangedMetadata);
            ShowSolbeniaTemplateBackgroundProperty = DependencyProperty.Register("ShowSolbeniaTemplateBackground", typeof(bool), typeof(VesselCataloguePanel),
                new FrameworkPropertyMetadata(false, CatalogueModeProperty_OnChanged));

            ShowIdAndCodeProperty = DependencyProperty.Register("ShowIdAndCode", typeof(bool), typeof(VesselCataloguePanel),
                new FrameworkPropertyMetadata(false, CatalogueModeProperty_OnChanged));

            // These two load flags have no change callback, so a new value only takes effect on
            // the next LoadTree.
            IsLoadObjInState_NormalOnlyEditProperty = DependencyProperty.Register("IsLoadObjInState_NormalOnlyEdit", typeof(bool), typeof(VesselCataloguePanel), new FrameworkPropertyMetadata(false));
            IsLoadObjInState_WaitingProperty = DependencyProperty.Register("IsLoadObjInState_Waiting", typeof(bool), typeof(VesselCataloguePanel), new FrameworkPropertyMetadata(false));


            // NodeIsFixed has no callback either; LoadTree reads it once to decide whether the
            // user may change the selection.
            FrameworkPropertyMetadata nodeIsFixedMetadata = new FrameworkPropertyMetadata(false);
            NodeIsFixedProperty = DependencyProperty.Register("NodeIsFixed", typeof(bool), typeof(VesselCataloguePanel), nodeIsFixedMetadata);

            FrameworkPropertyMetadata treeMetadata = new FrameworkPropertyMetadata(default(PMS_ObjectTree), TreeProperty_OnChanged);
            TreeProperty = DependencyProperty.Register("Tree", typeof(PMS_ObjectTree), typeof(VesselCataloguePanel), treeMetadata);

            #endregion
        }
        public VesselCataloguePanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each binding is added to both Menu and ContextMenu so the command works from either one.
        /// This runs on every Loaded, and Unloaded clears the bindings, so a panel that is unloaded
        /// and loaded again does not end up with duplicate handlers.
        /// </summary>
        private void InitializeCommands()
        {
            #region Add
            var CmdBinding1 = new CommandBinding(global::Resources.Services.MenuCommands.Add);
            CmdBinding1.Executed += cmdAdd_Executed;
            CmdBinding1.CanExecute += cmdAdd_CanExecute;
            Menu.CommandBindings.Add(CmdBinding1);
            ContextMenu.CommandBindings.Add(CmdBinding1);
            #endregion Add

            #region CreateObjByTempl
            CommandBinding CmdBinding4 = new CommandBinding(PMSMenuCommands.CreateObjByTempl);
            CmdBinding4.Executed += cmdCreateObjByTempl_Executed;
            CmdBinding4.CanExecute += cmdCreateObjByTempl_CanExecute;
            Menu.CommandBindings.Add(CmdBinding4);
            ContextMenu.CommandBindings.Add(CmdBinding4);
            #endregion

            #region FreeObjFromTempl
            CommandBinding CmdBinding5 = new CommandBinding(PMSMenuCommands.FreeObjFromTempl);
            CmdBinding5.Executed += cmdFreeObjFromTempl_Executed;
            CmdBinding5.CanExecute += cmdFreeObjFromTempl_CanExecute;
            Menu.CommandBindings.Add(CmdBinding5);
            ContextMenu.CommandBindings.Add(CmdBinding5);
            #endregion
            #region CreateTemplBasedObj
            CommandBinding CmdBinding7 = new CommandBinding(PMSMenuCommands.CreateTemplBasedObj);
            CmdBinding7.Executed += cmdCreateTemplBasedObj_Executed;
            CmdBinding7.CanExecute += cmdCreateTemplBasedObj_CanExecute;
            Menu.CommandBindings.Add(CmdBinding7);
            ContextMenu.CommandBindings.Add(CmdBinding7);
            #endregion
            #region IncludeInTempl
            CommandBinding CmdBinding8 = new CommandBinding(PMSMenuCommands.IncludeInTempl);
            CmdBinding8.Executed += cmdIncludeInTempl_Executed;
            CmdBinding8.CanExecute += cmdIncludeInTempl_CanExecute;
            Menu.CommandBindings.Add(CmdBinding8);
            ContextMenu.CommandBindings.Add(CmdBinding8);
            #endregion

            #region Copy
            CommandBinding CmdBinding2 = new CommandBinding(global::Resources.Services.MenuCommands.Copy);
            CmdBinding2.Executed += cmdCopy_Executed;
            CmdBinding2.CanExecute += cmdCopy_CanExecute;
            Menu.CommandBindings.Add(CmdBinding2);
            ContextMenu.CommandBindings.Add(CmdBinding2);
            #endregion Copy

            #region Del
            CommandBinding CmdBinding3 = new CommandBinding(global::Resources.Services.MenuCommands.Delete);
            CmdBinding3.Executed += cmdDel_Executed;
            CmdBinding3.CanExecute += cmdDel_CanExecute;
            Menu.CommandBindings.Add(CmdBinding3);
            ContextMenu.CommandBindings.Add(CmdBinding3);
            #endregion Del
        }
        private void ClearCommands()
        {
            Menu.CommandBindings.Clear();
            ContextMenu.CommandBindings.Clear();
        }
        /// <summary>
        /// IsManageableMode is a plain property, so changing it directly does not update visibility
        /// until this runs again on Loaded or from the mode callback.
        /// </summary>
        private void SetVisibilityComponent()
        {
            Menu.Visibility = ContextMenu.Visibility = IsManageableMode
                ? Visibility.Visible
                : Visibility.Collapsed;
        }
        #region SomeProperty
        /// <summary>
        /// Copied into Tree.TreeMode only in LoadTree, so a new value applies from the next load
        /// onward.
        /// </summary>
        public DBServices.PMS.PMS_ObjectTree.ModeAction TreeState { get; set; }
        public bool IsConstructorCatalogueMode
        {
            get { return (bool)GetValue(IsConstructorCatalogueModeProperty); }
            set { SetValue(IsConstructorCatalogueModeProperty, value); }
        }
        public bool ShowSolbeniaTemplateBackground
        {
            get { return (bool)GetValue(ShowSolbeniaTemplateBackgroundProperty); }
            set { SetValue(ShowSolbeniaTemplateBackgroundProperty, value); }
        }

        public bool ShowIdAndCode
        {
            get { return (bool)GetValue(ShowIdAndCodeProperty); }
            set { SetValue(ShowIdAndCodeProperty, value); }
        }


        /// <summary>
        /// IsManageableMode, IsShowImg, CanCheck and IsAvailableOnlyUserPartition are plain values
        /// passed to PMS_ObjectTree.LoadObjectTree on each load. The first two are overwritten by
        /// the mode callback.
        /// </summary>
        public bool IsManageableMode { get; set; }
        public bool IsShowImg { get; set; }
        public bool CanCheck { get; set; }
        public bool IsLoadObjInState_NormalOnlyEdit
        {
            get { return (bool)GetValue(IsLoadObjInState_NormalOnlyEditProperty); }
            set { SetValue(IsLoadObjInState_NormalOnlyEditProperty, value); }
        }
        public bool IsLoadObjInState_Waiting
        {
            get { return (bool)GetValue(IsLoadObjInState_WaitingProperty); }
            set { SetValue(IsLoadObjInState_WaitingProperty, value); }
        }
        public bool IsAvailableOnlyUserPartition { get; set; }
        public bool ShowRootNode { get; set; }
        public bool NodeIsFixed
        {
            get { return (bool)this.GetValue(NodeIsFixedProperty); }
            set { SetValue(NodeIsFixedProperty, value); }
        }
        public bool IsDevelopmentMode { get { return AppManager.InitializeInfo.IsDevelopmentMode; } }
        #endregion

        public DBServices.PMS.PMS_ObjectTree Tree
        {
            get { return (DBServices.PMS.PMS_ObjectTree)GetValue(TreeProperty); }
            set { SetValue(TreeProperty, value); }
        }
        /// <summary>
        /// Always reads the selection from the current Tree. It is null when no tree is loaded, and
        /// every command handler checks this before doing anything.
        /// </summary>
        PMS_ObjectNode NodeSelected { get { return Tree != null ? (DBServices.PMS.PMS_ObjectNode)Tree.CurrentSelectNode : null; } }
        PMS_ObjectNode LastSelNode { get; set; }

        public DBServices.UsualEntity.Ship CurrentShip { get; set; }

        public VesselCatalogSearchViewModel VesselCatalogSearchVM { get; set; }

        #region Menu

        /// <summary>
        /// The design-mode check keeps the designer from reading AppManager. In the Terminal module
        /// the four template buttons are Hidden rather than Collapsed, so they keep their layout
        /// space. A fresh search view model is built on every load and bound to the search panel.
        /// </summary>
        private void VesselCatP_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                if (BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Terminal)
                {
                    Btn_CreateObjByTempl.Visibility = BtnCM_CreateObjByTempl.Visibility = Visibility.Hidden;
                    Btn_CreateTemplBasedObj.Visibility = BtnCM_CreateTemplBasedObj.Visibility = Visibility.Hidden;
                    Btn_FreeObjFromTempl.Visibility = BtnCM_FreeObjFromTempl.Visibility = Visibility.Hidden;
                    Btn_IncludeInTempl.Visibility = BtnCM_IncludeInTempl.Visibility = Visibility.Hidden;
                }
            }
            SetVisibilityComponent();

            VesselCatalogSearchVM = new VesselCatalogSearchViewModel(this);
            textSearchPanel.DataContext = VesselCatalogSearchVM;
        }

        #endregion

        #endregion

        #region Property Changed Callback
        /// <summary>
        /// Only IsConstructorCatalogueMode is read. Whichever of the three properties changed,
        /// manageable mode and image display follow that flag, the tree is rebuilt with the new
        /// settings, and the menus are shown or hidden to match.
        /// </summary>
        private static void CatalogueModeProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var catalog = (VesselCataloguePanel)obj;
            catalog.IsManageableMode = catalog.IsConstructorCatalogueMode;
            catalog.IsShowImg = catalog.IsConstructorCatalogueMode;
            catalog.ReloadTree();
            catalog.SetVisibilityComponent();
        }

        /// <summary>
        /// Only the DataContext is updated here. LoadTree sets ObjTree.ItemsSource to the root
        /// nodes on its own.
        /// </summary>
        private static void TreeProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var d = (VesselCataloguePanel)obj;
            d.ObjTree.DataContext = e.NewValue;
        }
        #endregion


        private void VesselCatP_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }

        #region Execute Command Interface

        /// <summary>
        /// The edit form receives ReloadTreeAndExpand as its callback and is shown only if it
        /// loaded without error.
        /// </summary>
        private void cmdAdd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (NodeSelected == null) return;
            ObjectEditForm objectAddForm = new ObjectEditForm(NodeSelected, ActionMode.Add, ReloadTreeAndExpand);
            if (objectAddForm.IsSuccessfulLoad)
                objectAddForm.ShowDialog();
        }

        /// <summary>
        /// The chosen template is handed to CreateObjByTemplate, which creates the object under the
        /// node that is selected at that moment.
        /// </summary>
        private void cmdCreateObjByTempl_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (NodeSelected == null) return;
            TemplateChoiceForm templateChoiceForm = new TemplateChoiceForm(CreateObjByTemplate);
            templateChoiceForm.ShowDialog();
        }

        /// <summary>
        /// The tree is reloaded only when the manager reports success, and the current selection is
        /// kept.
        /// </summary>
        private void cmdFreeObjFromTempl_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (NodeSelected == null) return;
            if (ObjectManager.FreeObjFromTempl(NodeSelected.Object))
                ReloadTree();
        }

        private void cmdCreateTemplBasedObj_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (NodeSelected == null) return;
            TemplateVesselCatalogueCreator.CreateTemplBasedObjAndThenConnectObjToTempl(NodeSelected.Object, () => { ReloadTree(); });
        }

        private void cmdIncludeInTempl_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (NodeSelected == null) return;
            // Passes the parent object's TObject as the template target. The CanExecute rule
            // guarantees the parent is an object node that uses a template.
            TemplateVesselCatalogueCreator.IncludeObjIntoTempl(NodeSelected.Object, (NodeSelected.ParentNode as PMS_ObjectNode).Object.TObject, () => { ReloadTree(); });
        }

        private void cmdDel_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (NodeSelected == null) return;
            // The argument PreviousNode is read from the old tree before LoadTree replaces it.
            // After reloading, the node with that ID is selected. If it is null, LoadTree falls
            // back to the ID of the node that was selected before the reload. Waiting-entity
            // statistics are recalculated because the delete changes them.
            if (ObjectManager.DeleteObj(NodeSelected.Object))
            {
                Module.CurrentVesselStatisticVM.CalculateWaitingEntitiesStatistic();
                ReloadTree((PMS_ObjectNode)NodeSelected.PreviousNode);
            }
        }

        private void cmdCopy_Executed(object sender, ExecutedRoutedEventArgs e)
        {
        }
        #region CanExecuted Implementations
        /// <summary>
        /// Enabled on a partition, or on an object whose state is anything other than
        /// NormalOnlyUse.
        /// </summary>
        private void cmdAdd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = NodeSelected != null
                           && (NodeSelected.IsPartition
                               || NodeSelected.IsObject
                                  && NodeSelected.Object.State != DBServices.UsualEntity.EntityState.NormalOnlyUse)
                           ? true
                           : false;
        }
        /// <summary>
        /// Stricter than Add: an object node must be in Normal or NormalOnlyEdit state. A partition
        /// is always accepted.
        /// </summary>
        private void cmdCreateObjByTempl_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = NodeSelected != null
                           && (NodeSelected.IsPartition
                               || NodeSelected.IsObject
                                  && (NodeSelected.Object.State == DBServices.UsualEntity.EntityState.Normal
                                      || NodeSelected.Object.State == DBServices.UsualEntity.EntityState.NormalOnlyEdit))
                           ? true
                           : false;
        }
        /// <summary>
        /// Only the root object of a template-bound group can be freed. Objects lower down that use
        /// the same template are not eligible.
        /// </summary>
        private void cmdFreeObjFromTempl_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = NodeSelected != null
                           && NodeSelected.IsObject
                           && NodeSelected.Object.IsUseTemplate
                           && NodeSelected.Object.IsUseTemplateRoot;
        }

        /// <summary>
        /// Requires the user's template-editor manage right and a usable object that is not already
        /// bound to a template.
        /// </summary>
        private void cmdCreateTemplBasedObj_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = NodeSelected != null
                           && Module.UserAccess != null
                           && Module.UserAccess.IsTemplateEditor_manage
                           && NodeSelected.IsObject
                           && NodeSelected.Object.CanBeUse
                           && !NodeSelected.Object.IsUseTemplate;
        }
        /// <summary>
        /// Same rules as CreateTemplBasedObj, plus the parent must be an object that already uses a
        /// template. Example: an unbound child under a template-bound parent qualifies; the same
        /// child under a partition does not.
        /// </summary>
        private void cmdIncludeInTempl_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = NodeSelected != null
                           && Module.UserAccess != null
                           && Module.UserAccess.IsTemplateEditor_manage
                           && NodeSelected.IsObject
                           && NodeSelected.Object.CanBeUse
                           && !NodeSelected.Object.IsUseTemplate
                           && NodeSelected.ParentNode != null
                           && (NodeSelected.ParentNode as PMS_ObjectNode).IsObject
                           && (NodeSelected.ParentNode as PMS_ObjectNode).Object.IsUseTemplate;
        }

        private void cmdCopy_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
        }

        /// <summary>
        /// Deletion needs an editable state (Normal or NormalOnlyEdit). A template-bound object can
        /// be deleted only if it is the root of its binding.
        /// </summary>
        private void cmdDel_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = NodeSelected != null
                           && NodeSelected.IsObject
                           && (NodeSelected.Object.State == DBServices.UsualEntity.EntityState.Normal
                            || NodeSelected.Object.State == DBServices.UsualEntity.EntityState.NormalOnlyEdit)
                           && (!NodeSelected.Object.IsUseTemplate || NodeSelected.Object.IsUseTemplateRoot)
                           ? true
                           : false;
        }

        #endregion CanExecuted Implementations

        #endregion Execute Command Interface

        #region Public Methods

        /// <summary>
        /// Its signature matches the callback ObjectEditForm expects. After a successful reload it
        /// also expands the newly selected node if asked, and returns whether the reload worked.
        /// </summary>
        public bool ReloadTreeAndExpand(PMS_Object ObjSelect, bool expandSelectedNode)
        {
            if (ReloadTree(ObjSelect))
            {
                if (expandSelectedNode && Tree.CurrentSelectNode != null)
                    Tree.CurrentSelectNode.IsExpanded = true;
                return true;
            }
            return false;
        }
        /// <summary>
        /// LoadTree first restores the previous selection by ID. Then Select(ObjSelect) replaces it
        /// with the given object's node, matched by object Id.
        /// </summary>
        public bool ReloadTree(PMS_Object ObjSelect)
        {
            SaveExpandedNodesToSettings();
            if (LoadTree())
            {
                Select(ObjSelect);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// With a null argument, LoadTree keeps the current selection by ID. The check skips saving
        /// when no tree has been loaded yet.
        /// </summary>
        public bool ReloadTree(PMS_ObjectNode NodeSelect = null)
        {
            if (Tree != null)
                SaveExpandedNodesToSettings();
            return LoadTree(NodeSelect);
        }

        /// <summary>
        /// With no ship, both the item source and Tree are cleared, and the method returns false
        /// without touching settings.
        /// </summary>
        public bool LoadTree(PMS_ObjectNode NodeSelect = null)
        {
            if (CurrentShip == null)
            {
                ObjTree.ItemsSource = null;
                Tree = null;
                return false;
            }

            // The selected node is captured from the old tree here, because assigning Tree below
            // replaces it. Only its ID is used to select the matching node in the new tree.
            if (NodeSelect == null && NodeSelected != null)
                NodeSelect = NodeSelected;
            try
            {
                // The saved expansion settings are keyed by ship name, so each ship restores its
                // own expanded nodes.
                var treeExpandNodeSettings = VesselCatalogueExpandNodeSettings.Get(CurrentShip.Name);
                Tree = PMS_ObjectTree.LoadObjectTree(CurrentShip
                                          , IsAvailableOnlyUserPartition ?
                                                        Module.UserAccess.AvailableIDPartitions : null,
                                                        IsLoadObjInState_NormalOnlyEdit,
                                                        IsLoadObjInState_Waiting,
                                                        IsManageableMode,
                                                        IsShowImg,
                                                        CanCheck,
                                                        treeExpandNodeSettings);
                // The handler is attached to the newly built tree only, so selection events come
                // from the tree currently shown.
                Tree.OnCurrentSelectNodeChanged += CurrentSelectNodeChanged;
                Tree.TreeMode = TreeState;
                ObjTree.ItemsSource = Tree.RootNodes;
                // Selection is switched on while the node is selected in code, so the programmatic
                // selection works even when NodeIsFixed is set. Afterwards it is disabled again if
                // the node is fixed.
                Tree.IsEnableSelection = true;
                Select(NodeSelect);
                Tree.IsEnableSelection = !NodeIsFixed;
                // The search view model exists only after Loaded, so loads that run earlier skip
                // the refresh.
                if (VesselCatalogSearchVM != null)
                    VesselCatalogSearchVM.Refresh();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.ERROR, ex, true);
                return false;
            }
        }
        /// <summary>
        /// Загрузка дерева с восстановлением пользовательского выбора
        /// </summary>
        /// <param name="defaultSelectedId">При отсутствии какого либо сохраненного в настройках значения будет выбран данный узел, если не указано выбран rootNode</param>
        /// <returns></returns>
        public bool LoadTreeWithBaseSelection(int? defaultSelectedId = null)
        {
            // The saved selected ID is read before loading. LoadTree first restores the previous
            // selection. A saved ID takes priority over defaultSelectedId, and with neither,
            // LoadTree's own selection stays.
            var idLastSelectedNode = VesselCatalogueExpandNodeSettings.GetSelectedId(CurrentShip?.Name);
            bool isSucceded = LoadTree();
            if (!isSucceded)
                return false;
            if (idLastSelectedNode != null)
                SelectNodeByID(idLastSelectedNode.Value);
            else if (defaultSelectedId != null)
                SelectNodeByID(defaultSelectedId.Value);
            return isSucceded;
        }
        /// <summary>
        /// The settings object is passed in together with the ship name so the tree can store its
        /// expansion state under that ship.
        /// </summary>
        public void SaveExpandedNodesToSettings()
        {
            if (Tree != null)
                Tree.SaveExpandedNodesToSettings(new VesselCatalogueExpandNodeSettings(), CurrentShip?.Name);
        }
        public void ClearSearchPanel()
        {
            VesselCatalogSearchVM?.ClearSearchPanel();
        }

        /// <summary>
        /// Selection always goes by ID, so a node from an older tree selects its counterpart in the
        /// current tree.
        /// </summary>
        public void Select(PMS_ObjectNode Node)
        {
            if (Node != null)
                SelectNodeByID(Node.ID);
        }

        /// <summary>
        /// The object's Id is used as the node ID. This is why CreateObjByTemplate can build a
        /// PMS_Object that has only its Id set.
        /// </summary>
        public void Select(PMS_Object Obj)
        {
            if (Obj == null || Tree == null) return;
            SelectNodeByID(Obj.Id);
        }

        /// <summary>
        /// Calls the current Tree directly, so a tree must be loaded. The object overload checks
        /// for that.
        /// </summary>
        public void SelectNodeByID(int IDNode)
        {
            Tree.SelectNodeByID(IDNode);
        }

        #endregion Public Methods

        #region Methods

        /// <summary>
        /// Runs as the TemplateChoiceForm callback. It builds a new object from the template tree's
        /// first root node, placed under the currently selected node. An id above zero means it was
        /// created: the tree is reloaded with that object selected, and true is returned to the
        /// form. The progress form is closed on both outcomes.
        /// </summary>
        private bool CreateObjByTemplate(PMS_Template selectTemplate)
        {
            ProgressForm progressForm = new ProgressForm();
            progressForm.Show();
            var newObjId = TemplateVesselCatalogueCreator.AddObjCreatedByTempl((PMS_TemplateNode)selectTemplate.TemplateTree.RootNodes[0], NodeSelected, CurrentShip);
            if (newObjId > 0)
            {
                var createdObject = new PMS_Object { Id = newObjId };
                ReloadTree(createdObject);
                progressForm.Close();
                return true;
            }
            else
            {
                progressForm.Close();
                return false;
            }
        }

        /// <summary>
        /// Delegates to the loaded tree. Checkboxes are present only when CanCheck was set for the
        /// last load.
        /// </summary>
        public List<PMS_Object> GetCheckedObjects()
        {
            return Tree.GetCheckedObjects();
        }

        /// <summary>
        /// Forwards the tree's selection-changed notification to the public callback, if one is
        /// set, together with the newly selected node.
        /// </summary>
        private void CurrentSelectNodeChanged()
        {
            if (OnCurrentSelectNodeChanged != null)
                OnCurrentSelectNodeChanged(NodeSelected);
        }

        #endregion

    }
}
