using System;
using System.ServiceModel;
using ImportExport.SerializableEntities;
using ImportExport.UI.UIViewRules;
using System.Windows;
using DBServices.EI.Import;
using ImportExport.Managers;
using ImportExport.Managers.Import;

namespace ImportExport.Managers.ADE
{
    public abstract class ADEConnectionManager
    {
        #region Методы регистрируемые в сервисе

        /// <summary>
        /// Called with a Boolean result when cancelling all operations has finished.
        /// </summary>
        protected Action<Boolean> OnCancelAllFineshed;

        #endregion

        public ADEConnectionManager() { }

        #region Методы доступные в выполнении стадии

        /// <summary>
        /// Passes the connection state on to GlobalIEManager.
        /// </summary>
        protected void ConnectionStateChanged(Boolean result)
        {
            GlobalIEManager.ConnectionStateChanged(result);
        }

        /// <summary>
        /// Calls the waiting cancel callback once: it is cleared first, so a later completion
        /// does not call it again.
        /// </summary>
        protected void CallOnCancelAllFineshed(Boolean result)
        {
            var onCancelAllFineshed = OnCancelAllFineshed;
            OnCancelAllFineshed = null;
            onCancelAllFineshed(result);
        }

        #endregion
    }
}
