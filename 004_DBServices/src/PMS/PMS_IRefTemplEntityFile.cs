using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DBServices.UsualEntity;
using System.Data.Entity;

namespace DBServices.PMS
{
    /// <summary>
    /// Template for documentation references; the delete methods choose between removing dependents
    /// and unlinking them.
    /// </summary>
    public interface PMS_IRefTemplEntityFile : PMS_IRefFile, PMS_IChangingEntityExpansion
    {
        #region Editing methods

        /// <summary>
        /// Имеются ли расшифровки документации, использующие данный шаблон расшифровки.
        /// </summary>
        Boolean IsExistRefFilesUsedThisTRefFile();

        /// <summary>
        /// Получить список расшифровок документации, использующих данный шаблон расшифровки.
        /// </summary>
        List<PMS_IRefEntityFile> GetRefFilesUsedThisTRefFile(Boolean inCommonContext);

        /// <summary>
        /// Удалить запись вместе со всеми расшифровками документации, использующими данный шаблон файла.
        /// </summary>
        void DeleteWithRefFile(List<PMS_IRefEntityFile> refFiles);

        /// <summary>
        /// Удалить шаблон файла и разорвать ссылки шаблонизируемых документов.
        /// </summary>
        void DeleteAndReleaseRefFilesFromTempl(PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity);

        /// <summary>
        /// Добавить шаблон документации вместе с ПО.
        /// </summary>
        void AddWithFileWithCatalogRefs(PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoMethod);

        /// <summary>
        /// Добавить существующий файл и запись в библиотеку с заполнением фактических ПО.
        /// Данный метод также добавляет запись файла расшифровки документации в проект.
        /// Данный метод также обновляет состояния записей шаблонизируемой документации:
        /// 'Изменения', 'Полные изменения' и 'Последнее состояние'.
        /// </summary>
        void AddWithExistedFileFromLibWithCatalogRefs(PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForFile, PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoMethod);
        #endregion
    }
}
