using System;
using System.Data.Objects.DataClasses;
using DBServices.EDM;

namespace DBServices.PMS
{
    /// <summary>
    /// Сущность слоя "Образцы" (шаблон объекта, работы, ссылки на файл или запасную часть).
    /// Образцы ведет компания; у них нет Id другой стороны.
    /// </summary>
    [Serializable]
    public abstract class PMS_TEntity : PMS_ChangingEntity, ITEntity
    {
        protected PMS_TEntity(string entitySetName) : base(entitySetName) { }
        protected PMS_TEntity(string entitySetName, int id) : base(entitySetName, id) { }
        protected PMS_TEntity(string entitySetName, EntityObject entity) : base(entitySetName, entity) { }
        protected PMS_TEntity(string entitySetName, EntityObject entity, MainContext context) : base(entitySetName, entity, context) { }

        /// <summary>
        /// Template entities keep no outer id: reads give null and writes are discarded.
        /// </summary>
        public override int? IDOuter
        {
            get { return null; }
            set { }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.TemplateEntity; } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company, ChangingEntitySpecificity.ExportImportType.OneWay, false); }
        }
    }
}
