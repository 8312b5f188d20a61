/*
 * Abstract base for file-data loaders whose rows move only from company to ship. The filters for
 * ship-bound export come from the subclass through GetConditionsForExport. Both members for the
 * company direction throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DBServices.UsualEntity;
using DBServices.EDM;
using DBServices.Files;
using DBServices.DMS.FileInfo;

namespace DBServices.EI.EntityLoaders.ILoaders.FileData
{
    abstract class IFileDataOwnedByCompanyLoader<ChEntity, IC_Entity> : IFileDataBaseLoader<ChEntity, IC_Entity>
        where ChEntity : IChangingEntityFileInfo<IC_Entity>
        where IC_Entity : class, IC_FileInfoWithChangeInfo
    {
        /// <summary>
        /// Subclasses supply the filter expressions used when exporting to a ship.
        /// </summary>
        protected abstract List<Expression<Func<IC_Entity, bool>>> GetConditionsForExport(EIArgs args);

        protected override List<Expression<Func<IC_Entity, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            return GetConditionsForExport(args);
        }

        protected override IQueryable<IC_Entity> GetForExportToCompany(MainContext context)
        {
            throw new NotSupportedException();
        }

        protected override List<Expression<Func<IC_Entity, bool>>> GetConditionsForExportToCompany(EIArgs args)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns null rather than an empty list, so no change records are collected for entities
        /// exported by loaders built on this base.
        /// </summary>
        public override List<ChangeInfoRecord> CollectChangeInfoOfExportedEntity(ChEntity exportedEntity)
        {
            return null;
        }
    }
}
