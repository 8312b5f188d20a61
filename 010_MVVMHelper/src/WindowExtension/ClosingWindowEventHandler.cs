using System.ComponentModel;
using System.Windows;

namespace MVVMHelper.WindowExtension
{
    /// <summary>
    /// Asked by a view model's window before it closes: true lets it close, false keeps it open.
    /// </summary>
    public delegate bool ClosingWindowEventHandler();

    /// <summary>
    /// Joins a window to its view model: IsCloseView set to true closes the window, and
    /// OnClosingWindow is asked whenever the window is about to close.
    /// </summary>
    public static class WindowBehavior
    {
        public static readonly DependencyProperty IsCloseViewProperty = DependencyProperty.RegisterAttached(
            "IsCloseView", typeof(bool), typeof(WindowBehavior), new PropertyMetadata(false, OnIsCloseViewChanged));

        public static readonly DependencyProperty OnClosingWindowProperty = DependencyProperty.RegisterAttached(
            "OnClosingWindow", typeof(ClosingWindowEventHandler), typeof(WindowBehavior), new PropertyMetadata(null, OnOnClosingWindowChanged));

        public static bool GetIsCloseView(DependencyObject element) { return (bool)element.GetValue(IsCloseViewProperty); }
        public static void SetIsCloseView(DependencyObject element, bool value) { element.SetValue(IsCloseViewProperty, value); }
        public static ClosingWindowEventHandler GetOnClosingWindow(DependencyObject element) { return (ClosingWindowEventHandler)element.GetValue(OnClosingWindowProperty); }
        public static void SetOnClosingWindow(DependencyObject element, ClosingWindowEventHandler value) { element.SetValue(OnClosingWindowProperty, value); }

        private static void OnIsCloseViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window ?? Window.GetWindow(d);
            if ((bool)e.NewValue && window != null)
                window.Close();
        }

        private static void OnOnClosingWindowChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window;
            if (window == null)
                return;
            window.Closing -= Window_Closing;
            if (e.NewValue != null)
                window.Closing += Window_Closing;
        }

        private static void Window_Closing(object sender, CancelEventArgs e)
        {
            var handler = GetOnClosingWindow((Window)sender);
            if (handler != null && !handler())
                e.Cancel = true;
        }
    }
}
