/*
 * Loads the current ship's voyages for a date period into a ListCollectionView, filters them by an
 * MRV-period flag and by search fields, and runs add, edit, delete, report and watched-flag
 * commands on the selected voyage. A change of period or ship calls Reload, which rebuilds the
 * view and reapplies the filter. The voyage form reports a saved voyage back through
 * ReloadWhenAddOrEdit, which keeps that voyage visible. When the window closes, the filter period
 * is either saved to or cleared from user settings. VoyageSearchConditionViewModel holds the
 * search fields, and a copy of the last applied search lets Search skip a repeated, unchanged
 * query.
 */
using BaseLib;
using BaseLib.AdditionalTypes;
using ImportExport;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using MRVModule.Settings;
using ModuleSettings = MRVModule.Settings.ModuleSettings;
using MRVModule.UI.VoyageManagement;
using MRVModule.ViewModels.Services;
using MRVModule.Views.VoyageManagement;
using MVVMHelper.WindowExtension;
using Shared;
using Shared.Vessels;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using UIMessager.Services.Message;
using Message = UIMessager.Services.Message;

namespace MRVModule.ViewModels.VoyageManagement
{
    /// <summary>
    /// Вьюмодель для формы управления рейсами
    /// </summary>
    class VoyageManagementFormViewModel : NotificationObject
    {
        #region Commands
        /// <summary>
        /// Добавить команду
        /// </summary>
        public DelegateCommand AddNewCommand { get; private set; }

        /// <summary>
        /// Редактировать
        /// </summary>
        public DelegateCommand EditCommand { get; private set; }

        /// <summary>
        /// Удаление
        /// </summary>
        public DelegateCommand DeleteCommand { get; private set; }

        /// <summary>
        /// Обновить список рейсов по условиям поиска
        /// </summary>
        public DelegateCommand SearchCommand { get; private set; }

        /// <summary>
        /// Показать информацию об изменени
        /// </summary>
        public DelegateCommand ShowChangeInfoPopupCommand { get; private set; }

        /// <summary>
        /// Подготовить и показать отчет CO2 по рейсу
        /// </summary>
        public DelegateCommand VoyageRepotrShowCommand { get; private set; }

        /// <summary>
        /// Снять отметку о просмотре
        /// </summary>
        public DelegateCommand SetNotWatchedCommand { get; private set; }
        #endregion

        #region Properties
        /// <summary>
        /// Each reload replaces this view with a new one instead of changing it in place, so the
        /// setter's notification is what rebinds the grid.
        /// </summary>
        private ListCollectionView _VoyageList;
        /// <summary>
        /// Список рейсов
        /// </summary>
        public ListCollectionView VoyageList
        {
            get { return _VoyageList; }
            private set
            {
                _VoyageList = value;
                RaisePropertyChanged(() => VoyageList);
            }
        }

        /// <summary>
        /// Текущий рейс
        /// </summary>
        private UI_Voyage CurrentVoyage
        {
            // Null when there is no list or no current item. The CanExecute checks of the
            // selection-bound commands depend on this.
            get { return VoyageList != null ? VoyageList.CurrentItem as UI_Voyage : null; }
        }

        /// <summary>
        /// This class only ever sets the flag to true: after the current item changes and after
        /// every filter pass.
        /// </summary>
        private bool _NeedScrolling;
        /// <summary>
        /// Нужно ли скроллировать грид
        /// </summary>
        public bool NeedScrolling
        {
            get { return _NeedScrolling; }
            set
            {
                _NeedScrolling = value;
                RaisePropertyChanged(() => NeedScrolling);
            }
        }

        /// <summary>
        /// Set to true only by OnShowChangeInfoPopup, and only once the change info has loaded.
        /// This class never sets it back to false.
        /// </summary>
        private bool _ShowChangeInfoPopup;
        /// <summary>
        /// Нужно ли показать информацию об изменении
        /// </summary>
        public bool ShowChangeInfoPopup
        {
            get { return _ShowChangeInfoPopup; }
            set
            {
                _ShowChangeInfoPopup = value;
                RaisePropertyChanged(() => ShowChangeInfoPopup);
            }
        }

