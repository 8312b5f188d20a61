/*
 * Loads the ship list on a BackgroundWorker and exposes it as a checkable ListCollectionView,
 * together with a summary panel of checked ships. LoadVesselList calls reloadList, which starts
 * the worker. If the worker is already busy, reloadList instead cancels it and sets a restart
 * flag. That flag is the state shared between the cancel helper and the completed handler, which
 * then restarts the load, only hides the waiting indicator, or builds VesselList and
 * SelectedInfoVM from the result. Callers read the checked ships with GetChecked and stop loading
 * with CancelWorking.
 */
using DBServices.UsualEntity;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Threading;
using PMSModule.ViewModels.Services;
using Shared.ViewModels.Panels;
using ViewModelBaseSolutions.Items;

namespace PMSModule.ViewModels.Requisitions.Requisition.Spare
{
    /// <summary>
    /// ViewModel for SelectVesselView.xaml
    /// </summary>
    class SelectVesselViewModel : NotificationObject
    {

        #region Bindings
        private ListCollectionView _VesselList;
        public ListCollectionView VesselList
        {
            get
            {
                return _VesselList;
            }
            set
            {
                _VesselList = value;
                base.RaisePropertyChanged(() => this.VesselList);
            }
        }

        /// <summary>
        /// Current item of the view seen as CheckedItemWithCommandsViewModel&lt;Ship&gt;; null when
        /// there is no list yet or no current item.
        /// </summary>
        private Ship SelectedVessel { get => VesselList != null && VesselList.CurrentItem != null ? (VesselList.CurrentItem as CheckedItemWithCommandsViewModel<Ship>).ItemObject : null; }
        #endregion

        private bool _ShowWaiting;
        /// <summary>
        /// Флаг для отображения процесса ожидания(значка)
        /// </summary>
        public bool ShowWaiting
        {
            get
            {
                return _ShowWaiting;
            }
            set
            {
                _ShowWaiting = value;
                this.RaisePropertyChanged(() => this.ShowWaiting);
            }
        }

        /// <summary>
        /// *флаг для перезапуска задачи (повторный запуск фонового процесса)
        /// </summary>
        private bool _backgroundWorkerRunAgainAfterCanceled = false;

        #region SelectedInfoVM
        /// <summary>
        /// *VM панели с выбранной информацией
        /// </summary>
        private SelectedInfoViewModel<Ship> _SelectedInfoVM;
        public SelectedInfoViewModel<Ship> SelectedInfoVM
        {
            get { return _SelectedInfoVM; }
            set
            {
                this._SelectedInfoVM = value;
                base.RaisePropertyChanged(() => this.SelectedInfoVM);
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// *текущий судно
        /// </summary>
        private Ship _selectVessel = null;

        #endregion

        /// <summary>
        /// *фоновый сервис для выполнения задач
        /// </summary>
        private BackgroundWorker _backgroundWorker = null;
        
        #region Constructors
        /// <summary>
        /// Конструктор
        /// </summary>
        internal SelectVesselViewModel() : base()
        {
            InitializeVM();
        }

        #endregion


        #region Methods
        #region Initialize

        /// <summary>
        /// *инициализация ViewModel
        /// </summary>
        private void InitializeVM()
        {

            #region *создание фонового сервиса для обработки задачи
            this._backgroundWorker = new BackgroundWorker();

            this._backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoLoadingJobList);
            this._backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_LoadingJobListCompleted);
            // Without this, CancelAsync in backgroundWorker_CancelIfRunning would throw
            // InvalidOperationException.
            this._backgroundWorker.WorkerSupportsCancellation = true;
            #endregion
        }

        /// <summary>
        /// *загрузить все судно
        /// </summary>
        public void LoadVesselList()
        {
            reloadList();
        }

        /// <summary>
        /// *запуск фоновой задачи с отменой текущей задачи (если есть), чтобы быстрее проходили перезагрузка
        /// </summary>
        private void reloadList(Ship selectVessel = null)
        {
                      
            // An explicit argument wins; otherwise, once a list exists, the view's current ship is
            // remembered; with no list and no argument it stays null.
            this._selectVessel = VesselList != null && selectVessel == null ? SelectedVessel : selectVessel;        
            

            //запуск фонового обработчика
            if (!backgroundWorker_CancelIfRunning(needRunAgain: true))
                this._backgroundWorker.RunWorkerAsync();
        }
        #endregion

