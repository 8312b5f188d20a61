using System;
using System.Linq.Expressions;
using DBServices.UsualEntity;
using System.Data.Entity;

namespace DBServices.PMS
{
    /// <summary>
    /// Spare-part reference that also keeps the required number from the old copy.
    /// </summary>
    public interface PMS_IRefEntitySpare : PMS_IRefSpare, PMS_IChangingEntityExpansion
    {
        #region Дополнительные свойства

        /// <summary>
        /// Требуемое количество изделий для выполнения работы.
        /// </summary>
        Decimal? RequiredNumberBySelf { get; set; }

        /// <summary>
        /// Необходимое количество запасных частей согласно прежней копии объекта.
        /// </summary>
        Decimal? RequiredNumber_OldCopy { get; set; }

        #endregion

        #region Editing methods

        /// <summary>
        /// Включить в шаблонную документацию шаблонизируемую документацию.
        /// </summary>
        void IncludeToTemplate(ITEntity tOwner, PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity, PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoForEntity);

        /// <summary>
        /// Добавить запись вместе с запасной частью.
        /// </summary>
        void AddWithSpare();

        /// <summary>
        /// Добавить существующий элемент.
        /// </summary>
        void AddWithExistedSpareFromLib(PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForFile);

        #endregion
    }
}
