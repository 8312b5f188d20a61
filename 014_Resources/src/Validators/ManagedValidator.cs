using System.Diagnostics.CodeAnalysis;
using BaseLib.Services;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;

namespace Resources.Validators
{
    /// <summary>
    /// Класс реализует функционал управляемой проверки данных
    /// в ряде классов.
    /// </summary>
    [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
    public class ManagedValidator : NotifyPropertyChanged
    {
        // поля
        private bool _showError;
        private string _errorText;

        /// <summary>
        /// Признак необходимости показать сообщение об ошибке.
        /// </summary>
        public bool ShowError
        {
            get { return _showError; }
            set
            {
                // Assigning an equal value raises no notification, so repeated validations do not
                // cause redundant UI updates.
                if (_showError != value)
                {
                    _showError = value;
                    RaisePropertyChanged(() => ShowError);
                }
            }
        }

        /// <summary>
        /// Текст ошибки.
        /// </summary>
        public string ErrorText
        {
            get { return _errorText; }
            set
            {
                // Strings compare by value here, so an identical error text does not re-notify
                // bindings.
                if (_errorText != value)
                {
                    _errorText = value;
                    RaisePropertyChanged(() => ErrorText);
                }
            }
        }

        /// <summary>
        /// Делегат, определяющий метод проверки объекта на ошибки.
        /// Этот метод следует параметризовать проверкой проверяемого объекта.
        /// </summary>
        /// <param name="errorText">Текст ошибки.</param>
        /// <returns>Результат проверки.</returns>
        public delegate bool HasErrorMethod(out string errorText);

        /// <summary>
        /// Метод проверки валидности.
        /// </summary>
        private HasErrorMethod HasError;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="method">Метод проверки объекта на ошибки.</param>
        public ManagedValidator(HasErrorMethod method)
        {
            // A new validator starts with no error shown and no text.
            _errorText = null;
            _showError = false;

                // A null method is allowed; Validate then always returns false without touching the
                // error state.
                HasError = method;
        }

        /// <summary>
        /// Проверка валидности данных.
        /// </summary>
        /// <returns>Если <c>true</c> - есть ошибки.</returns>
        [SuppressMessage("ReSharper", "EventExceptionNotDocumented")]
        public bool Validate()
        {
            // отсутствие метода означает, что ошибок в принципе быть не может
            if (HasError == null)
                return false;

            // The checking method fills the out parameter, so its text replaces the previous one
            // on every run.
            string errorText;
            if (HasError(out errorText))
            {
                ShowError = true;
                ErrorText = errorText;
                return true;
            }
            ClearError();
            return false;
        }

        /// <summary>
        /// Нет ошибок.
        /// </summary>
        [SuppressMessage("ReSharper", "ExceptionNotDocumented")]
        public void ClearError()
        {
            // The flag is cleared before the text, so bindings stop showing the error before the
            // text becomes null.
            ShowError = false;
            ErrorText = null;
        }
    }
}
