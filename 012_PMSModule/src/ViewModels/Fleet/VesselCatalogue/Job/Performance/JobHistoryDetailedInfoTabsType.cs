namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance
{
    /// <summary>
    /// Вкладка, обеспечивающая отображение детальной истории.
    /// </summary>
    public enum JobHistoryDetailedInfoTabsType
    {
        /// <summary>
        /// Explicit values fix the tab order; renumbering changes any index bound or stored by
        /// number.
        /// </summary>
        CountersValues = 0,     // Величины счетчиков    
        SparesConsumption = 1,      // Расход запчастей
        AttachedFiles = 2,      // Прикрепленные файлы
    }
}
