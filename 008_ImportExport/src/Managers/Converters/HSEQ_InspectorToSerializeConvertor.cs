/*
 * Fills the package's inspector add and modify lists on export: the base converter reads and
 * assigns them through the two properties, and SetFields copies the same four fields that
 * HSEQ_InspectorFromSerializeConvertor writes back on import. The converter is marked for the HSEQ
 * project.
 */
using BaseLib;
using DBServices.HSEQ;
using ImportExport.SerializableEntities;
using System.Collections.Generic;

namespace ImportExport.Managers.Converters
{
    public class HSEQ_InspectorToSerializeConvertor : ManagedByCompanyEntityToSerializeConverter<HSEQ_Inspector, SerializableHSEQ_Inspector>, 
        IToConverter
    {
        #region implementation

        /// <summary>
        /// Getter and setter work on the package's list itself, not a copy, so an assignment here
        /// replaces HSEQ_InspectorsToAdd in the package.
        /// </summary>
        protected override List<SerializableHSEQ_Inspector> Package_ListForAdd
        {
            get
            {
                return Package.HSEQ_InspectorsToAdd;
            }
            set
            {
                Package.HSEQ_InspectorsToAdd = value;
            }
        }

        protected override List<SerializableHSEQ_Inspector> Package_ListForEdit
        {
            get
            {
                return Package.HSEQ_InspectorsToModify;
            }
            set
            {
                Package.HSEQ_InspectorsToModify = value;
            }
        }

        protected override void SetFields(SerializableHSEQ_Inspector serializableEntity, HSEQ_Inspector entity)
        {
            serializableEntity.Name = entity.Name;
            serializableEntity.Email = entity.Email;
            serializableEntity.Tel = entity.Tel;
            serializableEntity.Info = entity.Info;
        }

        protected override ConverterSpecificity ConverterSpecificity
        {
            get
            {
                return new ConverterSpecificity(true, false, false, new List<CommonProgrammInfo.ProjectName>() { CommonProgrammInfo.ProjectName.HSEQ });
            }
        }
        #endregion
    }
}
