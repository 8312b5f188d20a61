using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using UIMessager.Services.Message;

using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using Shared.Services;

using BaseLib.Services;

using Resources.Validators;
using Resources;
using Resources.Services;
using BaseLib;

namespace PMSModule.Forms.FileLibrary
{
    /// <summary>
    /// Tabs of the file library. None is the default value of ActiveTab; with it, Load returns
    /// false and the selected file is null.
    /// </summary>
    public enum FileLibTabsType
    {
        None,
        MaterialCatalogs,
        Templates,
        ShipCatalogs,
        NotAttachedFiles
    }



    //--------
    public partial class FileTabLibraryPanel : UserControl
    {
        /// <summary>
        /// Handler for SelectFile; it receives the file selected on the active tab at the moment
        /// Select runs.
        /// </summary>
        public delegate void OnBtnSelectClick(PMS_FileLibInfo file);

        #region Events
        public event OnBtnSelectClick SelectFile;
        #endregion


        #region Properties
        public static DependencyProperty IsMaximazedModeProperty;
        public bool IsMaximazedMode
        {
            get { return (bool)GetValue(IsMaximazedModeProperty); }
            set { SetValue(IsMaximazedModeProperty, value); }
        }
        //--
        public static DependencyProperty IsSelectingModeProperty;
        public bool IsSelectingMode
        {
            get { return (bool)GetValue(IsSelectingModeProperty); }
            set { SetValue(IsSelectingModeProperty, value); }
        }

        //--
        /// <summary>
        /// to use in modules equipage, hseq, mrv..
        /// </summary>
        public static DependencyProperty IsConstructorModeProperty;
        public bool IsConstructorMode
        {
            get { return (bool)GetValue(IsConstructorModeProperty); }
            set { SetValue(IsConstructorModeProperty, value); }
        }

        //--
        public static DependencyProperty ActiveTabProperty;
        public FileLibTabsType ActiveTab
        {
            get { return (FileLibTabsType)GetValue(ActiveTabProperty); }
            set { SetValue(ActiveTabProperty, value); }
        }
        //--
        PMS_FileLibInfo SelectFileOnActiveTab
        {
            get
            {
                // Each tab exposes its selection differently: the template and ship catalogue tabs
                // expose it through their nested files panel.
                switch (ActiveTab)
                {
                    case FileLibTabsType.MaterialCatalogs: return CataloguesTab.SelectFileOnCatalogTab;
                    case FileLibTabsType.Templates: return TemplatesTab.filesInSelectedObject.SelectFileOnPanelTab;
                    case FileLibTabsType.ShipCatalogs: return VesCatTab.filesInSelectedObject.SelectFileOnPanelTab;
                    case FileLibTabsType.NotAttachedFiles: return NotAttachedTab.SelectFileOnTab;
                    default: return null;
                }
            }
        }

        #endregion



        //--
        static FileTabLibraryPanel()
        {
            FrameworkPropertyMetadata metadataStrTypeProperty = new FrameworkPropertyMetadata(false);
            IsMaximazedModeProperty = DependencyProperty.Register("IsMaximazedMode", typeof(bool), typeof(FileTabLibraryPanel), metadataStrTypeProperty);

            FrameworkPropertyMetadata metadataIsSelectingModeProperty = new FrameworkPropertyMetadata(false);
            IsSelectingModeProperty = DependencyProperty.Register("IsSelectingMode", typeof(bool), typeof(FileTabLibraryPanel), metadataIsSelectingModeProperty);

            FrameworkPropertyMetadata metadataIsConstructorModeProperty = new FrameworkPropertyMetadata(false);
            IsConstructorModeProperty = DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(FileTabLibraryPanel), metadataIsConstructorModeProperty);

            // Changing ActiveTab reloads the newly active tab. Setting the same value again raises
            // no change, so nothing is reloaded.
            FrameworkPropertyMetadata metadataIsActiveInTabProperty = new FrameworkPropertyMetadata(FileLibTabsType.None, 
                new PropertyChangedCallback(ActiveTabProperty_OnChanged));
            ActiveTabProperty = DependencyProperty.Register("ActiveTab", typeof(FileLibTabsType), typeof(FileTabLibraryPanel), metadataIsActiveInTabProperty);
      }

        public FileTabLibraryPanel()
        {
            InitializeComponent();

            // AppManager is read only at run time, not in the designer.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                ManagingTabs();
            }
        }


        /// <summary>
        /// Added on Loaded and cleared on Unloaded, so each load adds exactly one Select binding.
        /// Clearing removes every binding on this control, not only Select.
        /// </summary>
        private void InitializeCommands()
        {
            CommandBinding cbt = new CommandBinding(MenuCommands.Select);
            cbt.Executed += new ExecutedRoutedEventHandler(cmdSelect_Executed);
            cbt.CanExecute += new CanExecuteRoutedEventHandler(cmdSelect_CanExecute);
            this.CommandBindings.Add(cbt);
        }
        private void ClearCommands()
        { this.CommandBindings.Clear(); }

        #region Private methods
        private void ManagingTabs()
        {
            // In the PMS module the Templates tab is hidden.
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship)
                tab_Templates.Visibility = Visibility.Collapsed;
        }

       
        //---------------------
        private void fileTabLibraryPanel_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();
        }

        private void fileTabLibraryPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }
        #endregion


        #region Public methods

        /// <summary>
        /// Loads only the active tab and returns its result; returns false for None.
        /// </summary>
        public bool Load()
        {
            switch (ActiveTab)
            {
                case FileLibTabsType.MaterialCatalogs: return CataloguesTab.Load();
                case FileLibTabsType.Templates: return TemplatesTab.Load();
                case FileLibTabsType.ShipCatalogs: return VesCatTab.Load();
                case FileLibTabsType.NotAttachedFiles: return NotAttachedTab.Load();
                default: return false;
            }
        }

        /// <summary>
        /// Only the not-attached tab is reloaded; the other tabs keep the data they already have.
        /// </summary>
        public void ReLoadIfNeed()
        {
            if (ActiveTab == FileLibTabsType.NotAttachedFiles)
                NotAttachedTab.Load();
        }

        private void cmdSelect_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectFile != null)
                SelectFile(SelectFileOnActiveTab);
        }

        /// <summary>
        /// Runs on every ActiveTab change, including a change back to None, where Load does
        /// nothing.
        /// </summary>
        private static void ActiveTabProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            FileTabLibraryPanel panel = obj as FileTabLibraryPanel;

            panel.Load();
        }

        private void cmdSelect_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Select is enabled only in selecting mode with a file chosen. In the PMS module the
            // file must also not be Deleted, and a null State counts as not deleted. Other modules
            // skip the state check.
            e.CanExecute = IsSelectingMode
                && SelectFileOnActiveTab != null
                && (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship
                ? (SelectFileOnActiveTab.State == null
                || SelectFileOnActiveTab.State != EntityState.NormalOnlyUse)
                : true);
        }
        #endregion
    }
}
