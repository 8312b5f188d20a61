using System;
using System.Data.Objects.DataClasses;
using DBServices.EDM;

namespace DBServices
{
    /// <summary>
    /// Сущность основной базы (модель MainContext); её контекст строится из строки соединения
    /// модели MainEDM в настройках модуля.
    /// </summary>
    [Serializable]
    public abstract class MainEntity : Entity<MainContext>
    {
        protected MainEntity(string entitySetName) : base(entitySetName) { }
        protected MainEntity(string entitySetName, int id) : base(entitySetName, id) { }
        protected MainEntity(string entitySetName, EntityObject entity) : base(entitySetName, entity) { }
        protected MainEntity(string entitySetName, EntityObject entity, MainContext context, bool isListContext)
            : base(entitySetName, entity, context, isListContext) { }

        /// <summary>
        /// Each call returns a new context, which the caller owns and must dispose.
        /// </summary>
        protected internal static MainContext CreateCurrentContext()
        {
            return MainContext.CreateCurrentContext();
        }

        protected override MainContext createContext()
        {
            return CreateCurrentContext();
        }

        /// <summary>Получить объект с типом, производным от MainEntity</summary>
        internal abstract MainEntity GetNewMainEntityObject();

        internal override Entity<MainContext> GetNewEntityObject()
        {
            return GetNewMainEntityObject();
        }
    }
}
