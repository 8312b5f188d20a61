/*
 * Shows the full data of one spare. Assigning CurrentRefSpare fires a change callback that sets
 * CurrentSpare to the reference's SpareLib and switches which required-quantity label is visible,
 * based on the owner's type. LoadData then loads full change info for the reference and the
 * library spare and passes both to PMSModuleManager.LoadCopy. Any failure is reported through the
 * message services and LoadData returns false.
 */
using DBServices;
using DBServices.PMS;
using System;
using System.Windows;
using System.Windows.Controls;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace PMSModule.Forms.SpareLibrary
{
    public partial class SpareFullDataPanel : UserControl
    {
        #region Constructor
        public SpareFullDataPanel() { InitializeComponent(); }
        #endregion

        #region Method
        /// <summary>
        /// Returns true only when every step finished. The reference spare is optional, but
        /// CurrentSpare is dereferenced without a check, so it must be set (directly or through
        /// CurrentRefSpare) before this is called.
        /// </summary>
        public bool LoadData()
        {
            try
            {
                if (CurrentRefSpare != null)
                    CurrentRefSpare.LoadFullChangeInfo(true);
                CurrentSpare.LoadFullChangeInfo(true);

                // LoadCopy is called for the reference only when it also implements
                // PMS_IRefEntitySpare; otherwise only the library spare is copied.
                if (CurrentRefSpare is PMS_IRefEntitySpare)
                    PMSModuleManager.LoadCopy(CurrentRefSpare as PMS_IRefEntitySpare);
                PMSModuleManager.LoadCopy(CurrentSpare);

                return true;
            }
            catch (UserMsgException exc)
            {
                // A UserMsgException carries its own message. Any other exception falls through to
                // the generic error report below with the Base type.
                exc.Show();
            }
            catch (Exception exc)
            {
                new UserMsg().Show(MsgError.BaseType.Base, exc, true);
            }
            return false;
        }

        /// <summary>
        /// Object owners (template or instance) show the on-board label and job owners show the
        /// required-number label. Any other owner type leaves both visibilities as they were.
        /// </summary>
        public void TransformFormInterfaceDependentRefType()
        {
            if (CurrentRefSpare == null)
                return;

            if (CurrentRefSpare.Owner is PMS_TObject || CurrentRefSpare.Owner is PMS_Object)
            {
                lbl_SpareRequiredOnBoard.Visibility = Visibility.Visible;
                lbl_SpareRequiredNumber.Visibility = Visibility.Collapsed;
            }
            else if (CurrentRefSpare.Owner is PMS_TJob || CurrentRefSpare.Owner is PMS_Job)
            {
                lbl_SpareRequiredOnBoard.Visibility = Visibility.Collapsed;
                lbl_SpareRequiredNumber.Visibility = Visibility.Visible;
            }
        }
        #endregion

        #region Property
        /// <summary>
        /// Each change of this property also replaces CurrentSpare, so CurrentSpare follows the
        /// last reference assigned unless it is set directly afterwards.
        /// </summary>
        public static DependencyProperty CurrentRefSpareProperty = DependencyProperty.Register("CurrentRefSpare", typeof(PMS_IRefSpare),
            typeof(SpareFullDataPanel), new FrameworkPropertyMetadata(null, CurrentRefSpareProperty_OnChanged));

        public PMS_IRefSpare CurrentRefSpare { get { return (PMS_IRefSpare)GetValue(CurrentRefSpareProperty); } set { SetValue(CurrentRefSpareProperty, value); } }


        public static DependencyProperty CurrentSpareProperty = DependencyProperty.Register("CurrentSpare", typeof(PMS_SpareLib),
            typeof(SpareFullDataPanel), new FrameworkPropertyMetadata(null));

        public PMS_SpareLib CurrentSpare { get { return (PMS_SpareLib)GetValue(CurrentSpareProperty); } set { SetValue(CurrentSpareProperty, value); } }
        #endregion

        #region Event
        /// <summary>
        /// A null reference clears CurrentSpare. The label visibilities then stay unchanged,
        /// because TransformFormInterfaceDependentRefType returns early on null.
        /// </summary>
        private static void CurrentRefSpareProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((SpareFullDataPanel)obj).CurrentSpare = ((SpareFullDataPanel)obj).CurrentRefSpare != null ? ((SpareFullDataPanel)obj).CurrentRefSpare.SpareLib : null;
            ((SpareFullDataPanel)obj).TransformFormInterfaceDependentRefType();
        }
        #endregion
    }
}
