using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Data.Objects.SqlClient;
using System.Collections.Generic;

using DBServices;
using DBServices.EDM;
using DBServices.UsualEntity;
using DBServices.Files;

namespace DBServices.PMS.Requisition
{
    /// <summary>
    /// Внутренние комментарии к позиции заказа запчастей.
    /// </summary>
    public class PMS_SpareOrderItem_InnerInfo : ChangingEntityLogRecord<pms_SpareOrderItem_InnerInfo>
    {
        #region Фиксированные статические свойства

        /// <summary>
        /// Полное имя EntitySet.
        /// </summary>
        internal static string EntitySetName
        {
            get { return "pms_SpareOrderItem_InnerInfos"; }
        }

        /// <summary>
        /// Полное имя объекта Entity.
        /// </summary>
        internal static string EntityName
        {
            get { return "pms_SpareOrderItem_InnerInfo"; }
        }

        #endregion

        #region Открытые свойства Entity

        /// <summary>
        /// Внешний ID записи.
        /// Всегда равен null.
        /// </summary>
        public override int? IDOuter
        {
            // This record type never carries an outer id. The getter always returns null and the
            // setter discards the value.
            get
            {
                return null;
            }

            set
            {
            }
        }

        #region Строка. Тип(max)

        /// <summary>
        /// Комментарий:менеджер по оснащению [Тип(max)]
        /// </summary>
        public string SuperintendentComment
        {
            get
            {
                return _entity.SuperintendentComment;
            }
            set
            {
                _entity.SuperintendentComment = value;
                RaisePropertyChanged(() => SuperintendentComment);
            }
        }

        #endregion
        #region Строка. Тип(max)

        /// <summary>
        /// Комментарий:сотрудник визирующий заявку
        /// </summary>
        public string PerformerCompanyComment
        {
            get
            {
                return _entity.PerformerCompanyComment;
            }
            set
            {
                _entity.PerformerCompanyComment = value;
                RaisePropertyChanged(() => PerformerCompanyComment);
            }
        }

        #endregion
        #region Строка. Тип(max)

        /// <summary>
        /// Комментарий:поставщик
        /// </summary>
        public string ProviderComment
        {
            get
            {
                return _entity.ProviderComment;
            }
            set
            {
                _entity.ProviderComment = value;
                RaisePropertyChanged(() => ProviderComment);
            }
        }

        #endregion
        #region Число.Обязательно к заполнению.

        /// <summary>
        /// Ссылка на PMS_SpareOrderItem.
        /// Обязательно для заполнения.
        /// </summary>
        public int IdSpareOrderItem
        {
            get
            {
                return _entity.IdSpareOrderItem;
            }

            set
            {
                _entity.IdSpareOrderItem = value;
                RaisePropertyChanged(() => IdSpareOrderItem);
            }
        }

        #endregion
        #endregion

        #region Логика работы подсистемы ChangeInfo

        /// <summary>
        /// Тип Entity.
        /// </summary>
        public override EntityTypeVariant EntityType
        {
            get
            {
                return EntityTypeVariant.RequisitionInnerInfo;
            }
        }

        /// <summary>
        /// Особенность для технологии отслеживания изменений. Определяет принадлежность объекта.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                // Company-managed, owned by the company, and excluded from export/import entirely
                // (ExportImportType.None).
                return new ChangingEntitySpecificity
                (
                    ChangingEntitySpecificity.Manager.Company,
                    ChangingEntitySpecificity.ExportImportType.None,
                    true
                );
            }
        }

        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор для создания нового объекта.
        /// </summary>
        public PMS_SpareOrderItem_InnerInfo()
            : base(EntitySetName)
        {
        }

        /// <summary>
        /// Конструктор для использования в случае получения уже сохраненного объекта по его Id.
        /// </summary>
        public PMS_SpareOrderItem_InnerInfo(int id)
            : base(EntitySetName, id)
        {
        }

        /// <summary>
        /// Конструктор для внутреннего использования классом ChEntityList.
        /// </summary>
        /// <param name="entity">Объект сущности, которым управляет этот класс в дальнейшем</param>
        internal PMS_SpareOrderItem_InnerInfo(pms_SpareOrderItem_InnerInfo entity)
            : base(EntitySetName, entity)
        {
        }

        /// <summary>
        /// Конструктор для внутреннего использования классом ChEntityList.
        /// </summary>
        /// <param name="entity">Объект сущности, которым управляет этот класс в дальнейшем</param>
        /// <param name="context">Существующий контекст, в котором получен entity</param>
        internal PMS_SpareOrderItem_InnerInfo(pms_SpareOrderItem_InnerInfo entity, MainContext context)
            : base(EntitySetName, entity, context)
        {
        }

        /// <summary>
        /// Фабрика для создания нового контекста и entity по id.
        /// Используется только в конструкторе по id.
        /// </summary>
        protected override void createContextAndEntity(int id)
        {
            _context = MainEntity.CreateCurrentContext();
            // Includes ChangeInfo so the base class getter can build ChangeInfoRecord. Single
            // throws when the id is absent.
            _entity = _context.pms_SpareOrderItem_InnerInfos
                .Include(ChangeInfoRecord.EntityName)
                .Single(item => item.Id == id);
        }

        #endregion

        #region Перегрузки Entity Framework

        /// <summary>
        /// Overrides the non-generic factory, because this class derives from
        /// ChangingEntityLogRecord rather than ChangingEntity&lt;T&gt;.
        /// </summary>
        internal override ChangingEntity GetNewChangingEntityObject()
        {
            return new PMS_SpareOrderItem_InnerInfo();
        }

        #endregion

        #region Статические методы

        /// <summary>
        /// Despite the name, this filters by spare order item id and returns every comment record
        /// for it, unordered. It returns an empty list when none exist.
        /// </summary>
        public static List<PMS_SpareOrderItem_InnerInfo> GetInnerInfoForRequisition(int idSpareOrderItem)
        {
            List<PMS_SpareOrderItem_InnerInfo> infoList
                = new List<PMS_SpareOrderItem_InnerInfo>();

            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                //Получим InnerInfo для указанного SpareOrderItem
                List<pms_SpareOrderItem_InnerInfo> InnerInfos
                    = context.pms_SpareOrderItem_InnerInfos
                        .Where(f => f.IdSpareOrderItem == idSpareOrderItem)
                        .ToList();

                // Wrappers are created without the context, which is disposed at the end of the
                // using block.
                foreach (pms_SpareOrderItem_InnerInfo info in InnerInfos)
                    infoList.Add(new PMS_SpareOrderItem_InnerInfo(info));
            }

            return infoList;
        }

        #endregion
    }
}
