/*
 * Tab that places a store section tree panel (sectionPanel) beside a store items panel
 * (storeItemsPan). It exposes the item selected in the items panel and forwards tree loading to
 * the section panel.
 */
namespace PMSModule.Forms.Store.StoreTabs
{
    #region Using Directives

    using System.Windows;
    using System.Windows.Controls;

    using DBServices.PMS;
    using PMSModule.Forms.Store.StoreItems;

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

    /// <summary>
    /// Interaction logic for StroreSectionTabPanel.xaml
    /// </summary>
    public partial class StroreSectionTabPanel : UserControl
    {
        #region Fields

        public static DependencyProperty IsConstructorModeProperty =
           DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(StroreSectionTabPanel), new FrameworkPropertyMetadata(false));

        public static DependencyProperty IsShipStoreProperty =
          DependencyProperty.Register("IsShipStore", typeof(bool), typeof(StroreSectionTabPanel), new FrameworkPropertyMetadata(false));

        #endregion

        #region Properties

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

        /// <summary>
        /// Read straight from storeItemsPan each time, so it reflects the current selection there.
        /// </summary>
        public PMS_StoreItem SelectStoreItem
        {
            get { return storeItemsPan.SelectedStoreItem; }
        }

        #endregion

        public StroreSectionTabPanel()
        {
            InitializeComponent();
        }

        #region Methods

        /// <summary>
        /// No section is passed, so the section panel reselects its current node after the reload,
        /// or falls back to the first root node.
        /// </summary>
        public bool LoadStoreTree()
        {
            return sectionPanel.LoadStoreTree();
        }

        #endregion
    }

}
