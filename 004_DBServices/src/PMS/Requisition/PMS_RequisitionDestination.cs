using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Data.Objects.SqlClient;

using DBServices;
using DBServices.EDM;
using DBServices.UsualEntity;
using DBServices.Files;

namespace DBServices.PMS.Requisition
{
    /// <summary>
    /// Направлениа заявок на запчасти.
    /// </summary>
    public class PMS_RequisitionDestination : ChangingEntity<pms_RequisitionDestination>
    {
        #region Фиксированые статические свойства

        /// <summary>
        /// Полное имя EntitySet.
        /// </summary>
        internal static string EntitySetName
        {
            get { return "pms_RequisitionDestinations"; }
        }

        /// <summary>
        /// Полное имя объекта Entity.
        /// </summary>
        internal static string EntityName
        {
            get { return "pms_RequisitionDestination"; }
        }

        #endregion

        #region Открытые свойства Entity
        #region Строка. Макс Длина = 64.Обязательно заполнять.

        /// <summary>
        /// Наименование
        ///  [Макс Длина = 64].Обязательно для заполнения.
        /// </summary>
        public string Name
        {
            get
            {
                return _entity.Name;
            }

            set
            {
                _entity.Name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        #endregion
        #region Логическое значение

        /// <summary>
        /// Признак активности
        /// </summary>
        public bool IsActive
        {
            get
            {
                return _entity.IsActive;
            }

            set
            {
                _entity.IsActive = value;
                RaisePropertyChanged(() => IsActive);
            }
        }

        #endregion
        #endregion

        #region Логика работы подсистемы ChangeInfo

        /// <summary>
        /// Особенность для технологии отслеживания изменений. Определяет принадлежность объекта.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                // Managed by the company and exported one way only. The object is not treated as
                // owned by the company.
                return new ChangingEntitySpecificity
                (
                    ChangingEntitySpecificity.Manager.Company,
                    ChangingEntitySpecificity.ExportImportType.OneWay,
                    false
                );
            }
        }

        public override EntityTypeVariant EntityType
        {
            get
            {
                // Treated as a directory (reference list) entry by the change-tracking and export
                // logic.
                return EntityTypeVariant.Directory;
            }
        }

        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор для создания нового объекта.
        /// </summary>
        public PMS_RequisitionDestination()
            : base(EntitySetName)
        {
        }

        /// <summary>
        /// Конструктор для использования в случае получения уже сохраненного объекта по его Id.
        /// </summary>
        public PMS_RequisitionDestination(int id)
            : base(EntitySetName, id)
        {
        }

        /// <summary>
        /// Конструктор для внутреннего использования классом ChEntityList.
        /// </summary>
        /// <param name="entity">Объект сущности, которым управляет этот класс в дальнейшем</param>
        internal PMS_RequisitionDestination(pms_RequisitionDestination entity)
            : base(EntitySetName, entity)
        {
        }

        /// <summary>
        /// Конструктор для внутреннего использования классом ChEntityList.
        /// </summary>
        /// <param name="entity">Объект сущности, которым управляет этот класс в дальнейшем</param>
        /// <param name="context">Существующий контекст, в котором получен entity</param>
        internal PMS_RequisitionDestination(pms_RequisitionDestination entity, MainContext context)
            : base(EntitySetName, entity, context)
        {
        }

        /// <summary>
        /// Фабрика для создания нового контекста и entity по id.
        /// Используется только в конструкторе по id.
        /// </summary>
        protected override void createContextAndEntity(int id)
        {
            // Loads the change-tracking record together with the entity, so the ChangeInfo
            // subsystem can read it without a second query. Single throws if no row has this id.
            _context = MainEntity.CreateCurrentContext();
            _entity = _context.pms_RequisitionDestinations
                .Include(ChangeInfoRecord.EntityName)
                .Single(item => item.Id == id);
        }

        #endregion

        #region Перегрузки Entity Framework

        internal override ChangingEntity<pms_RequisitionDestination> GetNewChangingIC_EntityObject()
        {
            return new PMS_RequisitionDestination();
        }

        #endregion

        #region Статические методы

        /// <summary>
        /// Получает все активные Entity объекты направлений заявок на запчасти.
        /// </summary>
        /// <returns>Список объектов</returns>
        public static List<PMS_RequisitionDestination> GetAllActive()
        {
            List<PMS_RequisitionDestination> list = new List<PMS_RequisitionDestination>();

            List<pms_RequisitionDestination> dtList;
            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                // Only active entries are returned, sorted by name, so a deactivated destination
                // disappears from pick lists but its row stays in the table.
                dtList =
                    context.pms_RequisitionDestinations
                    .Where(i => i.IsActive)
                    .OrderBy(i => i.Name)
                    .ToList();

                // The wrapper is built without a context, so the returned objects do not keep the
                // query context alive after the using block.
                foreach (pms_RequisitionDestination dt in dtList)
                    list.Add(new PMS_RequisitionDestination(dt));
            }

            return list;
        }

        #endregion

        #region Явные открытые методы Entity

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Deactivates the entry instead of deleting it. The change is applied to a copy attached
        /// to a fresh context and saved through SaveComplex, and its result is returned.
        /// </summary>
        public bool SetUnActive()
        {
            PMS_RequisitionDestination self = CreateSelfImitator() as PMS_RequisitionDestination;
            self.AttachEntityToNewContext(null);

            self.IsActive = false;
            return self.SaveComplex();
        }

        /// <summary>
        /// Reports whether any requisition points at this destination. It reads the first matching
        /// requisition Id, and FirstOrDefault gives 0 when there is none, so any positive Id means
        /// true.
        /// </summary>
        public bool IsUsedInReq()
        {
            int id = 0;
            using (MainContext context = MainEntity.CreateCurrentContext())
                id = context.pms_Requisitions
                    .Where(item => item.IdRequisitionDestination == this.Id)
                    .Select(item => item.Id)
                    .FirstOrDefault();
            return id > 0;
        }

        #endregion
    }
}
