/*
 * Loads the ship's counters, with partition info, into CounterList when the view model is built.
 * The user can then recompute average counter values across that list and save it. The calculate
 * command shows an information message only when CounterManager.CalcAverageCounterValues returns
 * true. A successful save closes the window and then runs the optional refresh callback from the
 * constructor. On closing, if any counter reports changed values, the close goes through
 * FormActionsCompletion with SavingExecute as its save step; otherwise closing goes on.
 */
using DBServices.PMS;
using Microsoft.Practices.Prism.Commands;
using Shared.Services;
using System;
using System.Collections.Generic;
using UIMessager.Services;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Counter
{
    public class AverageCounterValuesViewModel : ViewModelBaseSolutions.WindowViewModel
    {
        #region Необходимые свойства

        private List<PMS_Counter> _CounterList;

        public DelegateCommand CalcAverageCommand { get; private set; }

        public DelegateCommand SaveCommand { get; private set; }

        public List<PMS_Counter> CounterList
        {
            get { return _CounterList; }
            set
            {
                _CounterList = value;
                RaisePropertyChanged(() => this.CounterList);
            }
        }

        public bool IsNotCompanyModule
        {
            // Read from the global flag on each get, and no change notification is raised for it.
            get { return !BaseLib.AppManager.CommonInfo.Module_IsCompany; }
        }

        #endregion

        public AverageCounterValuesViewModel(Action refreshAfterAverageValuesChanged = null)
        {
            this.CalcAverageCommand = new DelegateCommand(this.OnCalcAverage_Executed);
            this.SaveCommand = new DelegateCommand(this.OnSave_Executed);

            // May be null; OnSave_Executed checks before calling it.
            this._refreshAfterAverageValuesChanged = refreshAfterAverageValuesChanged;

            this.Initialize();
        }

        private void Initialize()
        {
            this.CounterList = CounterManager.GetCountersOfShipWithPartitionInfo();
        }

        private void OnCalcAverage_Executed()
        {
            if (CounterManager.CalcAverageCounterValues(this.CounterList))
                UIMessager.Services.Message.MsgInformation.Show(Properties.ResourcesMsg.mCheckAverageCounterValues);
        }

        private void OnSave_Executed()
        {
            // On a failed save the window stays open and the callback is not run, so unsaved edits
            // stay in CounterList.
            if (this.SavingExecute())
            {
                base.IsCloseView = true;

                if (this._refreshAfterAverageValuesChanged != null)
                {
                    this._refreshAfterAverageValuesChanged();
                }
            }
        }

        private bool SavingExecute()
        {
            bool isErrorLaunch;
            // Only the bool result of SaveCounters decides success; isErrorLaunch is not looked
            // at.
            return CounterManager.SaveCounters(this.CounterList, out isErrorLaunch);
        }

        protected override bool WindowViewModel_OnClosingWindow()
        {
            // Stops at the first changed counter and returns whatever Complate returns; with no
            // changes the close goes ahead.
            foreach (PMS_Counter counter in this.CounterList)
            {
                if (counter.WasPropertiesValuesChanged)
                {
                    return FormActionsCompletion.Complate(BaseLib.Services.ActionMode.None, null, this.SavingExecute);
                }
            }
            return true;
        }

        protected override void WindowViewModel_OnClosedWindow()
        {
        }

        private Action _refreshAfterAverageValuesChanged;
    }
}
