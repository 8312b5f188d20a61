namespace PMSModule.UIEntities
{
    using DBServices.Services;

    /// <summary>
    /// Класс, описывающий тип свойства периодичности выполнения работ.
    /// </summary>
    public interface UI_JobPeriodTypeCheckedItem
    {
        /// <summary>
        /// The period is settable, so one checked item can be rebound to another period.
        /// </summary>
        UI_IJobPeriod Period { get; set; }

        string PeriodName { get; }

        bool IsChecked { get; set; }

        bool IsExist { get; }

        /// <summary>
        /// State is read-only and separate from the settable IsChecked flag.
        /// </summary>
        CheckedState State { get; }
    }
}
