/*
 * Panel with a CurrentObject dependency property and a LoadData method that loads change
 * information and then copy information for that object through PMSModuleManager; how the data is
 * shown is left to the XAML bindings.
 */
using System.Windows;
using System.Windows.Controls;
using static PMSModule.PMSModuleManager;
using DBServices;
using DBServices.PMS;
using DBServices.EDM;
using PMSModule.ViewModels.Fleet.VesselCatalogue;
using UIMessager.Services.UserMsgManager;
using System;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Object
{
    /// <summary>
    /// Interaction logic for ObjectFullDataPanel.xaml
    /// </summary>
    public partial class ObjectFullDataPanel : UserControl
    {
        #region Properties

        #region Dependency

        public PMS_Object CurrentObject
        {
            get { return (PMS_Object)GetValue(ObjectProperty); }
            set { SetValue(ObjectProperty, value); }
        }
        /// <summary>
        /// Registered under the name "CurrentObject", which is the name bindings use; the field
        /// name ObjectProperty has no effect on it.
        /// </summary>
        public static readonly DependencyProperty ObjectProperty =
        DependencyProperty.Register("CurrentObject", typeof(PMS_Object), typeof(ObjectFullDataPanel), new FrameworkPropertyMetadata(null));

        #endregion

        #endregion

        #region Construction
        public ObjectFullDataPanel()
        {
            InitializeComponent();
        }

        static ObjectFullDataPanel()
        {

        }

        #region Support Methods

        #endregion
        #endregion

        #region Events

        #endregion

        #region public methods

        public bool LoadData()
        {
            // The && runs LoadCopy only when LoadChangeInfo returned true, so the result is true
            // only when both loads succeeded.
            return PMSModuleManager.LoadChangeInfo(CurrentObject, true)
                && PMSModuleManager.LoadCopy(CurrentObject);
        }
        #endregion
    }
}
