using System;
using System.Windows;
using BaseLib.Services;

namespace ViewModelBaseSolutions.Services
{
    /// <summary>
    /// Завершение работы в окне с несохранёнными изменениями: пользователь выбирает - сохранить
    /// (Yes), закрыть без сохранения (No) или остаться в окне (Cancel). The result tells whether
    /// the window may close.
    /// </summary>
    public static class WindowActionsCompletion
    {
        /// <summary>
        /// In Add mode the adding step is run (when given), otherwise the saving one.
        /// </summary>
        public static bool Complate(ActionMode action, Func<bool> addMethod, Func<bool> saveMethod)
        {
            return Complate(action == ActionMode.Add && addMethod != null ? addMethod : saveMethod,
                UIMessager.Properties.Resources.mConfirm);
        }

        public static bool Complate(Func<bool> completeMethod, string message)
        {
            switch (MessageBox.Show(message, string.Empty, MessageBoxButton.YesNoCancel, MessageBoxImage.Question))
            {
                case MessageBoxResult.Yes: return completeMethod();
                case MessageBoxResult.No: return true;
                default: return false;
            }
        }
    }
}
