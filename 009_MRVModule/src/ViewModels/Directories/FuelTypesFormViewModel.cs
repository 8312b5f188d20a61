/*
 * Drives the fuel type directory screen. It loads the fuel types through FuelTypeService into a
 * ListCollectionView and passes each change of the current item to FuelTypeModifyViewModel. It
 * also exposes add, edit, delete and change-info commands. The modify view model gets
 * FuelTypeList_Initialize as its callback, and because the service field is used by every list
 * load, InitializeViewModel must run before the first one.
 */
using System;
using System.Windows;
using System.Windows.Data;

using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;

using DBServices.MRV;
using MRVModule.UI.Directories;
using MRVModule.ViewModels.Services;


using BaseLib;
using BaseLib.Services;

using System.Xml.Serialization;
using ViewModelBaseSolutions.ModifyVM;
using ViewModelBaseSolutions.UIEntityHelper;
using UIMessager.Services.Message;
using UIMessager.Properties;
using MRVModule.Properties;


namespace MRVModule.ViewModels.Directories
{
    internal class FuelTypesFormViewModel : NotificationObject
    {
        #region public members

        public DelegateCommand AddNewCommand {get; private set;}
        public DelegateCommand EditCommand {get; private set;}
        public DelegateCommand DeleteCommand {get; private set;}
        public DelegateCommand ShowChageInfoPopupCommand{get; set;}

        /// <summary>
        /// Модель для добавления/редактирования/просмотра записи
        /// </summary>
        public FuelTypeModifyViewModel FuelTypeModifyVM
        {
            get { return _FuelTypeModifyVM; }
            private set { _FuelTypeModifyVM = value; RaisePropertyChanged(() => FuelTypeModifyVM); }
        }

        /// <summary>
        /// Список типов включенных в шаблон
        /// </summary>
        public ListCollectionView FuelTypeList
        {
            get { return _FuelTypeList; }
            private set { _FuelTypeList = value; RaisePropertyChanged(() => FuelTypeList); }
        }

        #endregion

        #region private members

        FuelTypeModifyViewModel _FuelTypeModifyVM;

        ListCollectionView _FuelTypeList;               //список

        /// <summary>
        /// Within this class it is only ever set to true, in OnShowChangeInfoPopup.
        /// </summary>
        bool _ShowChangeInfoPopup;                      //показать смена полей с

        FuelTypeService _FuelTypeService;               //cервис для работы с типами         


        UI_FuelType CurrentFuelType
        {
            // Reads the view's current item, so it is null before the first load and whenever the
            // view has no current item.
            get { return FuelTypeList != null ? FuelTypeList.CurrentItem as UI_FuelType : null; }
        }
        #endregion

        #region Реализация Отображения всплывающего окна смены полей с
        public bool ShowChangeInfoPopup
        {
            get { return _ShowChangeInfoPopup; }
            set { _ShowChangeInfoPopup = value; RaisePropertyChanged(() => ShowChangeInfoPopup); }
        }
        #endregion

        public bool IsVisibilityEdit
        {
            // Edit controls are visible only when the application runs as the Company module.
            get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company; }
        }

        #region public mebers

        public FuelTypesFormViewModel()
        {
            #region Initialization

            AddNewCommand = new DelegateCommand(OnAddNew);
            // CanExecute reads CurrentFuelType, so button state refreshes only when
            // FuelTypeList_CurrentChanged raises CanExecuteChanged.
            EditCommand = new DelegateCommand(OnEdit, () => { return CurrentFuelType != null; });
            DeleteCommand = new DelegateCommand(OnDelete, () => { return CurrentFuelType != null; });

            ShowChageInfoPopupCommand = new DelegateCommand(OnShowChangeInfoPopup);

            // Created before the first list load because FuelTypeList_CurrentChanged forwards the
            // selection to it; FuelTypeList_Initialize is passed as the callback that reloads the
            // list after a save.
            FuelTypeModifyVM = new FuelTypeModifyViewModel(FuelTypeList_Initialize);

            // Must run before FuelTypeList_Initialize, which calls _FuelTypeService.GetAll.
            InitializeViewModel();

            FuelTypeList_Initialize();

            #endregion
        }
        /// <summary>
        /// Инициализация типов для текущего корабля
        /// </summary>
        /// <param name="fuelType">существующий тип, который необходимо выбрать в текущем списке</param>
        void FuelTypeList_Initialize(UI_FuelType fuelType = null)
        {
            // Captured before FuelTypeList is replaced, because CurrentFuelType reads from the
            // view being swapped out; an explicitly passed record takes priority over the old
            // selection.
            var oldSelectedUIObject = fuelType ?? CurrentFuelType;
            var localFuelTypeList = _FuelTypeService.GetAll(true);
            FuelTypeList = new ListCollectionView(localFuelTypeList);
            // Reselection succeeds only if the reloaded list holds an item equal to the old one;
            // with no previous selection the new view keeps its default current item.
            if (oldSelectedUIObject != null) FuelTypeList.MoveCurrentTo(oldSelectedUIObject);

            // Called once by hand so the commands and the modify panel reflect the new view's
            // initial selection, then subscribed for later changes.
            FuelTypeList_CurrentChanged(FuelTypeList, null);
            FuelTypeList.CurrentChanged += new EventHandler(FuelTypeList_CurrentChanged);
        }
        #endregion

        #region private methods

        /// <summary>
        /// Инициализация зависимостей, используемых в VM
        /// </summary>
        void InitializeViewModel()
        {
            _FuelTypeService = new FuelTypeService();
        }
        #region Реализация модели FuelTypeList (обработка события смены выбранного типа в типах топлива)
        /// <summary>
        /// Вызывается, когда из списка выбрали другой куда топлива
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FuelTypeList_CurrentChanged(object sender, EventArgs e)
        {
            // Re-evaluates edit and delete availability, then hands the selection, possibly null,
            // to the modify panel, which switches to view mode on it.
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            FuelTypeModifyVM.FuelType_CurrentChanged(CurrentFuelType);
        }

        #endregion
        #region Реализация Команд

        /// <summary>
        /// Добавление новой записи
        /// </summary>
        void OnAddNew()
        {
            FuelTypeModifyVM.Initialize_ActionAdd();
        }
        /// <summary>
        /// Редактирование
        /// </summary>
        void OnEdit()
        {
            // Editing works on the record the modify panel last received through
            // FuelType_CurrentChanged.
            FuelTypeModifyVM.Initialize_ActionEdit();
        }
        void OnDelete()
        {
            // The guard also covers a call made without a CanExecute check; answering No to the
            // confirmation leaves everything unchanged.
            if (CurrentFuelType == null) return;
            if (MsgConfirm.Show(ResourcesMsg.mConfirmDelFuelType) == MessageBoxResult.No)
                return;
            // The list reloads only when the service reports success, and the reload tries to
            // reselect the current record.
            if (_FuelTypeService.DeleteOrSetUnactive(CurrentFuelType))
            {
                FuelTypeList_Initialize();
            }
        }
        void OnShowChangeInfoPopup()
        {
            // The popup opens only when a record is current and its change info loads
            // successfully.
            if (CurrentFuelType != null)
                if (_FuelTypeService.LoadChangeInfo(CurrentFuelType))
                    ShowChangeInfoPopup = true;
        }
        #endregion
        #endregion
    }

}
