/*
 * Hosts the fleet statistics panel in a window and routes all of its per-vessel navigation through
 * OnGoToForm, which hides this view, runs the panel's action, then starts a background
 * recalculation of the vessel the action returns. Two commands open report forms, and closing the
 * window cancels the panel's background work.
 */
using PMSModule.UI;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.Forms.Fleet.Statistics;
using ViewModelBaseSolutions;
using ViewModelBaseSolutions.Items;
using BaseLib;
using DBServices.PMS;
using Shared;
using BaseApplicationClasses.Helpers;
using DBServices.UsualEntity;
using System.Windows;
using System;
using PMSModule.Forms.Store;

namespace PMSModule.ViewModels.Fleet.Statistics
{
    public class MonitorViewModel : WindowViewModel
    {
        private Action<ModuleTabName> _setModuleTabShow;

        public DelegateCommand GraficCommand { get; private set; }
        public DelegateCommand ShowStatisticCommand { get; private set; }

        /// <summary>
        /// Данные для отображение статистики по судам
        /// </summary>
        public VesselStatisticsPanelViewModel VesselsStatisticsVM { get; private set; }

        /// <summary>
        /// The callback must be stored before InitializeVM, which hands it to the panel, and
        /// LoadData must follow InitializeVM, which creates the panel.
        /// </summary>
        public MonitorViewModel(Action<ModuleTabName> setModuleTabShow)
        {
            _setModuleTabShow = setModuleTabShow;
            InitializeVM();
            VesselsStatisticsVM.LoadData();
        }

        private void InitializeVM()
        {
            GraficCommand = new DelegateCommand(OnGraficCommand);
            ShowStatisticCommand = new DelegateCommand(OnShowStatisticCommand);
            VesselsStatisticsVM = new VesselStatisticsPanelViewModel(OnGoToForm, _setModuleTabShow);
        }

        private void OnGraficCommand()
        {
            PMSModule.ViewCreator.ReportGraphicMainJobsForVesselsForm_Show();
        }

        private void OnShowStatisticCommand()
        {
            PMSModule.ViewCreator.ReportStatisticForm_Show();         
        }

        /// <summary>
        /// ReloadVessel only starts the recalculation, so IsHidden(false) runs without waiting for
        /// it; navigating again while that recalculation is still busy makes BackgroundWorker throw
        /// InvalidOperationException.
        /// </summary>
        private void OnGoToForm(Func<UI_VesselStatistic> method)
        {
            if (method == null)
                return;

             IsHidden(true);
             UI_VesselStatistic itemForReload = method();
             VesselsStatisticsVM.ReloadVessel(itemForReload);
             IsHidden(false);
        }

        protected override void WindowViewModel_OnClosedWindow()
        {
            VesselsStatisticsVM.CancelWorking();
        }
    }  
}
