/*
 * Shows the files of an owner object across three sub-panels: the object's own file list, a jobs
 * panel and a spares panel. The PanelInFullSize setter stores the choice and calls
 * SetMaximazedPanel, which sets IsMaximazedMode on the chosen panel and clears it on the other
 * two. The three expand buttons only set that property, and the constructor starts with Object.
 * SelectFileOnPanelTab reads the selection from the maximized panel. CanContainNonConfirmFiles
 * pushes one flag to all three sub-panels.
 */
using DBServices.PMS;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using DBServices;


namespace PMSModule.Forms.FileLibrary
{
    /// <summary>
    /// Логика взаимодействия для FilesViewingInObjectPanel.xaml
    /// </summary>
    public partial class FilesViewingInObjectPanel : UserControl
    {
        /// <summary>
        /// Владелец
        /// </summary>
        public static DependencyProperty OwnerProperty
                = DependencyProperty.Register("Owner", typeof(PMS_IChangingEntityExpansion), typeof(FilesViewingInObjectPanel), new FrameworkPropertyMetadata(null));

        public static DependencyProperty IsConstructorModeProperty =
            DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(FilesViewingInObjectPanel), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Активный объект, для которого будут загружены прикрепленные файлы
        /// </summary>
        public PMS_IChangingEntityExpansion Owner { get { return (PMS_IChangingEntityExpansion)GetValue(OwnerProperty); } set { SetValue(OwnerProperty, value); } }

        public bool IsConstructorMode { get { return (bool)GetValue(IsConstructorModeProperty); } set { SetValue(IsConstructorModeProperty, value); } }

        /// <summary>
        /// Write-only and not stored here; each assignment is forwarded at once to the three
        /// sub-panels, so reading it back must go through them.
        /// </summary>
        public bool CanContainNonConfirmFiles
        {
            set
            {
                fileListPanel.NotifyOnlyAboutFileNeedConfirmForIncludeInLib = value;
                fAndJobsPanel.CanContainNonConfirmFiles = value;
                fAndSparesPanel.CanContainNonConfirmFiles = value;
            }
        }

        /// <summary>
        /// Only the setter below updates the sub-panels, so assigning this field directly would
        /// leave their maximized flags stale.
        /// </summary>
        FilePanelType _panelInFullSize;
        FilePanelType PanelInFullSize
        {
            get { return _panelInFullSize; }
            set
            {
                _panelInFullSize = value;
                SetMaximazedPanel();
            }
        }

        /// <summary>
        /// Выбранный файл на той вкладки, которая сейчас развернута
        /// </summary>
        public PMS_FileLibInfo SelectFileOnPanelTab
        {
            get
            {
                // Panels are checked in order object, jobs, spares. The first one that is
                // maximized and has a selection supplies its file; otherwise the result is null.
                if (fileListPanel.IsMaximazedMode && fileListPanel.SelectedFile != null)
                    return fileListPanel.SelectedFile.File;
                if (fAndJobsPanel.IsMaximazedMode && fAndJobsPanel.fileListPanel.SelectedFile != null)
                    return fAndJobsPanel.fileListPanel.SelectedFile.File;
                if (fAndSparesPanel.IsMaximazedMode && fAndSparesPanel.fileListPanel.SelectedFile != null)
                    return fAndSparesPanel.fileListPanel.SelectedFile.File;
                return null;
            }
        }

        public FilesViewingInObjectPanel()
        {
            InitializeComponent();
            // Goes through the setter rather than the field so the sub-panels get their flags. It
            // must come after InitializeComponent, when those panels exist.
            PanelInFullSize = FilePanelType.Object;
        }

        /// <summary>
        /// Compares each panel with the chosen type, so at most one of the three ends up maximized.
        /// </summary>
        private void SetMaximazedPanel()
        {
            fileListPanel.IsMaximazedMode = PanelInFullSize == FilePanelType.Object;
            fAndJobsPanel.IsMaximazedMode = PanelInFullSize == FilePanelType.Jobs;
            fAndSparesPanel.IsMaximazedMode = PanelInFullSize == FilePanelType.Spares;
        }

        private void BtnExpandObject_Click(object sender, RoutedEventArgs e)
        {
            PanelInFullSize = FilePanelType.Object;
        }
        private void BtnExpandJobs_Click(object sender, RoutedEventArgs e)
        {
            PanelInFullSize = FilePanelType.Jobs;
        }
        private void BtnExpandSpares_Click(object sender, RoutedEventArgs e)
        {
            PanelInFullSize = FilePanelType.Spares;
        }

        /// <summary>
        /// Picks which sub-panel is maximized. Object is also the field's default value.
        /// </summary>
        enum FilePanelType
        {
            Object,
            Jobs,
            Spares
        }
    }
}
