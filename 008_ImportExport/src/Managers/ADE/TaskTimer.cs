/*
 * Runs a task supplied by the caller on a one-shot System.Timers.Timer and schedules the next run
 * after each one. The first run waits for whatever is left of the period since the last action
 * date that a subclass stores. The constructor keeps the task and calls CreateTimer when
 * NeedStartTimer allows. On expiry, TaskEvent calls the task and passes it UpdateLastDateAction as
 * a callback; only that callback saves the new date and starts the timer again. Check pulls a
 * running timer forward to 1 ms, and StopTimer and StopAndDestroy halt it.
 */
using System;
using System.Timers;
using BaseLib;

namespace ImportExport.Managers.ADE
{
    public abstract class TaskTimer
    {
        protected bool _IsStopped = false;
        protected DateTime _ActionStartDate;
        protected Timer _Timer;
        /// <summary>
        /// Gets UpdateLastDateAction as its argument. Until the task calls it, no date is saved and
        /// the timer, which does not reset itself, stays idle.
        /// </summary>
        private Action<Action> _TaskAction;
        protected abstract double GetPeriod();
        protected abstract bool NeedStartTimer();
        protected abstract void RememberCurentSettings();
        protected abstract void SaveNewLastDate();
        protected abstract DateTime? GetLastActionTimeInDB();
        protected abstract TaskVariant GetTaskType();

        protected double PeriodInMilliSec_DB
        {
            get
            {
                return GetPeriod();
            }
        }

        protected virtual bool StartNow { get { return false; } }

        /// <summary>
        /// NeedStartTimer and the other overrides run here before the subclass constructor body, so
        /// they can rely only on the subclass's field initializers.
        /// </summary>
        public TaskTimer(Action<Action> action)
        {
            _TaskAction = action;
            if (NeedStartTimer())
                CreateTimer();
        }

        #region Работа с таймером

        protected void CreateTimer()
        {
            Logger.WriteLog(string.Format("{0} - {1} try create timer (period is {2} min)", DateTime.Now.ToLongTimeString(), GetTaskType(), (long)PeriodInMilliSec_DB / (60 * 1000)), true);
            double intervalInMilliseconds;
            if (NeedStartTimer())
            {                
                RememberCurentSettings();
                
                intervalInMilliseconds = GetInterval(PeriodInMilliSec_DB, true);
                _Timer = new Timer(intervalInMilliseconds);
                _Timer.Elapsed += new ElapsedEventHandler(TaskEvent);
                // The timer fires once per Start, so starting it again is left to
                // UpdateLastDateAction.
                _Timer.AutoReset = false;  
                            
                Logger.WriteLog(string.Format("{0} - {1} create timer(need execute after {2} min)", DateTime.Now.ToLongTimeString(), GetTaskType(), (long)intervalInMilliseconds / (60 * 1000)), true);
                _Timer.Start();                
                _IsStopped = false;
            }
        }

        /// <summary>
        /// Returns the time left: last date plus period minus now. It returns 1 ms when StartNow
        /// applies on restart, when no date is stored or when the run is already due, because the
        /// timer rejects a zero interval. Example: with a 60 min period and the last run 20 min
        /// ago, the result is 40 min (2,400,000 ms); if the last run was 65 min ago, the result is
        /// 1.
        /// </summary>
        protected virtual double GetInterval(double interval, bool restart)
        {
            if (restart && StartNow)
                return 1;
             DateTime? lastDateTime = GetLastActionTimeInDB();
             DateTime curentDateTime = DateTime.Now;
             return lastDateTime == null ? 1 : (lastDateTime.Value.AddMilliseconds(interval) <= curentDateTime ? 1 : (lastDateTime.Value.AddMilliseconds(interval) - curentDateTime).TotalMilliseconds);
        }

        private void TaskEvent(object source, ElapsedEventArgs e)
        {            
            _ActionStartDate = DateTime.Now;
            _TaskAction(UpdateLastDateAction);                       
        }

        private void UpdateLastDateAction()
        {
            SaveNewLastDate();
            
            Logger.WriteLog(string.Format("{0} - {1} (executed)", DateTime.Now.ToLongTimeString(), GetTaskType()), true);

            if (NeedStartTimer())
            {
                Logger.WriteLog(string.Format("{0} - {1} restart timer(next executing after {2} min)", DateTime.Now.ToLongTimeString(), GetTaskType(), (long)PeriodInMilliSec_DB / (60 * 1000)), true);
                if (_Timer == null)
                    return;
                // Restarts with the full period rather than the remaining time, because the date
                // has just been saved. A timer set to null by StopAndDestroy stays stopped.
                SetNewPeriod(PeriodInMilliSec_DB);
                _Timer.Start();
            }
        }

        protected void SetNewPeriod(double interval)
        {
            if (_Timer == null)
                return;
            RememberCurentSettings();
            _Timer.Interval = interval;
            _IsStopped = false;
        }

        protected void StopTimer()
        {
            if (_Timer != null)
            {
                _Timer.Stop();
                _IsStopped = true;
            }
        }

        /// <summary>
        /// Проверка, может быть изменился период и таймер необходимо перезапустить, если условие наступило как только применили отправить сейчас.
        /// </summary>
        public void Check()
        {
            if (_Timer == null)
                return;
            if (_IsStopped)
                return;
            if (_Timer.Enabled)
            {
                // Setting the interval of an enabled timer restarts its countdown, so the task
                // runs in about 1 ms. Stopped or destroyed timers are skipped above.
                SetNewPeriod(1);
            }
        }

        /// <summary>
        /// Уничтожить таймер
        /// </summary>
        public void StopAndDestroy()
        {
            if (_Timer != null)
            {
                _Timer.Stop();
                _IsStopped = false;
                _Timer = null;
            }
        }
        #endregion
    }
}
