/*
 * Converts store items for transfer from ship to company. The add and modify lists map straight
 * onto the package's store item lists.
 */
using System.Collections.Generic;
using static BaseLib.CommonProgrammInfo;
using DBServices.EDM;
using DBServices.PMS;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    ///<summary>Конвертер исходных объектов Позиция склада в сериализуемые объекты для передачи с судна на компанию</summary>
    public class StoreItemToSerializeConverter : ManagedByShipEntityToSerializeConverter<PMS_StoreItem, SerializableStoreItem>, IToConverter
    {


        public StoreItemToSerializeConverter()
            : base()
        {
        }


        protected override void SetFields(SerializableStoreItem serializableEntity, PMS_StoreItem entity)
        {
            // IdSpare_Ship must have a value, or .Value throws. The ids are crossed: IdSpareOuter
            // gets the ship's local spare id and IdSpare gets the spare's outer id.
            serializableEntity.IdSpareOuter = entity.IdSpare_Ship.Value;
            // SpareShip must be loaded to read its outer id.
            serializableEntity.IdSpare = entity.SpareShip.IDOuter;
            // Location and store section are sent as outer ids: the ship's local ids go into the
            // Outer fields.
            serializableEntity.IdLocationOuter = entity.IdLocation;
            serializableEntity.IdStoreSectionOuter = entity.IdStoreSection;
            serializableEntity.Note = entity.Note;
            serializableEntity.Number = entity.Number;
            serializableEntity.NumberMinAdditionaly = entity.NumberMinAdditionaly;
            serializableEntity.IsActive = entity.IsActive;

        }


        protected override System.Collections.Generic.List<SerializableStoreItem> Package_ListForAdd
        {
            get { return Package.StoreItemsToAdd; }
            set { Package.StoreItemsToAdd = value; }
        }

        protected override System.Collections.Generic.List<SerializableStoreItem> Package_ListForEdit
        {
            get { return Package.StoreItemsToModify; }
            set { Package.StoreItemsToModify = value; }
        }

        /// <summary>
        /// Built anew on every read: sent to the company only, owned by the ship, and for the PMS
        /// project only.
        /// </summary>
        protected override ConverterSpecificity ConverterSpecificity
        {
            get
            {
                return new ConverterSpecificity
                    (
                    exportToShip : false,
                    exportToCompany : true,
                    isOwnedByShip : true,
                    projects : new List<ProjectName> { ProjectName.PMS }
                    );
            }
        }
    }
}
