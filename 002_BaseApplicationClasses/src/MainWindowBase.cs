/*
 * Base main window that asks its subclass, and maybe the user, before it closes, and declares the
 * show, hide and setup steps each main window must provide. A plain Close() goes through the
 * Closing handler's checks. CloseWindow clears the flag first, so the window closes without any
 * checks.
 */
namespace BaseApplicationClasses
{
    using System.ComponentModel;
    using System.Windows;

    using UIMessager.Services.Message;

    public abstract class MainWindowBase : Window
    {
        public MainWindowBase()
        {
            Closing += Window_Closing;
        }

        #region Window - Callback methods

        /// <summary>
        /// Once CloseWindow clears it, it is never set back, so every later Closing event on this
        /// instance skips the checks.
        /// </summary>
        private bool CloseWithConfirm = true;

        public void CloseWindow()
        {
            CloseWithConfirm = false;
            Close();
        }

        /// <summary>
        /// Обработчик закрытия окна.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // When OnWindowClosing returns false, the close is cancelled. When it returns true,
            // the window closes at once, or, if needConfirm is set, closes unless the user answers
            // No.
            if (CloseWithConfirm)
            {
                bool needConfirm;
                if (OnWindowClosing(out needConfirm))
                {
                    if (needConfirm)
                    {
                        if (MsgConfirm.Show() == MessageBoxResult.No)
                            e.Cancel = true;
                        else
                            e.Cancel = false;
                    }
                    else
                        e.Cancel = false;
                }
                else
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Реализует логику при закрытии окна.
        /// </summary>
        /// <returns>Нужно ли закрывать программу.</returns>
        protected virtual bool OnWindowClosing(out bool needConfirm)
        {
            // The default asks for confirmation and allows the close, so subclasses override this
            // to veto the close or skip the prompt.
            needConfirm = true;

            return true;
        }

        #endregion

        public abstract void ShowContent();

        public abstract void HideContent(bool DBIsReady, bool dBVersionIsActual);

        public abstract bool InitializeModules(MainWindowBase mainWindow);

        public abstract void InitializeCommands();
    }
}
