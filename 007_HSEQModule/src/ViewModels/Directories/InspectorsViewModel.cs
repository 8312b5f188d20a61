using HSEQModule.ViewModels.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows;
using System.Windows.Data;

namespace HSEQModule.ViewModels.Directories
{
    /// <summary>
    /// View model for the inspector directory; each reload of the list rebuilds the view and keeps
    /// the previous selection where it can.
    /// </summary>
    internal class InspectorsViewModel : NotificationObject
    {
        /// <summary>
        /// Редактирование инспекторов.
        /// </summary>
        private InspectorModifyViewModel _InspectorModifyVM;

        /// <summary>
        /// Коллекция инспекторов.
        /// </summary>
        private ListCollectionView _InspectorList;

        /// <summary>
        /// Команда для добавления инспектора.
        /// </summary>
        public DelegateCommand AddNewCommand { get; private set; }

        /// <summary>
        /// Команда для редактирования инспектора.
        /// </summary>
        public DelegateCommand EditCommand { get; private set; }

        /// <summary>
        /// Команда для удаления инспектора.
        /// </summary>
        public DelegateCommand DeleteCommand { get; private set; }

        /// <summary>
        /// Команда для показа информации об изменениях инспектора.
        /// </summary>
        public DelegateCommand ShowChageInfoPopupCommand { get; set; }

        /// <summary>
        /// Флаг видимости кнопки редактировать.
        /// </summary>
        public bool IsVisibilityEdit
        {
            get { return BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Company; }
        }

        /// <summary>
        /// Редактирование инспекторов.
        /// </summary>
        public InspectorModifyViewModel InspectorModifyVM
        {
            get { return _InspectorModifyVM; }
            private set
            {
                _InspectorModifyVM = value;
                RaisePropertyChanged(() => InspectorModifyVM);
            }
        }

        /// <summary>
        /// Коллекция инспекторов.
        /// </summary>
        public ListCollectionView InspectorList
        {
            get { return _InspectorList; }
            private set
            {
                _InspectorList = value;
                RaisePropertyChanged(() => InspectorList);
            }
        }

        /// <summary>
        /// Возвращает текущий элемент списка инспекторов или null, если текущий инспектор отсутствует.
        /// </summary>
        private UI.Directories.UI_Inspector CurrentInspector
        {
            get { return InspectorList != null ? InspectorList.CurrentItem as UI.Directories.UI_Inspector : null; }
        }


        /// <summary>
        /// Флаг показа popup с измененниями.
        /// </summary>
        private bool _ShowChangeInfoPopup;

        /// <summary>
        /// Флаг показа popup с измененниями.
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
        /// Флаг необходимости прокрутки в необходимое положение.
        /// </summary>
        private bool _NeedScrolling;

        /// <summary>
        /// Флаг необходимости прокрутки в необходимое положение.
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

        private InspectorService _InspectorService;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public InspectorsViewModel()
        {
            AddNewCommand = new DelegateCommand(OnAddNew);
            EditCommand = new DelegateCommand(OnEdit, () => CurrentInspector != null);
            DeleteCommand = new DelegateCommand(OnDelete, () => CurrentInspector != null);

            ShowChageInfoPopupCommand = new DelegateCommand(OnShowChangeInfoPopup);

            // The modify view model gets the reload method as a callback, so it can refresh the
            // list and pass the inspector to select after a save.
            _InspectorModifyVM = new InspectorModifyViewModel(InspectorList_Initialize);

            // This must run before the list is built, because InspectorList_Initialize calls into
            // _InspectorService.
            InitializeViewModel();

            InspectorList_Initialize();
        }


        /// <summary>
        /// Создает и инициализирует значениями набор инспекторов.
        /// </summary>
        private void InspectorList_Initialize(UI.Directories.UI_Inspector inspector = null)
        {
            // An explicit inspector takes priority over the current one; with neither, the new
            // view keeps its default current item.
            var selectedInspector = inspector != null ? inspector : CurrentInspector;

            var inspectorList = _InspectorService.GetAll();

            // A new view is built on each reload instead of refreshing the old one, so any sort or
            // filter set on the old view is not carried over.
            InspectorList = new ListCollectionView(inspectorList);
            // MoveCurrentTo matches through Equals, so the selection survives only if the reloaded
            // items compare equal to the old one.
            if (selectedInspector != null)
                InspectorList.MoveCurrentTo(selectedInspector);

            // The handler is called directly once, so the command states and the editor match the
            // new current item before any change event is raised.
            InspectorList_CurrentChanged(InspectorList, null);
            // The handler is attached to each new view; old views are replaced, so the handler
            // does not fire twice for one view.
            InspectorList.CurrentChanged += InspectorList_CurrentChanged;
        }

        /// <summary>
        /// Инициализирует переменные во viewModel.
        /// </summary>
        private void InitializeViewModel()
        {
            _InspectorService = new InspectorService();
        }

        /// <summary>
        /// Срабатывает при изменении текущего выбранного инспектора в списке (после InspectorList_Initialize).
        /// </summary>
        private void InspectorList_CurrentChanged(object sender, System.EventArgs e)
        {
            // Edit and Delete are enabled only while an inspector is selected, so CanExecute is
            // asked again on each change.
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();

            _InspectorModifyVM.Inspector_CurrentChanged(CurrentInspector);

            // This is set on every selection change, so the view can scroll the current row into
            // sight.
            NeedScrolling = true;
        }

        /// <summary>
        /// Команда для добавления инспектора.
        /// </summary>
        private void OnAddNew()
        {
            _InspectorModifyVM.Initialize_ActionAdd();
        }

        /// <summary>
        /// Команда для редактирования инспектора.
        /// </summary>
        private void OnEdit()
        {
            _InspectorModifyVM.Initialize_ActionEdit();
        }

        /// <summary>
        /// Команда для удаления инспектора.
        /// </summary>
        private void OnDelete()
        {
            if (CurrentInspector == null) return;

            // A No answer cancels the delete; any other result goes on to the service call.
            if (UIMessager.Services.Message.MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelInspector) == MessageBoxResult.No) return;

            // The list is reloaded only when the service reports a delete; an exported or used
            // inspector stays, and the list is left unchanged.
            if (_InspectorService.DeleteIfNotExportedOrUsed(CurrentInspector))
                InspectorList_Initialize();
        }

        /// <summary>
        /// Команда показа popup с информацией об истории изменений.
        /// </summary>
        private void OnShowChangeInfoPopup()
        {
            // The popup opens only when history was loaded for the selected inspector.
            if (CurrentInspector != null && _InspectorService.LoadChangeInfo(CurrentInspector))
                ShowChangeInfoPopup = true;
        }
    }
}
