/*
 * Shows a template job's data, with IsMaximazedMode and CanEditing dependency properties (both
 * default false) for XAML to bind. A button opens the full instructions in a popup, and the edit
 * button raises EditMethodExecute so that the hosting control does the editing.
 */
using DBServices.PMS;
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Templates {
    public partial class TemplateJobDataPanel {
        #region Dependency properties
        public static readonly DependencyProperty IsMaximazedModeProperty
            = DependencyProperty.Register(
                "IsMaximazedMode", typeof(bool)
                , typeof(TemplateJobDataPanel)
                , new FrameworkPropertyMetadata(false)
                );
        public bool IsMaximazedMode {
            get { return (bool)GetValue(IsMaximazedModeProperty); }
            set { SetValue(IsMaximazedModeProperty, value); }
        }

        public static readonly DependencyProperty CanEditingProperty
            = DependencyProperty.Register(
                "CanEditing", typeof(bool)
                , typeof(TemplateJobDataPanel)
                , new FrameworkPropertyMetadata(false)
                );
        public bool CanEditing {
            get { return (bool)GetValue(CanEditingProperty); }
            set { SetValue(CanEditingProperty, value); }
        }
        #endregion

        public delegate void OnBtnEditClick();
        public event OnBtnEditClick EditMethodExecute;

        public TemplateJobDataPanel() { InitializeComponent(); }

        private void BtnShowAllInstructionForView_Click(object sender, RoutedEventArgs e) { popupInstructionFoView.IsOpen = true; }
        /// <summary>
        /// When no handler is subscribed the click does nothing.
        /// </summary>
        private void BtnEdit_Click(object sender, RoutedEventArgs e) { if (EditMethodExecute != null) EditMethodExecute(); }
    }
}
