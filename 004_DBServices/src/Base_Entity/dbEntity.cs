using System;
using System.ComponentModel;
using System.Transactions;
using DBServices.EDM;
using Microsoft.Practices.Prism.ViewModel;

namespace DBServices
{
    /// <summary>
    /// Базовый класс всех сущностей базы: идентификатор, уведомления об изменении свойств и признак
    /// того, что значения свойств менялись после загрузки.
    /// </summary>
    [Serializable]
    public abstract class dbEntity : NotificationObject
    {
        private bool _WasPropertiesValuesChanged;

        public abstract int Id { get; set; }

        /// <summary>
        /// Any property change reported through RaisePropertyChanged or OnPropertyChanged sets it;
        /// ResetPropertiesValuesChanged clears it after a save.
        /// </summary>
        public virtual bool WasPropertiesValuesChanged { get { return _WasPropertiesValuesChanged; } }

        protected void ResetPropertiesValuesChanged() { _WasPropertiesValuesChanged = false; }

        protected override void RaisePropertyChanged(string propertyName)
        {
            _WasPropertiesValuesChanged = true;
            base.RaisePropertyChanged(propertyName);
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// The scope every transactional add, save and delete of the data layer runs in: read
        /// committed, so readers outside it are not blocked by uncommitted rows.
        /// </summary>
        public static TransactionScope CreateTransaction()
        {
            return new TransactionScope(TransactionScopeOption.Required,
                new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted, Timeout = TransactionManager.MaximumTimeout });
        }

        /// <summary>
        /// A new context of the main model; the caller owns it and disposes it.
        /// </summary>
        public static MainContext CreateContext()
        {
            return MainEntity.CreateCurrentContext();
        }
    }
}
