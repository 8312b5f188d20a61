/*
 * Exposes the PMS module's per-user settings as bindable properties backed by two stores. The
 * first five properties read Settings.Default and write to it, and each setter saves immediately.
 * The rest proxy a PMSCommonAppSettings object that is held in a static field and shared by all
 * instances. Their setters only change that object in memory, so CommonAppSettingsSave must be
 * called to persist them. While that object cannot be loaded, the getters return fixed defaults,
 * the setters drop the value, and change notification is still raised.
 */
using BaseLib.Services;
using DBServices.PMS;
using PMSModule.ViewModels.Services;
using PMSModule.ViewModels.Services.CompanySetting;
using System;

namespace PMSModule
{
    /// <summary>
    /// Instances hold no state of their own. Every property reads through to one of the two stores,
    /// so any number of instances see the same values.
    /// </summary>
    public class PMSUserSettings : NotifyPropertyChanged
    {
        #region Свойства класса

        /// <summary>
        /// геттер и сеттер для доступа  к "Период планирования. До:" модуля ТО
        /// </summary>
        public DateTime AutoPlaning_DateTo
        {
            // The getter reads the live Settings.Default value each time, so a change made
            // elsewhere in the process is returned here.
            get { return PMSModule.Properties.Settings.Default.AutoPlaning_DateTo; }
            set
            {
                PMSModule.Properties.Settings.Default.AutoPlaning_DateTo = value;
                // ApplicationSettingsBase.Save writes all user-scoped settings, not only this one.
                // A binding that updates on every keystroke therefore writes the settings file on
                // every keystroke.
                PMSModule.Properties.Settings.Default.Save();
                // Notification follows the save, so listeners that re-read the property get the
                // stored value.
                RaisePropertyChanged(() => this.AutoPlaning_DateTo);
            }
        }

        /// <summary>
        /// геттер и сеттер для доступа  к PeriodNotifyAboutChanges модуля ТО
        /// </summary>
        public int PeriodNotifyAboutChanges
        {
            get { return PMSModule.Properties.Settings.Default.PeriodNotifyAboutChanges; }

            set
            {
                // No range check is made here. Any int, including zero or a negative value, is
                // stored and saved.
                PMSModule.Properties.Settings.Default.PeriodNotifyAboutChanges = value;
                PMSModule.Properties.Settings.Default.Save();
                RaisePropertyChanged(() => this.PeriodNotifyAboutChanges);
            }
        }

    

        /// <summary>
        /// Сохранение ID последнего выбранного судна модуля ТО
        /// </summary>
        public int CurrentVesselId
        {
            get { return PMSModule.Properties.Settings.Default.CurrentVesselId; }
            set
            {
                // The vessel id is saved as given. Nothing here checks that such a vessel exists.
                PMSModule.Properties.Settings.Default.CurrentVesselId = value;
                PMSModule.Properties.Settings.Default.Save();
                RaisePropertyChanged(() => this.CurrentVesselId);
            }
        }

        /// <summary>
        /// Сохранение отображения вкладки "Компания" модуля ТО
        /// </summary>
        public bool IsCompanyTabShow
        {
            get { return PMSModule.Properties.Settings.Default.IsCompanyTabShow; }
            set
            {
                PMSModule.Properties.Settings.Default.IsCompanyTabShow = value;
                PMSModule.Properties.Settings.Default.Save();
                RaisePropertyChanged(() => this.IsCompanyTabShow);
            }
        }

        public bool HideLinkedCounters
        {
            get { return PMSModule.Properties.Settings.Default.HideLinkedCounters; }
            set
            {
                PMSModule.Properties.Settings.Default.HideLinkedCounters = value; 
                PMSModule.Properties.Settings.Default.Save();
                RaisePropertyChanged(() => this.HideLinkedCounters);
            }
        }

        /// <summary>
        /// Период на графике в месяцах
        /// </summary>
        public int ReportGraphic_MonthsInPeriodCount
        {
            // When the common settings cannot be loaded, the chart period falls back to 12 months.
            get { return CommonAppSettings == null ? 12 : CommonAppSettings.ReportGraphic_MonthsInPeriodCount; }
            set
            {
                // With no settings object the assigned value is lost. Notification is still
                // raised, so a bound control re-reads the getter and shows the default 12 again.
                if ( CommonAppSettings != null ) CommonAppSettings.ReportGraphic_MonthsInPeriodCount = value;
                RaisePropertyChanged(() => this.ReportGraphic_MonthsInPeriodCount);
            }
        }

        public bool ReportJobPlan_ShowExecutionMark
        {
            // Unlike most of the flags below, this one defaults to true when the settings are
            // unavailable.
            get { return CommonAppSettings == null ? true : CommonAppSettings.ReportJobPlan_ShowExecutionMark; }
            set
            {
                if ( CommonAppSettings != null) CommonAppSettings.ReportJobPlan_ShowExecutionMark = value;
                RaisePropertyChanged(() => this.ReportJobPlan_ShowExecutionMark);
            }
        }

        public bool ReportJobPlan_ShowRequiredSpare
        {
            get { return CommonAppSettings == null ? false : CommonAppSettings.ReportJobPlan_ShowRequiredSpare; }
            set
            {
                if (CommonAppSettings != null) CommonAppSettings.ReportJobPlan_ShowRequiredSpare = value;
                RaisePropertyChanged(() => this.ReportJobPlan_ShowRequiredSpare);
            }
        }

