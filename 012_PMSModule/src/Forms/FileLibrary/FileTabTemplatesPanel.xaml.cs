/*
 * Wraps the templates list for a file library tab. Load forwards to the list panel, and
 * IsConstructorMode is exposed as a dependency property.
 */
using System.Windows;
using System.Windows.Controls;

using PMSModule.Forms.Templates;

namespace PMSModule.Forms.FileLibrary
{
    /// <summary>
    /// Interaction logic for FileTabTemplatesPanel.xaml
    /// </summary>
    public partial class FileTabTemplatesPanel : UserControl
    {
       
        #region Properties
        public static DependencyProperty IsConstructorModeProperty;
        public bool IsConstructorMode
        {
            get { return (bool)GetValue(IsConstructorModeProperty); }
            set { SetValue(IsConstructorModeProperty, value); }
        }
        #endregion




        #region Methods
        public bool Load()
        {
            // Passes null to LoadTmpList and returns its success flag, which
            // FileTabLibraryPanel.Load hands on for the Templates tab.
            return TemplListPanel.LoadTmpList(null);
        }
        #endregion



        //--
        static FileTabTemplatesPanel()
        {
            // Registered once for the type; the flag defaults to false.
            FrameworkPropertyMetadata metadataIsConstructorModeProperty = new FrameworkPropertyMetadata(false);
            IsConstructorModeProperty = DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(FileTabTemplatesPanel), metadataIsConstructorModeProperty);
        }


        public FileTabTemplatesPanel()
        {
            InitializeComponent();
        }
    }
}
