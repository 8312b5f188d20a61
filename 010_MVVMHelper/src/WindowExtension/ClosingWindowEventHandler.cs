/*
 * Attached properties that tie a WPF window to its view model. IsCloseView closes the window,
 * IsHidden hides or shows it, and OnClosingWindow and OnClosedWindow hook the window's Closing and
 * Closed events to delegates kept in those same properties. The static event handlers read the
 * delegate from the window only when the event fires, so a replaced delegate takes effect without
 * resubscribing, and setting null unsubscribes. IsCloseView and IsHidden also act when set on an
 * element inside a window, found through Window.GetWindow. The two event hooks act only when set
 * on a Window itself.
 */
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
        /// <summary>
        /// Only a change to true closes the window. WPF calls the change callback only when the
        /// value really changes, so a second close request needs the value reset to false first.
        /// </summary>
        public static readonly DependencyProperty IsCloseViewProperty = DependencyProperty.RegisterAttached(
            "IsCloseView", typeof(bool), typeof(WindowBehavior), new PropertyMetadata(false, OnIsCloseViewChanged));

        public static readonly DependencyProperty OnClosingWindowProperty = DependencyProperty.RegisterAttached(
            "OnClosingWindow", typeof(ClosingWindowEventHandler), typeof(WindowBehavior), new PropertyMetadata(null, OnOnClosingWindowChanged));

        public static readonly DependencyProperty OnClosedWindowProperty = DependencyProperty.RegisterAttached(
            "OnClosedWindow", typeof(ClosedWindowEventHandler), typeof(WindowBehavior), new PropertyMetadata(null, OnOnClosedWindowChanged));

        public static readonly DependencyProperty IsHiddenProperty = DependencyProperty.RegisterAttached(
            "IsHidden", typeof(bool), typeof(WindowBehavior), new PropertyMetadata(false, OnIsHiddenChanged));

        public static bool GetIsCloseView(DependencyObject element) { return (bool)element.GetValue(IsCloseViewProperty); }
        public static void SetIsCloseView(DependencyObject element, bool value) { element.SetValue(IsCloseViewProperty, value); }
        public static ClosingWindowEventHandler GetOnClosingWindow(DependencyObject element) { return (ClosingWindowEventHandler)element.GetValue(OnClosingWindowProperty); }
        public static void SetOnClosingWindow(DependencyObject element, ClosingWindowEventHandler value) { element.SetValue(OnClosingWindowProperty, value); }
        public static ClosedWindowEventHandler GetOnClosedWindow(DependencyObject element) { return (ClosedWindowEventHandler)element.GetValue(OnClosedWindowProperty); }
        public static void SetOnClosedWindow(DependencyObject element, ClosedWindowEventHandler value) { element.SetValue(OnClosedWindowProperty, value); }
        public static bool GetIsHidden(DependencyObject element) { return (bool)element.GetValue(IsHiddenProperty); }
        public static void SetIsHidden(DependencyObject element, bool value) { element.SetValue(IsHiddenProperty, value); }

        private static void OnIsCloseViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window ?? Window.GetWindow(d);
            // False does nothing, and so does an element not yet placed in a window, because
            // GetWindow then gives null.
            if ((bool)e.NewValue && window != null)
                window.Close();
        }

        private static void OnOnClosingWindowChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window;
            if (window == null)
                return;
            // Removing the same static handler before adding it keeps at most one subscription.
            // For example, setting delegate A and then delegate B leaves one handler, which calls
            // B once per close.
            window.Closing -= Window_Closing;
            if (e.NewValue != null)
                window.Closing += Window_Closing;
        }

        private static void OnOnClosedWindowChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window;
            if (window == null)
                return;
            window.Closed -= Window_Closed;
            if (e.NewValue != null)
                window.Closed += Window_Closed;
        }

        private static void Window_Closed(object sender, System.EventArgs e)
        {
            // The Closed hook is kept to one subscription in the same way as Closing.
            var handler = GetOnClosedWindow((Window)sender);
            if (handler != null)
                handler();
        }

        /// <summary>
        /// A hidden window is shown again when the value turns back to false.
        /// </summary>
        private static void OnIsHiddenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window ?? Window.GetWindow(d);
            if (window != null)
                window.Visibility = (bool)e.NewValue ? Visibility.Hidden : Visibility.Visible;
        }

        private static void Window_Closing(object sender, CancelEventArgs e)
        {
            var handler = GetOnClosingWindow((Window)sender);
            // A handler returning false cancels the close, while no handler or true lets it go on.
            // A close started by IsCloseView also passes through here and can be refused.
            if (handler != null && !handler())
                e.Cancel = true;
        }
    }
}
