/*
 * Shows, for one selected partition, the six kinds of entities returned by
 * EntityManager.LoadWaitingEntities: objects, jobs, object spares, object files, job spares and
 * job files, each as a list with a count. Load fills the partition combo box. Whenever
 * SelectPartition changes, its change callback runs LoadPropositions, which publishes the fetched
 * lists and their counts through dependency properties. When the control loads, it hides either
 * the import or the export columns, depending on the running module. Row buttons either open a
 * popup with change info or build a VesselCatalogSelector and hand it to the host through
 * OnGoToVesselCatalogue.
 */
using DBServices;
using DBServices.PMS;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Propositions
{
    /// <summary>
    /// Логика взаимодействия для PropositionsToAddingPanel.xaml
    /// </summary>
    public partial class PropositionsToAddingPanel : UserControl
    {
        /// <summary>
        /// All of these are registered in the static constructor. SelectPartitionProperty is the
        /// only one given a change callback; the six list properties default to null.
        /// </summary>
        public static DependencyProperty SelectPartitionProperty;
        public static DependencyProperty ObjectListProperty;
        public static DependencyProperty ObjectSpareListProperty;
        public static DependencyProperty ObjectFileListProperty;
        public static DependencyProperty JobListProperty;
        public static DependencyProperty JobSpareListProperty;
        public static DependencyProperty JobFileListProperty;

        /// <summary>
        /// The count properties are registered without metadata, so each defaults to the int
        /// default of 0 until the first successful LoadPropositions.
        /// </summary>
        public static DependencyProperty ObjectCountProperty;
        public static DependencyProperty ObjectSpareCountProperty;
        public static DependencyProperty ObjectFileCountProperty;
        public static DependencyProperty JobCountProperty;
        public static DependencyProperty JobSpareCountProperty;
        public static DependencyProperty JobFileCountProperty;

        /// <summary>
        /// Every change to this value, including a change to null, reaches LoadPropositions through
        /// FilterProperty_OnChanged. A null partition makes that call return false and leaves the
        /// lists and counts as they were.
        /// </summary>
        public EntityItem<PMS_Partition> SelectPartition
        {
            get { return (EntityItem<PMS_Partition>)GetValue(SelectPartitionProperty); }
            set { SetValue(SelectPartitionProperty, value); }
        }
        /// <summary>
        /// This is not a dependency property: it reads and writes cmb_Partition.ItemsSource
        /// directly, so it stays null until Load has run.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<EntityItem <PMS_Partition>> PartitionList
        {
            get { return (System.Collections.ObjectModel.ObservableCollection<EntityItem<PMS_Partition>>)cmb_Partition.ItemsSource; }
            set { cmb_Partition.ItemsSource = value; }
        }
        //----------------- для пропозиций узлов СЧ и документов
        public System.Collections.ObjectModel.ObservableCollection<PMS_Object> ObjectList
        {
            // The six list properties are only assigned inside LoadPropositions, each time with a
            // new collection from LoadWaitingEntities, and they stay null before that.
            get { return (System.Collections.ObjectModel.ObservableCollection<PMS_Object>)GetValue(ObjectListProperty); }
            set { SetValue(ObjectListProperty, value); }
        }
        public System.Collections.ObjectModel.ObservableCollection<PMS_Object_Spare> ObjectSpareList
        {
            get { return (System.Collections.ObjectModel.ObservableCollection<PMS_Object_Spare>)GetValue(ObjectSpareListProperty); }
            set { SetValue(ObjectSpareListProperty, value); }
        }
        public System.Collections.ObjectModel.ObservableCollection<PMS_Object_File> ObjectFileList
        {
            get { return (System.Collections.ObjectModel.ObservableCollection<PMS_Object_File>)GetValue(ObjectFileListProperty); }
            set { SetValue(ObjectFileListProperty, value); }
        }

        //----------------- для пропозиций работ и документов
        public System.Collections.ObjectModel.ObservableCollection<PMS_Job> JobList
        {
            get { return (System.Collections.ObjectModel.ObservableCollection<PMS_Job>)GetValue(JobListProperty); }
            set { SetValue(JobListProperty, value); }
        }
        public System.Collections.ObjectModel.ObservableCollection<PMS_Job_Spare> JobSpareList
        {
            get { return (System.Collections.ObjectModel.ObservableCollection<PMS_Job_Spare>)GetValue(JobSpareListProperty); }
            set { SetValue(JobSpareListProperty, value); }
        }
        public System.Collections.ObjectModel.ObservableCollection<PMS_Job_File> JobFileList
        {
            get { return (System.Collections.ObjectModel.ObservableCollection<PMS_Job_File>)GetValue(JobFileListProperty); }
            set { SetValue(JobFileListProperty, value); }
        }
        //---------------- количество сущностей в списках
        public int ObjectCount
        {
            // The counts are copied from the lists once, at load time. Adding to or removing from
            // a collection afterwards does not change these values.
            get => (int)GetValue(ObjectCountProperty);
            set => SetValue(ObjectCountProperty, value);
        }
        public int ObjectSpareCount
        {
            get => (int)GetValue(ObjectSpareCountProperty);
            set => SetValue(ObjectSpareCountProperty, value);
        }
        public int ObjectFileCount
        {
            get => (int)GetValue(ObjectFileCountProperty);
            set => SetValue(ObjectFileCountProperty, value);
        }
        public int JobCount
        {
            get => (int)GetValue(JobCountProperty);
            set => SetValue(JobCountProperty, value);
        }
        public int JobSpareCount
        {
            get => (int)GetValue(JobSpareCountProperty);
            set => SetValue(JobSpareCountProperty, value);
        }
        public int JobFileCount
        {
            get => (int)GetValue(JobFileCountProperty);
            set => SetValue(JobFileCountProperty, value);
        }

        /// <summary>
        /// Set by the host. It is invoked with a null-conditional call, so while it is unset the
        /// go-to-catalogue button does nothing.
        /// </summary>
        public Action<VesselCatalogueForm.VesselCatalogSelector> OnGoToVesselCatalogue;

        public PropositionsToAddingPanel()
        {
            InitializeComponent();
        }

        static PropositionsToAddingPanel()
        {
            // Only this metadata carries a callback, which ties partition selection to reloading
            // the six lists.
            var metadata1 = new FrameworkPropertyMetadata(null, FilterProperty_OnChanged);
            SelectPartitionProperty = DependencyProperty.Register(nameof(SelectPartition), typeof(EntityItem<PMS_Partition>), typeof(PropositionsToAddingPanel), metadata1);

            //-------------------
            var metadata2 = new FrameworkPropertyMetadata(null);
            // Each list property gets its own metadata instance with a null default and no
            // callback, so assigning a list triggers no reload.
            ObjectListProperty = DependencyProperty.Register(nameof(ObjectList),
                typeof(System.Collections.ObjectModel.ObservableCollection<PMS_Object>), typeof(PropositionsToAddingPanel), metadata2);
            //-------------------
            var metadata3 = new FrameworkPropertyMetadata(null);
            ObjectSpareListProperty = DependencyProperty.Register(nameof(ObjectSpareList),
                typeof(System.Collections.ObjectModel.ObservableCollection<PMS_Object_Spare>), typeof(PropositionsToAddingPanel), metadata3);
            //-------------------
            var metadata4 = new FrameworkPropertyMetadata(null);
            ObjectFileListProperty = DependencyProperty.Register(nameof(ObjectFileList),
                typeof(System.Collections.ObjectModel.ObservableCollection<PMS_Object_File>), typeof(PropositionsToAddingPanel), metadata4);
            //-------------------
            var metadata5 = new FrameworkPropertyMetadata(null);
            JobListProperty = DependencyProperty.Register(nameof(JobList),
                typeof(System.Collections.ObjectModel.ObservableCollection<PMS_Job>), typeof(PropositionsToAddingPanel), metadata5);
            //-------------------
            var metadata6 = new FrameworkPropertyMetadata(null);
            JobSpareListProperty = DependencyProperty.Register(nameof(JobSpareList),
                typeof(System.Collections.ObjectModel.ObservableCollection<PMS_Job_Spare>), typeof(PropositionsToAddingPanel), metadata6);
            //-------------------
            var metadata7 = new FrameworkPropertyMetadata(null);
            JobFileListProperty = DependencyProperty.Register(nameof(JobFileList),
                typeof(System.Collections.ObjectModel.ObservableCollection<PMS_Job_File>), typeof(PropositionsToAddingPanel), metadata7);
            //-------------------
            ObjectCountProperty = DependencyProperty.Register(nameof(ObjectCount), typeof(int), typeof(PropositionsToAddingPanel));
            ObjectSpareCountProperty = DependencyProperty.Register(nameof(ObjectSpareCount), typeof(int), typeof(PropositionsToAddingPanel));
            ObjectFileCountProperty = DependencyProperty.Register(nameof(ObjectFileCount), typeof(int), typeof(PropositionsToAddingPanel));
            JobCountProperty = DependencyProperty.Register(nameof(JobCount), typeof(int), typeof(PropositionsToAddingPanel));
            JobSpareCountProperty = DependencyProperty.Register(nameof(JobSpareCount), typeof(int), typeof(PropositionsToAddingPanel));
            JobFileCountProperty = DependencyProperty.Register(nameof(JobFileCount), typeof(int), typeof(PropositionsToAddingPanel));
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // In the designer the module check is skipped, so SetColumnVisibility does not read
            // BaseLib.AppManager there and no columns are collapsed.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                SetColumnVisibility();

            }
        }

        private void SetColumnVisibility()
        {
            // There are six grids: Objects, Jobs, SpareForObject, FileForObject, SpareForJob and
            // FileForJob. In the Company module each one loses its import date and import package
            // number columns. In any other module each loses its export date and export package
            // number columns instead, so every grid shows only one of the two column pairs.
            if (BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Company)
            {
                col_ImportDate_Objects.Visibility = Visibility.Collapsed;
                col_ImportDate_FileForObject.Visibility = Visibility.Collapsed;
                col_ImportDate_FileForJob.Visibility = Visibility.Collapsed;
                col_ImportDate_Jobs.Visibility = Visibility.Collapsed;
                col_ImportDate_SpareForJob.Visibility = Visibility.Collapsed;
                col_ImportDate_SpareForObject.Visibility = Visibility.Collapsed;

                col_ImportPackageNum_Objects.Visibility = Visibility.Collapsed;
                col_ImportPackageNum_FileForObject.Visibility = Visibility.Collapsed;
                col_ImportPackageNum_FileForJob.Visibility = Visibility.Collapsed;
                col_ImportPackageNum_Jobs.Visibility = Visibility.Collapsed;
                col_ImportPackageNum_SpareForJob.Visibility = Visibility.Collapsed;
                col_ImportPackageNum_SpareForObject.Visibility = Visibility.Collapsed;
            }
            else
            {
                col_ExportDate_FileForJob.Visibility = Visibility.Collapsed;
                col_ExportDate_FileForObject.Visibility = Visibility.Collapsed;
                col_ExportDate_Jobs.Visibility = Visibility.Collapsed;
                col_ExportDate_Objects.Visibility = Visibility.Collapsed;
                col_ExportDate_SpareForJob.Visibility = Visibility.Collapsed;
                col_ExportDate_SpareForObject.Visibility = Visibility.Collapsed;

                col_ExportPackageNum_FileForJob.Visibility = Visibility.Collapsed;
                col_ExportPackageNum_FileForObject.Visibility = Visibility.Collapsed;
                col_ExportPackageNum_Jobs.Visibility = Visibility.Collapsed;
                col_ExportPackageNum_Objects.Visibility = Visibility.Collapsed;
                col_ExportPackageNum_SpareForJob.Visibility = Visibility.Collapsed;
                col_ExportPackageNum_SpareForObject.Visibility = Visibility.Collapsed;
            }
        }

        public bool Load()
        {
            // The arguments true and NotSelected are passed through unchanged to
            // GetPartitionsItems. The method returns false only when that call returns null.
            PartitionList = PMSModule.DirectoriesManager.GetPartitionsItems(true, PMSModule.PMSModuleManager.EntityItemNoneType.NotSelected);
            return PartitionList != null;
        }

        private bool LoadPropositions()
        {
            // Without a partition nothing is fetched, and the previous lists remain displayed.
            if (SelectPartition == null) return false;

            // The lists are replaced only when LoadWaitingEntities reports success. On failure the
            // old lists and counts stay in place, and the false result is discarded by the
            // callback.
            if(PMSModule.EntityManager.LoadWaitingEntities(SelectPartition, 
                out var objList, out var jobList, 
                out var objSpareList, out var objFileList, out var jobSpareList, out var jobFileList))
            {
                ObjectList = objList;
                JobList = jobList;
                ObjectSpareList = objSpareList;
                ObjectFileList = objFileList;
                JobSpareList = jobSpareList;
                JobFileList = jobFileList;

                // The counts are taken from the same local lists that were just assigned, so each
                // count matches its list at the moment of loading.
                ObjectCount = objList.Count;
                JobCount = jobList.Count;
                ObjectSpareCount = objSpareList.Count;
                ObjectFileCount = objFileList.Count;
                JobSpareCount = jobSpareList.Count;
                JobFileCount = jobFileList.Count;

                return true;
            }
            else return false;
        }

        private void BtnShowChangeInfo_Click(object sender, RoutedEventArgs e)
        {
            // Buttons whose DataContext does not implement PMS_IRequiredAcceptByCompanyInFact are
            // ignored.
            if(sender is Button btn && btn.DataContext is PMS_IRequiredAcceptByCompanyInFact prop)
            {
                // The popup opens only when LoadChangeInfo returns true. The panel then shows the
                // ChangeInfo held on the same row object, so the load must come before this read.
                if (PMSModule.PMSModuleManager.LoadChangeInfo(prop as PMS_IChangingEntityExpansion, true))
                {
                    changeInfoPanel.ChangeInfo = prop.ChangeInfo;
                    popupForPropositionChangeInfo.IsOpen = true;
                }
            }
        }
        private void BtnGoToCatalogue_Click(object sender, RoutedEventArgs e)
        {
            // The same DataContext check as the change-info button: any other row type leaves the
            // catalogue untouched.
            if (!(sender is Button btn) || !(btn.DataContext is PMS_IRequiredAcceptByCompanyInFact prop))
                return;

            // The owning object is resolved by checking the type in turn. A PMS_Object is used as
            // is; a PMS_Job gives its Object; an object spare or file gives its Owner cast to
            // PMS_Object. A job spare or file yields a new PMS_Object holding only an Id: for a
            // job file whose owner job has IdObject 42, Object is a fresh PMS_Object with Id 42
            // and nothing else set. Any other type gives null.
            var Object = prop is PMS_Object ? prop as PMS_Object : prop is PMS_Job ? (prop as PMS_Job).Object : prop is PMS_Object_Spare ? (PMS_Object)(prop as PMS_Object_Spare).Owner : prop is PMS_Object_File ? (PMS_Object)(prop as PMS_Object_File).Owner : prop is PMS_Job_Spare ? new PMS_Object { Id = ((PMS_Job)(prop as PMS_Job_Spare).Owner).IdObject } : prop is PMS_Job_File ? new PMS_Object { Id = ((PMS_Job)(prop as PMS_Job_File).Owner).IdObject} : null;
            // A job is set only for jobs and for job spares or files, where it is the owning job.
            // For objects and object spares or files it is null.
            var ObjJob = prop is PMS_Job ? prop as PMS_Job : prop is PMS_Job_Spare ? ((PMS_Job)(prop as PMS_Job_Spare).Owner) : prop is PMS_Job_File ? ((PMS_Job)(prop as PMS_Job_File).Owner) : null;

            // Constructor mode is always requested. ObjSpare and ObjFile are filled only for
            // object spares and files, so a job spare or file reaches the catalogue only through
            // its Object and ObjJob.
            var selector = new VesselCatalogueForm.VesselCatalogSelector
            {
                IsConstructorMode = true,
                Object = Object,
                ObjJob = ObjJob,
                ObjSpare = prop is PMS_Object_Spare ? prop as PMS_Object_Spare : null,
                ObjFile = prop is PMS_Object_File ? prop as PMS_Object_File : null
            };

            OnGoToVesselCatalogue?.Invoke(selector);
        }

        /// <summary>
        /// The callback is static, so it casts the changed instance back to the panel and reloads
        /// that instance only. The bool result of LoadPropositions is dropped, so a failed load is
        /// silent.
        /// </summary>
        private static void FilterProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((PropositionsToAddingPanel)obj).LoadPropositions();
        }
    }
}
