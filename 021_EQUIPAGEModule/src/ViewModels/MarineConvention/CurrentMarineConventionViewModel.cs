using System;
using DBServices.CrewHours;
using Microsoft.Practices.Prism.ViewModel;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace EQUIPAGEModule.ViewModels.MarineConvention
{
    /// <summary>
    /// The marine convention the crew's working hours are kept by: the record of the convention
    /// put in use last. The crew menu creates it at start and reloads it when the licence allows
    /// the crew module.
    /// </summary>
    public class CurrentMarineConventionViewModel : NotificationObject
    {
        private readonly bool _showLoadError;
        private CH_ConventionUsedRecord _CurrentConvention;

        public CH_ConventionUsedRecord CurrentConvention
        {
            get { return _CurrentConvention; }
            private set { _CurrentConvention = value; RaisePropertyChanged(() => CurrentConvention); }
        }

        /// <summary>
        /// loadNow: load at once; reloadOnCurrentShipChange: reload when the current ship changes,
        /// while the licence allows the crew module; showLoadError: a load error is shown, else
        /// the convention just stays empty.
        /// </summary>
        public CurrentMarineConventionViewModel(bool loadNow, bool reloadOnCurrentShipChange, bool showLoadError)
        {
            _showLoadError = showLoadError;
            if (reloadOnCurrentShipChange)
                Shared.CurrentShipManager.SetActionOnCurrentShipChanged(() =>
                {
                    if (!BaseLib.AppManager.CommonInfo.DisallowEQUIPAGE) ReloadCurrentConvention();
                });
            if (loadNow)
                ReloadCurrentConvention();
        }

        public void ReloadCurrentConvention()
        {
            try
            {
                CurrentConvention = CH_ConventionUsedRecord.GetCurrent();
                return;
            }
            catch (UserMsgException ex) { if (_showLoadError) ex.Show(); }
            catch (Exception ex) { if (_showLoadError) new UserMsg().Show(MsgError.BaseType.Load, ex); }
            CurrentConvention = null;
        }
    }
}
