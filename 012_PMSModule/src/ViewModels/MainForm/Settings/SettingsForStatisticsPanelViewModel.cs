/*
 * Reads the two job data input periods from the job statistic setting factory when it is created.
 * IsNotUseSettings is true only when neither period has a value, so one set period is enough to
 * mark the settings as used.
 */
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.UI.Job;
using System;


namespace PMSModule.ViewModels.MainForm.Settings
{
    public class SettingsForStatisticsPanelViewModel : NotificationObject
    {

        public Nullable<int> PeriodOfJobDataInputInDays { get; set; }
        public Nullable<int> PeriodOfJobDataInputInPercent { get; set; }

        public bool IsNotUseSettings { get; set; }

        public SettingsForStatisticsPanelViewModel()
        {
            PeriodOfJobDataInputInDays  = UI_JobStatisticSettingFactory.PeriodOfJobDataInputInDays;
            PeriodOfJobDataInputInPercent = UI_JobStatisticSettingFactory.PeriodOfJobDataInputInPercent;

            if (!PeriodOfJobDataInputInDays.HasValue && !PeriodOfJobDataInputInPercent.HasValue)
                IsNotUseSettings = true;
            else IsNotUseSettings = false;
        }
    }
}
