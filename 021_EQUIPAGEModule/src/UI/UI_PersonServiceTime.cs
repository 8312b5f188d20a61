using System;
using DBServices.UsualEntity;
using ViewModelBaseSolutions.UIEntityHelper;

namespace EQUIPAGEModule.UI
{
    /// <summary>
    /// A period of service of a crew member on board: from DateFrom to DateTo (open while DateTo
    /// is empty).
    /// </summary>
    public class UI_PersonServiceTime : UI_ChangingEntity<PersonServiceTime>
    {
        public UI_PersonServiceTime() : base() { }
        public UI_PersonServiceTime(PersonServiceTime entity) : base(entity) { }

        public int IdPerson
        {
            get { return _entity.IdPerson; }
            set { _entity.IdPerson = value; RaisePropertyChanged(() => IdPerson); }
        }

        public DateTime DateFrom
        {
            get { return _entity.DateFrom; }
            set { _entity.DateFrom = value; RaisePropertyChanged(() => DateFrom); RaisePropertyChanged(() => DateTo); }
        }

        public DateTime? DateTo
        {
            get { return _entity.DateTo; }
            set { _entity.DateTo = value; RaisePropertyChanged(() => DateTo); }
        }

        /// <summary>
        /// The period is deleted with the remove command the company needs once it got the period.
        /// </summary>
        public override void Delete()
        {
            _entity.DeleteWithImitatorAndCreateRemoveCommandForCompany();
        }

        public override string this[string columnName]
        {
            get
            {
                if (columnName == "DateTo" && DateTo.HasValue && DateTo.Value.Date < DateFrom.Date)
                    return global::Resources.Properties.Resources.mErIncorrectInputDatePeriod;
                return null;
            }
        }
    }
}
