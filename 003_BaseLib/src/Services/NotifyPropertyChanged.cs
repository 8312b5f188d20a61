/*
 * Shared INotifyPropertyChanged base: events are raised by name, from a property lambda, or with
 * an empty name through RefreshProperties.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace BaseLib.Services
{
    public class NotifyPropertyChanged : INotifyPropertyChanged
    {
        #region Члены INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        protected void RaisePropertyChanged<T>(Expression<Func<T>> raiser)
        {
            // The lambda body must be a plain member access such as () => Name; anything else
            // throws InvalidCastException.
            var propName = ((MemberExpression)raiser.Body).Member.Name;
            OnPropertyChanged(new PropertyChangedEventArgs(propName));
        }
        public void RefreshProperties()
        {
            OnPropertyChanged(new PropertyChangedEventArgs(string.Empty));
        }
        #endregion
    }
}
