using System;
using System.Windows;
using System.Windows.Input;

namespace MVVMHelper.WindowExtension
{
    /// <summary>
    /// Runs a view model's command once its window has closed, for the work a view model does
    /// after the user leaves the window (reloading the caller's list, stopping background loads).
    /// </summary>
    public static class WindowClosedCommand
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached(
            "Command", typeof(ICommand), typeof(WindowClosedCommand), new PropertyMetadata(null, OnCommandChanged));

        public static ICommand GetCommand(DependencyObject element) { return (ICommand)element.GetValue(CommandProperty); }
        public static void SetCommand(DependencyObject element, ICommand value) { element.SetValue(CommandProperty, value); }

        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window;
            if (window == null)
                return;
            window.Closed -= Window_Closed;
            if (e.NewValue != null)
                window.Closed += Window_Closed;
        }

        private static void Window_Closed(object sender, EventArgs e)
        {
            var command = GetCommand((Window)sender);
            if (command != null && command.CanExecute(null))
                command.Execute(null);
        }
    }
}
