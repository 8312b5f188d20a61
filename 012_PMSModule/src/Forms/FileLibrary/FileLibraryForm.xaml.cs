/*
 * Hosts a file library tab panel and a search panel, switching which of them is maximized. In
 * Selecting mode it passes files picked in either panel to a caller-supplied callback. The
 * constructor sets the mode on both panels, enables constructor mode when confirmed-only use is
 * not requested and the user may create catalogue entries, and opens the requested tab.
 * OnSelectFile refreshes the file's state, asks for confirmation on NormalOnlyUse files, calls the
 * callback, and records accepted files.
 */
using BaseLib.Services;
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using PMSModule.Properties;
using Shared;
using System;
using System.Collections.Generic;
using System.Windows;
using UIMessager.Services.Message;

namespace PMSModule.Forms.FileLibrary
{
    public partial class FileLibraryForm : Window
    {
        private enum FileLibPanelType
        {
            Search = 0,
            Library
        }

        public enum FileLibPanelMode
        {
            Normal = 0,
            Selecting
        }
        
        private FileLibPanelType _panelInFullSize;
        
        /// <summary>
        /// The setter pushes every change to both panels, so exactly one of them is in maximized
        /// mode.
        /// </summary>
        private FileLibPanelType PanelInFullSize
        {
            get { return _panelInFullSize; }
            set
            {
                _panelInFullSize = value;
                SetMaximazedPanel();
            }
        }

        private FileLibPanelMode LibMode { get; set; }
        public PMS_FileLibInfo LastSelectedFile { get; private set; }
        /// <summary>
        /// Created only in Selecting mode, the only mode that subscribes OnSelectFile, so the list
        /// exists whenever a file is added to it.
        /// </summary>
        public List<PMS_FileLibInfo> ApplicableActionsToFiles { get; private set; } 

        public delegate Boolean ActionOnSelectingFile(PMS_FileLibInfo file);
        public event ActionOnSelectingFile AddTheSelectingFile;

        public FileLibraryForm(FileLibPanelMode mode, Boolean forUsingOnlyConfirmFiles, FileLibTabsType selectTab = FileLibTabsType.MaterialCatalogs, ActionOnSelectingFile addTheSelectingFile = null)
        {
            InitializeComponent();
            // Set first so that the library panel starts maximized.
            PanelInFullSize = FileLibPanelType.Library;
            LibMode = mode;
            switch (mode)
            {
                case FileLibPanelMode.Selecting:
                    fileTabLibrary.IsSelectingMode = true;
                    fileSearchPanel.IsSelectingMode = true;
                    fileTabLibrary.SelectFile += OnSelectFile;
                    fileSearchPanel.SelectFile += OnSelectFile;
                    ApplicableActionsToFiles = new List<PMS_FileLibInfo>();
                    break;
                default:
                    fileTabLibrary.IsSelectingMode = false;
                    fileSearchPanel.IsSelectingMode = false;
                    break;
            }
            if (!forUsingOnlyConfirmFiles && Shared.Module.UserAccess.IsShipCatalogue_create)
            {
                fileTabLibrary.IsConstructorMode = true;
                fileSearchPanel.IsConstructorMode = true;
            }
            // Assigning inside the class replaces any handlers attached earlier with the single
            // callback, which may be null.
            AddTheSelectingFile = addTheSelectingFile;
            fileTabLibrary.ActiveTab = selectTab;
        }
        private void SetMaximazedPanel()
        {
            fileSearchPanel.IsMaximazedMode = (PanelInFullSize == FileLibPanelType.Search);
            fileTabLibrary.IsMaximazedMode = (PanelInFullSize == FileLibPanelType.Library);
        }

        #region CommonMenu

        private void BtnExpandFullSizeSearch_Click(object sender, RoutedEventArgs e)
        {
            PanelInFullSize = FileLibPanelType.Search;
            // Expanding shows the search panel in View action, and shrinking resets it to None.
            fileSearchPanel.Action = ActionMode.View;
        }

        private void BtnExpandTabs_Click(object sender, RoutedEventArgs e)
        {
            PanelInFullSize = FileLibPanelType.Library;
        }

        private void BtnShrinkSearch_Click(object sender, RoutedEventArgs e)
        {
            fileSearchPanel.Action = ActionMode.None;
            PanelInFullSize = FileLibPanelType.Library;
        }

        private void BtnExpandSearch_Click(object sender, RoutedEventArgs e)
        {
            fileSearchPanel.Action = ActionMode.View;
        }
        #endregion

        private void OnSelectFile(PMS_FileLibInfo fileSelected)
        {
            if (fileSelected != null && AddTheSelectingFile != null)
            {
                Boolean noteOnFileChanging = false;
                // If the current state cannot be loaded, the selection is dropped without a
                // message.
                if (!PMSModuleManager.LoadActualStateForEntity(fileSelected)) return;

                fileSelected.RefreshProperties();
                // NormalOnlyUse files need confirmation, and declining cancels the selection.
                if (fileSelected.State == EntityState.NormalOnlyUse)
                {
                    if (MsgConfirm.Show(ResourcesMsg.mSelectFileWithComfirm) != MessageBoxResult.Yes) return;
                    noteOnFileChanging = true;
                }

                // The callback's return value decides whether the file is recorded as selected.
                if(AddTheSelectingFile(fileSelected))
                {
                    LastSelectedFile = fileSelected;
                    ApplicableActionsToFiles.Add(LastSelectedFile);
                    // For a confirmed NormalOnlyUse file the properties are re-read after
                    // acceptance.
                    if(noteOnFileChanging) fileSelected.RefreshProperties();
                    InfoMessage.Show(ResourcesMsg.mOkAddFileFromLib, this, 2);
                    fileTabLibrary.ReLoadIfNeed();
                }
                else
                {
                    // When the caller rejects a confirmed NormalOnlyUse file, its ChangeInfo state
                    // is set back to NormalOnlyUse.
                    if (noteOnFileChanging) fileSelected.ChangeInfo.State = EntityState.NormalOnlyUse;
                }
            }
        }

        public void Select(PMS_MaterialCatalogue catalog, PMS_MaterialCatalogueSection section)
        {
            if(fileTabLibrary.ActiveTab != FileLibTabsType.MaterialCatalogs) return;
        }

        public void Select(PMS_TemplateNode templNode)
        {
            // Acts only while the Templates tab is active.
            if(fileTabLibrary.ActiveTab != FileLibTabsType.Templates) return;
            fileTabLibrary.fileTabLibraryPanel.TemplatesTab.TemplListPanel.Select(templNode, true);
        }
    }
}
