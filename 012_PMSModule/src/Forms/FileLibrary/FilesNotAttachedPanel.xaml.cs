/*
 * Wraps a file list control. Load fills the list by calling LoadFilesOfSwarm with a null argument
 * and returns its success flag. SelectFileOnTab exposes the list's current selection as a library
 * file.
 */
using DBServices.PMS;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using DBServices;


namespace PMSModule.Forms.FileLibrary
{
    /// <summary>
    /// Логика взаимодействия для FilesNotAttachedPanel.xaml
    /// </summary>
    public partial class FilesNotAttachedPanel : UserControl
    {

        /// <summary>
        /// Registered with a default of false.
        /// </summary>
        public static DependencyProperty IsConstructorModeProperty
          = DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(FilesNotAttachedPanel), new FrameworkPropertyMetadata(false));

        public bool IsConstructorMode { get { return (bool)GetValue(IsConstructorModeProperty); } set { SetValue(IsConstructorModeProperty, value); } }

        /// <summary>
        /// Выбранный на данной панели файл
        /// </summary>
        public PMS_FileLibInfo SelectFileOnTab
        {
            get
            {
                // Returns the list's selection, or null when nothing is selected.
                if (fileListPanel.SelectedFile != null)
                    return fileListPanel.SelectedFile;
                return null;
            }
        }

        public FilesNotAttachedPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns false when the inner list fails to load.
        /// </summary>
        public bool Load() { return fileListPanel.LoadFilesOfSwarm(null); }
    }
}
