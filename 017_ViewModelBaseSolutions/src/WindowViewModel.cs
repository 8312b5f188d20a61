using System;
using Microsoft.Practices.Prism.ViewModel;
using MVVMHelper.WindowExtension;

namespace ViewModelBaseSolutions
{
    /// <summary>
    /// Модель представления окна: закрытие окна из модели (IsCloseView), запрос перед закрытием
    /// (OnClosingWindow), действие после закрытия (OnClosedWindow) и скрытие окна на время
    /// работы дочернего окна (IsHiddenWindow). The window binds these through MVVMHelper's
    /// WindowBehavior.
    /// </summary>
    public abstract class WindowViewModel : NotificationObject
    {
        private bool _IsCloseView;
        private bool _IsHiddenWindow;

        /// <summary>
        /// Set to true, it closes the window.
        /// </summary>
        public bool IsCloseView
        {
            get { return _IsCloseView; }
            set
            {
                _IsCloseView = value;
                RaisePropertyChanged(() => IsCloseView);
            }
        }

        public bool IsHiddenWindow
        {
            get { return _IsHiddenWindow; }
            protected set
            {
                _IsHiddenWindow = value;
                RaisePropertyChanged(() => IsHiddenWindow);
            }
        }

        /// <summary>
        /// Asked by the window before it closes; false keeps it open.
        /// </summary>
        public ClosingWindowEventHandler OnClosingWindow { get; private set; }

        public ClosedWindowEventHandler OnClosedWindow { get; private set; }

        protected WindowViewModel()
        {
            OnClosingWindow = WindowViewModel_OnClosingWindow;
            OnClosedWindow = WindowViewModel_OnClosedWindow;
        }

        public void CloseView()
        {
            IsCloseView = true;
        }

        /// <summary>
        /// Hides (true) or shows again (false) the window.
        /// </summary>
        protected void IsHidden(bool isHidden)
        {
            IsHiddenWindow = isHidden;
        }

        protected virtual bool WindowViewModel_OnClosingWindow()
        {
            return true;
        }

        protected virtual void WindowViewModel_OnClosedWindow()
        {
        }
    }
}
