/*
 * Builds the per-vessel statistics list for the fleet monitor and lets the user jump from a vessel
 * to its jobs, store, documents, requisitions, crew, critical spares or inspections. A full load
 * runs on one BackgroundWorker: it wraps every ship in a UI_VesselStatistic, publishes the list on
 * the UI thread, then computes each vessel's figures in turn. A second worker recomputes one
 * vessel after navigation. Every navigation command makes the selected vessel's ship current,
 * opens a form and hands back that vessel, either through the host's callback or by running
 * directly. Which figures are computed depends on the application module.
 */
using DBServices.PMS;
using DBServices.UsualEntity;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.Forms.Fleet.Statistics;
using PMSModule.UI;
using Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using ViewModelBaseSolutions;
using ViewModelBaseSolutions.Items;
using CrewForm = EQUIPAGEModule.ViewCreator;
using HSEQForms = HSEQModule.ViewCreator;
using BaseLib;
using BaseApplicationClasses.Helpers;
using System.Windows;
using EQUIPAGEModule.UI;
using PMSModule.Forms.Store;

namespace PMSModule.ViewModels.Fleet.Statistics
{
    /// <summary>
    /// Данные для отображения статистики по судну
    /// </summary>
    public class VesselStatisticsPanelViewModel : NotificationObject
    {
        #region Commands
        /// <summary>
        /// Перейти на Equipage форму с параметрами для обработки в другом окне
        /// </summary>
        private DelegateCommand GoToCrewListForVesselCommand { get; set; }

        /// <summary>
        /// Показываем работы для выбраного судна
        /// Только Просроченные
        /// </summary>
        private DelegateCommand GoToAllJobsForVesselAndSetStatus_OverdueInFilterCommand { get; set; }

        /// <summary>
        /// Показываем работы для выбраного судна
        /// Только отложенные
        /// </summary>
        private DelegateCommand GoToAllJobsForVesselAndSetStatus_PostponedInFilterCommand { get; set; }

        /// <summary>
        /// Перейти на форму со складом для данного судна
        /// </summary>
        private DelegateCommand GoToStoreForVesselAndSetSearch_NotSufficientInFilterCommand { get; set; }

        /// <summary>
        /// Перейти на форму документов DMS для данного судна
        /// </summary>
        private DelegateCommand GoToDocumentsForVesselCommand { get; set; }

        /// <summary>
        /// Перейти на форму Spare Requisitions
        /// </summary>
        private DelegateCommand GoToSpareRequisitionsForVesselCommand { get; set; }

        /// <summary>
        /// Перейти на форму Job Requisitions
        /// </summary>
        private DelegateCommand GoToJobRequisitionsForVesselCommand { get; set; }

        /// <summary>
        /// Перейти на форму Critical Spare
        /// </summary>
        private DelegateCommand GoToCriticalSpareForVesselCommand { get; set; }

        /// <summary>
        /// Перейти на форму Менеджера инспекций (HSEQ)
        /// </summary>
        private DelegateCommand GoToInspectionForVesselCommand { get; set; }
        #endregion

        #region Properties
        /// <summary>
        /// Created on the UI thread by the full load; its CurrentItem is the vessel the navigation
        /// commands act on, and its items are ItemWithCommandsViewModel wrappers rather than bare
        /// statistics.
        /// </summary>
        private ListCollectionView _VesselStatisticList;
        public ListCollectionView VesselStatisticList 
        {
            get { return _VesselStatisticList; }
            set 
            {
                _VesselStatisticList = value;
                RaisePropertyChanged(() => VesselStatisticList);
            } 
        }

        private List<UI_VesselStatistic> _VesselStatisticSourceCollection
        {
            get
            {
                return VesselStatisticList != null ? VesselStatisticList.SourceCollection.Cast<UI_VesselStatistic>().ToList(): null;
            }
        }

        /// <summary>
        /// Returns the wrapped statistic of the list's current item, or null when no list has been
        /// loaded yet or nothing is current. It is re-read on each access, so a command's returned
        /// value reflects whatever item is current at that moment.
        /// </summary>
        private UI_VesselStatistic _selectedVesselStatistic
        {
            get
            {
                return VesselStatisticList != null && VesselStatisticList.CurrentItem !=null ?
                (VesselStatisticList.CurrentItem as ItemWithCommandsViewModel<UI_VesselStatistic>).ItemObject : null;
            }
        }

