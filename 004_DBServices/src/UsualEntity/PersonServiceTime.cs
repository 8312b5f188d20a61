/*
 * Wraps a crew member's service period (a person, a start and an optional end) as a changing
 * entity, and keeps the crew-hour graphs that refer to it in step. The add, save and delete
 * overrides all work on the shared transaction list. Adding or saving a period also adds its
 * pending graphs, with IdPersonTerm set to the period's Id. Deleting a period first removes the
 * graphs that belong to it. Static and instance queries fetch a person's periods, the period
 * covering a given date, and periods overlapping this one for the same person or rank, each in its
 * own short-lived context.
 */
using DBServices.EDM;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using DBServices.CrewHours;

namespace DBServices.UsualEntity
{
    /// <summary>
    /// Сервисное время члена экипажа
    /// </summary>
    public class PersonServiceTime : ChangingEntity<DBServices.EDM.C_PersonServiceTime>
    {
        /// <summary>
        /// Entity set name passed to each base constructor below.
        /// </summary>
        internal static string EntitySetName { get { return "C_PersonServiceTimes"; } }
        internal static string EntityName { get { return "C_PersonServiceTime"; } }
        public PersonServiceTime()
            : base(EntitySetName)
        {
        }
        public PersonServiceTime(int id)
            : base(EntitySetName, id)
        {
        }

        protected internal PersonServiceTime(DBServices.EDM.C_PersonServiceTime entity)
            : base(EntitySetName, entity)
        {
        }
        internal PersonServiceTime(DBServices.EDM.C_PersonServiceTime entity, DBServices.EDM.MainContext context)
            : base(EntitySetName, entity, context)
        {
        }

        protected override void loadEntityById(int id)
        {
            // Loads the change-info record together with the period. Single throws when no row, or
            // more than one row, has this Id.
            _entity = _context.C_PersonServiceTimes.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        internal override ChangingEntity<C_PersonServiceTime> GetNewChangingIC_EntityObject()
        {
            return new PersonServiceTime();
        }


        public int IdPerson { get { return _entity.IdPerson; } set { _entity.IdPerson = value; RaisePropertyChanged(() => IdPerson); } }
        public DateTime DateFrom { get { return _entity.DateFrom; } set { _entity.DateFrom = value; RaisePropertyChanged(() => DateFrom); } }
        public DateTime? DateTo { get { return _entity.DateTo; } set { _entity.DateTo = value; RaisePropertyChanged(() => DateTo); } }
        
        private ObservableCollection<CH_PersonGraph> _GraphList;
        /// <summary>
        /// Список всех штатных расписаний, ссылающихся на этот срок сервиса члена экипажа.
        /// Используется при создании/модификации этих расписаний.
        /// Если null - редактирование ШР не потребуется
        /// </summary>
        public ObservableCollection<CH_PersonGraph> GraphList {
            get { return _GraphList; }
            set { _GraphList = value; RaisePropertyChanged(() => GraphList); }
        }

        protected internal static List<C_PersonServiceTime> getAllForPerson(int idPerson)
        {
            List<C_PersonServiceTime> res;
            using (var context = MainContext.CreateCurrentContext())
            {
                var query = context.C_PersonServiceTimes;
                // Orders periods newest first. The list is materialized before the context is
                // disposed, so callers receive rows no longer tied to a context.
                res = query.Where(item => item.IdPerson == idPerson).OrderByDescending(item => item.DateFrom).ToList();
            }
            return res;
        }

        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                // Builds a fresh specificity on every read, using the Ship manager and the OneWay
                // export/import type.
                return
                    new ChangingEntitySpecificity(
                        ChangingEntitySpecificity.Manager.Ship,
                        ChangingEntitySpecificity.ExportImportType.OneWay,
                        true
                        );
            }
        }

        public override EntityTypeVariant EntityType
        {
            get
            {
                return EntityTypeVariant.PersonServiceTime;
            }
        }


        internal override void AddInTransact(ref System.Collections.Generic.List<DBServices.UsualEntity.UsedContext> listUsedContext)
        {
            base.AddInTransact(ref listUsedContext);
            //Несмотря на то, что если добавление происходит на стороне Склада то расписания при выполнении загрузки уже будут, проверки на Addcount не выполняется, 
            //т.к. обновление данных имеющихся элементов без пременения AddInTransact не гарантирует их актуальности и в случае если граффик уже был 
            //загружен с судна
            if (GraphList == null) return;
            // Each graph is pointed at this period's Id as it stands after the base add, then
            // added to the same transaction list.
            foreach (var graph in GraphList)
            {
                graph.IdPersonTerm = Id;
                graph.AddInTransact(ref listUsedContext);
            }
        }
        internal override bool SaveInTransact(ref System.Collections.Generic.List<DBServices.UsualEntity.UsedContext> listUsedContext)
        {
            bool shouldSave = true;
            bool callSaveChanges = base.SaveInTransact(ref listUsedContext);
            if (GraphList != null)
            {
                // Only graphs with Id 0 are added; graphs that already have an Id are not touched
                // here.
                foreach (var item in GraphList.Where(g => g.Id == 0))
                {
                    item.IdPersonTerm = Id;
                    item.AddInTransact(ref listUsedContext);
                    // Because shouldSave is always true, a single new graph makes the method
                    // report that SaveChanges is needed, even when the base call returned false.
                    callSaveChanges |= shouldSave;
                }
            }
            return callSaveChanges;
        }

