/*
 * A WPF user control that keeps three filter selections (job type, responsible person and
 * partition) as dependency properties, each picked from the item list behind a combo box.
 * LoadPanel fills those lists from DirectoriesManager and must run before any selection method,
 * because they all search the lists. When a selection property takes a new value, its
 * property-changed callback raises OnFilterChanged and then the typed event for that filter.
 * SetFilterForJob moves the job type and responsible selections to match a given job and leaves
 * them alone when both already match. Partitions are never changed by it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using PMSModule.UIEntities;
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job
{
    /// <summary>
    /// Interaction logic for JobFiltersPanel.xaml
    /// </summary>
    public partial class JobFiltersPanel : UserControl
    {
        /// <summary>
        /// Raised for a change to any of the three selections, always before the typed event for
        /// that filter.
        /// </summary>
        public delegate void FilterChanging();
        public event FilterChanging OnFilterChanged;

        /// <summary>
        /// The typed handlers receive the newly selected item, read back from the property after it
        /// has changed.
        /// </summary>
        public delegate void AnyOfFiltersChanging<T>(EntityItem<T> newSeletItem) where T : dbEntity;
        public event AnyOfFiltersChanging<PMS_JobType> OnJobType_FilterChanged;
        public event AnyOfFiltersChanging<Person> OnResponsible_FilterChanged;
        public event AnyOfFiltersChanging<PMS_Partition> OnPartition_FilterChanged;


        // ===================== LocalProperties ===================== //
        public bool ShowPartitions
        {
            get { return (bool)this.GetValue(ShowPartitionsProperty); }
            set { SetValue(ShowPartitionsProperty, value); }
        }
        /// <summary>
        /// Defaults to false and has no change callback. LoadPanel reads it, so it must be set
        /// before LoadPanel for the partition list to be loaded; setting it later does not reload
        /// anything.
        /// </summary>
        public static DependencyProperty ShowPartitionsProperty = DependencyProperty.Register("ShowPartitions", typeof(bool), typeof(JobFiltersPanel),new FrameworkPropertyMetadata(false));

        public EntityItem<PMS_JobType> SelectJobType
        {
            get { return (EntityItem<PMS_JobType>)this.GetValue(SelectJobTypeProperty); }
            // The setter is private, so callers choose a job type through SetSelecting,
            // SelectByJobType or SetFilterForJob.
            private set { SetValue(SelectJobTypeProperty, value); }
        }
        /// <summary>
        /// WPF runs the callback only when the stored value actually changes, so assigning the item
        /// that is already selected raises no events.
        /// </summary>
        public static DependencyProperty SelectJobTypeProperty = DependencyProperty.Register("SelectJobType", typeof(EntityItem<PMS_JobType>), typeof(JobFiltersPanel),
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(FilterPropertyJobType_OnChanged)));

        public EntityItem<Person> SelectResponsible
        {
            get { return (EntityItem<Person>)this.GetValue(SelectResponsibleProperty); }
            private set { SetValue(SelectResponsibleProperty, value); }
        }
        public static DependencyProperty SelectResponsibleProperty = DependencyProperty.Register("SelectResponsible", typeof(EntityItem<Person>), typeof(JobFiltersPanel), 
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(FilterPropertyResponsible_OnChanged)));

        public EntityItem<PMS_Partition> SelectPartition
        {
            get { return (EntityItem<PMS_Partition>)this.GetValue(SelectPartitionProperty); }
            private set { SetValue(SelectPartitionProperty, value); }
        }
        public static DependencyProperty SelectPartitionProperty = DependencyProperty.Register("SelectPartition", typeof(EntityItem<PMS_Partition>), typeof(JobFiltersPanel),
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(FilterPropertyPartition_OnChanged)));

        // ===================== LocalProperties ===================== //

        private ObservableCollection<EntityItem<PMS_JobType>> JobTypeList
        {
            // This property simply views the combo box's ItemsSource, so the list and the combo
            // contents are the same object. It is null until LoadPanel assigns it.
            get { return (ObservableCollection<EntityItem<PMS_JobType>>)cmb_JobTypes.ItemsSource; }
            set { cmb_JobTypes.ItemsSource = value; }
        }
        private ObservableCollection<EntityItem<Person>> ResponsibleList
        {
            get { return (ObservableCollection<EntityItem<Person>>)cmb_Responsible.ItemsSource; }
            set { cmb_Responsible.ItemsSource = value; }
        }
        private ObservableCollection<EntityItem<PMS_Partition>> PartitionList
        {
            get { return (ObservableCollection<EntityItem<PMS_Partition>>)cmb_Partition.ItemsSource; }
            set { cmb_Partition.ItemsSource = value; }
        }


        /// <summary>
        /// Holds the result of the last LoadPanel call.
        /// </summary>
        public bool IsLoadSuccessfuly { get; private set; } = false;

        public JobFiltersPanel()
        {
            InitializeComponent();
        }

        public bool LoadPanel()
        {
            JobTypeList = DirectoriesManager.GetJobTypeItems(true);
            ResponsibleList = DirectoriesManager.GetJobResponsibleItems(true);
            // When partitions are hidden, PartitionList is not assigned, so SelectByPartition and
            // SetSelecting for a partition need ShowPartitions to be true at load time.
            if (ShowPartitions)
                PartitionList = DirectoriesManager.GetPartitionsItems(true, PMSModuleManager.EntityItemNoneType.NonePartition);

            // The partition list is only required when partitions are shown. For example, with
            // ShowPartitions false and no partition list, the result is still true if both other
            // lists loaded.
            return IsLoadSuccessfuly = JobTypeList != null && ResponsibleList != null && (!ShowPartitions || PartitionList != null);
        }
        /// <summary>
        /// Matching is by IdItem alone, so an item from another list with the same id selects this
        /// panel's own instance. The argument must not be null, and an id that is not in the list
        /// leaves the current selection as it is.
        /// </summary>
        public void SetSelecting(EntityItem<PMS_JobType> FilterOnType)
        {
            this.SelectByJobType(FilterOnType.IdItem);
        }
        public void SetSelecting(EntityItem<Person> FilterOnResponsible)
        {
            this.SelectByResponsible(FilterOnResponsible.IdItem);
        }
        public void SetSelecting(EntityItem<PMS_Partition> FilterOnPartition)
        {
            this.SelectByPartition(FilterOnPartition.IdItem);
        }
        public delegate void SetFilterByJob(UI_IJob job);
        public void SetFilterForJob(UI_IJob job)
        {
            // These starting values are always overwritten by the out parameters of
            // CheckActualFilters.
            bool IsActualJobTypeFilter = true,
                 IsActualResponsibleFilter = true;

            // When both selections already match the job, nothing is assigned, so no filter events
            // fire.
            if (CheckActualFilters(job, out IsActualJobTypeFilter, out IsActualResponsibleFilter))
                return;

            if (!IsActualJobTypeFilter)
            {
                // A job with no job type selects the None placeholder; otherwise the item
                // whose id equals the job's. Assigning SelectJobType fires its property callback,
                // which raises OnFilterChanged and OnJobType_FilterChanged.
                SelectJobType = (!job.IdJobType.HasValue ?
                        JobTypeList.Where(i => (int)i.Type == (int)TypeItem.None).FirstOrDefault() :
                        JobTypeList.Where(i => i.IdItem == job.IdJobType && job.IdJobType.HasValue).FirstOrDefault());

                // Falls back to the All placeholder when no item matched, for example an id
                // absent from the loaded list. It stays null if the list has no All entry.
                if (SelectJobType == null)
                    SelectJobType = JobTypeList.Where(i => (int)i.Type == (int)TypeItem.All).FirstOrDefault();
            }

            if (!IsActualResponsibleFilter)
            {
                // Same lookup as for job type: None when the job has no responsible person,
                // else the person with the same id, then All as the fallback.
                SelectResponsible = (!job.IdResponsible.HasValue ?
                        ResponsibleList.Where(i => (int)i.Type == (int)TypeItem.None).FirstOrDefault() :
                        ResponsibleList.Where(i => i.IdItem == job.IdResponsible && job.IdResponsible.HasValue).FirstOrDefault());

                if (SelectResponsible == null)
                    SelectResponsible = ResponsibleList.Where(i => (int)i.Type == (int)TypeItem.All).FirstOrDefault();
            }
        }

        /// <summary>
        /// Takes the first item with this id. If none matches (say id 7 is not in the loaded list),
        /// the selection stays as it is and no event is raised.
        /// </summary>
        public void SelectByResponsible(int id)
        {
            EntityItem<Person> currPerson = ResponsibleList.Where(i => i.IdItem == id).FirstOrDefault();
            if (currPerson != null)
                SelectResponsible = currPerson;
        }
        public void SelectByJobType(int id)
        {
            EntityItem<PMS_JobType> selectJobType = JobTypeList.Where(i => i.IdItem == id).FirstOrDefault();
            if (selectJobType != null)
                SelectJobType = selectJobType;
        }
        /// <summary>
        /// Searches PartitionList, so it depends on partitions having been loaded by LoadPanel.
        /// </summary>
        public void SelectByPartition(int id)
        {
            EntityItem<PMS_Partition> selectPArtition = PartitionList.Where(i => i.IdItem == id).FirstOrDefault();
            if (selectPArtition != null)
                SelectPartition = selectPArtition;
        }

        private bool CheckActualFilters(UI_IJob job, out bool IsActualJobTypeFilter, out bool IsActualResponsibleFilter)
        {
            // A filter counts as matching when a placeholder item (None or All) is
            // selected and the job has no id, or when the selected id equals the job's id. Both
            // selections must be non-null; this runs before any null check.
            IsActualJobTypeFilter = (SelectJobType.Type == TypeItem.None && job.IdJobType == null) ||
                                    (SelectJobType.Type == TypeItem.All && job.IdJobType == null) ||
                                    (SelectJobType.IdItem == job.IdJobType && job.IdJobType != null );

            // Example: if the selected person has id 5 and the job's responsible id is 5, the
            // third clause is true. If the job has no responsible person, all three clauses are
            // false for that selection, and SetFilterForJob then switches to the None item.
            IsActualResponsibleFilter = (SelectResponsible.Type == TypeItem.None && job.IdResponsible == null) ||
                                        (SelectResponsible.Type == TypeItem.All && job.IdResponsible == null) ||
                                        (SelectResponsible.IdItem == job.IdResponsible && job.IdResponsible != null);

            // Both filters must match for SetFilterForJob to skip its updates. A mismatch in
            // either one still reports that flag separately through the out parameters.
            return IsActualJobTypeFilter && IsActualResponsibleFilter;
        }

        private void FilterPropertiesChange()
        { 
            // The check avoids invoking the event when nothing is subscribed.
            if(OnFilterChanged != null)
                OnFilterChanged();
        }
        /// <summary>
        /// The callback is static, so the panel is recovered from the sender. The general change is
        /// announced first, then the typed handler receives SelectJobType, which already holds the
        /// new value.
        /// </summary>
        private static void FilterPropertyJobType_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            JobFiltersPanel FilerP = obj as JobFiltersPanel;
            FilerP.FilterPropertiesChange();

            if (FilerP.OnJobType_FilterChanged != null)
                FilerP.OnJobType_FilterChanged(FilerP.SelectJobType);
        }
        /// <summary>
        /// Same order as for job type: OnFilterChanged first, then OnResponsible_FilterChanged with
        /// the new selection.
        /// </summary>
        private static void FilterPropertyResponsible_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            JobFiltersPanel FilerP = obj as JobFiltersPanel;
            FilerP.FilterPropertiesChange();

            if (FilerP.OnResponsible_FilterChanged != null)
                FilerP.OnResponsible_FilterChanged(FilerP.SelectResponsible);
        }
        /// <summary>
        /// Same pattern for partitions. The only way to reach it is through SelectByPartition or
        /// SetSelecting, because SetFilterForJob does not touch partitions.
        /// </summary>
        private static void FilterPropertyPartition_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            JobFiltersPanel FilerP = obj as JobFiltersPanel;
            FilerP.FilterPropertiesChange();

            if (FilerP.OnPartition_FilterChanged != null)
                FilerP.OnPartition_FilterChanged(FilerP.SelectPartition);
        }
    }
}
