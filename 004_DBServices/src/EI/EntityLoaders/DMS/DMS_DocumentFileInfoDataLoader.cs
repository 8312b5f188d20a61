/*
 * Turns dms_FileInfo rows into DMS_DocumentFileInfo objects for export under the
 * IFileDataOwnedByShipLoader base. Only the company-bound direction builds a query, which loads
 * each file-info row together with its change record. The file bytes are fetched separately by id
 * through DMS_FileInfoData.
 */
using System;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;
using DBServices.DMS;
using BaseLib;
using DBServices.DMS.FileInfo;
using DBServices.EI.EntityLoaders.ILoaders.FileData;

namespace DBServices.EI.EntityLoaders.DMS
{
    class DMS_DocumentFileInfoDataLoader : IFileDataOwnedByShipLoader<DBServices.DMS.DMS_DocumentFileInfo, DBServices.EDM.dms_FileInfo>
    {
        /// <summary>
        /// Ship-bound export throws instead of returning a query, so callers must only ask this
        /// loader for the company direction.
        /// </summary>
        protected override System.Linq.IQueryable<DBServices.EDM.dms_FileInfo> GetForExportToShip(DBServices.EDM.MainContext context)
        {
            throw new NotSupportedException();
        }

        protected override System.Linq.IQueryable<DBServices.EDM.dms_FileInfo> GetForExportToCompany(DBServices.EDM.MainContext Context)
        {
            return Context.dms_FileInfos.Include(ChangeInfoRecord.EntityName_FileData);
        }

        protected override DBServices.DMS.DMS_DocumentFileInfo CreateEntity(dms_FileInfo c_entity)
        {
            return new DBServices.DMS.DMS_DocumentFileInfo(c_entity);
        }
        
        public override byte[] GetFileData(int idFileInfo)
        {
            return DMS_FileInfoData.GetFileData(idFileInfo);
        }
    }
}
