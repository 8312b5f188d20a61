/*
 * Window code-behind for a vessel catalogue that shows a tree of a ship's objects beside a
 * counters panel and tabs for jobs, spares and files. A VesselCatalogSelector states what to show,
 * and it comes from the constructor, from user settings or from the propositions form.
 * SetActiveTabAndModeBySelector applies the mode and the tab, and SelectInVesselCatalogue then
 * picks the tree node and the list row. Load recalculates statistics, points the tree at the
 * current ship and loads it, then loads the job filters. Expanded nodes are saved to settings when
 * the ship changes and when the window closes.
 */
using BaseLib.Tree;
using Shared.Vessels;
using DBServices;
using DBServices.PMS;
using PMSModule.Forms.Fleet.VesselCatalogue.Object;
using PMSModule.Forms.Fleet.VesselCatalogue.Propositions;
using PMSModule.Managers;
using PMSModule.ViewModels;
using PMSModule.ViewModels.MainForm;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ViewModelBaseSolutions;
using BaseLib;

namespace PMSModule.Forms.Fleet.VesselCatalogue
{
  /// <summary>
  /// Interaction logic for VesselCatalogueForm.xaml
  /// </summary>
  public partial class VesselCatalogueForm : Window
  {
    /// <summary>
    /// Describes what to select: a mode flag, a bare node id, or an object together with a job,
    /// spare or file. If several are set, selection prefers job over spare over file, while the tab
    /// choice prefers spare over file. JobSpare and JobFile are not read in this class.
    /// </summary>
    public class VesselCatalogSelector
    {
      public bool IsConstructorMode { get; set; }
      public int? SelectedId { get; set; }

      public PMS_Object Object { get; set; }
      public PMS_Object_Spare ObjSpare { get; set; }
      public PMS_Object_File ObjFile { get; set; }
      public PMS_Job ObjJob { get; set; }
      public PMS_Job_Spare JobSpare { get; set; }
      public PMS_Job_File JobFile { get; set; }
    }
    public delegate void OpenTemplateEditor(PMSModule.Forms.Templates.TemplateEditorForm.TemplEditorSelector selector);
    public delegate bool RefreshCatalogueTree();

    /// <summary>
    /// Null means there is nothing to select, and Window_Loaded then fills it from user settings.
    /// </summary>
    private VesselCatalogSelector VesselCatalogueSelector;

    #region Methods [Public]
    
    /// <summary>
    /// With a null selector the mode keeps its default and the Jobs tab is active. Window_Loaded
    /// later reads the saved selector but only uses it to select a node, so the tab and mode stay
    /// as set here.
    /// </summary>
    public VesselCatalogueForm(VesselCatalogSelector selector = null)
    {
      InitializeComponent();

      // Links the child panels: the data panel can reload the tree, and the counters panel clears
      // job periods in the jobs list and can jump to an object by id.
      ObjDataPanel.RefreshTree += VesselCatalogue.ReloadTreeAndExpand;
      ObjDataPanel.OpenTemplateEditor += OpenTemplateEditorAndThenRefreshCatalogueTree; 
      ObjCountersPanel.MethodToRefreshObjJobsPeriods += TabsPanel.jobsPanel.jobListPanel.ClearPeriodListForEachJob;
      ObjCountersPanel.OnGotoMissedCounterObject += SelectByObjId;

      VesselChoiceVM = new VesselChoiceViewModel(true, false);
      // A ship change reloads the whole catalogue through ReLoadOnCurrentShipChanged.
      VesselChoiceVM.CurrentShip_Change += ReLoadOnCurrentShipChanged;
      VesselChoiceVM.Load();
      vesselChoicePanel.DataContext = VesselChoiceVM;

      VesselCatalogueSelector = selector;
      SetActiveTabAndModeBySelector();

      // Hands the tabs panel the reload and save-expanded-nodes callbacks, so edits made in the
      // tabs can refresh the tree.
      TabsPanel.EventRefreshCatalogueTree_SetForTabs(ReloadCatalogueTree, VesselCatalogue.SaveExpandedNodesToSettings);

      // The constructor-mode button is enabled only for users with the catalogue create right.
      BtnConstructorMode.IsEnabled = Module.UserAccess.IsShipCatalogue_create;

      // Hidden when the module runs independently.
      btnProposeItemsShow.Visibility = AppManager.CommonInfo.Module_IsIndependent ? Visibility.Collapsed : Visibility.Visible;

      CurrentVesselStatisticVM = Module.CurrentVesselStatisticVM;
    }

