/*
 * Exports MRV_Port entities into the package's port add and modify lists, copying name, IsEC and
 * IsActive, the same fields MRV_PortFromSerializeConverter reads on import. Its specificity is
 * built the same way as in the HSEQ converters.
 */
using BaseLib;
using DBServices.MRV;
using ImportExport.SerializableEntities;
using System.Collections.Generic;

namespace ImportExport.Managers.Converters
{
    public class MRV_PortToSerializeConverter : ManagedByCompanyEntityToSerializeConverter<MRV_Port, SerializableMRV_Port>,
        IToConverter
    {
        #region implementation

        /// <summary>
        /// These accessors read and replace the package's own port lists directly, with no copy.
        /// </summary>
        protected override List<SerializableMRV_Port> Package_ListForAdd
        {
            get
            {
                return Package.MRV_PortsToAdd;
            }
            set
            {
                Package.MRV_PortsToAdd = value;
            }
        }

        protected override List<SerializableMRV_Port> Package_ListForEdit
        {
            get
            {
                return Package.MRV_PortsToModify;
            }
            set
            {
                Package.MRV_PortsToModify = value;
            }
        }

        protected override void SetFields(SerializableMRV_Port serializableEntity, MRV_Port entity)
        {
            serializableEntity.Name = entity.Name;
            serializableEntity.IsEC = entity.IsEC;
            serializableEntity.IsActive = entity.IsActive;
        }

        protected override ConverterSpecificity ConverterSpecificity
        {
            get
            {
                // The project list here contains HSEQ only, and a new ConverterSpecificity is
                // created on each read.
                return new ConverterSpecificity(true, false, false, new List<CommonProgrammInfo.ProjectName>() { CommonProgrammInfo.ProjectName.HSEQ });
            }
        }
        #endregion
    }
}
