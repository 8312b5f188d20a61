using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Shared;
using UIMessager.Services;
using System.Windows;
using System;
using UI;
using HSEQModule.UI.Directories;
using HSEQModule.ViewModels.Services;
using HSEQModule.UI.UIViewRules;
using DBServices.HSEQ;

namespace HSEQModule.ViewModels.Directories
{
    /// <summary>
    /// ViewModel для Управления Типами форм осмотра и аудита
    /// </summary>
    class InspectionNamesViewModel : NotificationObject
    {
        #region Команды
        /// <summary>
        /// Команда добавления записи 
        /// </summary>
        public DelegateCommand AddNewCommand { get; private set; }
        /// <summary>
        /// Команда редактирования записи 
        /// </summary>
        public DelegateCommand EditCommand { get; private set; }
        /// <summary>
        /// Команда удаления записи 
        /// </summary>
        public DelegateCommand DeleteCommand { get; private set; }
        /// <summary>
        /// Команда для отображения деталей изменения в панели
        /// </summary>
        public DelegateCommand ShowChageInfoPopupCommand { get; set; }
        #endregion Команды

        #region Свойства

        #region Шапка
        string _Title;
        /// <summary>
        /// Надпись вывода имени таблицы и количества записей
        /// </summary>
        public string Title
        {
            get { return _Title; }
            private set
            {
                _Title = value;
                RaisePropertyChanged(() => Title);
            }
        }
        #endregion Шапка

        #region Модуль
        /// <summary>
        /// Для медфлоат ли список
        /// </summary>
        bool _IsForFlot;
        public bool IsForFlot
        {
            get { return _IsForFlot; }
            private set
            {
                _IsForFlot = value;
                RaisePropertyChanged(() => IsForFlot);
            }
        }
        #endregion Модуль

        #region Таблица        
        InspectionNameModifyViewModel _InspectionNameModifyVM;
        /// <summary>
        /// ViewModel добавления/изменения
        /// </summary>
        public InspectionNameModifyViewModel InspectionNameModifyVM
        {
            get { return _InspectionNameModifyVM; }
            private set
            {
                _InspectionNameModifyVM = value;
                RaisePropertyChanged(() => InspectionNameModifyVM);
            }
        }
        System.Windows.Data.ListCollectionView _InspectionNameList;
        /// <summary>
        /// Список форм осмотра и аудита
        /// </summary>
        public System.Windows.Data.ListCollectionView InspectionNameList
        {
            get { return _InspectionNameList; }
            private set
            {
                _InspectionNameList = value;
                RaisePropertyChanged(() => InspectionNameList);
            }
        }
        /// <summary>
        /// выбранная запись в списке форм осмотра и аудита
        /// </summary>
        private UI_InspectionName CurrentInspectionName { get { return InspectionNameList != null ? InspectionNameList.CurrentItem as UI_InspectionName : null; } }

        System.ComponentModel.ICollectionView _InspectionTypeList;
        /// <summary>
        /// Список типов осмотра и аудита
        /// </summary>
        public System.ComponentModel.ICollectionView InspectionTypeList
        {
            get { return _InspectionTypeList; }
            private set
            {
                _InspectionTypeList = value;
                RaisePropertyChanged(() => InspectionTypeList);
            }
        }
        #endregion Таблица

        #region Информация о изменении
        /// <summary>
        /// Загружена ли информация и отображается порель о ее изменении
        /// </summary>
        bool _ShowChangeInfoPopup = false;
        /// <summary>
        /// Загружена ли информация и отображается порель о ее изменении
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
        #endregion Информация о изменении  

        #region Службы
        /// <summary>
        /// Служба для работы с записями из таблицы типов форм осмотра и аудита
        /// </summary>
        InspectionNameService _InspectionNameService = null;
        #endregion Службы

        #endregion Свойства

        #region Конструкторы
        /// <summary>
        /// Конструктор класса ViewModel для управления формами осмотра и аудита
        /// </summary>
        public InspectionNamesViewModel(bool isForFlot)
        {
            // Backing fields are set directly, so no change notifications are raised while the
            // object is still being built.
            _IsForFlot = isForFlot;

            _Title = getTitle();

            AddNewCommand = new DelegateCommand(OnAddNew);
            EditCommand = new DelegateCommand(OnEdit, () => CurrentInspectionName != null);
            DeleteCommand = new DelegateCommand(OnDelete, () => CurrentInspectionName != null);
            ShowChageInfoPopupCommand = new DelegateCommand(OnShowChangeInfoPopup);

            // After a save, the modify view model calls back into InspectionNameList_Initialize so
            // the list reloads and selects the saved record.
            _InspectionNameModifyVM = !isForFlot ? new CompanyInspectionNameModifyViewModel(InspectionNameList_Initialize) as InspectionNameModifyViewModel :
                                       new FleetInspectionNameModifyViewModel(InspectionNameList_Initialize) as InspectionNameModifyViewModel;

            // This must run before InspectionNameList_Initialize, which uses
            // _InspectionNameService and would throw while it is null.
            InitializeViewModel();
            InspectionTypeList_Initialize();
            InspectionNameList_Initialize(null);
        }

