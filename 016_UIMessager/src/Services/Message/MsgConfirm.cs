using System.Windows;

namespace UIMessager.Services.Message
{
    /// <summary>
    /// Asks Yes or No; without a text it asks the common confirmation.
    /// </summary>
    public static class MsgConfirm
    {
        public static MessageBoxResult Show(string message = null)
        {
            return MessageBox.Show(message ?? Properties.Resources.mConfirm, string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question);
        }
    }
}
