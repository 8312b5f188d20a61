/*
 * Lists the jobs linked to an owner object beside a file list. Jobs load only when JobOwner is set
 * and IsLoadingMode is true. Changing the owner clears the list and reloads. If an earlier owner
 * existed, its selected job is remembered and matched by Id after the reload. Switching
 * IsLoadingMode loads only while the list is still empty, so an owner assigned earlier gets its
 * jobs once loading is enabled.
 */
using BaseLib;
using DBServices;
using PMSModule.UIEntities;
using Resources.Services;
using System.Linq;
using System.Windows;


namespace PMSModule.Forms.FileLibrary
{
    /// <summary>
    /// Interaction logic for FilesAndJobsPanel.xaml
    /// </summary>
    public partial class FilesAndJobsPanel
    {
        public static DependencyProperty IsMaximazedModeProperty = DependencyProperty.Register("IsMaximazedMode", typeof(bool), typeof(FilesAndJobsPanel), new FrameworkPropertyMetadata(false));
        public bool IsMaximazedMode { get { return (bool)GetValue(IsMaximazedModeProperty); } set { SetValue(IsMaximazedModeProperty, value); } }

        #region JobOwner - владелец объекта, связанного с работами

        public static DependencyProperty JobOwnerProperty = DependencyProperty.Register("JobOwner", typeof(PMS_IChangingEntityExpansion), typeof(FilesAndJobsPanel), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(JobOwnerProperty_OnChanged)));

        public DBServices.PMS_IChangingEntityExpansion JobOwner { get { return (DBServices.PMS_IChangingEntityExpansion)GetValue(JobOwnerProperty); } set { SetValue(JobOwnerProperty, value); } }

        #endregion

        #region IsLoadingMode - нужно-ли обновлять список работ при присвоении нового владельца

        public static DependencyProperty IsLoadingModeProperty = DependencyProperty.Register("IsLoadingMode", typeof(bool), typeof(FilesAndJobsPanel), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(IsLoadingModeProperty_OnChanged)));

        public bool IsLoadingMode { get { return (bool)GetValue(IsLoadingModeProperty); } set { SetValue(IsLoadingModeProperty, value); } }

        #endregion

        #region CanEditing - можно-ли добавлять/удалять работы и файлы в работе

        public static DependencyProperty CanEditingProperty = DependencyProperty.Register("CanEditing", typeof(bool), typeof(FilesAndJobsPanel), new FrameworkPropertyMetadata(false));

        public bool CanEditing { get { return (bool)GetValue(CanEditingProperty); } set { SetValue(CanEditingProperty, value); } }

        #endregion

        #region Свойство CanContainNonConfirmFiles - разрешить ли в списке файлы, которые еще не подтвержплены

        /// <summary>
        /// Write-only; forwards to the file list's NotifyOnlyAboutFileNeedConfirmForIncludeInLib
        /// flag.
        /// </summary>
        public bool CanContainNonConfirmFiles
        {
            set { fileListPanel.NotifyOnlyAboutFileNeedConfirmForIncludeInLib = value; }
        } 

        #endregion

        #region JobList

        /// <summary>
        /// The list box's ItemsSource is the storage, and null means no jobs are loaded for the
        /// current owner.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<UI_IJob> JobList
        {
            get { return (System.Collections.ObjectModel.ObservableCollection<UI_IJob>)lst_Jobs.ItemsSource; }
            set { lst_Jobs.ItemsSource = value; }
        }

        #endregion

        #region SelectedJob

        public UI_IJob SelectedJob
        {
            get
            {
                return (UI_IJob)lst_Jobs.SelectedItem;

            }
            set
            {
                // Matching by Id lets a job from an earlier list select the equal entry in the new
                // one. For example, a remembered job with Id 7 is selected if the new list holds
                // Id 7; otherwise the selection becomes null.
                lst_Jobs.SelectedItem = (value != null) ?
                    JobList.Where(i => i.Id == value.Id).FirstOrDefault() : null;

                if (SelectedJob != null) lst_Jobs.ScrollIntoView(SelectedJob);
            }
        }


        /// <summary>
        /// Set only when the owner changes from a non-null value and never cleared here, so it
        /// stays the default selection for every later load.
        /// </summary>
        UI_IJob LastSelectedJob { get; set; }
        #endregion

        #region Constructor 

        public FilesAndJobsPanel()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        #region JobOwnerProperty_OnChanged

        private static void JobOwnerProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // On the first assignment OldValue is null, so nothing is remembered. A null new owner
            // clears the list, and DecideToLoad then skips loading.
            if (e.OldValue != null) ((FilesAndJobsPanel)obj).LastSelectedJob = ((FilesAndJobsPanel)obj).SelectedJob;
            ((FilesAndJobsPanel)obj).JobList = null;
            ((FilesAndJobsPanel)obj).DecideToLoad();
        }
        #endregion

        #region IsLoadingModeProperty_OnChanged

        private static void IsLoadingModeProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // Fires for both true and false, and DecideToLoad rechecks the flag. Turning loading
            // off leaves an already loaded list in place.
            if (((FilesAndJobsPanel)obj).JobList == null) ((FilesAndJobsPanel)obj).DecideToLoad();
        }

        
        #endregion

        #endregion

        #region Methods

        #region LoadJobs

        bool LoadJobs(UI_IJob SelectJob = null)
        {
            // An explicitly passed job takes priority over the remembered one.
            if (SelectJob == null && LastSelectedJob != null) SelectJob = LastSelectedJob;

            // The negation of CanEditing is the second argument. A null result leaves the list
            // empty and the method returns false without touching the selection.
            JobList = JobManager.GetIJobsForObject(JobOwner, !CanEditing);
            if (JobList != null)
            {
                SelectedJob = SelectJob;
                return true;
            }
            return false;
        }

        #endregion

        #region DecideToLoad

        void DecideToLoad()
        {
            if (JobOwner != null && IsLoadingMode) LoadJobs();
        }
        #endregion

        #endregion
      
    }
}
