/*
 * A notice window that closes itself when a timer of the given seconds fires, or when the user
 * left-clicks it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace UIMessager.Forms
{
    /// <summary>
    /// The window of InfoMessage: it closes after the given seconds or on a click.
    /// </summary>
    public partial class InfoMessageForm : Window
    {
        readonly DispatcherTimer _closeTimer;

        public InfoMessageForm(string message, int seconds)
        {
            InitializeComponent();
            txtMessage.Text = message;
            _closeTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(seconds) };
            _closeTimer.Tick += (s, e) => Close();
            // The timer starts only once the window is loaded, so the seconds count from when it
            // appears. Stopping it on Closed keeps a later Tick from calling Close again.
            Loaded += (s, e) => _closeTimer.Start();
            Closed += (s, e) => _closeTimer.Stop();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
    }
}
