using BaseLib;
using HSEQModule.UI;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Shared;
using System;
using System.Windows;

namespace HSEQModule.ViewModels.Inspections
{
    // Формирует классы и методы привязки (свойства и команды) для представлений UserControl_InspectionOnlyView.
    // Позволяет только просматривать обобщения
    internal class InspectionOnlyViewViewModel : NotificationObject
    {
        #region Параметры и свойства

        private Action _SetInspectionForEdit;

        private UI_Inspection _SourceInspection;
        private int _ObservationCount;
        private int _ClosedObservationCount;

        /// <summary>
        /// Команда предварительного просмотра обобщения в виде печатной формы
        /// </summary>
        public DelegateCommand ShowPrintFormCommand { get; private set; }
        /// <summary>
        /// Команда редактирования обобщения
        /// </summary>
        public DelegateCommand ShowInspectionForEditCommand { get; private set; }
        /// <summary>
        /// Только просмотр данных. Свойство используется для проверки.
        /// </summary>
        public bool IsOnlyViewMode { get; private set; }
        /// <summary>
        /// Название судна
        /// </summary>
        public string ShipNameForView
        {
            get { return SourceInspection?.Ship?.Name; }
        }
        /// <summary>
        /// Данные обобщения
        /// </summary>
        public UI_Inspection SourceInspection
        {
            get { return _SourceInspection; }
            private set
            {
                _SourceInspection = value;
                RaisePropertyChanged(() => SourceInspection);
            }
        }
        /// <summary>
        /// Количество наблюдений обобщения
        /// </summary>
        public int ObservationCount
        {
            get { return _ObservationCount; }
            set
            {
                _ObservationCount = value;
                RaisePropertyChanged(() => ObservationCount);
            }
        }
        /// <summary>
        /// Количество закрытых наблюдений обобщения
        /// </summary>
        public int ClosedObservationCount
        {
            get { return _ClosedObservationCount; }
            set
            {
                _ClosedObservationCount = value;
                RaisePropertyChanged(() => ClosedObservationCount);
            }
        }
        /// <summary>
        /// Для обобщений по флоту
        /// </summary>
        public bool IsForFleet { get; private set; }
        /// <summary>
        /// Для обобщений по компании
        /// </summary> 
        public string CompanyCommentTitle
        {
            get
            { 
                // Shows the plain comment title only in the company program for company
                // inspections; every other combination uses the company-comment title.
                return IsCompanyModule && !IsForFleet ? Properties.Resources.txtComment : Properties.Resources.txtCompanyComment; 
            }
        }
        /// <summary>
        /// Работа в компании
        /// </summary> 
        public bool IsCompanyModule
        {
            get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company; }
        }
        /// <summary>
        /// Свойство определяет доступность для просмотра поля замечания судна в предсавлении UserControl_InspectionOnlyView
        /// </summary>
        public Visibility ShipComment_Visibility
        {
            get { return IsForFleet ? Visibility.Visible : Visibility.Collapsed; }
        }
        /// <summary>
        /// Срок исполнения обобщения
        /// </summary>
        public Visibility PerformToDate_Visibility
        {
            // Reads SourceInspection without a null check, so an inspection must be supplied
            // before this binding is evaluated. The deadline is hidden only in the ship program
            // for fleet inspections whose state is past ReadyForExport.
            get { return (IsForFleet && !IsCompanyModule && SourceInspection.InspectionState > UI_InspectionState.ReadyForExport) ? Visibility.Collapsed : Visibility.Visible; }
        }
        #endregion

        #region Инициализация

        /// <summary>
        /// Загрузка данных для обобщения с возможностью редактирования
        /// </summary>
        public InspectionOnlyViewViewModel(UI_Inspection inspection, int observationCount, int closedObservationCount, bool isForFleet, Action setInspectionForEdit)
        {
            // Editable mode: the edit command calls setInspectionForEdit.
            IsOnlyViewMode = false;

            _SetInspectionForEdit = setInspectionForEdit;
            IsForFleet = isForFleet;
            SourceInspection = inspection;
            ObservationCount = observationCount;
            ClosedObservationCount = closedObservationCount;
            InitializeViewModel();
        }
        /// <summary>
        /// Загрузка данных обобщения без возможности его редактирования
        /// </summary>
        public InspectionOnlyViewViewModel(UI_Inspection inspection, int observationCount, int closedObservationCount, bool isForFleet)
        {
            // Read-only mode leaves _SetInspectionForEdit null, so the edit command must not be
            // run here.
            IsOnlyViewMode = true;
            
            IsForFleet = isForFleet;
            SourceInspection = inspection;
            ObservationCount = observationCount;
            ClosedObservationCount = closedObservationCount;
            InitializeViewModel();
        }
        /// <summary>
        /// Инициализация команд привязки для представлений UserControl_InspectionOnlyView,
        /// UserControl_ObservationListPanel
        /// </summary> 
        private void InitializeViewModel()
        {
            ShowPrintFormCommand = new DelegateCommand(OnShowPrintForm);
            ShowInspectionForEditCommand = new DelegateCommand(OnShowInspectionForEdit);
        }
        #endregion

        /// <summary>
        /// Выполнение предварительного просмотра печатной формы обобщения
        /// </summary>
        private void OnShowPrintForm()
        {
            // With no inspection the print preview does nothing.
            if (SourceInspection != null)
                ViewCreator.ReportInspectionView_Show(IsForFleet, SourceInspection);
        }
        /// <summary>
        /// Выполнение редактирования обобщения
        /// </summary>
        private void OnShowInspectionForEdit()
        {
            _SetInspectionForEdit();
        }
        /// <summary>
        /// Обновление количества наблюдений в обобщении
        /// </summary>
        /// <param name="observationCount"></param>
        public void UpdateObservationCount(int observationCount, int closedObservationCount)
        {
            ObservationCount = observationCount;
            ClosedObservationCount = closedObservationCount;
        }
        /// <summary>
        /// Обновляет значение доступности свойств в представлении UserControl_ObservationListPanelFull.
        /// </summary>
        public void UpdateVisibility()
        {
            // Call after the inspection state changes, since this value depends on the state but
            // nothing else raises its change.
            RaisePropertyChanged(() => PerformToDate_Visibility);
        }
    }
}
