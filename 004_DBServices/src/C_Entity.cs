/*
 * Base for entities of the C_Context model. Every context it creates is a new C_Context built from
 * the UsualEntity connection string in Module.Settings, and creation of fresh instances is passed
 * on to each subclass through GetNewC_EntityObject.
 */
using BaseLib;
using DBServices.EDM;
using System.Data.Objects.DataClasses;
using System.Linq.Expressions;
using System.Data.Metadata.Edm;

namespace DBServices
{
    public abstract class C_Entity : Entity<C_Context>
    {
        #region Для создания объектов
        internal abstract C_Entity GetNewC_EntityObject();
        #endregion
        #region Запуск параллельного обновления
        /// <summary>
        /// Read on every access, so the next context created uses the current setting.
        /// </summary>
        private static string _connect
        {
            get
            {
                return Module.Settings.GetConnectionEDM(EDMType.UsualEntity);
            }
        }
        #endregion


        protected C_Entity(string entitySetName)
            : base(entitySetName)
        {
        }
        protected C_Entity(string entitySetName, int id)
            : base(entitySetName, id)
        {
        }
        protected C_Entity(string entitySetName, EntityObject entity)
            : base(entitySetName, entity)
        {
        }


        internal C_Entity(string entitySetName, EntityObject entity, C_Context context, bool isListContext)
            : base(entitySetName, entity, context, isListContext)
        {
        }

        #region Методы, Методы сущности

        protected override C_Context createContext()
        {
            return CreateCurrentContext();
        }

        /// <summary>
        /// Static and hidden with new, so static callers such as BlockData get a C_Context without
        /// an instance.
        /// </summary>
        new protected internal static C_Context CreateCurrentContext()
    {
            return new C_Context(_connect);
    }
        #endregion

        internal override Entity<C_Context> GetNewEntityObject()
        {
            return GetNewC_EntityObject();
        }
    }
}