        private bool _ShowWaiting;
        /// <summary>
        /// Анимация, что идет загрузка списка
        /// </summary>
        public bool ShowWaiting
        {
            get { return _ShowWaiting; }
            set 
            {
                _ShowWaiting = value;
                RaisePropertyChanged(() => ShowWaiting);
            }
        }

        /// <summary>
        /// Показывать ли статистику по складу
        /// Если портал, то не показываем Store
        /// </summary>
        public bool ShowStoreStatistics
        {
            // Read from AppManager on every access, not cached; ProccessVessel consults it per
            // vessel to decide whether store shortages are computed.
            get { return AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Terminal; }
        }

        /// <summary>
        /// Показывать ли статистику по заявкам
        /// Только PMS
        /// </summary>
        public bool ShowRequisitionStatistics
        {
            // Only the Company module gets requisition figures; ProccessVessel skips
            // CalculateRequsition otherwise.
            get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company; }
        }

        /// <summary>
        /// Показывать ли расчет по должностям без действующей ротации
        /// Только PMS и HSEQ
        /// Портале не показываем
        /// </summary>
        public bool ShowRanksWithoutActiveTermPerson
        {
            get { return AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Terminal; }
        }

        /// <summary>
        /// Показывать ли фактическую дату в отчете
        /// Для компании показываем
        /// </summary>
        public bool ShowActualDate
        {
            get { return AppManager.CommonInfo.Module_IsCompany; }
        }

        /// <summary>
        /// Показывать ли статистику по Инспекциями HSEQ
        /// </summary>
        public bool ShowInspectionStatistics
        {
            // True only when the module is not Terminal and HSEQ is not disallowed; both
            // conditions must hold.
            get { return AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Terminal && !AppManager.CommonInfo.DisallowHSEQ; }
        }
        #endregion

        /// <summary>
        /// Обработчик событий открытия одного из окна 
        /// <Func<UI_VesselStatistic> method - метод, который является обработчиком события</param>
        /// </summary>
        private Action<Func<UI_VesselStatistic>> _onGoToAnotherForm;
        /// <summary>
        /// Supplied by the host; the crew command uses it to switch to the EQUIPAGE tab before
        /// opening the crew form, and skips the switch when it is null.
        /// </summary>
        private Action<ModuleTabName> _setModuleTabShow;
        /// <summary>
        /// Runs the full fleet load; its CancellationPending flag is the one ProccessVessel checks
        /// between steps, including during single-vessel reloads.
        /// </summary>
        private BackgroundWorker _backgroundWorker = null;
        /// <summary>
        /// Recomputes one vessel passed as the worker argument; errors are reported by its inline
        /// completion handler, and it does not touch ShowWaiting.
        /// </summary>
        private BackgroundWorker _backgroundWorkerForSingleShip = null;

        /// <summary>
        /// A null onGoToAnotherForm is allowed: commands then run their action directly and no
        /// reload follows.
        /// </summary>
        public VesselStatisticsPanelViewModel(Action<Func<UI_VesselStatistic>> onGoToAnotherForm, Action<ModuleTabName> setModuleTabShow)
        {
            _onGoToAnotherForm = onGoToAnotherForm;
            _setModuleTabShow = setModuleTabShow;
            InitializeVM();
        }

