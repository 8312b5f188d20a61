/*
 * Abstract scheduler for the advanced data exchange tasks. Subclasses supply which settings to
 * read, and this class turns them into a timer period. Manual mode gives a period of 0.
 * Notification mode repeats every N minutes. Auto mode aims for one run per daily hour window,
 * using the last run time kept in the database. The class also decides whether the timer should
 * run at all, based on module access, availability and the system-admin switch. It saves the start
 * time of each run back to the admin settings. Callers react to user or settings changes through
 * OnUserChanged and ADESettingsChanged, and ADESettingsChanged compares against the snapshot taken
 * by RememberCurentSettings.
 */
using System;
using System.Timers;
using ImportExport.Managers.ADE;
using ImportExport.Services;
using ImportExport.UI;

namespace ImportExport.Managers.ADE
{
    public abstract class DataExchangeTimer : TaskTimer
    {

        #region Variables

         /// <summary>
         /// Snapshot of the settings as last applied, used by IsSettingsChanged to detect edits.
         /// </summary>
         ADEPeriodVariantValue _CurrentPeriodVariant;
         DataChangeMode _CurrentDataChangeMode;
         int _From;
         int _Till;

        #endregion

        #region Abstract Members

        protected abstract void SetLastActionTime(DateTime value, UI_ADESettingsForAdmin settings);

        protected abstract ADEPeriodVariantValue GetPeriod_NotificationMode();

        protected abstract DataChangeMode GetMode();

        protected abstract int GetFirstHour();

        protected abstract int GetLastHour();

        #endregion

        public DataExchangeTimer(Action<Action> action) : base(action) { }

        protected override bool NeedStartTimer()
        {
            return AccessManager.CheckModule() &&
                   AccessManager.IsAdvancedDataExchange_available &&
                    (GetActualMode() != DataChangeMode.Manual);
        }

        /// <summary>
        /// Loads the admin settings fresh, stores the run start time through the subclass, saves
        /// them, then refreshes the cached Services.ADESettings so that later GetLastActionTimeInDB
        /// calls see the new time. If loading returns null, nothing is saved. The success flag from
        /// Save is ignored.
        /// </summary>
        protected override void SaveNewLastDate()
        {
            var r = new ViewModels.ADESettingsService().GetForAdmin(
                    false, true);

            if (r == null)
                return;

            SetLastActionTime(_ActionStartDate, r);
            bool b;
            new ViewModels.ADESettingsService().Save(r, out b);
            Services.ADESettings.Update();
        }

        protected override double GetPeriod()
        {

            switch (GetActualMode())
            {
                case DataChangeMode.Manual:

                    return 0;

                case DataChangeMode.Notification:

                    return GetPeriod_NotificationModeInMilliSec();
                    

                case DataChangeMode.Auto:

                    // Now is rebuilt without its milliseconds so the window comparisons work on
                    // whole seconds.
                    DateTime dt = DateTime.Now;

                    return AutoPeriod.GetPeriodForAutoMode(
                        GetFirstHour(), 
                        GetLastHour(),
                        new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second),
                        GetLastActionTimeInDB());

                default:
                    return 0;

            }
        }

        double GetPeriod_NotificationModeInMilliSec()
        {
            // The enum's numeric value is treated as minutes. For example, a value of 30 gives 30
            // × 60000 = 1,800,000 ms.
            return 60000d * (int)GetPeriod_NotificationMode();
        }

        /// <summary>
        /// Must run after settings are applied, otherwise IsSettingsChanged keeps reporting a
        /// change.
        /// </summary>
        protected override void RememberCurentSettings()
        {
            _CurrentPeriodVariant = GetPeriod_NotificationMode();
            _CurrentDataChangeMode = GetMode();
            _From = GetFirstHour();
            _Till = GetLastHour();
        }

        bool IsSettingsChanged()
        {
            return !(
                    (_CurrentPeriodVariant == GetPeriod_NotificationMode()) &&
                    (_CurrentDataChangeMode == GetMode()) &&
                    (_From == GetFirstHour()) &&
                    (_Till == GetLastHour()));
        }

        protected override double GetInterval(double interval, bool restart)
        {

            // Auto mode already computes an exact delay to the window, so the base class
            // adjustment is skipped.
            if (GetActualMode() == DataChangeMode.Auto)
                return interval;

            return base.GetInterval(interval, restart);

        }

        DataChangeMode GetActualMode()
        {

            // The system-admin switch overrides the subclass mode: when it is off, every timer
            // behaves as Manual and NeedStartTimer returns false.
            if (!Services.ADESettings.SysAdminSettings.UseAdvancedDataExchange)
                return DataChangeMode.Manual;

            return GetMode();
        }

