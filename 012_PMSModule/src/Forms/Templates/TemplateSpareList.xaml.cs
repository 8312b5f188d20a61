/*
 * A user control for a spare list template that exposes two bindable settings, IsMaximazedMode and
 * Action, for its markup and its host to share.
 */
using BaseLib;
using BaseLib.Services;
using DBServices.PMS;
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Templates
{
    public partial class TemplateSpareList : UserControl
    {

        /// <summary>
        /// Defaults to false; this class only stores the value for bindings.
        /// </summary>
        public bool IsMaximazedMode
        {
            get { return (bool)GetValue(IsMaximazedModeProperty); }
            set { SetValue(IsMaximazedModeProperty, value); }
        }
        public static readonly DependencyProperty IsMaximazedModeProperty =
            DependencyProperty.Register("IsMaximazedMode", typeof(bool), typeof(TemplateSpareList),
            new FrameworkPropertyMetadata(false));

        public ActionMode Action
        {
            get { return (ActionMode)GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }
        /// <summary>
        /// Defaults to ActionMode.View, so a template that never sets Action starts in view mode.
        /// </summary>
        public static readonly DependencyProperty ActionProperty =
            DependencyProperty.Register("Action", typeof(ActionMode), typeof(TemplateSpareList),
            new FrameworkPropertyMetadata(ActionMode.View));

        /// <summary>
        /// Only builds the markup; both properties keep their registered defaults until a host sets
        /// them.
        /// </summary>
        public TemplateSpareList()
        {
            InitializeComponent();
        }
    }
}
