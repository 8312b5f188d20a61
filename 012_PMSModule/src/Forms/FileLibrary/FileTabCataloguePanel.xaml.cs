/*
 * Shows the catalogue tree in catalogue mode and exposes the file picked in the embedded
 * files-and-spares panel's file list.
 */
using DBServices;
using DBServices.PMS;
using System.Windows;

namespace PMSModule.Forms.FileLibrary
{
    /// <summary>
    /// Interaction logic for FileTabCataloguePanel.xaml
    /// </summary>
    public partial class FileTabCataloguePanel
    {

        public static DependencyProperty IsConstructorModeProperty =
            DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(FileTabCataloguePanel), new FrameworkPropertyMetadata(false));

        public bool IsConstructorMode
        {
            get { return (bool)GetValue(IsConstructorModeProperty); }
            set { SetValue(IsConstructorModeProperty, value); }
        }


        public PMS_FileLibInfo SelectFileOnCatalogTab
        {
            // Null when nothing is selected; otherwise returns the File of the selected list
            // entry.
            get { return fAndSparesPanel.fileListPanel.SelectedFile != null ? fAndSparesPanel.fileListPanel.SelectedFile.File : null; }
        }

        #region Constructor and destructors

        public FileTabCataloguePanel()
        {
            InitializeComponent();
            // Set right after the XAML is built, so the tree is already in catalogue mode when
            // Load is called.
            CatalogueListPanel.CatalogTreeState = PMS_CatalogueTree.ModeAction.catalogue;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns the catalogue list's own load result.
        /// </summary>
        public bool Load()
        {
            return CatalogueListPanel.LoadCatalogueList();
        }

        #endregion
    }
}
