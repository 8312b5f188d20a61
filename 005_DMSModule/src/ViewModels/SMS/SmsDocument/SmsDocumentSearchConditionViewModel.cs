/*
 * Holds the number and name search criteria for SMS documents. It tells a listener through
 * PropertiesConditionChanged whenever either criterion is set. Setters store an empty string as
 * null. Equals compares two conditions ignoring case. The copy constructor lets a caller clone a
 * condition and attach its own change handler.
 */
using DMSModule.ViewModels.Services.SMS;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Windows;

namespace DMSModule.ViewModels.SMS.SmsDocument
{
    class SmsDocumentSearchConditionViewModel : NotificationObject
    {
        #region const

        public delegate void OnPropertiesConditionChanged();
        public event OnPropertiesConditionChanged PropertiesConditionChanged;

        #endregion const

        #region properties

        #region main        

        /// <summary>
        /// Номер
        /// </summary>
        private string _Number;
        public string Number
        {
            get { return _Number; }
            set
            {
                // An empty string is stored as null, so a cleared field and a never-set field
                // compare equal in Equals. Whitespace-only text is kept as it is.
                if (value != string.Empty) _Number = value; else _Number = null;
                // The condition-changed event fires before the property notification, on every
                // set, even when the value is the same.
                this.OnPropertyChanged();
                this.RaisePropertyChanged(() => this.Number);
            }
        }

        /// <summary>
        /// Название
        /// </summary>
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set
            {
                if (value != string.Empty) _Name = value; else _Name = null;
                this.OnPropertyChanged();
                this.RaisePropertyChanged(() => this.Name);
            }
        }

        #endregion main

        #region Common

        /// <summary>
        /// Не все поля пустые
        /// </summary>
        public bool IsNotEmpty
        {
            get
            {
                // This is true if at least one field has non-whitespace text. For example, Number
                // "  " with Name null gives false.
                return !(String.IsNullOrWhiteSpace(Number)
                    && String.IsNullOrWhiteSpace(Name));
            }
        }

        #endregion Common

        #endregion properties

        #region construct

        public SmsDocumentSearchConditionViewModel()
        {
        }

        public SmsDocumentSearchConditionViewModel(SmsDocumentSearchConditionViewModel copyFrom, OnPropertiesConditionChanged propertiesConditionChanged)
        {
            // The fields are copied before the handler is attached, so copying raises no
            // PropertiesConditionChanged.
            Number = copyFrom.Number;
            Name = copyFrom.Name;
            PropertiesConditionChanged = propertiesConditionChanged;
        }

        #endregion construct

        #region common

        /// <summary>
        /// Проверяет, равен ли объект, переданный в параметрах, текущему
        /// </summary>
        /// <param name="condition">Объект, с которым будет происходить сравнение</param>
        /// <returns>TRUE - объекты равны, FALSE - не равны</returns>
        public bool Equals(SmsDocumentSearchConditionViewModel condition)
        {
            //сравнение номеров
            if ((Number != null && !Number.Equals(condition.Number, StringComparison.OrdinalIgnoreCase)) || (Number == null && condition.Number != null))
                return false;

            //сравнение имен
            if ((Name != null && !Name.Equals(condition.Name, StringComparison.OrdinalIgnoreCase)) || (Name == null && condition.Name != null))
                return false;

            // This is reached only when both fields match ignoring case, with null matching only
            // null. For example, "ab" equals "AB", and null equals null.
            return true;
        }

        /// <summary>
        /// Очищает все поля
        /// </summary>
        public void Clear()
        {
            // Each assignment goes through its setter, so Clear raises PropertiesConditionChanged
            // twice.
            Number = null;
            Name = null;
        }

        #endregion common

        #region internals

        /// <summary>
        /// Вызывает событие PropertiesConditionChanged
        /// </summary>
        protected void OnPropertyChanged()
        {
            // Nothing is raised when no handler is attached, as with an instance from the
            // parameterless constructor.
            if (PropertiesConditionChanged != null)
                PropertiesConditionChanged();
        }

        #endregion internals
    }
}
