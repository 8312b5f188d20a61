/*
 * Lets the user auto-plan a recurring job from a start date up to a chosen end date, then calls
 * back to the owner on success. The constructor creates the plan command first, since the
 * DatePeriod_To setter refreshes it, then loads the responsible ranks and the job's shortest
 * period, which decides IsAutoPlanEnable. The owner then calls DefineDatePeriod_From with the
 * existing plans to fix the start date; setting it clears an end date that no longer fits.
 * Validation through IDataErrorInfo and the command's CanExecute share the same two date checks.
 */
using DBServices;
using DBServices.UsualEntity;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.Properties;
using PMSModule.UIEntities;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning
{
    /// <summary> ModelView для формирования авто-планирования </summary>
    public class AutoPlanningViewModel
        : NotificationObject, System.ComponentModel.IDataErrorInfo
    {
        private ListCollectionView _ResponsibleRankList;
        private DateTime? _DatePeriod_To, _DatePeriod_From;
        private bool _IncludeDateFrom;

        /// <summary>
        /// Callback run after a successful plan; when it is null, a successful plan neither calls
        /// back nor saves the end date.
        /// </summary>
        private readonly Action _OnAutoPlaned;

        public DelegateCommand PlanCommand { get; private set; }

        public UI_Job Job { get; private set; }

        /// <summary>
        /// Shortest period of the job, with its next planned date; null when it could not be
        /// loaded.
        /// </summary>
        private NextExecutingInformationForJobPeriodViewModel MinPeriod { get; set; }

        public ListCollectionView ResponsibleRankList
        {
            get { return _ResponsibleRankList; }
            set
            {
                _ResponsibleRankList = value;
                RaisePropertyChanged(() => ResponsibleRankList);
            }
        }

        public bool IsAutoPlanEnable { get; private set; }

        /// <summary>
        /// Entity of the current list item when it is an EntityItem of Rank; null when the list is
        /// missing or nothing suitable is current.
        /// </summary>
        private Rank SelectResponsibleRank { get { return ResponsibleRankList?.CurrentItem is EntityItem<Rank> _item ? _item.Entity : null; } }

        /// <summary> Дата ДО, для авто- планирования включительно (в формате DateTime) </summary>
        public DateTime? DatePeriod_To
        {
            get { return _DatePeriod_To; }
            set
            {
                _DatePeriod_To = value;
                RaisePropertyChanged(() => DatePeriod_To);
                PlanCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary> Дата ОТ, для авто- планирования - определяется автоматически - на основе заполнения предыдущих планов </summary>
        public DateTime? DatePeriod_From
        {
            get { return _DatePeriod_From; }
            private set
            {
                _DatePeriod_From = value;
                RaisePropertyChanged(() => DatePeriod_From);
                // A new start date can make the current end date invalid. For example, if the
                // start moves to the 10th and the end is the 5th of the same month, the end is
                // reset to null, and the user must pick it again.
                if (!IsDatePeriod_ToValid() || !IsDatePeriod_NotTooLarge())
                    DatePeriod_To = null;
                PlanCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary> Конструктор </summary>
        public AutoPlanningViewModel(UI_Job job, Action onAutoPlaned, DateTime? dateTo)
        {
            InitializeVM();
            Job = job;
            _OnAutoPlaned = onAutoPlaned;
            // An explicit end date wins; otherwise the one saved after the last successful
            // auto-plan is reused.
            DatePeriod_To = dateTo ?? ModuleSettings.UserSettings.AutoPlaning_DateTo;
            LoadResponsibleRankList();
            LoadMinJobPeriod();
            // Job.IsOneTime must hold a value here, since .Value is read; only recurring jobs
            // whose shortest period has a planned date can be auto-planned.
            IsAutoPlanEnable = (!Job.IsOneTime.Value) && (MinPeriod != null) && MinPeriod.DateValue_Plan.HasValue;
        }

        /// <summary> Инициализация VM </summary>
        private void InitializeVM()
        {
            PlanCommand = new DelegateCommand(OnPlanCommand, CanPlanCommand);
        }

        /// <summary> Загрузка списка ответственных рангов </summary>
        private bool LoadResponsibleRankList()
        {
            // Ranks come sorted by name and without an empty entry.
            List<EntityItem<Rank>> _items = UsualEntityManager.GetRankItems(isNullable: false, byName: true).ToList();
            ResponsibleRankList = new ListCollectionView(_items);
            if (_items == null) return false;

            // Preselects the job's own responsible rank by Id; if it has none or no match is
            // found, the view keeps its default current item.
            EntityItem<Rank> _it = Job.IdResponsibleRank.HasValue ? _items.Where(i => i.Entity?.Id == Job.IdResponsibleRank.Value).FirstOrDefault() : null;
            if (_it != null) ResponsibleRankList.MoveCurrentTo(_it);

            return true;
        }

        /// <summary> Загрузка минимального расчетного периода </summary>
        private bool LoadMinJobPeriod()
        {
            // Loads the next-executing information only when the job has no planning VM yet; a
            // failed load returns false and leaves MinPeriod null.
            if (Job.JobPlanningOnPeriodVM==null) if (!Job.LoadNextExecutingInformationForJobPeriodVMList(null, true)) return false;
            if (Job.NextExecutingInformationForJobPeriodVMList != null) MinPeriod = Job.JobPlanningOnPeriodVM.GetMinPeriod();
            return true;
        }

        /// <summary> Определение минимальной даты периода для автоматического планирования </summary>
        public void DefineDatePeriod_From(List<UI_JobPlan> planList)
        {
            // Does nothing for jobs that cannot be auto-planned, so DatePeriod_From stays null and
            // the command stays disabled.
            if (!IsAutoPlanEnable) return;

            // With existing plans, the start is the latest plan date and is excluded so that date
            // is not planned twice; with none, the start is the period's own planned date and is
            // included.
            if ((planList!=null) && (planList.Count > 0))
            {
                _IncludeDateFrom = false;
                DatePeriod_From = planList.Max(i => i.PlanDate);
            }
            else
            {
                _IncludeDateFrom = true;
                DatePeriod_From = MinPeriod.DateValue_Plan;
            }
        }

        /// <summary> Обработка нажатия на кнопку "выполнить" </summary>
        private void OnPlanCommand()
        {
            // Both dates are cut to their date part; CanPlanCommand guarantees both have values
            // before this runs.
            if (JobPlanHistoryManager.AutoPlanJobForPeriod(Job, MinPeriod, SelectResponsibleRank, DatePeriod_From.Value.Date, DatePeriod_To.Value.Date, _IncludeDateFrom))
            {
                if (_OnAutoPlaned != null)
                {
                    //при успешном формировании запомнить в пользовательских настройках ДО_ДАТУ, чтобы потом не вводить каждый раз одно и то же
                    ModuleSettings.UserSettings.AutoPlaning_DateTo = DatePeriod_To.Value.Date;
                    _OnAutoPlaned.Invoke();
                }
            }
        }

        /// <summary> Определение доступности действия нажатия на кнопку "выполнить" </summary>
        private bool CanPlanCommand()
        {
            // OnPlanCommand reads DatePeriod_From.Value, so the start date must be set as well.
            bool result = (Job != null) && Job.IsStarted && (DatePeriod_From.HasValue) && (DatePeriod_To.HasValue) && (IsDatePeriod_ToValid()) && (IsDatePeriod_NotTooLarge());
            // Each check must pass, so a job that is not started, or a missing or out-of-range
            // date, keeps the button disabled.
            return result;
        }

        /// <summary> Валидация даты планирования "ДО" </summary>
        private bool IsDatePeriod_ToValid()
        {
            // A missing date on either side counts as valid; otherwise only the calendar dates are
            // compared and the end must be strictly later. A start and an end on the same day, at
            // any times, fail.
            bool result = (!DatePeriod_To.HasValue) || (!DatePeriod_From.HasValue) || (DatePeriod_To.Value.Date.CompareTo(DatePeriod_From.Value.Date) > 0);
            return result;
        }

        /// <summary> Проверка, что дата планирования "ДО" не выходит за приемлемые пределы, чтобы не было переполнения </summary>
        private bool IsDatePeriod_NotTooLarge()
        {
            const int MAX_YEAR_COUNT = 1;
            // The end date may be at most one year past today, so if today is day D, D plus one
            // year is still accepted and the next day is not.
            return (!DatePeriod_To.HasValue) || (DatePeriod_To.Value.Date <= DateTime.Today.AddYears(MAX_YEAR_COUNT));
        }

        #region Validation
        /// <summary>
        /// No object-level error; errors are reported per property through the indexer.
        /// </summary>
        public string Error { get { return null; } }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    // Checks run in order and the first failure wins: missing date, then not after
                    // the start, then too far ahead; null means valid. The second message reads
                    // DatePeriod_From.Value, which is safe because that check only fails when the
                    // start has a value.
                    case "DatePeriod_To":
                        if (!DatePeriod_To.HasValue) return Resources.Properties.Resources.mErIncorrectInputDatePeriod;
                        if (!IsDatePeriod_ToValid()) return string.Format(PMSModule.Properties.Resources.txtMinPeriodForAutoPlan, DatePeriod_From.Value.ToShortDateString());
                        return IsDatePeriod_NotTooLarge() ? null : PMSModule.Properties.Resources.txtMaxPeriodForAutoPlan;
                    default : return null;
                }
            }
        }
        #endregion
    }
}
