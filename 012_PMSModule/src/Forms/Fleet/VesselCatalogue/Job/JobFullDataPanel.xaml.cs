/*
 * Shows the full data of a job, and the edit form opens it in a popup. LoadData loads the job's
 * change info, then for a UI_Job its rank, type and a copy, and then its periods if they are not
 * fully loaded. It then loads a copy of each period and gives the period types to the inner panel.
 * Any exception is shown to the user and makes the load return false. The close button calls the
 * optional ClosePopup callback and clears ShowPopup.
 */
using DBServices.PMS;
using PMSModule.UIEntities;
using System.Windows;
using System.Windows.Controls;
using DBServices;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job
{
    /// <summary>
    /// Логика взаимодействия для JobFullDataPanel.xaml
    /// </summary>
    public partial class JobFullDataPanel : UserControl
    {
        public static DependencyProperty CurrentJobProperty = DependencyProperty.Register("CurrentJob", typeof(UI_IJob), typeof(JobFullDataPanel), new FrameworkPropertyMetadata(null));

        public System.Action ClosePopup { get; set; }

        public UI_IJob CurrentJob
        {
            get { return (UI_IJob)GetValue(CurrentJobProperty); }
            set { SetValue(CurrentJobProperty, value); }
        }

        public static DependencyProperty ShowPopupProperty = DependencyProperty.Register("ShowPopup", typeof(bool), typeof(JobFullDataPanel), new FrameworkPropertyMetadata(false));
        public bool ShowPopup
        {
            get { return (bool)GetValue(ShowPopupProperty); }
            set { SetValue(ShowPopupProperty, value); }
        }

        public static DependencyProperty ShowCloseButtonProperty = DependencyProperty.Register("ShowCloseButton", typeof(bool), typeof(JobFullDataPanel), new FrameworkPropertyMetadata(false));
        public bool ShowCloseButton
        {
            get { return (bool)GetValue(ShowCloseButtonProperty); }
            set { SetValue(ShowCloseButtonProperty, value); }
        }

        //---------------------------
        // Public методы
        //---------------------------
        public JobFullDataPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Загружает все необходимые данные о задании
        /// </summary>
        /// <returns></returns>
        public bool LoadData()
        {
            // Change info is loaded first; if that fails, nothing else is loaded.
            if (PMSModuleManager.LoadChangeInfo<PMS_IChangingEntityExpansion>((PMS_IChangingEntityExpansion)CurrentJob, true) == false)
                return false;
            try
            {
                if (CurrentJob is UI_Job)
                {
                    (CurrentJob as UI_Job).LoadRank();
                    (CurrentJob as UI_Job).LoadJobType();

                    if (PMSModuleManager.LoadCopy(CurrentJob as UI_Job) == false)
                        return false;
                }
                // Periods reload when the list is missing or, for a UI_Job, when full period info
                // has not been loaded yet.
                if (CurrentJob.IPeriodList == null || (CurrentJob is UI_Job && ((CurrentJob as UI_Job).IsFullInfoOfPeriodsLoaded==false)))
                    CurrentJob.LoadPeriods(true, false);

                if (CurrentJob is UI_Job)
                {
                    // Unlike the job's own copy, a failed copy load for a period is ignored and
                    // does not stop the loop.
                    foreach (UI_IJobPeriod P in CurrentJob.IPeriodList)
                        PMSModuleManager.LoadCopy(P as UI_JobPeriod);
                }

                this.JobPeriodsPanel.CurrentJobPeriodList = CurrentJob.PeriodTypeList;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException UserEx)
            {
                // User message exceptions are shown as they are; any other exception goes through
                // the generic error message. Both cases return false.
                UserEx.Show();
                return false;
            }
            catch (System.Exception e)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.ERROR, e, true);
                return false;
            }
            return true;
        }

        //-----------------------
        // Обработчики событий
        //-----------------------
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The callback is optional; ShowPopup is cleared either way.
            if (this.ClosePopup != null)
                this.ClosePopup();
            this.ShowPopup = false;
        }
    }
}
