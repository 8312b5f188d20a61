using System;
using System.Linq.Expressions;
using DBServices.UsualEntity;
using System.Data.Entity;

namespace DBServices.PMS
{
    /// <summary>
    /// Documentation reference that may or may not use a template.
    /// </summary>
    public interface PMS_IRefEntityFile : PMS_IRefFile, PMS_IChangingEntityExpansion
    {
        /// <summary>
        /// Gives whether IncludeToTemplate applies to this reference.
        /// </summary>
        Boolean IsUseTemplate { get; }

        #region Editing methods

        /// <summary>
        /// Включить в шаблонную документацию шаблонизируемую документацию.
        /// </summary>
        void IncludeToTemplate(ITEntity tOwner, PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity, PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoForEntity);

        /// <summary>
        /// Добавить существующий файл и запись в библиотеку.
        /// </summary>
        void AddWithExistedFileFromLib(PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForFile);

        /// <summary>
        /// Добавить файл записи.
        /// </summary>
        void AddWithFile();



        #endregion



    }
}