    #region Methods [Public]

    public VesselChoiceViewModel VesselChoiceVM { get; private set; }

    public bool IsConstructorMode
    {
      get { return (bool)GetValue(IsConstructorModeProperty); }
      set { SetValue(IsConstructorModeProperty, value); }
    }
    /// <summary>
    /// Defaults to false, and each change is copied to the counters panel and the tabs panel by
    /// CatalogueModeProperty_OnChanged.
    /// </summary>
    public static readonly DependencyProperty IsConstructorModeProperty =
        DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(VesselCatalogueForm), new FrameworkPropertyMetadata(false, CatalogueModeProperty_OnChanged));

    /// <summary>
    /// Holds the object node that was selected when search mode was switched on, so it can be
    /// restored when search mode is switched off.
    /// </summary>
    public static readonly DependencyProperty LastSelectNodeBeforeSearchingProperty =
        DependencyProperty.Register("LastSelectNodeBeforeSearching", typeof(PMS_ObjectNode), typeof(VesselCatalogueForm), new FrameworkPropertyMetadata());

    public PMS_ObjectNode LastSelectNodeBeforeSearching
    {
      get { return (PMS_ObjectNode)GetValue(LastSelectNodeBeforeSearchingProperty); }
      set { SetValue(LastSelectNodeBeforeSearchingProperty, value); }
    }

    public CurrentVesselStatisticViewModel CurrentVesselStatisticVM
    {
      get { return (CurrentVesselStatisticViewModel)GetValue(CurrentVesselStatisticVMProperty); }
      set { SetValue(CurrentVesselStatisticVMProperty, value); }
    }

    public static readonly DependencyProperty CurrentVesselStatisticVMProperty =
        DependencyProperty.Register("CurrentVesselStatisticVM", typeof(CurrentVesselStatisticViewModel), typeof(VesselCatalogueForm),
            new FrameworkPropertyMetadata());
    #endregion

    #endregion

    #region Methods [Private]

    #region LoadData

    /// <summary>
    /// Returns false only when the tree fails to load, and the job filters are loaded only after a
    /// successful load. The ship is assigned before the tree load so that the load works on it.
    /// </summary>
    private bool Load()
    {
      Module.CurrentVesselStatisticVM.CalculateWaitingEntitiesStatistic();

      VesselCatalogue.CurrentShip = Module.CurrentShip;

      if (LoadCatalogueTree())
      {
        TabsPanel.LoadJobFilters();

        return true;
      }

      return false;
    }
    /// <summary>
    /// Saves expanded nodes and clears the search before Load replaces VesselCatalogue.CurrentShip,
    /// so the save runs while the old ship is still current. It then reads the selector saved for
    /// the new ship. The result of Load is ignored here, unlike in Window_Loaded.
    /// </summary>
    private void ReLoadOnCurrentShipChanged()
    {
      VesselCatalogue.SaveExpandedNodesToSettings();
      VesselCatalogue.ClearSearchPanel();

      Load();

      SetSelectorFromUserSettigs();
      SelectInVesselCatalogue();
    }

    private bool LoadCatalogueTree()
    {
      return VesselCatalogue.LoadTree(null);//null - значит подтянула дерево текущего ship-а
    }