        /// <summary>
        /// Инициализация списка записей, производится после добавления, редактирования и удаления записи  
        /// </summary>
        /// <param name="inspectionName">запись, которую необходимо выбрать после загрузки (если null - то выбираем старую запись)</param>
        private void InspectionNameList_Initialize(UI_InspectionName inspectionName = null)
        {
            // The current item is read from the old view before it is replaced; otherwise the
            // selection would be lost on every reload.
            UI_InspectionName tInspectionName = inspectionName == null? CurrentInspectionName : inspectionName;

            List<UI_InspectionName> inspectionNameInitializingList = _InspectionNameService.GetAllActiveByType(IsForFlot);
            InspectionNameList = new System.Windows.Data.ListCollectionView(inspectionNameInitializingList);
            // If the record is not found in the new list, the view moves before the first item and
            // no record is current.
            if (tInspectionName != null)
                InspectionNameList.MoveCurrentTo(tInspectionName);
            // A new view does not raise CurrentChanged for its starting position, so the commands
            // and the modify view model are updated by hand. The handler is attached afterwards so
            // this update does not run twice.
            InspectionNameList_CurrentChanged(InspectionNameList, null);
            InspectionNameList.CurrentChanged += InspectionNameList_CurrentChanged;
        }

        /// <summary>
        /// создание списка условий на тип осмотра
        /// </summary>
        private void InspectionTypeList_Initialize()
        {
            List<UI_EnumItem<DBServices.HSEQ.InspectionType, InspectionTypeConverter>> inspectionTypeInitializingList = UI_EnumItem<DBServices.HSEQ.InspectionType, InspectionTypeConverter>.GetValues();
            InspectionTypeList = new System.Windows.Data.ListCollectionView(inspectionTypeInitializingList);
        }

        /// <summary>
        /// Инициализация
        /// </summary>
        private void InitializeViewModel()
        {
            _InspectionNameService = new InspectionNameService();
        }


        #endregion Конструкторы

        #region Помощники

        /// <summary>
        /// срабатывание при выборе записи из списка форм осмотров и аудита
        /// </summary>
        private void InspectionNameList_CurrentChanged(object sender, EventArgs e)
        {
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();

            _InspectionNameModifyVM.InspectionName_CurrentChanged(CurrentInspectionName);
        }

        #region Загрузка данных               

        /// <summary>
        /// Задать текст шапки - Управлние формами осмотра и аудита
        /// </summary>
        private string getTitle()
        {
            return _IsForFlot ? Properties.Resources.fFleetInspectionNames :
                Properties.Resources.fCompanyAuditNames;
        }
        #endregion Загрузка данных

        #region Работа с записями        
        /// <summary>
        /// Добавление записи в таблицу
        /// </summary>
        private void OnAddNew()
        {
            _InspectionNameModifyVM.Initialize_ActionAdd();
        }
        /// <summary>
        /// Редактирование записи
        /// </summary>
        private void OnEdit()
        {
            _InspectionNameModifyVM.Initialize_ActionEdit();
        }
        /// <summary>
        /// Удаление записи в таблице
        /// </summary>
        private void OnDelete()
        {
            if (CurrentInspectionName == null)
                return;

            #region Подтверждение удаления
            // Nothing is removed unless the user confirms.
            if (UIMessager.Services.Message.MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelInspectionName) == MessageBoxResult.No)
                return;
            #endregion Подтверждение удаления

            // The list reloads only when the delete succeeds. Passing no argument asks the reload
            // to keep the current record selected.
            if (_InspectionNameService.DeleteOrSetUnactive(CurrentInspectionName))
                InspectionNameList_Initialize();
        }
        /// <summary>
        /// Показать открыть панель с информацией об изменении
        /// </summary>
        private void OnShowChangeInfoPopup()
        {
            // The popup opens only when a record is selected and its change info has loaded.
            if (CurrentInspectionName != null)
                if (_InspectionNameService.LoadChangeInfo(CurrentInspectionName))
                    ShowChangeInfoPopup = true;
        }
        #endregion Работа с записями      
        #endregion Помощники

        
    }
}
