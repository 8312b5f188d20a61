/*
 * Wraps rows of the CriterionsTables set, each holding nullable T and ZG values, in
 * D_CriterionsTable objects. GetCriterionsValueByDraftOnMidship finds the two stored rows that
 * bracket a given T value. AddCriterionsTable replaces the whole set inside one transaction scope.
 * It deletes every existing row, adds the passed ones, then accepts changes on and disposes each
 * context the InTransact calls collected.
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
    public class D_CriterionsTable : DynamicaEntity<CriterionsTable>
    {
        #region Общие свойства и методы, реализующие их, для доступа к базе данных.

        // Значение свойства данной структуры в БД.
        #region Значения.
        internal static string EntitySetName { get { return "CriterionsTables"; } }
        internal static string EntityName { get { return "CriterionsTable"; } }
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
        /// T
        /// </summary>
        public Decimal? T
        {
            // Nullable; rows whose T is null never match the bracketing queries below, because a
            // comparison with null is false.
            get { return this._entity.T; }
            set { this._entity.T = value; }
        }


        // ZG.
        public Decimal? ZG
        {
            get { return this._entity.ZG; }
            set { this._entity.ZG = value; }
        }




        #endregion

        #endregion

        #region Конструкторы.
        public D_CriterionsTable() : base() { }
        public D_CriterionsTable(Int32 id) : base(id) { }
        /// <summary>
        /// Used to wrap entities already loaded by getAll and by the bracketing lookup.
        /// </summary>
        internal D_CriterionsTable(CriterionsTable entity) : base(entity) { }
        #endregion

        #region Реализация с разными типами context'a

        protected override void loadEntityById(Int32 id)
        {
            // Single throws InvalidOperationException when no row has this id.
            this._entity = _context.CriterionsTables.Single(item => item.Id == id);
        }

        internal override DynamicaEntity<CriterionsTable> GetNewDynamicaEntityObject()
        {
            return new D_CriterionsTable();
        }

        /// <summary>
        /// Private read of all rows, used by AddCriterionsTable to delete every current row.
        /// </summary>
        private static List<D_CriterionsTable> getAll()
        {
            var main_list = new List<D_CriterionsTable>();
            using (var context = DynamicaContext.CreateCurrentContext())
            {
                var db_list = context.CriterionsTables.ToList();
                foreach(var item in db_list)
                {
                    var table = new D_CriterionsTable(item);
                    main_list.Add(table);
                }
            }
            return main_list;
        }

        /// <summary>
        /// Получить значения критериев для заданной марки
        /// </summary>
        /// <param name="DraftOnMidship">T осадка на миделе</param>
        public static List<D_CriterionsTable> GetCriterionsValueByDraftOnMidship(decimal DraftOnMidship) 
        {
            // Always returns exactly two elements. Element 0 is the row with the largest T not
            // above the argument, element 1 is the row with the smallest T not below it, and a
            // null slot stands for a missing side.
            var main_list = new List<D_CriterionsTable>();
            using (var context = DynamicaContext.CreateCurrentContext())
            {
                // Example: with T values 5, 6 and 7, an argument of 6.4 gives rows 6 and 7, an
                // exact 6 gives row 6 in both slots, and 4 gives null and then row 5.
                var db_list = context.CriterionsTables.Where(item => item.T <= DraftOnMidship).OrderByDescending(item=>item.T).FirstOrDefault();
                if (db_list != null)
                    main_list.Add(new D_CriterionsTable(db_list));
                else
                    main_list.Add(null);
                // Runs as a second query in the same open context, so both rows are read before it
                // is disposed.
                var db_list1 = context.CriterionsTables.Where(item => item.T >= DraftOnMidship).OrderBy(item => item.T).FirstOrDefault();
                if (db_list1 != null)
                    main_list.Add(new D_CriterionsTable(db_list1));
                else
                    main_list.Add(null);
            }
            return main_list;
        }




        #region Блок управлением коллекцией записей

        public static void AddCriterionsTable(List<D_CriterionsTable> table)
        {
            // The rows to delete are read before the scope opens.
            List<D_CriterionsTable> main_list = getAll();


            using (TransactionScope scope = dbEntity.CreateTransaction())
            {
                // Collects, through the ref parameters, each context used by the deletions and
                // additions.
                List<UsedContext> listUsedContext = new List<UsedContext>();

                try
                {


                    // getAll never returns null, so only an empty set skips this loop.
                    if (main_list != null && main_list.Count > 0)
                    {
                        foreach (var item in main_list)
                            item.DeleteWithImitatorInTransact(ref listUsedContext);
                    }

                    foreach (var item in table)
                    {

                        item.AddInTransact(ref listUsedContext);
                    }

                    // Must precede AcceptAllChanges; an exception earlier leaves the scope
                    // uncompleted, and its disposal rolls back both deletions and additions.
                    scope.Complete();
                    foreach (var usedContext in listUsedContext)
                        ((IObjectContextAdapter)usedContext.Context).ObjectContext.AcceptAllChanges();
                }
                finally
                {
                    // Disposes the collected contexts whether the replacement succeeded or threw.
                    foreach (UsedContext usedContext in listUsedContext)
                        usedContext.DisposeContextOnRequest();
                }
            }
        }
        #endregion

        #endregion
    }
}
