using System.Xml.Serialization;
using BaseLib;
using DBServices.PMS;
using DBServices.UsualEntity;

namespace PMSModule
{
    /// <summary>
    /// Содержит актуальные настройки программы, которые были выставлены пользователем.
    /// ##Описание полей в классе.
    /// + ReportGraphic_MonthsInPeriodCount - опции для отчета "График выполнения"
    /// </summary>
    public class PMSCommonAppSettings : ICommonAppSettings
    {
        #region ICommonAppSettings implementation

        /// <summary>
        /// Название xml-файла, который будет создан в директории с настройками для пользователя. 
        /// Это имя к файлу будет добавленого
        /// Оформляется, как "_имя_окна_.xml" (Например: "_MediaTransfertProgressWindow.xml")
        /// </summary>
        [XmlIgnore]
        public string PostfixFileName
        {
            get
            {
                // Null means no window-specific postfix is added to the settings file name.
                return null;
            }
        }
        #endregion

        /// <summary>
        /// + ReportGraphic_MonthsInPeriodCount - количество (12; 6; 3) месяцев попадающих в каждый период в отчете "График выполнения".
        /// </summary>
        public int ReportGraphic_MonthsInPeriodCount { get; set; }
        public bool ReportJobPlan_ShowExecutionMark { get; set; }
        public bool ReportJobPlan_ShowRequiredSpare { get; set; }
        public bool ReportJobPerformanceData_ShowAdditionalInfo { get; set; }

        public bool JobsPlanningForm_ShowOnlyActualPlan { get; set; }
        public bool JobsPlanningForm_IsPlannedJobsTab { get; set; }
        public bool JobsPlanningForm_ShowJobsOfSubobjects { get; set; }
        public bool JobsPlanningForm_ShowOnlyUnplannedJobs { get; set; }

        /// <summary>
        /// Null means no template has been chosen yet.
        /// </summary>
        public int? TemplateChoiceForm_SelectedTemplateId { get; set; }

        public ModuleTabName MenuButtonPanel_SelectedTab { get; set; }

        public PMSCommonAppSettings()
        {
            // When settings are read from XML, the parameterless constructor runs first. These
            // defaults remain for any property missing from the saved file.
            ReportGraphic_MonthsInPeriodCount = 12;
            ReportJobPlan_ShowExecutionMark = true;
            ReportJobPlan_ShowRequiredSpare = false;
            ReportJobPerformanceData_ShowAdditionalInfo = false;

            JobsPlanningForm_ShowOnlyActualPlan = false;
            JobsPlanningForm_IsPlannedJobsTab = false;
            JobsPlanningForm_ShowJobsOfSubobjects = false;
            JobsPlanningForm_ShowOnlyUnplannedJobs = false;

            // The main planned-maintenance tab opens by default.
            MenuButtonPanel_SelectedTab = ModuleTabName.PMS;
        }

        public bool Save()
        {
            CommonAppSettingsManager<PMSCommonAppSettings> manager = new CommonAppSettingsManager<PMSCommonAppSettings>();
            // Returns the manager's result, so a failed write is reported as false instead of
            // throwing here.
            return manager.Save(this);
        }
    }
}
