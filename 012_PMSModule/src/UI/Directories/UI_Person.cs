using System.Linq.Expressions;

using ViewModelBaseSolutions.UIEntityHelper;
using DBServices;
using DBServices.UsualEntity;
using MVVMHelper.Validators;

namespace PMSModule.UI.Directories
{
    /// <summary>
    /// Режим работы отображения справочника должностных лиц\ответственных за планирование проведения обслуживания ТО\ответственных за выполнение обслуживания ТО
    /// </summary>
    public enum PersonMode { CompanyOfficers, CompanyFleetResponsibles, ShipFleetResponsibles }


    /// <summary>
    /// Editable wrapper around Person; every setter writes into the entity and raises change
    /// notification for binding.
    /// </summary>
    public class UI_Person : UI_ChangingEntity<Person>
    {
        #region Properties
        
        /// <summary>
        /// Название
        /// </summary>
        public string Name
        {
            get { return base._entity.Name; }
            set
            {
                base._entity.Name = value;
                base.RaisePropertyChanged(() => this.Name);
            }
        }


        /// <summary>
        /// Является ли действующим
        /// </summary>
        public bool IsActive
        {
            get { return base._entity.IsActive; }
            set
            {
                base._entity.IsActive = value;
                base.RaisePropertyChanged(() => this.IsActive);
            }
        }


        /// <summary>
        /// Id корабля, которому принадлежит данное должностное лицо
        /// </summary>
        public int? IdShip
        {
            get { return base._entity.IdShip; }
            set
            {
                base._entity.IdShip = value;
                base.RaisePropertyChanged(() => this.IdShip);
            }
        }
        

        /// <summary>
        /// Информация о последних внесенных изменениях
        /// </summary>
        public IChangeInfo ChangeInfo
        {
            get { return base._entity.ChangeInfoForViewing; }
        }

		
		public int IdRank
        {
            get { return base._entity.IdRank; }
            set
            {
                    base._entity.IdRank = value;
                    base.RaisePropertyChanged(() => this.IdRank);
            }
        }

        /// <summary>
        /// Cached rank, filled from the entity's PersonRank on first read while the cache is still
        /// null.
        /// </summary>
        private Rank _Rank = null;
		public Rank Rank
        {
            get 
			{
				if (_Rank == null && base._entity.PersonRank != null)
					_Rank = base._entity.PersonRank;
				return _Rank;
			}
            set
            {
                _Rank = value;
				// Clearing the rank sets IdRank to 0, which the IdRank validation below checks as
				// an empty selection.
				IdRank = value != null ? value.Id : 0;
                base.RaisePropertyChanged(() => this.Rank);
            }
        }
        #endregion Properties
        
        #region Constructors

        /// <summary>
        /// Конструктор новой записи
        /// </summary>
        public UI_Person()
            : base()
        {

        }

        /// <summary>
        /// Конструктор для существующей записи
        /// </summary>
        /// <param name="id">Id загружаемой записи</param>
        public UI_Person(int id)
            : this(new Person(id))
        {

        }

        /// <summary>
        /// Конструктор для существующей записи
        /// </summary>
        /// <param name="entity">Загруженный объект</param>
        public UI_Person(Person entity)
            : base(entity)
        {
            
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Загрузить информацию о внесении последнего изменения
        /// </summary>
        public void LoadChangeInfo()
        {
            // ChangeInfo has no setter of its own, so the notification after loading makes
            // bindings read it again.
            base._entity.LoadChangeInfoForView(true, true);

            base.RaisePropertyChanged(() => this.ChangeInfo);
        }

        public bool WasEverExported()
        {
            return base._entity.WasEverExported();
        }

        /// <summary>
        /// Сделать назначение неактивным
        /// </summary>
        /// <returns></returns>
        public bool SetUnActive()
        {
            return base._entity.MakeInActive();
        }


        public bool HasJobs()
        {
            return base._entity.HasJobs();
        }

        public bool DoOrPlanJobs()
        {
            return base._entity.DoOrPlanJobs();
        }

        public override string ToString()
        {
            // Name is shown as the display text, for example in list items.
            return this.Name;
        }


        /// <summary>
        /// Валидация данных перед сохранением записи
        /// </summary>
        /// <param name="columnName">Идентификатор проверяемого свойства (Name)</param>
        /// <returns>Сообщение с ошибкой</returns>
        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Name":
                        // Name must be non-empty and at most 1500 characters.
                        return ValidatorVM.String_CheckOnEmpty(this.Name, 1, 1500);

                    case "IdRank":
                        return ValidatorVM.SelectedId_CheckOnEmpty(this.IdRank);
                    default:
                        return null;
                }
            }
        }
        #endregion Methods
    }
}
