/*
 * Edit-window view model for the ADE settings seen by the system administrator. The model is
 * loaded and saved through ADESettingsService. After a successful save, ADESettings and ADE_Proxy
 * are refreshed so they use the new values. One command fills in this computer's host name.
 * Another pings the server on a BackgroundWorker using the path, user name and password currently
 * being edited, and IsTryToPing is set while the ping runs. Finishing the edit cancels a running
 * ping, so its result message is not shown.
 */
using System;
using System.ComponentModel;
using ImportExport.Managers.ADE;
using ImportExport.Properties;
using ImportExport.UI;
using Microsoft.Practices.Prism.Commands;
using BaseLib;
using UIMessager.Services;
using ViewModelBaseSolutions.ModifyVM;
using ImportExport.Services;
using Message = UIMessager.Services.Message;


namespace ImportExport.ViewModels.ADE
{
    using Resources = ImportExport.Properties.Resources;
    public class ADESettingsForSysAdminViewModel : ModifyOnWindowTEntityViewModel<UI_ADESettingsForSysAdmin>
    {

        #region  - - -   Поля, свойства, конструкторы  - - - - -

        private BackgroundWorker _BackgroundWorker_Ping;

        bool _IsTryToPing;
        public DelegateCommand UseThisComputerCommand { get; set; }
        public DelegateCommand PingServerCommand { get; set; }

        public bool IsTryToPing
        {
            get { return _IsTryToPing; }
            set
            {
                _IsTryToPing = value;
                RaisePropertyChanged(() => IsTryToPing);
            }
        }
        #endregion
        

        #region - Конструктор -

        public ADESettingsForSysAdminViewModel() : base()
        {
            Initialize_ActionEdit();
            UseThisComputerCommand = new DelegateCommand(OnUseThisComputer);
            PingServerCommand = new DelegateCommand(OnPingServer);
            // Cancellation support is what lets CancelWorking stop a running ping from reporting
            // its result.
            _BackgroundWorker_Ping = new BackgroundWorker();
            _BackgroundWorker_Ping.WorkerSupportsCancellation = true;
            _BackgroundWorker_Ping.DoWork += new DoWorkEventHandler(BackgroundWorker_Ping_DoWork);
            _BackgroundWorker_Ping.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker_Ping_RunWorkerCompleted);
        }
        #endregion

        #region events

        protected override UI_ADESettingsForSysAdmin GetTModelForEditing()
        {
            var currentModelSysAdmin = new ADESettingsService().GetForSysAdmin(false);
            return currentModelSysAdmin;
        }

        protected override bool Save(UI_ADESettingsForSysAdmin obj, out bool changesHaveBeenMade)
        {
            bool isSaved = new ADESettingsService().Save(obj, out changesHaveBeenMade);
            if (isSaved)
            {
                // The refresh happens only when the save succeeded, so a failed save leaves the
                // cached settings and proxy unchanged.
                ADESettings.Update();
                ADE_Proxy.Update();
            }
            return isSaved;
        }

        protected override void ModifyOnWindowTViewModel_OnFinishModify(bool changesHaveBeenMadeOrCanceled)
        { 
            // The ping is cancelled before the base class finishes the edit, so a late result
            // raises no message after the window work ends.
            CancelWorking();
            base.ModifyOnWindowTViewModel_OnFinishModify(changesHaveBeenMadeOrCanceled);
        }

        public void OnUseThisComputer()
        {
            ModifyTModel.ComputerName = NetworkManager.GetHostName();
        }
        public void OnPingServer()
        {
            // RunWorkerAsync throws InvalidOperationException if the worker is still busy with an
            // earlier ping.
            _BackgroundWorker_Ping.RunWorkerAsync();
        }
        private void BackgroundWorker_Ping_DoWork(object sender, DoWorkEventArgs e)
        {
            IsTryToPing = true;
            // Cancellation is checked both before and after the ping call. The call itself is not
            // interrupted; the second check only discards its result.
            if (_BackgroundWorker_Ping.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                e.Result = ADEService.Ping(ModifyTModel.ServerPath, ModifyTModel.UserName, ModifyTModel.Password);
                if (_BackgroundWorker_Ping.CancellationPending)
                {
                    e.Cancel = true;
                }
            }
        }

        private void BackgroundWorker_Ping_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled runs show no message.
            if (!e.Cancelled)
            {
                IsTryToPing = false;
                // The result is the bool returned by ADEService.Ping. A success is logged and
                // shown, while a failure is only shown as an error.
                if ((bool)e.Result == true)
                {
                    AppManager.WriteLog(String.Format("Ping to ADE Server is success (Path={0})!", ModifyTModel.ServerPath));
                    Message.MsgInformation.Show(String.Format(Resources.mPingServerOk, ModifyTModel.ServerPath));
                }
                else
                    Message.MsgError.Show(String.Format(Resources.erPingServer, ModifyTModel.ServerPath));
            }
        }
        /// <summary>
        /// CancelAsync is requested only while a ping is running.
        /// </summary>
        private void CancelWorking()
        {
            if (_BackgroundWorker_Ping.IsBusy)
            {
                _BackgroundWorker_Ping.CancelAsync();
            }
        }
        #endregion
    }
}
