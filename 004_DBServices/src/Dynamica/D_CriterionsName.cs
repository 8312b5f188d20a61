/*
 * Wraps rows of the CriterionsNames set in D_CriterionsName objects, whose Id and Name forward to
 * the wrapped entity. GetAllCriterionsName returns every row ordered by Id. AddCriterionsName
 * replaces the whole set in one transaction scope: it snapshots the current rows, deletes each
 * one, adds each passed item, completes the scope, then accepts changes on every context collected
 * by the calls and disposes those contexts. ToString yields the name, so the wrapper can be shown
 * directly in lists.
 */
using System;
using DBServices.EDM.DYNAMICA;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Transactions;

namespace DBServices.Dynamica
{
    public class D_CriterionsName : DynamicaEntity<CriterionsName>
    {
        #region Общие свойства и методы, реализующие их, для доступа к базе данных.

        // Значение свойства данной структуры в БД.
        #region Значения.
        internal static string EntitySetName { get { return "CriterionsNames"; } }
        internal static string EntityName { get { return "CriterionsName"; } }
        #endregion

        #region Соответствующие свойства данной структуры в соответствующих EDM.
        /// <summary>
        /// Идентификатор.
        /// </summary>
        public override Int32 Id
        {
            get { return this._entity.Id; }
            set { this._entity.Id = value; }
        }
        #endregion

        #region Собственные свойства данной структуры.

        /// <summary>
        /// Name
        /// </summary>
        public String Name
        {
            get { return this._entity.Name; }
            set { this._entity.Name = value; }
        }


        #endregion

        #endregion

        #region Конструкторы.
        public D_CriterionsName() : base() { }
        public D_CriterionsName(Int32 id) : base(id) { }
        /// <summary>
        /// Wraps an already loaded entity without another query; getAll and GetAllCriterionsName
        /// use it.
        /// </summary>
        internal D_CriterionsName(CriterionsName entity) : base(entity) { }
        #endregion

        #region Реализация с разными типами context'a

        protected override void loadEntityById(Int32 id)
        {
            // Single throws InvalidOperationException when no row has this id.
            this._entity = _context.CriterionsNames.Single(item => item.Id == id);
        }

        internal override DynamicaEntity<CriterionsName> GetNewDynamicaEntityObject()
        {
            return new D_CriterionsName();
        }

        /// <summary>
        /// Private unordered read of the whole set, used by AddCriterionsName to know which rows to
        /// delete.
        /// </summary>
        private static List<D_CriterionsName> getAll()
        {
            var main_list = new List<D_CriterionsName>();
            using (var context = DynamicaContext.CreateCurrentContext())
            {
                var db_list = context.CriterionsNames.ToList();
                foreach(var item in db_list)
                {
                    var table = new D_CriterionsName(item);
                    main_list.Add(table);
                }
            }
            return main_list;
        }

        /// <summary>
        /// Получить все имена критериев, упорядоченные по айдишникам
        /// </summary>
        public static List<D_CriterionsName> GetAllCriterionsName()
        {
            var main_list = new List<D_CriterionsName>();
            using (var context = DynamicaContext.CreateCurrentContext())
            {
                // The query is enumerated inside the using block, so all rows are read before the
                // context is disposed. An empty set gives an empty list.
                foreach (var item in context.CriterionsNames.OrderBy(p=>p.Id))
                {
                    main_list.Add(new D_CriterionsName(item));
                }
            }
            return main_list;
        }



        #region Блок управлением коллекцией записей

        public static void AddCriterionsName(List<D_CriterionsName> table)
        {
            // This snapshot is taken before the transaction opens, in a separate context.
            List<D_CriterionsName> main_list = getAll();


            using (TransactionScope scope = dbEntity.CreateTransaction())
            {
                // Passed by ref to the InTransact calls, which add the contexts they use; the
                // finally block disposes each of them.
                List<UsedContext> listUsedContext = new List<UsedContext>();

                try
                {


                    if (main_list != null && main_list.Count > 0)
                    {
                        foreach (var item in main_list)
                            item.DeleteWithImitatorInTransact(ref listUsedContext);
                    }

                    // Each passed item is added after all deletions. A null list throws inside the
                    // try, so Complete is skipped and the scope rolls back.
                    foreach (var item in table)
                    {

                        item.AddInTransact(ref listUsedContext);
                    }

                    // Commit happens only when the scope is disposed after Complete;
                    // AcceptAllChanges then clears change tracking on each used context.
                    scope.Complete();
                    foreach (var usedContext in listUsedContext)
                        ((IObjectContextAdapter)usedContext.Context).ObjectContext.AcceptAllChanges();
                }
                finally
                {
                    foreach (UsedContext usedContext in listUsedContext)
                        usedContext.DisposeContextOnRequest();
                }
            }
        }
        #endregion

        #endregion

        public override String ToString()
        {
            // Returns null when Name is null.
            return Name;
        }

    }
}
