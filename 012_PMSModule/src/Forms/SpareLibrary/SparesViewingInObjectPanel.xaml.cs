/*
 * Wraps a spare list panel for an owning entity and exposes its selection in two forms: the
 * library spare behind the selected entry, or the entry cast to PMS_Object_Spare. Owner and
 * IsConstructorMode are bindable dependency properties. CanContainNonConfirmSpares forwards a flag
 * straight to the inner list.
 */
using BaseLib;
using DBServices;
using DBServices.PMS;
using System.Windows;
using System.Windows.Controls;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace PMSModule.Forms.SpareLibrary
{
    public partial class SparesViewingInObjectPanel : UserControl
    {
        #region Constructor
        public SparesViewingInObjectPanel() { InitializeComponent(); }
        #endregion

        #region Property
        public static DependencyProperty OwnerProperty = DependencyProperty.Register("Owner", typeof(PMS_IChangingEntityExpansion),
            typeof(SparesViewingInObjectPanel), new FrameworkPropertyMetadata(null));

        public PMS_IChangingEntityExpansion Owner { get { return (PMS_IChangingEntityExpansion)GetValue(OwnerProperty); } set { SetValue(OwnerProperty, value); } }

        public static DependencyProperty IsConstructorModeProperty = DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(SparesViewingInObjectPanel),
            new FrameworkPropertyMetadata(false));

        public bool IsConstructorMode { get { return (bool)GetValue(IsConstructorModeProperty); } set { SetValue(IsConstructorModeProperty, value); } }

        /// <summary>
        /// Write-only; the value goes directly to the list panel's
        /// NotifyOnlyAboutSparesNeedConfirmForIncludeInLib setting and is not kept here.
        /// </summary>
        public bool CanContainNonConfirmSpares
        {
            set
            {
                SpareListPanel.NotifyOnlyAboutSparesNeedConfirmForIncludeInLib = value;
            }
        }

        /// <summary>
        /// Returns the SpareLib of the selected entry rather than the entry itself; null when
        /// nothing is selected.
        /// </summary>
        public PMS_SpareLib SelectSpareOnPanel
        {
            get
            {
                if (SpareListPanel.SelectedSpare != null)
                    return SpareListPanel.SelectedSpare.SpareLib;
                return null;
            }
        }

        /// <summary>
        /// Uses an explicit cast, so a non-null result requires the selected entry to be a
        /// PMS_Object_Spare; any other type throws InvalidCastException.
        /// </summary>
        public PMS_Object_Spare SelectObjectSpareRef
        {
            get
            {
                if (SpareListPanel.SelectedSpare != null)
                    return (PMS_Object_Spare)SpareListPanel.SelectedSpare;
                return null;
            }
        }
        #endregion
    }
}
