using System.Windows;
using UIMessager.Forms;
using UIMessager.Helpers;

namespace UIMessager.Services.Message
{
    /// <summary>
    /// A short notice that closes by itself after the given seconds, over the window that holds
    /// owner (or the active one).
    /// </summary>
    public static class InfoMessage
    {
        public static void Show(string message, DependencyObject owner = null, int seconds = 2, MessageBoxSizeMode? sizeMode = null)
        {
            var form = new InfoMessageForm(message, seconds);
            var ownerWindow = owner != null ? Window.GetWindow(owner) : null;
            if (ownerWindow != null && ownerWindow.IsVisible)
                form.Owner = ownerWindow;
            if (sizeMode.HasValue)
            {
                form.SizeToContent = SizeToContent.Height;
                form.Width = (int)sizeMode.Value;
            }
            form.Show();
        }
    }
}
