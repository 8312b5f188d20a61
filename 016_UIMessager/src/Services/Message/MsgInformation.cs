using System.Windows;

namespace UIMessager.Services.Message
{
    public static class MsgInformation
    {
        public static void Show(string message)
        {
            MessageBox.Show(message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
