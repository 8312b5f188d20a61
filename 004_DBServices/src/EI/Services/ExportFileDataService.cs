/*
 * An export service for entities whose file data carries its own change record. It passes all of
 * its delegates unchanged to ExportService and replaces only the common export conditions.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DBServices.EDM;

#endregion

namespace DBServices.EI.Services
{
    class ExportFileDataService<ChEntity, IC_Entity> : ExportService<ChEntity, IC_Entity>
        where ChEntity : IChangingEntityFileInfo<IC_Entity>
        where IC_Entity : class, IC_LogRecordWithChangeInfo, IC_FileInfoWithChangeInfoFileData
    {
        public ExportFileDataService(bool useCommonCondition,
                                     GetIC_EntitiesMethod getDataForExport,
                                     GetConditionsMethod getConditionsForExport,
                                     EntityConstructor createEntity) :
            base(useCommonCondition, getDataForExport, getConditionsForExport, createEntity)
        {
        }

        /// <summary>
        /// Keeps only rows whose file data has a modification date that is strictly earlier than
        /// the current package date; rows with a null date are dropped, and with a package date of
        /// noon, a file changed at exactly noon is left out.
        /// </summary>
        protected internal override List<Expression<Func<IC_Entity, Boolean>>> GetCommonConditionsForExport(EIArgs args)
        {
            return new List<Expression<Func<IC_Entity, bool>>>()
            {
                item => item.C_ChangeInfoFileData.ModifyDate != null,
                item => item.C_ChangeInfoFileData.ModifyDate < args.CurrentPackageDate
            };
        }
    }
}
