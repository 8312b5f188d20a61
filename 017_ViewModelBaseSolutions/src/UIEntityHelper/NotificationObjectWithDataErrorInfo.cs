using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Prism.ViewModel;

namespace ViewModelBaseSolutions.UIEntityHelper
{
    /// <summary>
    /// Объект с уведомлением об изменении свойств и проверкой значений (IDataErrorInfo):
    /// наследник возвращает из индексатора текст ошибки для свойства (null - значение верно).
    /// </summary>
    public abstract class NotificationObjectWithDataErrorInfo : NotificationObject, IDataErrorInfo
    {
        /// <summary>
        /// Текст ошибки значения свойства columnName; null - ошибки нет
        /// </summary>
        public abstract string this[string columnName] { get; }

        /// <summary>
        /// The first error found among the public properties, or null.
        /// </summary>
        public virtual string Error
        {
            get
            {
                return GetCheckedPropertyNames().Select(name => this[name]).FirstOrDefault(error => error != null);
            }
        }

        /// <summary>
        /// True when the indexer reports no error for any public property of the object.
        /// </summary>
        public virtual bool IsValid()
        {
            return GetCheckedPropertyNames().All(name => this[name] == null);
        }

        /// <summary>
        /// Also reports the properties marked as depending on this one (DependsOnProperties).
        /// </summary>
        protected override void RaisePropertyChanged(string propertyName)
        {
            base.RaisePropertyChanged(propertyName);
            foreach (var dependent in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetCustomAttributes(typeof(Attributes.DependsOnPropertiesAttribute), true)
                    .Cast<Attributes.DependsOnPropertiesAttribute>().Any(a => a.PropertyNames.Contains(propertyName))))
                base.RaisePropertyChanged(dependent.Name);
        }

        private System.Collections.Generic.IEnumerable<string> GetCheckedPropertyNames()
        {
            return GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0)
                .Select(p => p.Name);
        }
    }
}
