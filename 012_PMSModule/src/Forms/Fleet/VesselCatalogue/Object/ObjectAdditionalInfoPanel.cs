/*
 * Part of a partial user control that declares two tree-refresh events and records in ActiveTab
 * which tab last got focus. The focus handler compares the sender by reference with the Jobs,
 * Spares and Files tab items.
 */
using BaseLib.Tree;
using DBServices;
using DBServices.PMS;
using PMSModule.Properties;
using System;
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Object
{
  public partial class ObjectAdditionalInfoPanel : UserControl
  {
    #region Events

    #region Tree_show_RefreshTreeNode
    /// <summary>
    /// Typed by VesselCatalogueForm.RefreshCatalogueTree, so handlers take no arguments and return
    /// a bool.
    /// </summary>
    public event VesselCatalogueForm.RefreshCatalogueTree EventRefreshCatalogueTree;
    #endregion

    #region Tree_hide_RefreshTreeNode
    public event RefreshCatalogueTreeNode EventRefreshCatalogueTree_hide;
    #endregion

    #region Tabs

    #region TabSelect

    /// <summary>
    /// Any sender other than the Jobs, Spares or Files tab leaves ActiveTab as it was.
    /// </summary>
    private void TabItemS_GotFocus(object sender, RoutedEventArgs e)
    {
      if (sender == TabItem_Jobs)
        ActiveTab = ShipCatalogTabsType.Jobs;
      else
        if (sender == TabItem_Spares)
          ActiveTab = ShipCatalogTabsType.Spares;
        else
          if (sender == TabItem_Files)
            ActiveTab = ShipCatalogTabsType.Files;
    }
    #endregion
    #endregion

    #endregion
  }
}
