using System.Windows;

namespace UIMessager.Services.Message
{
    /// <summary>
    /// A warning that asks whether to go on: Yes or No.
    /// </summary>
    public static class MsgWarning
    {
        public static MessageBoxResult Show(string message)
        {
            return MessageBox.Show(message, string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Warning);
        }
    }
}