        public void OnUserChanged()
        {

            if (NeedStartTimer())
            {

                // If a timer already exists and is stopped, it is restarted with restart set to
                // true and a freshly computed period. A timer that is already running is left
                // unchanged.
                if (_Timer == null)
                    CreateTimer();

                else if (_IsStopped)
                {
                    SetNewPeriod(GetInterval(PeriodInMilliSec_DB, true));
                    _Timer.Start();
                }

            }
            else
            {

                if (_Timer != null && _Timer.Enabled)
                    StopTimer();
            }
        }

        public void ADESettingsChanged(bool runNow)
        {

            if (_Timer != null)
            {
                // runNow forces a new period even when no setting changed, and it is also passed
                // on as the restart flag.
                if (IsSettingsChanged() || runNow)
                {
                    if (NeedStartTimer())
                    {
                        SetNewPeriod(GetInterval(PeriodInMilliSec_DB, runNow));

                        if (!_Timer.Enabled)
                            _Timer.Start();
                    }
                    else
                    {

                        if (_Timer.Enabled)
                            StopTimer();

                        // When the timer should not run, the snapshot is refreshed here so the
                        // same change is not handled again.
                        RememberCurentSettings();
                    }
                }
            }
            else
            {
                // With no timer yet, one is created whether or not the settings changed.
                CreateTimer();
            }
        }

        /// <summary>
        /// Daily hour window [firstHour, lastHour) anchored on the date of the last run. When
        /// lastHour is less than firstHour, the window crosses midnight.
        /// </summary>
        class AutoPeriod
        {
            DateTime _Date;

            DateTime From;
            DateTime Till;

            public bool IsInPeriod(DateTime date)
            {
                return date >= From && date < Till;
            }

            public bool IsInHourPeriod(DateTime date)
            {
                if (From.Hour > Till.Hour)
                {
                    // For a window that crosses midnight, this reduces to hour >= From.Hour or
                    // hour < Till.Hour. For example, with 22–6, hours 22, 23 and 0 to 5 match.
                    return (date.Hour >= From.Hour - 24 && date.Hour < Till.Hour) ||
                            date.Hour >= From.Hour && date.Hour < Till.Hour + 24;
                }
                else
                {
                    return date.Hour >= From.Hour && date.Hour < Till.Hour;
                }
            }

            public DateTime GetNextPeriod_Start()
            {
                // Only used when now is inside the last run's window, so the next run is the same
                // start hour on the following day.
                return From.AddDays(1);
            }

            public DateTime GetNextPeriod_Start(DateTime date)
            {
                // Gives today's start hour if it is still ahead, otherwise tomorrow's. For
                // example, with window 22–6 and now 12:00, it returns today 22:00, which is
                // 36,000,000 ms away.
                var r = new DateTime(date.Year, date.Month, date.Day, From.Hour, 0, 0);

                if (date < r)
                    return r;

                return r.AddDays(1);
            }

            public AutoPeriod(DateTime? date, int firstHour, int lastHour)
            {

                // With no recorded run, the window is anchored two days back at midnight, so now
                // is never inside it and a run can be scheduled.
                _Date = date.HasValue ? date.Value : DateTime.Today.AddDays(-2);

                From = new DateTime(_Date.Year, _Date.Month, _Date.Day, firstHour, 0, 0);
                Till = new DateTime(_Date.Year, _Date.Month, _Date.Day, lastHour, 0, 0);

                if (lastHour < firstHour)
                    Till = Till.AddDays(1);

                // Because firstHour - 24 is negative, this test is just _Date.Hour < lastHour. For
                // example, with window 22–6 and a last run at 03:00 on day D, the window first
                // becomes D 22:00 to D+1 06:00 and is shifted here to D-1 22:00 to D 06:00, which
                // contains 03:00.
                if ((firstHour > lastHour) && 
                    (_Date.Hour >= firstHour - 24 && _Date.Hour < lastHour))
                {
                    From = From.AddDays(-1);
                    Till = Till.AddDays(-1);
                }
            }

            internal static double GetPeriodForAutoMode(
                int firstHour,
                int lastHour,
                DateTime now,
                DateTime? lastExecuteDate)
            {

                var r = new AutoPeriod(lastExecuteDate, firstHour, lastHour);

                // Inside the window of the last run means the task already ran this cycle, so it
                // waits for the next day's start.
                if (r.IsInPeriod(now))
                {
                    DateTime dt = r.GetNextPeriod_Start();
                    return (dt - now).TotalMilliseconds;
                }
                else if (r.IsInHourPeriod(now))
                {
                    // Now's hour is inside the window but the last run was in an earlier window,
                    // so the task fires after 1 ms. If firstHour equals lastHour, the window is
                    // empty and only the last branch is reached.
                    return 1;
                }
                else
                {
                    DateTime dt = r.GetNextPeriod_Start(now);
                    return (dt - now).TotalMilliseconds;
                }
            }
        }
    }
}