        public bool ReportJobPerformanceData_ShowAdditionalInfo
        {
            get { return CommonAppSettings != null ? CommonAppSettings.ReportJobPerformanceData_ShowAdditionalInfo : false; }
            set
            {
                if (CommonAppSettings != null) CommonAppSettings.ReportJobPerformanceData_ShowAdditionalInfo = value;
                RaisePropertyChanged(() => this.ReportJobPerformanceData_ShowAdditionalInfo);
            }
        }
        

        /// <summary>
        /// Фильтровать вывод данных в окне планирования работ
        /// </summary>
        public bool JobsPlanningForm_ShowOnlyActualPlan
        {
            get { return CommonAppSettings == null ? false : CommonAppSettings.JobsPlanningForm_ShowOnlyActualPlan; }
            set
            {
                if ( CommonAppSettings != null ) CommonAppSettings.JobsPlanningForm_ShowOnlyActualPlan = value;
                RaisePropertyChanged(() => this.JobsPlanningForm_ShowOnlyActualPlan);
            }
        }

        /// <summary>
        /// В окне планирования работ отображается таб "Запланированные работы"
        /// </summary>
        public bool JobsPlanningForm_IsPlannedJobsTab
        {
            get { return CommonAppSettings == null ? false : CommonAppSettings.JobsPlanningForm_IsPlannedJobsTab; }
            set
            {
                if ( CommonAppSettings != null ) CommonAppSettings.JobsPlanningForm_IsPlannedJobsTab = value;
                RaisePropertyChanged(() => this.JobsPlanningForm_IsPlannedJobsTab);
            }
        }
        /// <summary>
        /// Фильтровать вывод данных в окне планирования работ
        /// </summary>
        public bool JobsPlanningForm_ShowJobsOfSubobjects
        {
            get { return CommonAppSettings == null ? false : CommonAppSettings.JobsPlanningForm_ShowJobsOfSubobjects; }
            set
            {
                if ( CommonAppSettings != null ) CommonAppSettings.JobsPlanningForm_ShowJobsOfSubobjects = value;
                RaisePropertyChanged(() => this.JobsPlanningForm_ShowJobsOfSubobjects);
            }
        }
        
        public bool JobsPlanningForm_ShowOnlyUnplannedJobs
        {
            get { return CommonAppSettings == null ? false : CommonAppSettings.JobsPlanningForm_ShowOnlyUnplannedJobs; }
            set
            {
                if ( CommonAppSettings != null ) CommonAppSettings.JobsPlanningForm_ShowOnlyUnplannedJobs = value;
                RaisePropertyChanged(() => this.JobsPlanningForm_ShowOnlyUnplannedJobs);
            }
        }

        /// <summary>
        /// Запоминаем выбранный шаблон в окне TemplateChoiceForm
        /// </summary>
        public int? TemplateChoiceForm_SelectedTemplateId
        {
            // The default is null, meaning no remembered template.
            get { return CommonAppSettings == null ? default( int? ) : CommonAppSettings.TemplateChoiceForm_SelectedTemplateId; }
            set
            {
                if ( CommonAppSettings != null ) CommonAppSettings.TemplateChoiceForm_SelectedTemplateId = value;
                RaisePropertyChanged(() => this.TemplateChoiceForm_SelectedTemplateId);
            }
        }

        /// <summary>
        /// Последней выбранной буттон Pagges - вкладка 
        /// </summary>
        public ModuleTabName MenuButtonPanel_SelectedTab
        {
            // With no settings object, the tab is the ModuleTabName member whose numeric value is
            // 1. The cast goes through int so that both branches of the conditional share one
            // type.
            get { return (ModuleTabName)(CommonAppSettings == null ? 1 : (int)CommonAppSettings.MenuButtonPanel_SelectedTab); }
            set
            {
                if ( CommonAppSettings != null ) CommonAppSettings.MenuButtonPanel_SelectedTab = value;
                RaisePropertyChanged(() => this.MenuButtonPanel_SelectedTab);
            }
        }
        #endregion
        #region Методы

        /// <summary>
        /// Сохранение персональных настроек модуля
        /// </summary>
        public bool CommonAppSettingsSave()
        {
            // Returns false when the settings could not be loaded. Otherwise it returns the result
            // of Save, so a false result does not tell the caller which of the two cases occurred.
            if ( CommonAppSettings == null) return false;
            return CommonAppSettings.Save();
        }
        #endregion

        /// <summary>
        /// Because the field is static, a change made through any instance is visible to all of
        /// them and is written by any instance's CommonAppSettingsSave.
        /// </summary>
        private static PMSCommonAppSettings _CommonAppSettings;

        private PMSCommonAppSettings CommonAppSettings
        {
            get
            {
                // The result is cached only when it is not null. If GetSettings returns null, the
                // next access tries to load again.
                if ( _CommonAppSettings == null)  _CommonAppSettings = new BaseLib.CommonAppSettingsManager<PMSCommonAppSettings>().GetSettings();
                return _CommonAppSettings; 
            }
        }
    }
}
