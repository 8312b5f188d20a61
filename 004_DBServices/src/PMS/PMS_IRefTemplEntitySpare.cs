using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DBServices.UsualEntity;
using System.Data.Entity;

namespace DBServices.PMS
{
    /// <summary>
    /// Spare-part template that is also a template owner, so references can be included into it.
    /// </summary>
    public interface PMS_IRefTemplEntitySpare : PMS_IRefSpare, PMS_IChangingEntityExpansion, ITEntity
    {
        #region Editing methods

        /// <summary>
        /// Имеются ли расшифровки ЗИП, использующий данный шаблон расшифровки.
        /// </summary>
        Boolean IsExistRefSparesUsedThisTRefSpare();

        /// <summary>
        /// Получить список расшифровок ЗИП, использующих данный шаблон расшифровки.
        /// </summary>
        List<PMS_IRefEntitySpare> GetRefSparesUsedThisTRefSpare(Boolean inCommonContext);

        /// <summary>
        /// Удалить запись вместе с расшифровками ЗИП.
        /// </summary>
        void DeleteWithRefSpare(List<PMS_IRefEntitySpare> refSpares);

        /// <summary>
        /// Удалить шаблон файла и разорвать ссылки шаблонизируемых ЗИП.
        /// </summary>
        void DeleteAndFreeRefSparesFromTempl(PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity);

        /// <summary>
        /// Добавить шаблон документации вместе с ПО.
        /// </summary>
        void AddWithSpareWithCatalogRefs(PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoMethod);

        /// <summary>
        /// Добавить существующий файл и запись в библиотеку с заполнением фактических ПО.
        /// Данный метод также добавляет запись файла расшифровки документации в проект.
        /// Данный метод также обновляет состояния записей шаблонизируемой документации:
        /// 'Изменения', 'Полные изменения' и 'Последнее состояние'.
        /// </summary>
        void AddWithExistedSpareFromLibWithCatalogRefs(PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForFile, PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoMethod);
        #endregion
    }
}
