/*
 * Wraps a spare list panel. Load fills the list by calling LoadSparesOfSwarm with a null swarm and
 * returns that call's success flag unchanged. SelectSpareOnTab exposes the list's selected spare,
 * or null when nothing is selected.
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
    public partial class SpareTabNotAttachedSparePanel : UserControl
    {
        #region Constructor
        public SpareTabNotAttachedSparePanel() { InitializeComponent(); }
        #endregion

        #region Property
        /// <summary>
        /// Defaults to false and is exposed as a dependency property so XAML can bind it.
        /// </summary>
        public static DependencyProperty IsConstructorModeProperty = DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(SpareTabNotAttachedSparePanel),
            new FrameworkPropertyMetadata(false));

        public bool IsConstructorMode { get { return (bool)GetValue(IsConstructorModeProperty); } set { SetValue(IsConstructorModeProperty, value); } }

        /// <summary>
        /// Returns the selected entry itself, unlike the object panel, which returns the entry's
        /// SpareLib.
        /// </summary>
        public PMS_SpareLib SelectSpareOnTab
        {
            get
            {
                if (SpareListPanel.SelectedSpare != null)
                    return SpareListPanel.SelectedSpare;
                return null;
            }
        }
        #endregion

        #region Method
        public bool Load()
        {
            return SpareListPanel.LoadSparesOfSwarm(null);
        }
        #endregion
    }
}