        #region *Фоновый сервис

        /// <summary>
        /// Запуск задачи
        /// </summary>
        private void backgroundWorker_DoLoadingJobList(object sender, DoWorkEventArgs e)
        {
            this.ShowWaiting = true;

            //Загрузить список судов
            var vessels = Shared.ShipManager.GetShipList(false, true).ToList();

            // Cancellation is checked only after GetShipList returns, so a cancel does not stop
            // the fetch; it only throws away its result.
            if (_backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            else
            {
                // A List<Ship>, which the completed handler casts back when building the checked
                // list.
                e.Result = vessels;
            }
        }
        /// <summary>
        /// Задача выполнена 
        /// </summary>
        private void backgroundWorker_LoadingJobListCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The restart flag is tested even when e.Cancelled is false: a cancel requested after
            // the check in DoWork lets the worker finish normally, yet its result is still
            // discarded and the list is reloaded.
            if (e.Cancelled || this._backgroundWorkerRunAgainAfterCanceled)
            {//удачное отключение задачи -> перезапустить фоновую задачу заново (если нужно)
                if (this._backgroundWorkerRunAgainAfterCanceled)
                {
                    this._backgroundWorkerRunAgainAfterCanceled = false;
                    // The worker is no longer busy here, so reloadList starts it directly and the
                    // waiting indicator stays shown for the new run.
                    reloadList();
                }
                else //отключение после закрытия окна -> не переписывать ViewModel
                    this.ShowWaiting = false;
            }
            else
            {//удачное завершение задачи
                // When DoWork threw, e.Error is set and reading e.Result would throw, so the old
                // list is kept and only the indicator is hidden.
                if (e.Error == null)
                {
                    var vesselList = new ListCheckedItemViewModel<Ship>((List<Ship>)e.Result, false);
                    this.VesselList = new ListCollectionView(vesselList);

                    if (VesselList != null)
                        this.SelectedInfoVM = new SelectedInfoViewModel<Ship>(VesselList.SourceCollection as ListCheckedItemViewModel<Ship>);
                }
                this.ShowWaiting = false;
                // The remembered selection applies to one load only and is cleared after every
                // completed, uncancelled run.
                this._selectVessel = null;

            }

        }

        /// <summary>
        /// При возможности отключает работающую задачу (cancel)
        /// </summary>
        /// <param name="needRunAgain"></param>
        /// <returns></returns>
        private bool backgroundWorker_CancelIfRunning(bool needRunAgain)
        {
            // Returns true only when a run was in progress, which tells reloadList not to start
            // another one.
            if (this._backgroundWorker.IsBusy)
            {//сейчас выполняется поток
                // With needRunAgain false, as in CancelWorking, no restart follows and the
                // completed handler only hides the indicator.
                this._backgroundWorkerRunAgainAfterCanceled = needRunAgain;
                this._backgroundWorker.CancelAsync(); //отключить фоновый сервис
                return true;
            }                                         
            else
                return false;
        }

        public void CancelWorking()
        {
            backgroundWorker_CancelIfRunning(needRunAgain: false);
        }

        public List<Ship> GetChecked()
        {
            // Null means the list has not loaded yet, which differs from an empty list meaning
            // nothing is checked.
            if (VesselList == null)
                return null;

            var checkedList = new List<Ship>();

            // Iterates the view, so the result follows the view's current order, and any entry
            // that is not a CheckedItemViewModel<Ship> is skipped; for example, five ships with
            // two checked give a list of two.
            foreach (var item in this.VesselList)
            {
                if (!(item is CheckedItemViewModel<Ship>))
                    continue;
                var checkedItem = item as CheckedItemViewModel<Ship>;
                if (checkedItem.IsChecked)
                    checkedList.Add(checkedItem.ItemObject);

            }

            return checkedList;
        }

        #endregion
        #endregion
    }
}
