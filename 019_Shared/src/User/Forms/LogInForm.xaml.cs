using System;
using System.Windows;
using BaseLib;
using UIMessager.Services.Message;

namespace Shared.User.Forms
{
    /// <summary>
    /// Asks for a login and password. On a match with an active user that user becomes the
    /// program's current user and the dialog closes with true; a wrong pair is told and the
    /// dialog stays open.
    /// </summary>
    public partial class LogInForm : Window
    {
        public LogInForm()
        {
            InitializeComponent();
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                UI_User user = UI_User.GetUserByLogin(txtLogin.Text.Trim());
                if (user != null)
                {
                    user.Password = txtPassword.Password;
                    if (user.LogIn(true))
                    {
                        Module.SetUserAndAccess(user);
                        AppManager.WriteLog(string.Format("User {0} logged in.", user.Login));
                        DialogResult = true;
                        return;
                    }
                }
                MsgError.Show(Properties.Resources.mErLogIn);
                txtPassword.Clear();
            }
            catch (Exception ex)
            {
                new UIMessager.Services.UserMsgManager.UserMsg().Show(MsgError.BaseType.Load, ex);
            }
        }
    }
}
