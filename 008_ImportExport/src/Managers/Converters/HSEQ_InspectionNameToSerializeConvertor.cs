/*
 * Export side of the inspection-name mapping, paired with
 * HSEQ_InspectionNameFromSerializeConvertor: it binds the package's add and modify lists for the
 * base converter, copies each database entity's fields into its serializable form, and declares
 * the converter's specificity for the HSEQ project. The fields copied here match, one for one,
 * those read back on import.
 */
using BaseLib;
using DBServices.HSEQ;
using ImportExport.SerializableEntities;
using System;
using System.Collections.Generic;

namespace ImportExport.Managers.Converters
{
    public class HSEQ_InspectionNameToSerializeConvertor : ManagedByCompanyEntityToSerializeConverter<HSEQ_InspectionName, SerializableHSEQ_InspectionName>, 
        IToConverter
    {
        #region implementation

        /// <summary>
        /// Unlike the import side, these accessors return and replace the package's own list
        /// without copying, so the base class can fill it in place or assign a new one.
        /// </summary>
        protected override List<SerializableHSEQ_InspectionName> Package_ListForAdd
        {
            get
            {
                return Package.HSEQ_InspectionNamesToAdd;
            }
            set
            {
                Package.HSEQ_InspectionNamesToAdd = value;
            }
        }

        protected override List<SerializableHSEQ_InspectionName> Package_ListForEdit
        {
            get
            {
                return Package.HSEQ_InspectionNamesToModify;
            }
            set
            {
                Package.HSEQ_InspectionNamesToModify = value;
            }
        }

        protected override void SetFields(SerializableHSEQ_InspectionName serializableEntity, HSEQ_InspectionName entity)
        {
            serializableEntity.Name = entity.Name;
            // Stored as the enum's integer value; the import side casts it back to InspectionType.
            serializableEntity.Type = (int)entity.Type;
            serializableEntity.IsSIRE = entity.IsSIRE;
            serializableEntity.IsFlotInspection = entity.IsFlotInspection ;
            serializableEntity.IsShowInPlan = entity.IsShowInPlan;
            serializableEntity.IsActive = entity.IsActive;
        }

        protected override ConverterSpecificity ConverterSpecificity
        {
            get
            {
                // A new ConverterSpecificity is built on each read, with a project list holding
                // only HSEQ.
                return new ConverterSpecificity(true, false, false, new List<CommonProgrammInfo.ProjectName>() { CommonProgrammInfo.ProjectName.HSEQ });
            }
        }
        #endregion
    }
}
