/*
 * Wraps rows of the ConstantCargoes set in D_ConstantCargo objects. Each property reads and writes
 * the wrapped entity directly. Single rows are loaded by id through the base class's context.
 * GetAll reads the whole set in a short-lived context. AddConstantCargoList replaces the set's
 * contents. It reads the existing rows first, then, inside one transaction scope, deletes each of
 * them and adds each passed item. After the scope is completed, it accepts changes on every
 * context collected along the way and disposes those contexts in a finally block.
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
    public class D_ConstantCargo : DynamicaEntity<ConstantCargo>
    {
        #region Общие свойства и методы, реализующие их, для доступа к базе данных.

        // Значение свойства данной структуры в БД.
        #region Значения.
        internal static string EntitySetName { get { return "ConstantCargoes"; } }
        internal static string EntityName { get { return "ConstantCargo"; } }
        #endregion

        #region Соответствующие свойства данной структуры в соответствующих EDM.
        /// <summary>
        /// Идентификатор.
        /// </summary>
        public override Int32 Id
        {
            // Id and the properties below forward straight to the wrapped EF entity, so a set
            // changes the tracked object itself and nothing is buffered in this wrapper.
            get { return this._entity.Id; }
            set { this._entity.Id = value; }
        }
        #endregion

        #region Собственные свойства данной структуры.
        /// <summary>
        /// Имя.
        /// </summary>
        public String Name
        {
            get { return this._entity.Name; }
            set { this._entity.Name = value; }
        }

        /// <summary>
        /// Вес.
        /// </summary>
        public Decimal Weight
        {
            get { return this._entity.Weight; }
            set { this._entity.Weight = value; }
        }

        /// <summary>
        /// Момент Х.
        /// </summary>
        public Decimal MOMENT_X
        {
            get { return this._entity.MOMENT_X; }
            set { this._entity.MOMENT_X = value; }
        }

        /// <summary>
        /// Момент Y.
        /// </summary>
        public Decimal MOMENT_Y
        {
            get { return this._entity.MOMENT_Y; }
            set { this._entity.MOMENT_Y = value; }
        }

        /// <summary>
        /// Момент Z.
        /// </summary>
        public Decimal MOMENT_Z
        {
            get { return this._entity.MOMENT_Z; }
            set { this._entity.MOMENT_Z = value; }
        }

        /// <summary>
        /// Тип
        /// </summary>
        public Int32? Type
        {
            // Type is nullable, unlike the decimal weight and moment properties, which always hold
            // a value.
            get { return this._entity.Type; }
            set { this._entity.Type = value; }
        }


        #endregion

        #endregion

        #region Конструкторы.
        public D_ConstantCargo() : base() { }
        public D_ConstantCargo(Int32 id) : base(id) { }
        /// <summary>
        /// Internal wrapping constructor that getAll and GetAll use to turn each loaded entity into
        /// a D_ConstantCargo.
        /// </summary>
        internal D_ConstantCargo(ConstantCargo entity) : base(entity) { }
        #endregion

        #region Реализация с разными типами context'a

        protected override void loadEntityById(Int32 id)
        {
            // Single throws InvalidOperationException when no row has this id; a duplicate id
            // cannot occur because Id is the key.
            this._entity = _context.ConstantCargoes.Single(item => item.Id == id);
        }

        /// <summary>
        /// Returns a fresh parameterless D_ConstantCargo, typed as the generic base class.
        /// </summary>
        internal override DynamicaEntity<ConstantCargo> GetNewDynamicaEntityObject()
        {
            return new D_ConstantCargo();
        }

        /// <summary>
        /// Private twin of GetAll, used by AddConstantCargoList to list the rows it must delete.
        /// </summary>
        private static List<D_ConstantCargo> getAll()
        {
            var main_list = new List<D_ConstantCargo>();
            using (var context = DynamicaContext.CreateCurrentContext())
            {
                // ToList runs the query while the context is still open; the returned wrappers
                // then outlive the disposed context.
                var db_list = context.ConstantCargoes.ToList();
                foreach(var item in db_list)
                {
                    var table = new D_ConstantCargo(item);
                    main_list.Add(table);
                }
            }
            return main_list;
        }


        /// <summary>
        /// Получить список всех констант
        /// </summary>
        public static List<D_ConstantCargo> GetAll() 
        {
            // An empty table yields an empty list, never null.
            var main_list = new List<D_ConstantCargo>();
            using (var context = DynamicaContext.CreateCurrentContext())
            {
                var db_list = context.ConstantCargoes.ToList();
                foreach (var item in db_list)
                {
                    var table = new D_ConstantCargo(item);
                    main_list.Add(table);
                }
            }
            return main_list;
        }

        /// <summary>
        /// Заменить константы в базе данных переданным списком
        /// </summary>
        public static void AddConstantCargoList(List<D_ConstantCargo> table)
        {
            // The existing rows are read before the transaction opens, in their own context, so
            // deletion works on this snapshot.
            List<D_ConstantCargo> main_list = getAll();


            using (TransactionScope scope = dbEntity.CreateTransaction())
            {
                // Filled through the ref parameters of the InTransact calls with every context
                // they use, so all of them can be accepted and disposed below.
                List<UsedContext> listUsedContext = new List<UsedContext>();

                try
                {


                    // getAll never returns null, so in practice only an empty table skips the
                    // deletions.
                    if (main_list != null && main_list.Count > 0)
                    {
                        foreach (var item in main_list)
                            item.DeleteWithImitatorInTransact(ref listUsedContext);
                    }

                    // Example: with 3 stored rows and 2 passed items, 3 deletions and then 2
                    // additions run inside the same scope. A null list throws before Complete, so
                    // the deletions roll back.
                    foreach (var item in table)
                    {

                        item.AddInTransact(ref listUsedContext);
                    }

                    // Complete must come before AcceptAllChanges. If any step above throws,
                    // Complete is skipped and disposing the scope rolls everything back.
                    scope.Complete();
                    foreach (var usedContext in listUsedContext)
                        ((IObjectContextAdapter)usedContext.Context).ObjectContext.AcceptAllChanges();
                }
                finally
                {
                    // Runs on success and on failure, so each collected context is released either
                    // way.
                    foreach (UsedContext usedContext in listUsedContext)
                        usedContext.DisposeContextOnRequest();
                }
            }
        }


        #endregion
    }
}
