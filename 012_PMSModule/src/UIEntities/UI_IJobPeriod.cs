/*
 * Declares the members of a job's recurrence setting: period and notification values,
 * calendar-period objects, optional counter references, read-only display values, and change and
 * template flags.
 */
namespace PMSModule.UIEntities
{
    using DBServices;
    using DBServices.Services;
    using DBServices.UsualEntity;
    using PMSModule.UI;

    /// <summary>
    /// Класс, описывающий периодичность выполнения работ.
    /// </summary>
    public interface UI_IJobPeriod
    {
        int Id { get; }

        int IdOwnerJob { get; set; }

        UI_JobDatePeriod CalendarPeriod { get; }

        UI_JobDateNotification CalendarNotification { get; }

        decimal? Period { get; set; }

        decimal? Notification { get; set; }

        SpecialUnitValue? SpecialUnit { get; }

        /// <summary>
        /// Nullable, so a period can exist with no counter type or counter set.
        /// </summary>
        int? IdCounterType { get; set; }

        int? IdObjCounter { get; set; }

        // Свойства для отображения

        bool IsCalendarPeriod { get; }

        string CounterName { get; }

        string CounterTypeName { get; }

        bool IsCounterMaket { get; }

        string Unit { get; }

        bool WasPropertiesValuesChanged { get; }
        /// <summary>
        /// Exposes both the change-record id and the record itself, each settable on its own.
        /// </summary>
        int IdChangeInfo { get; set; }
        ChangeInfoRecord ChangeInfo { get; set; }
        EntityState? State { get; }

        bool IsTemplateEntity { get; }
        bool IsUseTemplate { get; }

        void ProcessingBeforSaving();

        void SetDefaultValue();
    }
}
