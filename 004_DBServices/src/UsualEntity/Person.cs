/*
 * Wraps a stored person record together with its rank and exposes lookups over people and their
 * job links. Most setters write straight through to the EDM object and raise change notifications;
 * IdRank also drops the cached rank wrapper. The static readers open a short-lived context,
 * include change info and rank, filter, sort by name and materialize before wrapping, so the
 * returned objects outlive the context. Deactivation is saved through an imitator in a fresh
 * context, and deletion removes referencing records before the person itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;

namespace DBServices.UsualEntity
{
    /// <summary>
    /// Должностное лицо: лицо компании (без судна) или члена экипажа судна, с его должностью.
    /// </summary>
    public class Person : ChangingEntity<C_Person>
    {
        internal static string EntitySetName { get { return "C_Persons"; } }
        internal static string EntityName { get { return "C_Person"; } }

        /// <summary>
        /// Cache for PersonRank; built lazily from the loaded rank and cleared whenever IdRank
        /// changes.
        /// </summary>
        private Rank _PersonRank;

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        public int? IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; RaisePropertyChanged(() => IdShip); }
        }

        public int IdRank
        {
            get { return _entity.IdRank; }
            // Clearing the cache makes the next PersonRank read rebuild from _entity.C_Rank
            // instead of returning the wrapper of the previous rank.
            set { _entity.IdRank = value; _PersonRank = null; RaisePropertyChanged(() => IdRank); }
        }

        public bool IsActive
        {
            get { return _entity.IsActive; }
            set { _entity.IsActive = value; RaisePropertyChanged(() => IsActive); }
        }

        public bool IsWatchkeeper
        {
            get { return _entity.IsWatchkeeper; }
            set { _entity.IsWatchkeeper = value; RaisePropertyChanged(() => IsWatchkeeper); }
        }

        /// <summary>Должность лица; null while the rank was not loaded with the person</summary>
        public Rank PersonRank
        {
            get
            {
                // A wrapper is built only when the rank reference was loaded and is not null;
                // otherwise the getter returns whatever is cached, which may be null. A wrapper
                // assigned through the setter is returned as is, even if it does not match IdRank.
                if (_PersonRank == null && _entity.C_RankReference.IsLoaded && _entity.C_Rank != null)
                    _PersonRank = new Rank(_entity.C_Rank);
                return _PersonRank;
            }
            set { _PersonRank = value; RaisePropertyChanged(() => PersonRank); }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.Directory; } }

        /// <summary>
        /// Лица судна ведет судно, лица компании - компания; обмен двусторонний.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Both, ChangingEntitySpecificity.ExportImportType.TwoWay, true); }
        }

        /// <summary>
        /// New persons start as active.
        /// </summary>
        public Person() : base(EntitySetName) { _entity.IsActive = true; }
        public Person(int id) : base(EntitySetName, id) { }
        internal Person(C_Person entity) : base(EntitySetName, entity) { }
        internal Person(C_Person entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Including change info and rank lets PersonRank work without another query; Single
            // throws when no person has this id.
            _entity = _context.C_Persons.Include(ChangeInfoRecord.EntityName).Include(Rank.EntityName).Single(item => item.Id == id);
        }

        internal override ChangingEntity<C_Person> GetNewChangingIC_EntityObject()
        {
            return new Person();
        }

        /// <summary>
        /// The filter receives the query that already has both includes, so every caller gets ranks
        /// loaded and results sorted by name.
        /// </summary>
        static List<Person> Load(Func<IQueryable<C_Person>, IQueryable<C_Person>> filter)
        {
            using (MainContext context = CreateCurrentContext())
            {
                IQueryable<C_Person> query = context.C_Persons.Include(ChangeInfoRecord.EntityName).Include(Rank.EntityName);
                return filter(query).OrderBy(item => item.Name).ToList().Select(item => new Person(item)).ToList();
            }
        }

        /// <summary>Лица компании с должностями вида rankType</summary>
        public static List<Person> GetAllForCompany(Rank.Type rankType)
        {
            // Officer maps to false, so GetAllForCompany(Rank.Type.Officer) returns company
            // persons (IdShip null) whose rank is not responsible.
            bool isResponsible = rankType == Rank.Type.Responsible;
            return Load(query => query.Where(item => item.IdShip == null && item.C_Rank.IsResponsible == isResponsible));
        }

        /// <summary>Лица судна (при null - лица компании с ответственными должностями)</summary>
        public static List<Person> GetAllForShip(int? idShip)
        {
            // With no ship, the company's persons with responsible ranks are returned instead.
            if (!idShip.HasValue) return GetAllForCompany(Rank.Type.Responsible);
            return Load(query => query.Where(item => item.IdShip == idShip.Value));
        }

        /// <summary>
        /// Active persons of the rank on the ship whose service period covers the date (a person
        /// with no service periods counts as serving).
        /// </summary>
        public static List<Person> GetActualResponsibleOfJobByRankForShip(Ship ship, DateTime date, int idRank)
        {
            int? idShip = ship != null ? ship.Id : (int?)null;
            // Time of day is dropped so periods are compared by whole days; a call at 15:30 still
            // matches a period whose DateTo is that same day.
            DateTime day = date.Date;
            using (MainContext context = CreateCurrentContext())
            {
                // A person passes if no service period exists at all, or one period spans the day.
                // Example: the only period runs from the 1st to the 10th; the 10th matches, the
                // 11th does not, and an open-ended period (DateTo null) matches every day from its
                // DateFrom onward.
                var persons = context.C_Persons.Include(Rank.EntityName)
                    .Where(item => item.IdShip == idShip && item.IdRank == idRank && item.IsActive)
                    .Where(item => !context.C_PersonServiceTimes.Any(t => t.IdPerson == item.Id)
                        || context.C_PersonServiceTimes.Any(t => t.IdPerson == item.Id && t.DateFrom <= day && (t.DateTo == null || t.DateTo >= day)))
                    .OrderBy(item => item.Name)
                    .ToList();
                return persons.Select(item => new Person(item)).ToList();
            }
        }

        /// <summary>Делает лицо недействующим (через имитатор)</summary>
        public bool MakeInActive()
        {
            // The change is made on an imitator, not on this instance, so this object's own
            // IsActive is left as it was; the result of SaveComplex is returned unchanged.
            Person imitator = CreateSelfImitator() as Person;
            imitator.AttachEntityToNewContext();
            imitator.IsActive = false;
            return imitator.SaveComplex();
        }

        /// <summary>Отвечает ли лицо за задания каталогов судов</summary>
        public bool HasJobs()
        {
            using (MainContext context = CreateCurrentContext())
            {
                // Id is copied to a local so the query captures a plain value rather than this
                // object.
                int id = Id;
                return context.pms_Jobs.Any(item => item.IdResponsible == id);
            }
        }

        /// <summary>Выполняло ли лицо задания или планировались ли они ему</summary>
        public bool DoOrPlanJobs()
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = Id;
                // True if the person appears in job history or in any job plan.
                return context.pms_JobHistoryRecords.Any(item => item.IdResponsible == id)
                    || context.pms_JobPlans.Any(item => item.IdResponsible == id);
            }
        }

        /// <summary>Есть ли лица с этой должностью</summary>
        public static bool HasRank(int idRank)
        {
            using (MainContext context = CreateCurrentContext())
            {
                return context.C_Persons.Any(item => item.IdRank == idRank);
            }
        }

        /// <summary>
        /// The person's crew-hours records are deleted before the person, as the ship's are.
        /// </summary>
        internal override void DeleteInTransact(ref List<UsedContext> listUsedContext)
        {
            // Referencing records are deleted first, in the same transaction list, before the base
            // class deletes the person.
            UsualEntityManager.DeleteReferenceInTransact(this, ref listUsedContext);
            base.DeleteInTransact(ref listUsedContext);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
