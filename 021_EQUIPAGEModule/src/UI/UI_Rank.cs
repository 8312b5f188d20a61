using DBServices.UsualEntity;
using MVVMHelper.Validators;
using ViewModelBaseSolutions.UIEntityHelper;

namespace EQUIPAGEModule.UI
{
    /// <summary>
    /// A rank as the lists and forms show it.
    /// </summary>
    public class UI_Rank : UI_ChangingEntity<Rank>
    {
        public UI_Rank() : base() { }
        public UI_Rank(Rank entity) : base(entity) { }

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        public bool IsActive
        {
            get { return _entity.IsActive; }
            set { _entity.IsActive = value; RaisePropertyChanged(() => IsActive); }
        }

        /// <summary>
        /// A rank of a ship's crew, which may be responsible for jobs; else a rank of the office.
        /// </summary>
        public bool IsResponsible
        {
            get { return _entity.IsResponsible; }
            set { _entity.IsResponsible = value; RaisePropertyChanged(() => IsResponsible); }
        }

        public override string this[string columnName]
        {
            get { return columnName == "Name" ? ValidatorVM.String_CheckOnEmpty(Name) : null; }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
