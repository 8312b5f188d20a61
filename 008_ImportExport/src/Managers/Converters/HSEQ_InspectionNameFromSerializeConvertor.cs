/*
 * Supplies the import hooks for inspection-name records that
 * ManagedByCompanyEntityFromSerializeConverter calls: the package's added and modified lists, a
 * factory for a blank HSEQ_InspectionName, and the copy of serialized fields onto a database
 * entity. Nothing here saves data; it only maps fields.
 */
using DBServices.HSEQ;
using ImportExport.SerializableEntities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ImportExport.Managers.Converters
{
    public class HSEQ_InspectionNameFromSerializeConvertor : ManagedByCompanyEntityFromSerializeConverter<SerializableHSEQ_InspectionName, HSEQ_InspectionName>, 
        IFromConverter
    {
        #region implementation

        /// <summary>
        /// ToList returns a new list on every read, so edits to the returned list leave the
        /// package's HSEQ_InspectionNamesToAdd untouched.
        /// </summary>
        protected override List<SerializableHSEQ_InspectionName> AddedList
        {
            get
            {
                return Package.HSEQ_InspectionNamesToAdd.ToList();
            }
        }

        protected override List<SerializableHSEQ_InspectionName> ModifiedList
        {
            get
            {
                return Package.HSEQ_InspectionNamesToModify.ToList();
            }
        }

        protected override HSEQ_InspectionName CreateDbEntity()
        {
            return new HSEQ_InspectionName();
        }

        protected override void ImportAtShip(SerializableHSEQ_InspectionName serializeEntity, HSEQ_InspectionName entity)
        {
            entity.Name = serializeEntity.Name;
            // The int from the package is cast straight to InspectionType; the cast accepts any
            // integer, including ones with no named enum member.
            entity.Type = (InspectionType)serializeEntity.Type;
            entity.IsSIRE = serializeEntity.IsSIRE;
            entity.IsFlotInspection = serializeEntity.IsFlotInspection;
            entity.IsShowInPlan = serializeEntity.IsShowInPlan;
            entity.IsActive = serializeEntity.IsActive;
        }

        #endregion
    }
}
