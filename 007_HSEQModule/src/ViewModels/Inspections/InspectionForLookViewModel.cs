using BaseLib;
using Microsoft.Practices.Prism.ViewModel;
using Shared;
using System.Windows;

namespace HSEQModule.ViewModels.Inspections
{
    // Представления UserControl_InspectionForLook
    internal class InspectionForLookViewModel : NotificationObject
    {
        #region Параметры и свойства
        protected UI.UI_Inspection _SourceInspection;

        /// <summary>
        /// Данные обобщения
        /// </summary>
        public UI.UI_Inspection SourceInspection
        {
            get { return _SourceInspection; }
            private set
            {
                _SourceInspection = value;
                RaisePropertyChanged(() => SourceInspection);
            }
        }
        /// <summary>
        /// Для обобщений по флоту
        /// </summary>
        public bool IsForFleet { get; private set; }
        /// <summary>
        /// Модель представления для выбора, просмотра наблюдений
        /// </summary>    
        public ObservationListPanelForLookViewModel ObservationListPanelVM { get; private set; }
        /// <summary>
        /// Модель представления для просмотра обобщения
        /// </summary>    
        public InspectionOnlyViewViewModel InspectionOnlyViewVM { get; private set; }
        /// <summary>
        /// Модель представления для управления файлами обобщения
        /// </summary>    
        public InspectionFileListViewModel FileListManagedVM { get; private set; }
        /// <summary>
        /// Работа в компании
        /// </summary> 
        public bool IsCompanyModule 
        {
            get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company; }
        }

        #endregion
        /// <summary>
        /// Загрузка представлений 
        /// </summary> 
        public InspectionForLookViewModel(bool isForFleet, UI.UI_Inspection inspection)
        {
            IsForFleet = isForFleet;
            SourceInspection = inspection;

            // The file list is loaded at once; the three false flags are passed as they stand.
            FileListManagedVM = new InspectionFileListViewModel(SourceInspection, false, false, false);
            FileListManagedVM.FileList_Initialize();
            // Counts come from the inspection itself, and no edit callback is passed, so this view
            // is read-only.
            InspectionOnlyViewVM = new InspectionOnlyViewViewModel(SourceInspection, SourceInspection.ObservationCount, SourceInspection.ClosedObservationCount, IsForFleet);
            ObservationListPanelVM = new ObservationListPanelForLookViewModel(SourceInspection, IsForFleet);
        }
    }
}
