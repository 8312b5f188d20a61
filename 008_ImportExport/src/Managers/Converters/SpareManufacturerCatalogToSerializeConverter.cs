/*
 * Copies spare manufacturer catalog database entities into serializable objects for an export
 * package, filling the package's to-add and to-modify lists through the inherited ManagedByCompany
 * export converter. This class carries over only Name and IsActive.
 */
using DBServices.EI.Export;
using DBServices.PMS;
using ImportExport.SerializableEntities;
using System.Collections.Generic;

namespace ImportExport.Managers.Converters
{
    /// <summary>
    /// Преобразователь объекта БД в объект для сериализации
    /// </summary>
    class SpareManufacturerCatalogToSerializeConverter :  ManagedByCompanyEntityToSerializeConverter<PMS_SpareManufacturerCatalog, SerializableSpareManufacturerCatalog>
    {
        public SpareManufacturerCatalogToSerializeConverter() { }

        public SpareManufacturerCatalogToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        {
        }

        #region Group 1. Overrided methods for working with specific structure's lists

        /// <summary>
        /// список объектов на добавления
        /// </summary>
        protected override List<SerializableSpareManufacturerCatalog> Package_ListForAdd
        {
            // Both accessors go straight to the package, so a list set here replaces the package's
            // own list.
            get { return Package.SpareManufacturerCatalogsToAdd; }
            set { Package.SpareManufacturerCatalogsToAdd = value; }
        }

        /// <summary>
        /// список объектов на изменение
        /// </summary>
        protected override List<SerializableSpareManufacturerCatalog> Package_ListForEdit
        {
            // Works like Package_ListForAdd, but on the package's list of catalogs to modify.
            get { return Package.SpareManufacturerCatalogsToModify; }
            set { Package.SpareManufacturerCatalogsToModify = value; }
        }

        #endregion

        /// <summary>
        /// заполняет данными поля объекта для сериализации, полученными из объекта БД
        /// </summary>
        protected override void SetFields(SerializableSpareManufacturerCatalog serializableEntity,
                                            PMS_SpareManufacturerCatalog entity)
        {
            // These are the same two fields the import converter sets on new entities, so both
            // survive an export followed by an import.
            serializableEntity.IsActive = entity.IsActive;
            serializableEntity.Name = entity.Name;
        }

    }
}
