/*
 * Wraps one EDM iaa_ObservationType row as a MainEntity and exposes its id, name and ship flag.
 * The ship flag doubles as a Category: true means Flot and false means Company. GetAll loads the
 * types of one category sorted by name. HasObservations checks whether any company or fleet answer
 * refers to this type.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DBServices.IAA
{
    public class IAA_ObservationType : MainEntity
    {
        /// <summary>
        /// Set name passed to every base constructor, which ties this wrapper to the
        /// iaa_ObservationTypes set.
        /// </summary>
        internal static string EntitySetName { get { return "iaa_ObservationTypes"; } }
        internal static string EntityName { get { return "iaa_ObservationType"; } }
        
        #region Properities
        /// <summary>
        /// Typed view over the base's _entityObj; reading it before an entity is assigned gives
        /// null.
        /// </summary>
        private EDM.iaa_ObservationType _entity
        {
            get { return (EDM.iaa_ObservationType)_entityObj; }
            set { _entityObj = value; }
        }

        /// <summary>
        /// Идентификатор типа наблюдения
        /// </summary>
        public override int Id
        {
            get { return _entity.IdType; }
            // The setter ignores its value, so the id can only come from the stored row.
            set { }
        }
        /// <summary>
        /// Наименование типа наблюдения
        /// </summary>
        public string Name
        {
            get { return _entity.TypeName; }
            set { _entity.TypeName = value; }
        }

        /// <summary>
        ///  Признак судовых наблюдений
        /// </summary>
        public bool IsForShip
        {
            get { return _entity.IsForShip; }
            set {  _entity.IsForShip = value; }
        }

        /// <summary>
        /// Категория к которой относится данный тип наблюдений
        /// </summary>
        public Category Category
        {
            get
            {
                // Category is not stored; it is derived from IsForShip each time it is read.
                if (IsForShip)
                    return DBServices.Category.Flot;
                return DBServices.Category.Company;
            }
            set
            {
                // Values other than Company and Flot fall through both cases and leave IsForShip
                // unchanged.
                switch (value)
                {
                    case Category.Company:
                        IsForShip = false;
                        break;
                    case Category.Flot:
                        IsForShip = true;
                        break;
                }
            }
        }
        #endregion
        public IAA_ObservationType() : base(EntitySetName) 
        {
            _entity = new EDM.iaa_ObservationType();
        }

        public IAA_ObservationType(int id) : base(EntitySetName, id) { }
        internal IAA_ObservationType(EDM.iaa_ObservationType entity)
           : base(EntitySetName, entity)
        { }
        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();

            // First throws if no row has this IdType, so a missing id fails here rather than
            // leaving _entity null.
            this._entity = _context.iaa_ObservationTypes.Where(item => item.IdType == id).First(); 
        }

        internal override MainEntity GetNewMainEntityObject()
        {
            return new IAA_ObservationType();
        }

        /// <summary>
        /// Возвращает все типы наблюдений для указаной категоии
        /// </summary>
        /// <param name="category">Категоряя наблюдений</param>
        public static ObservableCollection<IAA_ObservationType> GetAll(Category category)
        {
            ObservableCollection<IAA_ObservationType> result = new ObservableCollection<IAA_ObservationType>();
            using (EDM.MainContext context = CreateCurrentContext())
            {
                // Any category other than Flot keeps isForShip false, so it returns the Company
                // types.
                bool isForShip = false;
                switch (category)
                {
                    case Category.Company:
                        isForShip = false;
                        break;
                    case Category.Flot:
                        isForShip = true;
                        break;
                }
                // The query is enumerated inside the using block; enumerating it after the context
                // is disposed would fail.
                var typy = context.iaa_ObservationTypes.Where(item => item.IsForShip == isForShip).OrderBy(item => item.TypeName);
                foreach (var type in typy)
                    result.Add(new IAA_ObservationType(type));
            }
            return result;
        }

        /// <summary>
        /// Проверяет, есть ли наблюдения компании или флота с данным типом
        /// </summary>
        public bool HasObservations()
        {
            using (CreateCurrentContext())
            {
                // Every branch tests both company and ship answers, so the result is true if
                // either kind exists; only the order of the two queries changes.
                switch (this.Category)
                {
                    case Category.Company:
                        return (HasCompanyObservations() || HasShipObservations());
                    case Category.Flot:
                        return (HasShipObservations() || HasCompanyObservations());
                    default:
                        return (HasCompanyObservations() || HasShipObservations());
                }
            }
       }

        /// <summary>
        /// Есть наблюдения от компании с даннным типом
        /// </summary>
        private bool HasCompanyObservations()
        {
            using (EDM.MainContext context = CreateCurrentContext())
            {
                // Each helper opens and disposes its own context and counts matching answers in
                // the database.
                return context.iaa_AnswerCompanies.Where((item) => item.IdObservationType == this.Id).Count() > 0;
            }
        }
        /// <summary>
        /// Есть наблюдения от флотов с данным типом
        /// </summary>
        private bool HasShipObservations()
        {
            using (EDM.MainContext context = CreateCurrentContext())
            {
                // Inner and outer fleet answers are summed, so one match in either table makes the
                // result true.
                return context.iaa_AnswerFlotInners.Where((item) => item.IdObservationType == this.Id).Count() +
                    context.iaa_AnswerFlotOuters.Where((item) => item.IdObservationType == this.Id).Count() > 0;
            }
        }

        public override string ToString()
        {
            // Returns Name, so lists and combo boxes display the type name.
            return Name;
        }
        
    }
}