        /// <summary>
        /// Starts from the saved PeriodWasSaved setting. On closing it decides whether the period
        /// is stored or the stored period is cleared.
        /// </summary>
        private bool _NeedToSaveFilterSettings;
        public bool NeedToSaveFilterSettings
        {
            get { return _NeedToSaveFilterSettings; }
            set
            {
                _NeedToSaveFilterSettings = value;
                RaisePropertyChanged(() => NeedToSaveFilterSettings);
            }
        }

        /// <summary>
        /// Укзываем обработчик для события закрытия окна, чтобы сохранить настройки вьюмодели.
        /// </summary>
        public ClosingWindowEventHandler OnClosingWindow { get; private set; }

        private VesselChoiceViewModel _VesselChoiceVM;
        public VesselChoiceViewModel VesselChoiceVM
        {
            get { return _VesselChoiceVM; }
            private set
            {
                _VesselChoiceVM = value;
                RaisePropertyChanged(() => VesselChoiceVM);
            }
        }

        private Period _CurrentPeriod;
        public Period CurrentPeriod
        {
            get { return _CurrentPeriod; }
            set
            {
                _CurrentPeriod = value;
                RaisePropertyChanged(() => CurrentPeriod);
            }
        }

        private bool _IsOnlyMRVPeriodVoyages;
        /// <summary>
        /// Setting this through a binding refilters at once. FilterVoyageListByMRVPeriods writes
        /// the field directly and raises no notification.
        /// </summary>
        public bool IsOnlyMRVPeriodVoyages
        {
            get { return _IsOnlyMRVPeriodVoyages; }
            set
            {
                _IsOnlyMRVPeriodVoyages = value;
                FilterVoyageListOnSearchCondition();
                RaisePropertyChanged(() => IsOnlyMRVPeriodVoyages);
            }
        }

        private VoyageSearchConditionViewModel _CurrentSearchConditionVM;
        public VoyageSearchConditionViewModel CurrentSearchConditionVM
        {
            get { return _CurrentSearchConditionVM; }
            set
            {
                _CurrentSearchConditionVM = value;
                RaisePropertyChanged(() => CurrentSearchConditionVM);
            }
        }
        /// <summary>
        /// Copy of the search that was last applied. Null means no search has been applied yet, or
        /// the search was cleared, so the next Search always filters.
        /// </summary>
        private VoyageSearchConditionViewModel ActualSearchConditionVM { get; set; }

        public bool IsCompanyModule
        {
            get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company; }
        }