    /// <summary>
    /// Used as the callback for the tabs, the counters dialog, the template editor and the all-jobs
    /// list. Unlike Load, it neither reassigns the ship nor reloads the job filters.
    /// </summary>
    private bool ReloadCatalogueTree()
    {
      return VesselCatalogue.ReloadTree();
    }
    #endregion
    #region LoadData
    /// <summary>
    /// Does nothing in the designer. The template editor button needs a non-null user access that
    /// also has the manage right.
    /// </summary>
    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      if (!DesignerProperties.GetIsInDesignMode(this))
      {
        btn_TemplEditor.Visibility = Shared.Module.UserAccess != null && Shared.Module.UserAccess.IsTemplateEditor_manage ? Visibility.Visible : Visibility.Collapsed;

        // A failed load closes the window. A selector passed to the constructor takes priority
        // over the saved settings.
        if (!Load())
          Close();
        else
        {
          if (VesselCatalogueSelector == null)
            SetSelectorFromUserSettigs();

          SelectInVesselCatalogue();
        }
      }
    }

    /// <summary>
    /// Bound to ObjDataPanel's OpenTemplateEditor event and called with null by the toolbar button.
    /// ReloadCatalogueTree is passed to the manager as the callback.
    /// </summary>
    public void OpenTemplateEditorAndThenRefreshCatalogueTree(PMSModule.Forms.Templates.TemplateEditorForm.TemplEditorSelector selector)
    {
      PMSModuleManager.OpenTemplateEditor(selector, ReloadCatalogueTree);
    }

    #endregion

    /// <summary>
    /// Casts the sender to the form and copies the new mode to both child panels, so they follow
    /// every change whether it comes from a selector or a binding.
    /// </summary>
    private static void CatalogueModeProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
      VesselCatalogueForm catalogueForm = (VesselCatalogueForm)obj;

      catalogueForm.ObjCountersPanel.IsConstructorMode = catalogueForm.IsConstructorMode;
      catalogueForm.TabsPanel.IsConstructorMode = catalogueForm.IsConstructorMode;
    }

    /// <summary>
    /// The counters dialog is modal, and the tree and the counters panel reload only if existing
    /// counters were changed.
    /// </summary>
    private void BtnCatalogueCounters_Click(object sender, RoutedEventArgs e)
    {
      Counter.CounterListForm CounterListF = new Counter.CounterListForm();
      CounterListF.ShowDialog();

      if (CounterListF.WasChangedExistedCounters)
      {
        ReloadCatalogueTree();
        ObjCountersPanel.DecideToLoad();
      }
    }

    /// <summary>
    /// Switching search on deselects the current node and keeps it, but only if it is an object
    /// node. Switching search off restores that node only if nothing is selected by then, for
    /// example when no search result was picked. The stored node is not cleared here, so a later
    /// toggle-off can restore an older node.
    /// </summary>
    private void BtnChangeSearchingMode_Click(object sender, RoutedEventArgs e)
    {
      PMS_ObjectNode currentNode = (PMS_ObjectNode)VesselCatalogue.Tree.CurrentSelectNode;

      if (((System.Windows.Controls.Primitives.ToggleButton)sender).IsChecked == true)
      {
        if (currentNode != null && currentNode.IsObject)
        {
          LastSelectNodeBeforeSearching = currentNode;
          VesselCatalogue.Tree.UnSelect();
        }
      }
      else
      {
        if (currentNode == null && LastSelectNodeBeforeSearching != null)
          VesselCatalogue.Select(LastSelectNodeBeforeSearching);
      }
    }

    /// <summary>
    /// Called from the propositions form: it replaces the selector, then applies the mode and tab
    /// before selecting, so the matching list panel is active.
    /// </summary>
    private void Select(VesselCatalogSelector selector)
    {
      VesselCatalogueSelector = selector;

      SetActiveTabAndModeBySelector();

      SelectInVesselCatalogue();
    }

    /// <summary>
    /// With an object, it selects the node and then one list row, checking job, then spare, then
    /// file. Without an object, SelectedId picks a node by id. A selector with neither selects
    /// nothing.
    /// </summary>
    private void SelectInVesselCatalogue()
    {
      if (VesselCatalogueSelector == null) return;

      if (VesselCatalogueSelector.Object != null)
      {
        VesselCatalogue.Select(VesselCatalogueSelector.Object);

        if (VesselCatalogueSelector.ObjJob != null)
        {
          TabsPanel.jobsPanel.jobListPanel.Select(VesselCatalogueSelector.ObjJob.Id);
        }
        else
          if (VesselCatalogueSelector.ObjSpare != null)
            TabsPanel.SparesPanel.spareListPanel.Select(VesselCatalogueSelector.ObjSpare.Id);
          else
            if (VesselCatalogueSelector.ObjFile != null)
              TabsPanel.FilesPanel.fileListPan.Select(VesselCatalogueSelector.ObjFile.Id);
      }
      else
        if (VesselCatalogueSelector.SelectedId != null)
          VesselCatalogue.SelectNodeByID((int)VesselCatalogueSelector.SelectedId);
    }

    private void SetSelectorFromUserSettigs()
    {
      // Passes null as the ship name when there is no current ship.
      VesselCatalogueSelector = VesselCatalogueExpandNodeSettings.GetVesselCatalogSelector(VesselCatalogue.CurrentShip != null ? VesselCatalogue.CurrentShip.Name : null);
    }

    /// <summary>
    /// The mode changes only when a selector exists. Spare wins over file, and every other case,
    /// including a null selector, falls back to the Jobs tab.
    /// </summary>
    private void SetActiveTabAndModeBySelector()
    {
      if (VesselCatalogueSelector != null)
        IsConstructorMode = VesselCatalogueSelector.IsConstructorMode;

      if (VesselCatalogueSelector != null && VesselCatalogueSelector.ObjSpare != null)
      {
        TabsPanel.ActiveTab = ShipCatalogTabsType.Spares;
      }
      else if (VesselCatalogueSelector != null && VesselCatalogueSelector.ObjFile != null)
      {
        TabsPanel.ActiveTab = ShipCatalogTabsType.Files;
      }
      else
        TabsPanel.ActiveTab = ShipCatalogTabsType.Jobs;
    }

    private void BtnTemplateEditorShow_Click(object sender, RoutedEventArgs e)
    {
      OpenTemplateEditorAndThenRefreshCatalogueTree(null);
    }

    /// <summary>
    /// The catalogue is hidden while the modal propositions form is open and is reopened as a
    /// dialog afterwards. The go-to handler applies the received selector to this form and returns
    /// false.
    /// </summary>
    private void BtnProposeItemsShow_Click(object sender, RoutedEventArgs e)
    {
      Hide();

      PropositionsForm proposeForm = new PropositionsForm();
      proposeForm.OnGoToVesselCatalogue += (VesselCatalogSelector selector) =>
      {
        Select(selector);
        return false;
      };

      proposeForm.ShowDialog();

      ShowDialog();
    }

    private void BtnAllJobs_Click(object sender, RoutedEventArgs e)
    {
      // Uses the same hide-and-reshow pattern, passing the tree reload as the callback of the
      // all-jobs list.
      Hide();
      ViewCreator.AllJobListForm_Show(() => { ReloadCatalogueTree(); });
      ShowDialog();
    }

    /// <summary>
    /// Saves expanded nodes on every close, including the close that follows a failed load.
    /// </summary>
    private void CatalogueForm_Closing(object sender, CancelEventArgs e)
    {
      VesselCatalogue.SaveExpandedNodesToSettings();
    }

    /// <summary>
    /// Target of the counters panel's go-to-missed-counter event.
    /// </summary>
    public void SelectByObjId(int objId)
    {
      VesselCatalogue.SelectNodeByID(objId);
    }
    #endregion
  }
}
