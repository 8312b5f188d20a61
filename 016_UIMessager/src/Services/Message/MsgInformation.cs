using System.Windows;

namespace UIMessager.Services.Message
{
    public static class MsgInformation
    {
        public static void Show(string message)
        {
            MessageBox.Show(message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// A message of the exchange with 1C: it is also written to the exchange's own log, which
        /// the exchange window opens.
        /// </summary>
        public static void Show1C(string message)
        {
            BaseLib.CustomLog.Logger<BaseLib.CustomLog.Log1C>.LogMessage(message);
            Show(message);
        }
    }
}