        internal override void DeleteInTransact(ref System.Collections.Generic.List<DBServices.UsualEntity.UsedContext> listUsedContext)
        {
            // Graphs are removed only when DisallowEQUIPAGE is off. They are deleted before the
            // base delete of the period they reference through IdPersonTerm.
            if (!BaseLib.AppManager.CommonInfo.DisallowEQUIPAGE)
            {
                var allCurrentGraphList = CH_PersonGraph.GetAllForPersonTerm(Id).ToList();

                var manager = new MainEntityManager<CH_PersonGraph>();
                manager.DeleteEntityListInTransact(allCurrentGraphList, ref listUsedContext);
            }
            base.DeleteInTransact(ref listUsedContext);

        }

        public static List<PersonServiceTime> GetAllForPerson(int personId)
        {
            var res = new List<PersonServiceTime>();
            foreach (var periodEdm in getAllForPerson(personId))
            {
                // Wraps each row without a context, using the constructor that takes only the
                // entity.
                res.Add(new PersonServiceTime(periodEdm));
            }
            return res;
        }

        public static PersonServiceTime GetActualPeriodForDateByPerson(int personId, DateTime date)
        {
            using (var context = MainContext.CreateCurrentContext())
            {
                // Finds the period covering the date, with inclusive bounds and a null DateTo
                // treated as open-ended. Example: given periods from day 1 to day 10 and from day
                // 11 with no end, day 12 matches only the second. SingleOrDefault throws if two
                // periods cover the date and returns null if none do.
                var res = context.C_PersonServiceTimes
                    .Where(item => item.IdPerson == personId)
                    .Where(item => item.DateFrom <= date)
                    .Where(item => item.DateTo == null || item.DateTo >= date)
                    .SingleOrDefault();
                if (res != null)
                    return new PersonServiceTime(res);
                else return null;
            }
        }

        public PersonServiceTime GetAnyPersonTermWitchIntersectWithThis()
        {
            using (var context = MainContext.CreateCurrentContext())
            {
                // This period excludes itself only once it is stored (Id > 0); a new period has
                // nothing to exclude.
                IQueryable<C_PersonServiceTime> query = context.C_PersonServiceTimes;
                if (Id > 0)
                    query = query.Where(item => item.Id != Id);
                // Two ranges overlap when each starts no later than the other ends, with inclusive
                // bounds and a null end meaning open-ended. Example: this period runs from day 5
                // to day 15 and another from day 15 to day 20; they overlap on day 15. The
                // earliest-starting match is returned.
                var res = query
                    .Where(item => item.IdPerson == IdPerson)
                    .Where(item => item.DateTo == null || item.DateTo >= DateFrom)
                    .Where(item => DateTo == null || DateTo >= item.DateFrom)
                    .OrderBy(item => item.DateFrom)
                    .FirstOrDefault();
                if (res != null)
                    return new PersonServiceTime(res);
                else return null;
            }
        }
        /// <summary>
        /// Получает любой период сервиса для указанного должностного разряда
        /// </summary>
        /// <param name="rankId">Id должностного разряда</param>
        public PersonServiceTime GetTermWitchIntersectWithThisByPersonRank(int? rankId = null)
        {
            using (var context = MainContext.CreateCurrentContext())
            {
                // Without rankId, the rank is read from this period's person; Single throws if
                // that person is missing.
                int currentRank = rankId.HasValue ? rankId.Value :
                    context.C_Persons.Where(item => item.Id == IdPerson).Single().IdRank;
                // Unlike the previous method, this search covers every person holding the rank,
                // including this period's own person.
                var query = context.C_PersonServiceTimes.Include(Person.EntityName).Where(item => item.C_Person.IdRank == currentRank);
                if (Id > 0)
                    query = query.Where(item => item.Id != Id);
                var res = query
                    .Where(item => item.DateTo == null || item.DateTo >= DateFrom)
                    .Where(item => DateTo == null || DateTo >= item.DateFrom)
                    .OrderBy(item => item.DateFrom)
                    .FirstOrDefault();
                if (res != null)
                    return new PersonServiceTime(res);
                else return null;
            }
        }

        /// <summary>
        /// Удаляет текущий период (с использованием иммитатора) и создает соответствующие команды на удаление сущности для всех компаний
        /// </summary>
        public void DeleteWithImitatorAndCreateRemoveCommandForCompany()
        {
            // Deletes through the copy returned by CreateSelfImitator(false) rather than through
            // this instance.
            var imit = CreateSelfImitator(false) as PersonServiceTime;
            imit.DeleteAndCreateRemoveCommandForCompany();
        }

        /// <summary>
        /// Deletes the period with its graphs and, when the company already has it, leaves a remove
        /// command for the company, in one transaction.
        /// </summary>
        public void DeleteAndCreateRemoveCommandForCompany()
        {
            ExecuteInTransaction(list =>
            {
                // The remove command is queued before DeleteInTransact runs, while the period and
                // its graphs are still present.
                RemoveCommandManager.AddRemovingCommandIfRequiredInTransact(this, false, null, ref list);
                DeleteInTransact(ref list);
            });
        }

    }
}
