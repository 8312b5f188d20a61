using DMSModule.Services;
using DMSModule.UI.SMS;
using DMSModule.ViewModels.DMS;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using UI;
using UIMessager.Services.Message;
using ViewModelBaseSolutions.Items;

namespace DMSModule.ViewModels.SMS.SmsDocument
{
    /// <summary>
    /// Loads ships on a BackgroundWorker into a checklist, prechecks those in
    /// ShipListNotVisibleOld, and filters the view by ship group and type.
    /// </summary>
    class SelectVesselViewModel : NotificationObject
    {
        #region public        

        /// <summary>
        /// список судов
        /// </summary>
        private System.Windows.Data.ListCollectionView _VesselList;
        public System.Windows.Data.ListCollectionView VesselList
        {
            get { return _VesselList; }
            set
            {
                _VesselList = value;
                this.RaisePropertyChanged(() => this.VesselList);
            }
        }

        /// <summary>
        /// текущее судно из выбранного в списке
        /// </summary>
        private DBServices.UsualEntity.Ship SelectedVessel
        {
            get
            {
                // Null when no list is loaded or no row is current.
                return VesselList == null || VesselList.CurrentItem == null ? null : (VesselList.CurrentItem as ViewModelBaseSolutions.Items.CheckedItemWithCommandsViewModel<DBServices.UsualEntity.Ship>).ItemObject;
            }
        }

        /// <summary>
        /// Показывать или нет процесс загрузки
        /// </summary>
        private bool _ShowWaiting;
        public bool ShowWaiting
        {
            get { return _ShowWaiting; }
            set
            {
                _ShowWaiting = value;
                this.RaisePropertyChanged(() => this.ShowWaiting);
            }
        }

        /// <summary>
        /// Set when a running load is cancelled so that a new load starts once the cancelled one
        /// completes.
        /// </summary>
        private bool _backgroundWorkerRunAgainAfterCanceled;

        #endregion public

        #region Панельки

        /// <summary>
        /// вью модель панельки "Выбранные суда"
        /// </summary>
        private Shared.ViewModels.Panels.SelectedInfoViewModel<DBServices.UsualEntity.Ship> _SelectedInfoVM;
        public Shared.ViewModels.Panels.SelectedInfoViewModel<DBServices.UsualEntity.Ship> SelectedInfoVM
        {
            get { return _SelectedInfoVM; }
            set
            {
                _SelectedInfoVM = value;
                this.RaisePropertyChanged(() => this.SelectedInfoVM);
            }
        }

        #endregion

        #region events

        /// <summary>
        /// текущая группа
        /// </summary>
        private UI_Item<Shared.UI.Vessel.UI_ShipGroup> _CurrentShipGroup
        {
            get;
            set;
        }

        /// <summary>
        /// текущий тип
        /// </summary>        
        private UI_Item<Shared.UI.Vessel.UI_ShipType> _CurrentShipType
        {
            get;
            set;
        }

        /// <summary>
        /// судно, выбранное перед перезагрузкой списка
        /// </summary>
        private DBServices.UsualEntity.Ship _selectVessel;

        /// <summary>
        /// суда не видимые в старом списке
        /// </summary>
        public List<DBServices.UsualEntity.Ship> ShipListNotVisibleOld
        {
            get;
            set;
        }

        #endregion events

        #region backgroundWorker

        /// <summary>
        /// Это BackgroundWorker для выполения долгой задачи
        /// </summary>
        private System.ComponentModel.BackgroundWorker _backgroundWorker = null;

        #endregion backgroundWorker

        #region construct

        /// <summary>
        /// конструктор
        /// </summary>
        internal SelectVesselViewModel(List<DBServices.UsualEntity.Ship> shipListNotVisibleOld)
        {
            // May be null; then no ship is prechecked.
            ShipListNotVisibleOld = shipListNotVisibleOld;
            InitializeVM();
        }

