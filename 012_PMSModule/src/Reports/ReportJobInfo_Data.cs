/*
 * Holds the data for a report about one job. The constructor stores the given job, asks it to load
 * its responsible person's rank and its preparation periods, then exposes the job's period list as
 * its own bindable property. Any error during loading is shown to the user rather than thrown, so
 * the object may end up only partly filled.
 */
using PMSModule.UIEntities;
using System;
using System.Collections.ObjectModel;
using UIMessager.Services;
using UIMessager.Services.Message;

namespace PMSModule.Reports
{
    //класс данных для отчета информации о работе
    internal class ReportJobInfo_Data : BaseLib.Services.NotifyPropertyChanged
    {
        #region свойства

        //данные о работе
        private UI_Job _Job;
        public UI_Job Job
        {
            get { return _Job; }
            set
            {
                _Job = value;
                RaisePropertyChanged(() => this.Job);
            }
        }

        //данные о периодах подготовки в работе
        private ObservableCollection<UI_JobPeriod> _PeriodList;
        public ObservableCollection<UI_JobPeriod> PeriodList
        {
            get { return _PeriodList; }
            set
            {
                _PeriodList = value;
                RaisePropertyChanged(() => this.PeriodList);
            }
        }

        #endregion

        #region конструктор

        public ReportJobInfo_Data(UI_Job currentJob)
        {
            // A UserMsgException shows its own message. Any other exception is reported as a
            // generic error, so neither kind is passed on to whoever creates this object.
            try
            {
                //установка данных о работе
                Job = currentJob;

                //загрузка данных о должности ответственного
                Job.LoadRank();

                //загрузка данных о периодах подготовки
                Job.LoadPeriods(true, true);
                // This is read only after LoadPeriods(true, true), so it reflects that load. The
                // property gets the same collection object the job holds, not a copy.
                PeriodList = Job.PeriodList;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex)
            {
                UserMsg un_ex = new UserMsg();
                un_ex.Show(MsgError.BaseType.ContactSoftwareDeveloper, ex, true);
            }

        }

        #endregion

    }
}
