// Replacement for Prism 4's NotificationObject (no registry serves Prism 4): raises
// PropertyChanged by name or from a property expression such as () => Name.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace Microsoft.Practices.Prism.ViewModel
{
    [Serializable]
    public abstract class NotificationObject : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            RaisePropertyChanged(ExtractPropertyName(propertyExpression));
        }

        private static string ExtractPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null)
                throw new ArgumentNullException("propertyExpression");
            var member = propertyExpression.Body as MemberExpression;
            var property = member == null ? null : member.Member as PropertyInfo;
            // This stub accepts a static property and returns its name, unlike Prism 4, which
            // throws an ArgumentException for one.
            if (property == null)
                throw new ArgumentException("The expression is not a property access.", "propertyExpression");
            return property.Name;
        }
    }
}
