/*
 * Maps serialized inspectors onto HSEQ_Inspector entities during import: it gives the base
 * converter copies of the package's add and modify lists and a blank entity to fill, then copies
 * name, email, telephone and info onto it.
 */
using DBServices.HSEQ;
using ImportExport.SerializableEntities;
using System.Collections.Generic;
using System.Linq;

namespace ImportExport.Managers.Converters
{
    public class HSEQ_InspectorFromSerializeConvertor : ManagedByCompanyEntityFromSerializeConverter<SerializableHSEQ_Inspector, HSEQ_Inspector>, 
        IFromConverter
    {
        #region implementation

        protected override List<SerializableHSEQ_Inspector> AddedList
        {
            get
            {
                // A fresh list copy is returned on each read, so later edits to it do not change
                // the package's own collection.
                return Package.HSEQ_InspectorsToAdd.ToList();
            }
        }

        protected override List<SerializableHSEQ_Inspector> ModifiedList
        {
            get
            {
                return Package.HSEQ_InspectorsToModify.ToList();
            }
        }

        protected override HSEQ_Inspector CreateDbEntity()
        {
            return new HSEQ_Inspector();
        }

        protected override void ImportAtShip(SerializableHSEQ_Inspector serializeEntity, HSEQ_Inspector entity)
        {
            entity.Name = serializeEntity.Name;
            entity.Email = serializeEntity.Email;
            entity.Tel = serializeEntity.Tel;
            entity.Info = serializeEntity.Info;
        }
        #endregion
    }
}
