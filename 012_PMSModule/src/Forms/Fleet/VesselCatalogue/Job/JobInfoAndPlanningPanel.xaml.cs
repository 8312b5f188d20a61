/*
 * Panel that joins a data panel (jobFullDataPan) with a planning section fed by its own view
 * model, loading both on demand. LoadData asks jobFullDataPan to load first and, only if that
 * succeeds, loads the planning view model for CurrentJob, passing ShowJobPlan along. Switching
 * ShowPopup to true reloads automatically when LoadDataOnShow is set. The close button runs the
 * host's ClosePopup callback and then clears ShowPopup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DBServices;
using DBServices.EDM;
using Microsoft.Win32;
using PMSModule.Services;
using PMSModule.UIEntities;
using PMSModule.ViewModels;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning;
using ReportsHelper.Services;
using Resources;
using static PMSModule.PMSModuleManager;
using UIMessager.Services.UserMsgManager;
using System.ComponentModel;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job
{
    /// <summary>
    /// Interaction logic for JobInfoAndPlanningPanel.xaml
    /// </summary>
    public partial class JobInfoAndPlanningPanel : UserControl
    {
        #region Data

        /// <summary>
        /// Callback the host supplies to close the popup that holds this panel; the close button
        /// invokes it before clearing ShowPopup, and skips it when null.
        /// </summary>
        public Action ClosePopup { get; set; }

        #endregion

        #region Properties

        #region Dependency

        public UI_Job CurrentJob
        {
            get { return (UI_Job)GetValue(CurrentJobProperty); }
            set { SetValue(CurrentJobProperty, value); }
        }
        public static readonly DependencyProperty CurrentJobProperty =
        DependencyProperty.Register("CurrentJob", typeof(UI_Job), typeof(JobInfoAndPlanningPanel), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Passed to the planning view model's Load together with CurrentJob; defaults to true.
        /// </summary>
        public bool ShowJobPlan
        {
            get { return (bool)GetValue(ShowJobPlanProperty); }
            set { SetValue(ShowJobPlanProperty, value); }
        }
        public static readonly DependencyProperty ShowJobPlanProperty =
        DependencyProperty.Register("ShowJobPlan", typeof(bool), typeof(JobInfoAndPlanningPanel), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Defaults to false. WPF runs the change handler only when the value actually changes, so
        /// setting true while it is already true does not reload.
        /// </summary>
        public bool ShowPopup
        {
            get { return (bool)GetValue(ShowPopupProperty); }
            set { SetValue(ShowPopupProperty, value); }
        }
        public static readonly DependencyProperty ShowPopupProperty =
        DependencyProperty.Register("ShowPopup", typeof(bool), typeof(JobInfoAndPlanningPanel)
            , new FrameworkPropertyMetadata(false, ShowPopupProperty_OnChanged));

        /// <summary>
        /// Checked by ShowPopupProperty_OnChanged; while false, which is the default, showing the
        /// popup loads nothing and LoadData has to be called explicitly.
        /// </summary>
        public bool LoadDataOnShow
        {
            get { return (bool)GetValue(LoadDataOnShowProperty); }
            set { SetValue(LoadDataOnShowProperty, value); }
        }
        public static readonly DependencyProperty LoadDataOnShowProperty =
        DependencyProperty.Register("LoadDataOnShow", typeof(bool), typeof(JobInfoAndPlanningPanel), new FrameworkPropertyMetadata(false));

        #endregion

        /// <summary>
        /// Used as the DataContext of InfoForPlanningPan, so whatever Load fills in reaches the
        /// planning controls through bindings.
        /// </summary>
        NextExecutingInformationForJobViewModel InformationForJobPlanningVM { get; set; }

        #endregion

        #region Construction
        public JobInfoAndPlanningPanel()
        {
            InitializeComponent();
            // In the XAML designer this block is skipped and the view model stays null.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                InformationForJobPlanningVM = new NextExecutingInformationForJobViewModel();
                InfoForPlanningPan.DataContext = InformationForJobPlanningVM;
            }
        }

        static JobInfoAndPlanningPanel()
        {
        }


        #endregion

        #region Events
        #endregion

        #region Support Methods
        #endregion

        #region Public Methods

        /// <summary>
        /// The short-circuit &amp;&amp; means a failed jobFullDataPan load returns false without
        /// loading the planning model.
        /// </summary>
        public bool LoadData()
        {
            return jobFullDataPan.LoadData()
                && InformationForJobPlanningVM.Load(CurrentJob, ShowJobPlan);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // ClosePopup runs before ShowPopup is cleared; the change handler ignores false, so
            // closing triggers no load.
            ClosePopup?.Invoke();
            ShowPopup = false;
        }

        #endregion

        #region OnChanged

        private static void ShowPopupProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // Only changes to true are handled. LoadData's result is discarded, so ShowPopup stays
            // true even when the load fails.
            if ((bool)e.NewValue)
            {
                var o = (JobInfoAndPlanningPanel)obj;
                if (o.LoadDataOnShow)
                    o.LoadData();
            }
        }

        #endregion
    }

}
