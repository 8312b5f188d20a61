/*
 * Binds the job statistic setting, which holds the data input period in days and in percent, to
 * views. Both values read and write the wrapped entity and raise change notifications. Saving goes
 * through the entity's SaveComplex, and only the percent value is validated.
 */
using DBServices;
using DBServices.EDM;
using PMSModule.UIEntities;
using System.Linq.Expressions;
using ViewModelBaseSolutions.UIEntityHelper;
using DBServices.PMS.Job;
using MVVMHelper.Validators;


namespace PMSModule.UI.Job
{
    public class UI_JobStatisticSetting : UI_ChangingEntity<PMS_JobStatisticSetting>
    {                        
        /// <summary>
        /// Период ввода данных по работе в днях до текущей даты
        /// </summary>
        public int? PeriodOfJobDataInputInDays
        {
            get
            {
                return _entity.PeriodOfJobDataInputInDays;
            }
            set
            {
                _entity.PeriodOfJobDataInputInDays = value;
                RaisePropertyChanged(() => PeriodOfJobDataInputInDays);
            }
        }

        /// <summary>
        /// Период ввода данных по работе в процентах от ресурса между очередными работами
        /// </summary>
        public int? PeriodOfJobDataInputInPercent
        {
            get
            {
                return _entity.PeriodOfJobDataInputInPercent;
            }
            set
            {
                _entity.PeriodOfJobDataInputInPercent = value;
                RaisePropertyChanged(() => PeriodOfJobDataInputInPercent);
            }
        }


        /// <summary>
        /// Информация о времени создания и редактирования записи
        /// </summary>
        public IChangeInfo ChangeInfo
        {
            get
            {
                return _entity.ChangeInfoForViewing;
            }
        }
        
        public UI_JobStatisticSetting() : base() { }
        public UI_JobStatisticSetting(PMS_JobStatisticSetting entity)
            : base(entity)
        {
                    
        }
        
        #region Custom Save method
        /// <summary>
        /// Replaces the inherited save with the entity's SaveComplex, whose result is returned as
        /// is.
        /// </summary>
        public override bool Save()
        {
            return _entity.SaveComplex();            
        }
        #endregion

        public void LoadChangeInfo()
        {
            _entity.LoadChangeInfoForView();

            RaisePropertyChanged(() => ChangeInfo);
        }
        #region Validate member
        public override string this[string columnName]
        {
            get
            {
               switch (columnName)
                {
                   case "PeriodOfJobDataInputInPercent":
                       // A null percent gets no message. Otherwise the value goes to the range
                       // checker with bounds 0 and 100, and its result is the message. The day
                       // count is not checked.
                       return this.PeriodOfJobDataInputInPercent.HasValue ? ValidatorVM.Int_CheckOnInRange(this.PeriodOfJobDataInputInPercent.Value, 0, 100) : null;
                   default:
                         break;
                }
                return null;
            }
        }
        #endregion
    }
}
