using DBServices.PMS;
using System.Windows;
using System.Windows.Controls;
using DBServices;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job
{
    /// <summary>
    /// Логика взаимодействия для FormListJob.xaml
    /// </summary>
    public partial class JobListForm : Window
    {
        public static DependencyProperty IsConstructorModeProperty = DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(JobListForm), new FrameworkPropertyMetadata(false));
        public bool IsConstructorMode
        {
            get { return (bool)GetValue(IsConstructorModeProperty); }
            set { SetValue(IsConstructorModeProperty, value); }
        }

        /// <summary>
        /// False by default, so the form closes on load unless Load records success.
        /// </summary>
        bool IsLoadSuccessfuly;

        /// <summary>
        /// Текущий объект из которого загружается список заданий
        /// </summary>
        PMS_Object CurrentObject
        {
            // The object lives as the panel's DataContext. The cast throws if anything else was
            // put there.
            get { return (PMS_Object)ObjJobListPanel.DataContext; }
            set { ObjJobListPanel.DataContext = value; }
        }

        public bool HasBeenOpenedTempEditorForm { get { return jobsPanel.jobListPanel.HasBeenOpenedTempEditorForm; } }

        public JobListForm(PMS_Object obj, ViewModels.Fleet.VesselCatalogue.Job.JobFilterAndSearchConditionViewModel jоbFilterAndSearchConditionVM, bool isConstructorMode)
        {
            this.InitializeComponent();
            IsConstructorMode = isConstructorMode;
            Load(obj, jоbFilterAndSearchConditionVM);
        }

        /// <summary>
        /// Загрузка данных в форму
        /// </summary>
        /// <param name="obj">Объект к которому привязан список заданий</param>
        /// <param name="jоbFilterAndSearchConditionVM">Модель начальной загрузки условий для фильтрации и поиска</param>
        private void Load(PMS_Object obj, ViewModels.Fleet.VesselCatalogue.Job.JobFilterAndSearchConditionViewModel jоbFilterAndSearchConditionVM)
        {
            // Filters are set before the object is assigned. Success is read from the panel after
            // both steps.
            jobsPanel.JobFilter_InitializeAndSet(jоbFilterAndSearchConditionVM);
            CurrentObject = obj;
            IsLoadSuccessfuly = jobsPanel.IsLoadSuccessfuly;
        }

        private void ObjJobListPanel_Loaded(object sender, RoutedEventArgs e)
        {
            //Если данные не грузятся, то закрыть форму
            if (IsLoadSuccessfuly==false)
                Close();
        }
    }
}
