/*
 * Drives the port directory screen. It loads ports through PortService into a ListCollectionView,
 * forwards current-item changes to PortModifyViewModel, and narrows the view with a predicate
 * built from an EC-only flag and a case-insensitive name substring. Every reload builds a new view
 * without a filter, so callers reapply filter() afterwards. ReloadAfterModify, the modify panel's
 * after-save callback, clears both filters when they would hide the saved port. The EC flag
 * refilters as soon as it changes, while the name text takes effect only when SearchCommand runs.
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
    /// <summary>
    /// Модель представления Просмотра справочника MRV - Порты
    /// </summary>
    class PortsFormViewModel : NotificationObject
    {
        #region public members

        public DelegateCommand AddNewCommand {get; private set;}
        public DelegateCommand EditCommand {get; private set;}
        public DelegateCommand DeleteCommand {get; private set;}
        public DelegateCommand SearchCommand { get; private set; }
        public DelegateCommand ShowChageInfoPopupCommand{get; set;}

        /// <summary>
        /// Модель для добавления/редактирования/просмотра записи
        /// </summary>
        public PortModifyViewModel PortModifyVM
        {
            get { return _PortModifyVM; }
            private set { _PortModifyVM = value; RaisePropertyChanged(() => PortModifyVM); }
        }

        /// <summary>
        /// Список типов включенных в шаблон
        /// </summary>
        public ListCollectionView PortList
        {
            get { return _PortsList; }
            private set { _PortsList = value; RaisePropertyChanged(() => PortList); }
        }

        /// <summary>
        /// Необходимо ли проскролить к текущей строке
        /// </summary>
        public bool NeedScrolling
        {
            get { return _NeedScrolling; }
            set { _NeedScrolling = value; RaisePropertyChanged(() => NeedScrolling); }
        }
        /// <summary>
        /// Был ли применен фильтер
        /// </summary>
        public bool WasFiltered
        {
            get { return _WasFiltered; }
            private set { _WasFiltered = value; RaisePropertyChanged(() => WasFiltered); }
        }
        #endregion

        #region private members

        PortModifyViewModel _PortModifyVM;

        ListCollectionView _PortsList;               //список
        bool _NeedScrolling;
        bool _WasFiltered;

        bool _ShowChangeInfoPopup;                      //показать смена полей с

        PortService _PortService;               //cервис для работы с типами   

        UI_Port CurrentPort
        {
            get { return PortList != null ? PortList.CurrentItem as UI_Port : null; }
        }
        #endregion

        #region Реализация Отображения всплывающего окна смены полей с
        public bool ShowChangeInfoPopup
        {
            get { return _ShowChangeInfoPopup; }
            set { _ShowChangeInfoPopup = value; RaisePropertyChanged(() => ShowChangeInfoPopup); }
        }

        public bool IsVisibilityEdit
        {
            get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company; }
        }

        #endregion


        #region Фильтрация

        bool _IsOnlyPortEC;

        public bool IsOnlyPortEC
        {
            get { return _IsOnlyPortEC; }
            set {
                _IsOnlyPortEC = value;
                RaisePropertyChanged(() => IsOnlyPortEC);
                // Changing the flag reapplies the predicate at once, unlike the name text, which
                // waits for SearchCommand.
                filterByIsOnlyPortEC();
            }
        }

        string _PortName_ForSearch;

        public string PortName_ForSearch
        {
            get { return _PortName_ForSearch; }
            set
            {
                //если пустая строка, то заменяем на null
                if (!string.IsNullOrEmpty(value))
                    _PortName_ForSearch = value;
                else
                    _PortName_ForSearch = null;
                // Storing null for a cleared box lets OnSearch treat an empty box and no text as
                // the same value; this setter does not refilter.
                RaisePropertyChanged(() => PortName_ForSearch);
            }
        }

        /// <summary>
        /// The text used by the last search that actually refiltered; OnSearch compares against it
        /// to skip repeated searches.
        /// </summary>
        string _PortName_ForSearchOnLastSearch;

        #endregion

        #region public mebers

        public PortsFormViewModel()
        {
            #region Initialization

            AddNewCommand = new DelegateCommand(OnAddNew);
            EditCommand = new DelegateCommand(OnEdit, () => { return CurrentPort != null; });
            DeleteCommand = new DelegateCommand(OnDelete, () => { return CurrentPort != null; });
            SearchCommand = new DelegateCommand(OnSearch);

            ShowChageInfoPopupCommand = new DelegateCommand(OnShowChangeInfoPopup);

            // ReloadAfterModify, not the bare list reload, is the after-save callback, so the
            // filters are reconciled with the saved port.
            PortModifyVM = new PortModifyViewModel(ReloadAfterModify);

            // Must run before PortsList_Initialize, which reads _PortService.
            InitializeViewModel();

            PortsList_Initialize();

            #endregion
        }
        /// <summary>
        /// Инициализация типов для текущего корабля
        /// </summary>
        /// <param name="port">существующий порт, который необходимо выбрать в текущем списке</param>
        void PortsList_Initialize(UI_Port port=null)
        {
            // Captured before PortList is replaced, because CurrentPort reads from the view being
            // swapped out; a passed port takes priority.
            var oldSelectedUIObject = port ?? CurrentPort;

            //получаем данные из БД
            var localPortsList = _PortService.GetAll(true);

            // The new view has no Filter predicate, so callers that need the current filters must
            // call filter() afterwards.
            PortList = new ListCollectionView(localPortsList);
            if (oldSelectedUIObject != null) PortList.MoveCurrentTo(oldSelectedUIObject);

            // Called once by hand to sync the commands, the modify panel and NeedScrolling with
            // the new view, then subscribed for later changes.
            PortsList_CurrentChanged(PortList, null);
            PortList.CurrentChanged += new EventHandler(PortsList_CurrentChanged);
        }

        void ReloadAfterModify(UI_Port port = null)
        {
            // The list is reloaded first, so the check below and filter() act on the new view.
            PortsList_Initialize(port);

            //При этом фильтрация не сбрасывается, а ищется цикличным примененением фильтра. 
            if (!isInFilter(port))
            {
                // Reached when the saved port fails the current filters, or when no port was
                // passed, since isInFilter(null) is false. Setting IsOnlyPortEC runs filter(),
                // which installs a predicate that now accepts every port. Example: a search for
                // "ham" followed by renaming that port to "Riga" clears the search, so the port
                // stays visible.
                PortName_ForSearch = null;
                IsOnlyPortEC = false;
            }
            else
                filter();
        }
        #endregion

        #region private methods

        /// <summary>
        /// Инициализация зависимостей, используемых в VM
        /// </summary>
        void InitializeViewModel()
        {
            _PortService = new PortService();
        }
        #region Реализация модели PortList (обработка события смены выбранного типа в портов)
        /// <summary>
        /// Вызывается, когда из списка выбрали другой куда порта
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void PortsList_CurrentChanged(object sender, EventArgs e)
        {
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            PortModifyVM.Port_CurrentChanged(CurrentPort);


            // Set after every selection change, including the manual call made on each reload.
            NeedScrolling = true;
        }

        #endregion
        #region Реализация фильтрации


        void filter()
        {
            // Before the first load there is no view to filter.
            if (PortList == null) return;
            // Assigning a new predicate makes the view re-evaluate every item against the current
            // filter fields.
            PortList.Filter = new Predicate<object>(isInFilter);
            NeedScrolling = true;
        }

        /// <summary>
        /// Проверяет - входит ли объект в результат текущей фильтраци
        /// </summary>
        /// <returns></returns>
        bool isInFilter(object obj)
        {
            var port = obj as UI_Port;
            // Null and anything that is not a UI_Port never pass; ReloadAfterModify relies on null
            // failing.
            if (port == null) return false;

            // With the EC flag on, every non-EC port is excluded.
            if (IsOnlyPortEC)
                if (!port.IsEC)
                    return false;

            // Case-insensitive substring match: "ham" matches "Hamburg" because IndexOf returns 0.
            // Whitespace-only search text matches every port, while a port with a blank name fails
            // any non-blank search.
            if (_PortName_ForSearch != null && !string.IsNullOrEmpty(_PortName_ForSearch))
            {
                //проверяем входимость в фильтр                
                if (!string.IsNullOrWhiteSpace(_PortName_ForSearch) && (string.IsNullOrWhiteSpace(port.Name) || port.Name.IndexOf(_PortName_ForSearch, StringComparison.OrdinalIgnoreCase) < 0))
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Выполняем поиск
        /// </summary>
        void OnSearch()
        {
            // если строка поиска равна null - ищем без фильтра
            //если сроки равны, то не ищем
            if ((_PortName_ForSearch != null || _PortName_ForSearchOnLastSearch != null) &&
                (_PortName_ForSearch == null || !_PortName_ForSearch.Equals(_PortName_ForSearchOnLastSearch, StringComparison.OrdinalIgnoreCase)))
            {
                // Refilters when at least one of the current and last texts is non-null and they
                // differ ignoring case. Traces: null then "ham" refilters; "ham" then null
                // refilters and drops the name filter; "HAM" after "ham" is skipped; null after
                // null is skipped.
                filter();
                _PortName_ForSearchOnLastSearch = _PortName_ForSearch;
            }
        }

        void filterByIsOnlyPortEC()
        {
            filter();
        }

        #endregion

        #endregion


        #region Реализация Команд
        /// <summary>
        /// Добавление нового порта
        /// </summary>
        void OnAddNew()
        {
            PortModifyVM.Initialize_ActionAdd();
        }
        /// <summary>
        /// Редактирование порта
        /// </summary>
        void OnEdit()
        {
            PortModifyVM.Initialize_ActionEdit();
        }
        void OnDelete()
        {
            // Nothing to delete without a current port; answering No to the confirmation leaves
            // everything unchanged.
            if (CurrentPort == null) return;
            if (MsgConfirm.Show(ResourcesMsg.mConfirmDelPort) == MessageBoxResult.No)
                return;
            if (_PortService.DeleteOrSetUnactive(CurrentPort))
            {
                // The reload drops the view's predicate, so filter() restores the current filters
                // on the new view.
                PortsList_Initialize();
                filter();
            }
        }
        void OnShowChangeInfoPopup()
        {
            // The popup opens only when a port is current and its change info loads successfully.
            if (CurrentPort != null)
                if (_PortService.LoadChangeInfo(CurrentPort))
                    ShowChangeInfoPopup = true;
        }
        #endregion
    }

}