        private void InitializeVM()
        {
            GoToCrewListForVesselCommand = new DelegateCommand(OnGoToCrewListForVesselCommand_Executed);
            GoToAllJobsForVesselAndSetStatus_OverdueInFilterCommand = new DelegateCommand(OnGoToAllJobsForVesselAndSetStatus_OverdueInFilterCommand_Executed);
            GoToAllJobsForVesselAndSetStatus_PostponedInFilterCommand = new DelegateCommand(OnGoToAllJobsForVesselAndSetStatus_PostponedInFilterCommand_Executed);
            GoToStoreForVesselAndSetSearch_NotSufficientInFilterCommand = new DelegateCommand(OnGoToStoreForVesselAndSetSearch_NotSufficientInFilterCommand_Executed);
            GoToDocumentsForVesselCommand = new DelegateCommand(OnGoToDocumentsForVesselCommand_Executed);
            GoToSpareRequisitionsForVesselCommand = new DelegateCommand(OnGoToSpareRequisitionsForVesselCommand_Executed);
            GoToJobRequisitionsForVesselCommand = new DelegateCommand(OnGoToJobRequisitionsForVesselCommand_Executed);
            GoToCriticalSpareForVesselCommand = new DelegateCommand(OnGoToCriticalSpareForVesselCommand_Executed);
            GoToInspectionForVesselCommand = new DelegateCommand(OnGoToInspectionsForVesselCommand_Executed);

            // Cancellation support must be enabled, otherwise CancelAsync in CancelWorking throws
            // InvalidOperationException.
            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.WorkerSupportsCancellation = true;
            _backgroundWorker.DoWork += backgroundWorker_DoWork;
            _backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;

            _backgroundWorkerForSingleShip = new BackgroundWorker();
            _backgroundWorkerForSingleShip.WorkerSupportsCancellation = true;
            _backgroundWorkerForSingleShip.DoWork += backgroundWorkerForSingleShip_DoWork;
            // Only errors are handled here; an exception thrown in the single-vessel DoWork
            // arrives as e.Error and is shown in a message instead of being lost.
            _backgroundWorkerForSingleShip.RunWorkerCompleted += (sender, e) => { if (e.Error != null) new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Full, e.Error, true); };
        }

        /// <summary>
        /// Starts the full load; BackgroundWorker throws InvalidOperationException if this is
        /// called again while the previous load is still running.
        /// </summary>
        public void LoadData()
        {
            _backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// The item travels as the worker argument and is cast back in DoWork; like LoadData, this
        /// must not be called while a previous reload is busy.
        /// </summary>
        public void ReloadVessel(UI_VesselStatistic vesselStatistic)
        {
            _backgroundWorkerForSingleShip.RunWorkerAsync(vesselStatistic);
        }

        #region Handles

        /// <summary>
        /// Runs on a worker thread. ShowWaiting is set here and cleared only in the completion
        /// handler, which runs on every exit path, including the early returns and cancellation.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ShowWaiting = true;
            LanguageHelper.SetLanguage();

            List<UI_VesselStatistic> newCollection = new List<UI_VesselStatistic>();

            List<Ship> shipColleption = null;

            // If ShipFactory.Load reports failure or leaves no list, the method returns without
            // replacing VesselStatisticList, so an earlier list, or null on first load, stays
            // shown.
            if (ShipFactory.Load())
                shipColleption = ShipFactory.ShipList;

            if (shipColleption == null)
                return;

            foreach (Ship ship in shipColleption)
            {
                UI_VesselStatistic item = new UI_VesselStatistic(ship);
                newCollection.Add(item);
            }

            // Checked after wrapping all ships but before publishing, so a load cancelled at this
            // point never replaces the visible list.
            if (_backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // Every row shares the same nine command instances; which vessel a command acts on is
            // decided only when it runs, from the list's current item.
            ListItemWithCommandsViewModel<UI_VesselStatistic> PagedCollectionViewSource =
                 new ListItemWithCommandsViewModel<UI_VesselStatistic>(newCollection,
                 GoToAllJobsForVesselAndSetStatus_OverdueInFilterCommand,
                 GoToAllJobsForVesselAndSetStatus_PostponedInFilterCommand,
                 GoToStoreForVesselAndSetSearch_NotSufficientInFilterCommand,
                 GoToDocumentsForVesselCommand,
                 GoToSpareRequisitionsForVesselCommand,
                 GoToJobRequisitionsForVesselCommand,
                 GoToCrewListForVesselCommand,
                 GoToCriticalSpareForVesselCommand,
                 GoToInspectionForVesselCommand
                 );

            // ListCollectionView is a DispatcherObject tied to the thread that creates it, so it
            // is built and assigned through the UI dispatcher; Invoke blocks until that is done,
            // so figures are filled only after the rows are visible.
            Application.Current.Dispatcher.Invoke(new Action(() =>
                VesselStatisticList = new ListCollectionView(PagedCollectionViewSource)));

            // Vessels are processed one after another in list order. With three ships, cancelling
            // during the second stops it at its next check, yet this loop still calls
            // ProccessVessel for the third, which runs its first step and then returns at the
            // first check.
            foreach (UI_VesselStatistic item in newCollection)
            {
                ProccessVessel(e, item);
            }
        }

        /// <summary>
        /// Получаем статистику для судна
        /// </summary>
        /// <param name="e"></param>
        /// <param name="item"></param>
        private void ProccessVessel(DoWorkEventArgs e, UI_VesselStatistic item)
        {
            // Steps run in a fixed order with a check of the full-load worker's
            // CancellationPending between them; a positive check sets e.Cancel and stops, so later
            // figures keep whatever values they had.
            item.LoadCreateDateLastPackageByShip();

            if (_backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            item.CalculateJobOverdueAndPostponed();

            if (_backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            item.CalculateRanksWithoutActiveTermPerson();

            if (_backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // Store shortages are skipped for the Terminal module, and requisitions below are
            // computed only for Company, matching the visibility flags above.
            if (ShowStoreStatistics)
            {
                item.CalculateStoreInsufficient();

                if (_backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
            }

            item.CalculateDocumentsOverdue();

            if (ShowRequisitionStatistics)
            {
                if (_backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                item.CalculateRequsition();
            }

            if (_backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // Inspection figures are the last step and are computed for every module.
            item.CalculateInspectionOverdueAndNotify();
        }

        /// <summary>
        /// Clears the loading indicator whether the load finished, was cancelled or failed, then
        /// shows any exception from DoWork to the user.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ShowWaiting = false;
            if (e.Error != null)
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Full, e.Error, true);
        }

        /// <summary>
        /// Перезагрузка одно судна
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorkerForSingleShip_DoWork(object sender, DoWorkEventArgs e)
        {
            // Recomputes the figures for the single item passed to ReloadVessel, in place, using
            // the same step sequence as the full load.
            UI_VesselStatistic item = (UI_VesselStatistic)e.Argument;
            ProccessVessel(e, item);
        }
        #endregion

        #region Commands Executed

        /// <summary>
        /// Each navigation command follows this pattern: the action makes the selected vessel's
        /// ship current, opens the target view, and returns the selected statistic for
        /// recalculation. With a host callback the action runs inside it, so the host can hide
        /// itself and reload the returned vessel; without one it runs directly and the return value
        /// is discarded.
        /// </summary>
        private void OnGoToAllJobsForVesselAndSetStatus_OverdueInFilterCommand_Executed()
        {
            Func<UI_VesselStatistic> method = () =>
            {
                // выбираем нужное судно 
                CurrentShipManager.SetShip(_selectedVesselStatistic.Vessel.Id);
                ViewCreator.AllJobListForm_Show(null, JobStatus.Overdue);
                return _selectedVesselStatistic;
            };

            if (_onGoToAnotherForm != null)
                _onGoToAnotherForm(method);
            else
                method();
        }

        private void OnGoToAllJobsForVesselAndSetStatus_PostponedInFilterCommand_Executed()
        {
            Func<UI_VesselStatistic> method = () =>
            {
                // выбираем нужное судно 
                CurrentShipManager.SetShip(_selectedVesselStatistic.Vessel.Id);
                ViewCreator.AllJobListForm_Show(null, JobStatus.Postponed);
                return _selectedVesselStatistic;
            };

            if (_onGoToAnotherForm != null)
                _onGoToAnotherForm(method);
            else
                method();
        }

        private void OnGoToStoreForVesselAndSetSearch_NotSufficientInFilterCommand_Executed()
        {
            Func<UI_VesselStatistic> method = () =>
            {
                // выбираем нужное судно 
                CurrentShipManager.SetShip(_selectedVesselStatistic.Vessel.Id);

                // The filter restricts the store form to items flagged as not sufficient, at the
                // location given by IdLocation.
                PMS_StoreItemFilterCondition filterObject = new PMS_StoreItemFilterCondition()
                    {
                        IdLocation = -101, // Главный склад
                        IsNotSufficient = true
                    };
                
                StoreForm storeForm = new StoreForm(true, filterObject, false, true, null, true);
                // ShowDialog blocks until the store form closes, so the returned statistic, and
                // the host's reload, come only after the user leaves that form.
                storeForm.ShowDialog();
                return _selectedVesselStatistic;
            };

            if (_onGoToAnotherForm != null)
                _onGoToAnotherForm(method);
            else
                method();
        }

        private void OnGoToDocumentsForVesselCommand_Executed()
        {
            Func<UI_VesselStatistic> method = () =>
            {
                // выбираем нужное судно 
                CurrentShipManager.SetShip(_selectedVesselStatistic.Vessel.Id);

                // The check date is passed as a lambda, so the document view obtains
                // Module.CheckStatusDate whenever it evaluates it rather than a value fixed at
                // this call.
                DMSModule.ViewCreator.VesselDocumentsView_Show(() => Module.CheckStatusDate, Module.UseLastExportDate, Module.LastIEPackageForCurrentShipVM);

                return _selectedVesselStatistic;
            };

            if (_onGoToAnotherForm != null)
                _onGoToAnotherForm(method);
            else
                method();
        }

        private void OnGoToSpareRequisitionsForVesselCommand_Executed()
        {
            Func<UI_VesselStatistic> method = () =>
            {
                // выбираем нужное судно 
                CurrentShipManager.SetShip(_selectedVesselStatistic.Vessel.Id);

                ViewCreator.RequisitionListView_Show(false);
                return _selectedVesselStatistic;
            };

            if (_onGoToAnotherForm != null)
                _onGoToAnotherForm(method);
            else
                method();
        }

        private void OnGoToJobRequisitionsForVesselCommand_Executed()
        {
            Func<UI_VesselStatistic> method = () =>
            {
                // выбираем нужное судно 
                CurrentShipManager.SetShip(_selectedVesselStatistic.Vessel.Id);

                ViewCreator.RequisitionListViewJobTab_Show(false);
                return _selectedVesselStatistic;
            };

            if (_onGoToAnotherForm != null)
                _onGoToAnotherForm(method);
            else
                method();
        }        

        private void OnGoToCrewListForVesselCommand_Executed()
        {
            Func<UI_VesselStatistic> method = () =>
            {
                // The tab switch comes before SetShip and the crew form, and is skipped if the
                // host supplied no tab callback.
                if (_setModuleTabShow != null)
                    _setModuleTabShow(ModuleTabName.EQUIPAGE);

                // выбираем нужное судно 
                CurrentShipManager.SetShip(_selectedVesselStatistic.Vessel.Id);

                // The crew form receives this vessel's own CheckDate and UseLastExportDate, unlike
                // the documents command, which takes them from Module.
                CrewForm.CrewForm_Show(PersonMode.Crew, _selectedVesselStatistic.CheckDate, _selectedVesselStatistic.UseLastExportDate);
                
                return _selectedVesselStatistic;
            };

            if (_onGoToAnotherForm != null)
                _onGoToAnotherForm(method);
            else
                method();
        }

        private void OnGoToCriticalSpareForVesselCommand_Executed()
        {
            Func<UI_VesselStatistic> method = () =>
            {
                // выбираем нужное судно 
                CurrentShipManager.SetShip(_selectedVesselStatistic.Vessel.Id);

                ViewCreator.ReportStoreCriticalForm_Show(true);
                return _selectedVesselStatistic;
            };

            if (_onGoToAnotherForm != null)
                _onGoToAnotherForm(method);
            else
                method();
        }

        private void OnGoToInspectionsForVesselCommand_Executed()
        {
            Func<UI_VesselStatistic> method = () =>
            {
                // выбираем нужное судно 
                CurrentShipManager.SetShip(_selectedVesselStatistic.Vessel.Id);

                // The inspections view receives the Vessel object itself, in addition to the
                // current ship being set.
                HSEQForms.VesselInspectionsView_Show(_selectedVesselStatistic.Vessel);
                return _selectedVesselStatistic;
            };

            if (_onGoToAnotherForm != null)
                _onGoToAnotherForm(method);
            else
                method();
        }

        #endregion

        /// <summary>
        /// Прерывает выполнения фоновых потоков, если они запущены
        /// </summary>
        public void CancelWorking()
        {
            // Each worker is checked with IsBusy first; CancelAsync only raises
            // CancellationPending, so running work stops at the next check in DoWork or
            // ProccessVessel, not immediately.
            if (_backgroundWorker.IsBusy)
                _backgroundWorker.CancelAsync();

            if (_backgroundWorkerForSingleShip.IsBusy)
                _backgroundWorkerForSingleShip.CancelAsync();
        }
    }
}
