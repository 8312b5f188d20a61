using DBServices.UsualEntity;
using MVVMHelper.Validators;
using ViewModelBaseSolutions.UIEntityHelper;

namespace EQUIPAGEModule.UI
{
    /// <summary>
    /// A person of the office or of a ship's crew, with the person's rank.
    /// </summary>
    public class UI_Person : UI_ChangingEntity<Person>
    {
        public UI_Person() : base() { }
        public UI_Person(Person entity) : base(entity) { }

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        public int IdRank
        {
            get { return _entity.IdRank; }
            set { _entity.IdRank = value; RaisePropertyChanged(() => IdRank); }
        }

        /// <summary>
        /// The ship of a crew member; null for a person of the office.
        /// </summary>
        public int? IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; RaisePropertyChanged(() => IdShip); }
        }

        public bool IsActive
        {
            get { return _entity.IsActive; }
            set { _entity.IsActive = value; RaisePropertyChanged(() => IsActive); }
        }

        private bool _IsOnBoard;

        /// <summary>
        /// For a crew member: serving on the check date of the form.
        /// </summary>
        public bool IsOnBoard
        {
            get { return _IsOnBoard; }
            set { _IsOnBoard = value; RaisePropertyChanged(() => IsOnBoard); }
        }

        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Name": return ValidatorVM.String_CheckOnEmpty(Name);
                    case "IdRank": return ValidatorVM.SelectedId_CheckOnEmpty(IdRank);
                    default: return null;
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