        public bool IsVisibilityEditVoyage
        {
            get { return true; }
        }
        public bool IsVisibilityVesselChoicePanel
        {
            get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company; }
        }
        #endregion

        /// <summary>
        /// Конструктор
        /// </summary>
        public VoyageManagementFormViewModel()
        {
            //Команды формы
            AddNewCommand = new DelegateCommand(OnAddNew);
            // The commands are created before the list is loaded because VoyageList_CurrentChanged
            // calls RaiseCanExecuteChanged on them.
            EditCommand = new DelegateCommand(OnEdit, () => CurrentVoyage != null);
            DeleteCommand = new DelegateCommand(OnDelete, () => CurrentVoyage != null);
            SearchCommand = new DelegateCommand(OnSearch);
            VoyageRepotrShowCommand = new DelegateCommand(OnVoyageRepotrShow, () => CurrentVoyage != null);
            ShowChangeInfoPopupCommand = new DelegateCommand(OnShowChangeInfoPopup);
            // Enabled only when the voyage has no pending changes. OnSetNotWatched sets HasChanges
            // to true, which disables the command again.
            SetNotWatchedCommand = new DelegateCommand(OnSetNotWatched, () => CurrentVoyage != null && !CurrentVoyage.HasChanges);

            // The period has to exist before VoyageList_Initialize, because the voyages are
            // fetched with CurrentPeriod.
            InitializeViewModel();
            VoyageList_Initialize();
            if (IsVisibilityVesselChoicePanel)
                VesselChoiceVM_Initialize();
            // The first list gets no filter. A filter is first applied by Reload, Search or the
            // MRV flag, and until then every voyage is shown.
            CurrentSearchConditionVM = new VoyageSearchConditionViewModel();

            //Методы для окна
            OnClosingWindow += Do_OnClosingWindow;
        }

        #region Methods
        /// <summary>
        /// When no voyage is passed, the selection from the old view is read before the view is
        /// replaced. MoveCurrentTo then tries to select it in the new view.
        /// </summary>
        private void VoyageList_Initialize(UI_Voyage voyage = null)
        {
            UI_Voyage voyageCurrent = voyage == null ? CurrentVoyage : voyage;
            List<UI_Voyage> voyageList = Services.VoyageService.GetAllByPeriod(Shared.Module.CurrentShip, CurrentPeriod);
            // If the service returns null, VoyageList stays null, and every selection-bound
            // command reports that it cannot execute.
            VoyageList = voyageList != null ? new ListCollectionView(voyageList) : null;
            if (VoyageList == null)
            {
                // Called directly so the commands refresh even though there is no view to raise
                // CurrentChanged.
                VoyageList_CurrentChanged(VoyageList, null);
                return;
            }
            if (voyageCurrent != null)
                VoyageList.MoveCurrentTo(voyageCurrent);

            // The selection was moved before the handler was attached, so the handler is called
            // once by hand.
            VoyageList_CurrentChanged(VoyageList, null);
            VoyageList.CurrentChanged += VoyageList_CurrentChanged;
        }

        private void InitializeViewModel()
        {
            Period_Initialize();
        }

        /// <summary>
        /// Both dates of the saved filter period must have values, because .Value on an empty date
        /// throws.
        /// </summary>
        private void Period_Initialize()
        {
            CurrentPeriod = new Period();
            CurrentPeriod.SetPeriod(ModuleSettings.UserSettings.VoyageFilterPeriod.DateFrom.Value, ModuleSettings.UserSettings.VoyageFilterPeriod.DateTo.Value);
            NeedToSaveFilterSettings = ModuleSettings.UserSettings.PeriodWasSaved;

            // Subscribing after SetPeriod means the initial dates never reach
            // Period_PeriodChanged.
            CurrentPeriod.PeriodChanged += Period_PeriodChanged;
        }

        private void VesselChoiceVM_Initialize()
        {
            // The handler is attached before Load, so a ship change raised while loading also
            // reaches OnCurrentShipChanged.
            VesselChoiceVM = new VesselChoiceViewModel(true, false);
            VesselChoiceVM.CurrentShip_Change += OnCurrentShipChanged;
            VesselChoiceVM.Load();
        }

        /// <summary>
        /// Only the four commands whose CanExecute reads CurrentVoyage need a refresh here. Add and
        /// Search do not depend on the selection.
        /// </summary>
        private void VoyageList_CurrentChanged(object sender, EventArgs e)
        {
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            SetNotWatchedCommand.RaiseCanExecuteChanged();
            VoyageRepotrShowCommand.RaiseCanExecuteChanged();
            NeedScrolling = true;
        }

        /// <summary>
        /// Перезагрузка формы
        /// </summary>
        private void Reload(UI_Voyage voyage = null)
        {
            VoyageList_Initialize(voyage);
            // A new view has no Filter, so the filter has to be set again after every rebuild.
            filter();
        }

        /// <summary>
        /// Callback from the voyage form after a save. The voyage must not be null, because its
        /// dates are read below.
        /// </summary>
        private void ReloadWhenAddOrEdit(UI_Voyage voyage)
        {
            VoyageList_Initialize(voyage);

            // If the current search would hide the saved voyage, the search fields are cleared. A
            // voyage hidden only by the MRV-only flag stays hidden.
            if (!isInFilter(voyage))
            {
                _CurrentSearchConditionVM.Clear();
                // Dropping the copy makes the next Search filter again, even if the user enters
                // the same values.
                ActualSearchConditionVM = null;
            }
            filter();

            // Widens the period so it reaches the voyage. For a period from day 10 to day 20, a
            // voyage starting on day 25 moves DateTo to day 25.
            if (CurrentPeriod.DateTo.HasValue && voyage.DateTimeStart > CurrentPeriod.DateTo)
            {
                CurrentPeriod.DateTo = voyage.DateTimeStart;
            }
            // For the same period, a voyage ending on day 5 moves DateFrom to day 5. A voyage with
            // no end date leaves DateFrom as it is.
            if (CurrentPeriod.DateFrom.HasValue && voyage.DateTimeEnd.HasValue && voyage.DateTimeEnd.Value < CurrentPeriod.DateFrom)
            {
                CurrentPeriod.DateFrom = voyage.DateTimeEnd;
            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// The new dates are ignored here. Reload reads CurrentPeriod again and keeps the current
        /// selection.
        /// </summary>
        private void Period_PeriodChanged(DateTime? startDate, DateTime? endDate)
        {
            Reload();
        }

        #region Window event handlers
        /// <summary>
        /// Saves or clears the filter period and then returns true in every case.
        /// </summary>
        public bool Do_OnClosingWindow()
        {
            //Сохраняем настройки для формы "Управление рейсами"
            saveToSettings_VoyagemanagementForm_VoyageFilterPeriodProperty(NeedToSaveFilterSettings);
            return true;
        }
        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// The comparison uses the copy taken at the last search. The new copy is made with a null
        /// handler, so the copy raises no condition-changed events.
        /// </summary>
        private void Search()
        {
            if (ActualSearchConditionVM != null && CurrentSearchConditionVM.Equals(ActualSearchConditionVM))
                return;
            FilterVoyageListOnSearchCondition();
            ActualSearchConditionVM = new VoyageSearchConditionViewModel(CurrentSearchConditionVM, null);
        }

        /// <summary>
        /// Changes the MRV flag without any property notification, so controls bound to
        /// IsOnlyMRVPeriodVoyages do not update.
        /// </summary>
        public void FilterVoyageListByMRVPeriods(bool isOnlyMRVPeriodVoyages)
        {
            _IsOnlyMRVPeriodVoyages = isOnlyMRVPeriodVoyages;
            filter();
        }

        public void FilterVoyageListOnSearchCondition()
        {
            filter();
        }

        /// <summary>
        /// Фильтрация рейсов
        /// </summary>
        private void filter()
        {
            if (VoyageList == null)
                return;
            // Setting Filter on a ListCollectionView refreshes the view, so setting the same
            // predicate again still reapplies it.
            VoyageList.Filter = isInFilter;
            NeedScrolling = true;
        }

        /// <summary>
        /// Reads the live search fields rather than the copy from the last search. Text that has
        /// been typed therefore takes effect on any reload, even before Search is run.
        /// </summary>
        private bool isInFilter(object obj)
        {
            UI_Voyage voyage = obj as UI_Voyage;
            if (voyage == null)
                return false;
            if (_IsOnlyMRVPeriodVoyages && !voyage.HasMRVPeriod)
                return false;
            if (_CurrentSearchConditionVM != null && _CurrentSearchConditionVM.IsNotEmpty)
            {
                // The number is matched as text inside the voyage number. A search for 12 matches
                // voyages 12, 112 and 120.
                if (_CurrentSearchConditionVM.VoyageNumber.HasValue &&
                    voyage.Number.ToString().IndexOf(_CurrentSearchConditionVM.VoyageNumber.Value.ToString(), StringComparison.OrdinalIgnoreCase) < 0)
                    return false;
                // Ports are matched as case-insensitive substrings. A voyage with a blank port is
                // hidden whenever that port field is filled in.
                if (!string.IsNullOrWhiteSpace(_CurrentSearchConditionVM.PortStart) &&
                    (string.IsNullOrWhiteSpace(voyage.PortStartForViewing) || voyage.PortStartForViewing.IndexOf(_CurrentSearchConditionVM.PortStart, StringComparison.OrdinalIgnoreCase) < 0))
                    return false;
                if (!string.IsNullOrWhiteSpace(_CurrentSearchConditionVM.PortEnd) &&
                    (string.IsNullOrWhiteSpace(voyage.PortEndForViewing) || voyage.PortEndForViewing.IndexOf(_CurrentSearchConditionVM.PortEnd, StringComparison.OrdinalIgnoreCase) < 0))
                    return false;
            }

            return true;
        }
        #endregion

        #region Reaactions on DelegateCommand events
        /// <summary>
        /// Изменился выбранный пользователем флот.
        /// </summary>
        public void OnCurrentShipChanged()
        {
            Reload();
        }

        private void OnSearch()
        {
            Search();
        }

        /// <summary>
        /// Сформировать и вывести отчет по эмиссии СО2 до рейсу
        /// </summary>
        private void OnVoyageRepotrShow()
        {
            // Voyages without an MRV period get an information message and no report.
            if (!CurrentVoyage.HasMRVPeriod)
            {
                Message.MsgInformation.Show(Properties.ResourcesMsg.mInfoVoyageHasNotMRVPeriod);
                return;
            }
            ViewCreator.ReportVoyageEmissionCO2Form_Show(CurrentVoyage);
        }
        /// <summary>
        /// Добавить
        /// </summary>
        private void OnAddNew()
        {
            // The form calls ReloadWhenAddOrEdit with the saved voyage, so the list is rebuilt
            // around it.
            ViewCreator.VoyageForm_ShowForAdd(ReloadWhenAddOrEdit);
        }

        /// <summary>
        /// Редактировать
        /// </summary>
        private void OnEdit()
        {
            // Opening a voyage for editing first marks it as watched.
            SetWatchedValue(false);
            ViewCreator.VoyageForm_ShowForEdit(CurrentVoyage, ReloadWhenAddOrEdit);
        }

        private void OnSetNotWatched()
        {
            SetWatchedValue(true);
        }

        /// <summary>
        /// Удаление выбранного рейса
        /// </summary>
        private void OnDelete()
        {
            // Every result other than No carries on to the delete.
            if (Message.MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelVoyage) == MessageBoxResult.No)
                return;
            // The list is reloaded only on success, and the filter is reapplied.
            if (new VoyageService().DeleteAndCreateRemoveCommandForCompany(CurrentVoyage))
                Reload();
        }

        private void OnShowChangeInfoPopup()
        {
            // The popup opens only if loading the change info succeeds.
            if (CurrentVoyage != null && new VoyageService().LoadChangeInfo(CurrentVoyage))
                ShowChangeInfoPopup = true;
        }
        #endregion

        /// <summary>
        /// When saving is on, settings are written only if a date differs. When it is off, the
        /// stored period is set to null and settings are saved every time.
        /// </summary>
        private void saveToSettings_VoyagemanagementForm_VoyageFilterPeriodProperty(bool needSave)
        {
            if (needSave)
            {
                if (CurrentPeriod.DateFrom != ModuleSettings.UserSettings.VoyageFilterPeriod.DateFrom ||
                    CurrentPeriod.DateTo != ModuleSettings.UserSettings.VoyageFilterPeriod.DateTo)
                {
                    ModuleSettings.UserSettings.VoyageFilterPeriod = CurrentPeriod;
                    ModuleSettings.UserSettings.CommonAppSettingsSave();
                }
            }
            else
            {
                ModuleSettings.UserSettings.VoyageFilterPeriod = null;
                ModuleSettings.UserSettings.CommonAppSettingsSave();
            }
        }

        /// <summary>
        /// True marks the voyage as not watched. False marks it as watched, and the service is
        /// called only if the voyage still has changes. The local flag changes only when the
        /// service reports success. The command state is refreshed in either case.
        /// </summary>
        private void SetWatchedValue(bool value)
        {
            if (value || CurrentVoyage.HasChanges)
                if (new VoyageService().SetWatchedValue(CurrentVoyage, value))
                {
                    CurrentVoyage.HasChanges = value;  //Объект не обновляем повторным АПДЕЙТОМ из БД
                }
            SetNotWatchedCommand.RaiseCanExecuteChanged();
        }
    }

    /// <summary>
    /// Search fields for the voyage list. Each setter raises PropertiesConditionChanged before the
    /// usual property notification.
    /// </summary>
    class VoyageSearchConditionViewModel : NotificationObject
    {
        private int? _VoyageNumber;
        public int? VoyageNumber
        {
            get { return _VoyageNumber; }
            set
            {
                if (value.HasValue)
                    _VoyageNumber = value;
                else
                    _VoyageNumber = null;
                OnPropertyChanged();
                RaisePropertyChanged(() => VoyageNumber);
            }
        }

        private string _PortStart;
        public string PortStart
        {
            get { return _PortStart; }
            set
            {
                // An empty string is stored as null. A whitespace-only value is stored as typed,
                // but IsNotEmpty and the filter treat it as empty.
                if (value != string.Empty)
                    _PortStart = value;
                else
                    _PortStart = null;
                OnPropertyChanged();
                RaisePropertyChanged(() => PortStart);
            }
        }

        private string _PortEnd;
        public string PortEnd
        {
            get { return _PortEnd; }
            set
            {
                if (value != string.Empty)
                    _PortEnd = value;
                else
                    _PortEnd = null;
                OnPropertyChanged();
                RaisePropertyChanged(() => PortEnd);
            }
        }

        /// <summary>
        /// True when at least one field would narrow the filter. Whitespace-only ports do not
        /// count.
        /// </summary>
        public bool IsNotEmpty { get { return VoyageNumber.HasValue || !string.IsNullOrWhiteSpace(PortStart) || !string.IsNullOrWhiteSpace(PortEnd); } }

        public VoyageSearchConditionViewModel() { }

        /// <summary>
        /// copyFrom must not be null. The handler passed in replaces any handler, and the form
        /// passes null for its copies.
        /// </summary>
        public VoyageSearchConditionViewModel(VoyageSearchConditionViewModel copyFrom, OnPropertiesConditionChanged propertiesConditionChanged)
        {
            VoyageNumber = copyFrom.VoyageNumber;
            PortStart = copyFrom.PortStart;
            PortEnd = copyFrom.PortEnd;
            PropertiesConditionChanged = propertiesConditionChanged;
        }

        /// <summary>
        /// Overload, not an override of object.Equals, and condition must not be null. Numbers
        /// match if both are null or both are equal. Ports match ignoring case, so "Port" equals
        /// "PORT", and null matches only null.
        /// </summary>
        public bool Equals(VoyageSearchConditionViewModel condition)
        {
            if ((VoyageNumber.HasValue || condition.VoyageNumber.HasValue) && !VoyageNumber.Equals(condition.VoyageNumber))
                return false;
            if (((PortStart != null && !PortStart.Equals(condition.PortStart, StringComparison.OrdinalIgnoreCase)) || (PortStart == null && condition.PortStart != null)))
                return false;
            if (((PortEnd != null && !PortEnd.Equals(condition.PortEnd, StringComparison.OrdinalIgnoreCase)) || (PortEnd == null && condition.PortEnd != null)))
                return false;
            return true;
        }

        /// <summary>
        /// Each setter call raises its own change events, so clearing fires up to three
        /// condition-changed notifications.
        /// </summary>
        public void Clear()
        {
            VoyageNumber = null;
            PortEnd = null;
            PortStart = null;
        }

        public delegate void OnPropertiesConditionChanged();
        /// <summary>
        /// Not raised unless a handler was passed to the copy constructor. The default constructor
        /// leaves it unset.
        /// </summary>
        public event OnPropertiesConditionChanged PropertiesConditionChanged;

        protected void OnPropertyChanged()
        {
            if (PropertiesConditionChanged != null)
                PropertiesConditionChanged();
        }
    }
}