        /// <summary>
        /// инициализация VM
        /// </summary>
        private void InitializeVM()
        {
            this._backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this._backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoLoadingJobList);
            this._backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_LoadingJobListCompleted);
            // Required for CancelAsync; without it, BackgroundWorker throws on cancel.
            this._backgroundWorker.WorkerSupportsCancellation = true;
        }

        #endregion construct       

        #region LoadingJobList

        /// <summary>
        /// Загружает судна, на основе них формирует список для формы выбора
        /// </summary>
        public void LoadVesselList()
        {
            this.reloadList();
        }

        /// <summary>
        /// Выполняет загрузку отображаемого списка
        /// </summary> 
        private void reloadList(DBServices.UsualEntity.Ship selectVessel = null)
        {
            // Keeps the current selection across a reload unless a ship is passed explicitly.
            this._selectVessel = (this.VesselList != null && selectVessel == null) ? this.SelectedVessel : selectVessel;

            // A busy BackgroundWorker cannot be started again, so a running load is cancelled and
            // the completion handler restarts it.
            if (!this.backgroundWorker_CancelIfRunning(true))
                this._backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Выполняет запрос суден
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker_DoLoadingJobList(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            ShowWaiting = true;
            List<DBServices.UsualEntity.Ship> shipList = Shared.ShipManager.GetShipList().ToList();

            // Cancellation is checked only after the fetch, so a cancelled load still waits for
            // the query but discards its result.
            if (this._backgroundWorker.CancellationPending)
                e.Cancel = true;
            else
            {
                ListCheckedItemViewModel<DBServices.UsualEntity.Ship> vesselListVM = new ListCheckedItemViewModel<DBServices.UsualEntity.Ship>(shipList);

                //выделяем чеком

                if (ShipListNotVisibleOld != null)
                {
                    foreach (CheckedItemViewModel<DBServices.UsualEntity.Ship> vessel in vesselListVM)
                    {
                        // Ships are matched by Id because the fetch returns new objects.
                        if (ShipListNotVisibleOld.Exists(x => x.Id == vessel.ItemObject.Id))
                        {
                            vessel.IsChecked = true;
                        }
                    }
                }

                // The view is created on the UI thread in the completion handler.
                e.Result = vesselListVM;
            }
        }

        /// <summary>
        /// Выполняет обработку после выполения запроса списка судов
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backgroundWorker_LoadingJobListCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled || this._backgroundWorkerRunAgainAfterCanceled)
            {
                // Restarts once; the flag is cleared first so the restart itself does not repeat.
                if (this._backgroundWorkerRunAgainAfterCanceled)
                {
                    this._backgroundWorkerRunAgainAfterCanceled = false;
                    this.reloadList();
                }
                else
                    ShowWaiting = false;
            }
            else if (e.Error != null)
            {
                ShowWaiting = false;
                this._selectVessel = null;
                new UserMsg().Show(MsgError.BaseType.ErrorLoading, e.Error, true);
            }
            else
            {
                // The new view gets the current group and type filter at once.
                VesselList = new ListCollectionView(e.Result as ListCheckedItemViewModel<DBServices.UsualEntity.Ship>);
                VesselList.Filter = isInFilter;

                if (this.VesselList != null)
                    this.SelectedInfoVM = new Shared.ViewModels.Panels.SelectedInfoViewModel<DBServices.UsualEntity.Ship>(this.VesselList.SourceCollection as ListCheckedItemViewModel<DBServices.UsualEntity.Ship>);

                ShowWaiting = false;
                this._selectVessel = null;
            }
        }
        #endregion   LoadingJobList

        #region private

        /// <summary>
        /// Отменяет выполняющийся запрос
        /// </summary>
        /// <param name="needRunAgain">Нужно ли выполнить запрос после отмены текущего</param>
        /// <returns>Был ли запущен вообще</returns>
        private bool backgroundWorker_CancelIfRunning(bool needRunAgain)
        {
            if (this._backgroundWorker.IsBusy)
            {
                // CancelWorking passes false, which overrides a rerun requested earlier.
                this._backgroundWorkerRunAgainAfterCanceled = needRunAgain;
                this._backgroundWorker.CancelAsync();
                return true;
            }
            else return false;
        }


        #endregion  common

        #region public

        /// <summary>
        /// Отменяет загрузку списка
        /// </summary>
        public void CancelWorking()
        {
            backgroundWorker_CancelIfRunning(false);
        }

        /// <summary>
        /// Возвращает список выбранных судов
        /// </summary>
        public List<DBServices.UsualEntity.Ship> GetChecked()
        {
            // Null means nothing has loaded yet, unlike an empty list, which means no ship is
            // checked.
            if (VesselList == null)
                return null;

            List<DBServices.UsualEntity.Ship> selectedVesselList = new List<DBServices.UsualEntity.Ship>();
            // Enumerating the view yields only rows passing the filter, so checked ships hidden by
            // group or type are not returned.
            foreach (var item in VesselList)
            {
                if (!(item is CheckedItemViewModel<DBServices.UsualEntity.Ship>))
                    continue;

                CheckedItemViewModel<DBServices.UsualEntity.Ship> vessel = item as CheckedItemViewModel<DBServices.UsualEntity.Ship>;
                if (vessel.IsChecked)
                    selectedVesselList.Add(vessel.ItemObject);
            }

            return selectedVesselList;
        }

        /// <summary>
        /// Смена выбранной группы
        /// </summary>
        public void OnCurrentShipGroupChanged(UI_Item<Shared.UI.Vessel.UI_ShipGroup> shipGroup)
        {
            // The choice is stored even before the list loads and takes effect when the list
            // loads.
            _CurrentShipGroup = shipGroup;
            if (VesselList == null)
                return;

            VesselList.Filter = isInFilter;
        }

        /// <summary>
        /// Смена выбранного типа
        /// </summary>
        public void OnCurrentShipTypeChanged(UI_Item<Shared.UI.Vessel.UI_ShipType> shipType)
        {
            _CurrentShipType = shipType;
            if (VesselList == null)
                return;

            VesselList.Filter = isInFilter;
        }

        /// <summary>
        /// Фильтрация.
        /// </summary>
        /// <returns></returns>
        private bool isInFilter(object obj)
        {
            if (!(obj is CheckedItemViewModel<DBServices.UsualEntity.Ship>))
                return false;

            CheckedItemViewModel<DBServices.UsualEntity.Ship> ship = obj as CheckedItemViewModel<DBServices.UsualEntity.Ship>;
            if (ship == null)
                return false;

            // Only an item of Type Class restricts by group; any other item leaves group unfiltered.
            // The same rule applies to type below.
            if (_CurrentShipGroup != null && _CurrentShipGroup.Type == UI_TypeItem.Class && ship.ItemObject.IdShipGroup != _CurrentShipGroup.ItemObject.Id)
            {
                return false;
            }

            if (_CurrentShipType != null && _CurrentShipType.Type == UI_TypeItem.Class && ship.ItemObject.IdShipType != _CurrentShipType.ItemObject.Id)
            {
                return false;
            }

            return true;
        }

        #endregion  public
    }
}
