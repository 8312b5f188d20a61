/*
 * Wraps an inner jobs panel and exposes three dependency properties: IsLoadingMode and
 * IsConstructorMode default to false, and CurrentObject defaults to null. The static constructor
 * registers them with no change callbacks. Load asks the inner panel to set up its filter and
 * load, then returns that panel's success flag.
 */
using System.Windows;
using System.Windows.Controls;

using MVVMHelper;
using DBServices.PMS;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job
{
    public partial class JobListAndJobDataPanel : UserControl
    {

        #region Properties


        public static DependencyProperty IsLoadingModeProperty;
        public bool IsLoadingMode
        {
            get { return (bool)GetValue(IsLoadingModeProperty); }
            set { SetValue(IsLoadingModeProperty, value); }
        }


        public static DependencyProperty IsConstructorModeProperty;
        public bool IsConstructorMode
        {
            get { return (bool)GetValue(IsConstructorModeProperty); }
            set { SetValue(IsConstructorModeProperty, value); }
        }


        public static DependencyProperty CurrentObjectProperty;
        public PMS_Object CurrentObject
        {
            get { return (PMS_Object)GetValue(CurrentObjectProperty); }
            set { SetValue(CurrentObjectProperty, value); }
        }
        #endregion Properties


        public JobListAndJobDataPanel()
        {
            InitializeComponent();
        }


        /// <summary>
        /// A static constructor runs once, before the type is first used, so the three properties
        /// are registered before any GetValue or SetValue call on them.
        /// </summary>
        static JobListAndJobDataPanel()
        {
            FrameworkPropertyMetadata meta_IsLoadingMode = new FrameworkPropertyMetadata(false);
            IsLoadingModeProperty = DependencyProperty.Register("IsLoadingMode", typeof(bool), typeof(JobListAndJobDataPanel), meta_IsLoadingMode);

            FrameworkPropertyMetadata meta_IsConstructorMode = new FrameworkPropertyMetadata(false);
            IsConstructorModeProperty = DependencyProperty.Register("IsConstructorMode", typeof(bool), typeof(JobListAndJobDataPanel), meta_IsConstructorMode);

            FrameworkPropertyMetadata meta_CurrrentObject = new FrameworkPropertyMetadata(null);
            CurrentObjectProperty = DependencyProperty.Register("CurrentObject", typeof(PMS_Object), typeof(JobListAndJobDataPanel), meta_CurrrentObject);
        }


        /// <summary>
        /// The result is the flag the jobs panel set during its own load, not a return value of the
        /// call, so it is true only if JobFilter_InitializeAndLoad recorded success.
        /// </summary>
        public bool Load()
        {
            this.jobsPanel.JobFilter_InitializeAndLoad();
            return this.jobsPanel.IsLoadSuccessfuly;
        }

    }
}
