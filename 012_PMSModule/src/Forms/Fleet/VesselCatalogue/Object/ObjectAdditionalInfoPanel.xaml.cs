/*
 * Hosts the object's tab panels (jobsPanel, SparesPanel, FilesPanel, defined in the markup) and
 * passes the host form's callbacks and requests down to them. Three dependency properties hold the
 * active tab, constructor mode and the current object. They are registered once in the static
 * constructor, which runs before any instance is built. Callers load job filters through
 * LoadJobFilters and hook tree refresh and expanded-state saving through
 * EventRefreshCatalogueTree_SetForTabs.
 */
using PMSModule.Forms.Fleet.VesselCatalogue.Job;
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Object
{
    public partial class ObjectAdditionalInfoPanel : UserControl 
    {
        #region Dependency Properties

        public static DependencyProperty ActiveTabProperty;
        public ShipCatalogTabsType ActiveTab
        {
            get { return (ShipCatalogTabsType)GetValue(ActiveTabProperty); }
            set { SetValue(ActiveTabProperty, value); }
        }

        public static DependencyProperty IsConstructorModeProperty;
        public bool IsConstructorMode
        {
            get { return (bool)GetValue(IsConstructorModeProperty); }
            set { SetValue(IsConstructorModeProperty, value); }
        }

        public static DependencyProperty CurrentObjectProperty;
        public DBServices.PMS.PMS_Object CurrentObject
        {
            get { return (DBServices.PMS.PMS_Object)this.GetValue(CurrentObjectProperty); }
            set { SetValue(CurrentObjectProperty, value); }
        }

        #endregion



        public ObjectAdditionalInfoPanel()
        {
            InitializeComponent();
        }

        #region Initializing Dependency Properties
        static ObjectAdditionalInfoPanel()
        {
            // Unless a binding or caller sets ActiveTab, the panel starts on the Jobs tab.
            var opt1 = new FrameworkPropertyMetadata(ShipCatalogTabsType.Jobs);
            ActiveTabProperty = DependencyProperty.Register("ActiveTab", typeof(ShipCatalogTabsType), typeof(ObjectAdditionalInfoPanel), opt1);

            var opt2 = new FrameworkPropertyMetadata(false);
            IsConstructorModeProperty = DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(ObjectAdditionalInfoPanel), opt2);

            // No change callback is given, so setting CurrentObject here triggers no loading of
            // its own; only bindings that read it react.
            var opt4 = new FrameworkPropertyMetadata(null);
            CurrentObjectProperty = DependencyProperty.Register("CurrentObject", typeof(DBServices.PMS.PMS_Object), typeof(ObjectAdditionalInfoPanel), opt4);


        }

        #endregion

        #region Methods 


        public void LoadJobFilters()
        {
            // Forwards to the jobs panel, which sets up its filters and loads them itself.
            this.jobsPanel.JobFilter_InitializeAndLoad();
        }

        /// <summary>
        /// Используем SaveExpandedSettings, чтобы TreeView в JobList-е могу запомнить, какие узлы были раскрыты, и возвращать их в прежнем состоянии.
        /// Используем в обработчиках кнопок
        /// </summary>
        /// <param name="SaveExpandedSettings"></param>
        public void EventRefreshCatalogueTree_SetForTabs(VesselCatalogueForm.RefreshCatalogueTree RefreshCatalogueTree, Action SaveExpandedSettings)
        {
            // The tree refresh handler goes only to the job list, while the save handler below
            // goes to the job list, spares and files panels. Because += is used, each call adds
            // the handlers again, and they then run once for every call made.
            jobsPanel.jobListPanel.RefreshCatalogueTree += RefreshCatalogueTree;
            jobsPanel.jobListPanel.SaveExpandedSettings += SaveExpandedSettings;

            SparesPanel.SaveExpandedSettings += SaveExpandedSettings;
            FilesPanel.SaveExpandedSettings += SaveExpandedSettings;
        }

        #endregion

    }
}
