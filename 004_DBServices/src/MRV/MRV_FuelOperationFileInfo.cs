/*
 * Ties shared file records to fuel operations through a link table, in the same way as the
 * observation file wrapper. The base class reaches link rows through the two getCollection
 * overloads, and GetFilesForOperation wraps every file attached to one fuel operation.
 */
using System.Linq;
using DBServices.EDM;
using DBServices.PMS.FileInfo;
using DBServices.UsualEntity;

namespace DBServices.MRV
{
    public class MRV_FuelOperationFileInfo : PMS_OwnerFileInfo<mrv_FuelOperation_File>
    {
        internal static string RefEntitySetName
        {
            get { return "mrv_FuelOperation_Files"; }
        }

        internal static string RefEntityName
        {
            get { return "mrv_FuelOperation_File"; }
        }

        public override int? IDOuterOwner
        {
            // Null when there is no link row or the link has no fuel operation; otherwise that
            // operation's IDOuter.
            get { return (refFile == null || refFile._entity.mrv_FuelOperation == null) ? null : refFile._entity.mrv_FuelOperation.IDOuter; }
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.mrv_FuelOperation_File; }
        }

        /// <summary>
        /// Built anew on each read: both managers, two-way export and import.
        /// </summary>
        public override ChangingEntitySpecificity Specificity => new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Both, ChangingEntitySpecificity.ExportImportType.TwoWay, true);

        public MRV_FuelOperationFileInfo() : base() { }
        public MRV_FuelOperationFileInfo(int id) : base(id) { }
        internal MRV_FuelOperationFileInfo(pms_FileInfo entity) : base(entity) { }
        internal MRV_FuelOperationFileInfo(pms_FileInfo entity, MainContext context) : base(entity, context) { }

        /// <summary>
        /// Gives the base class a blank object of this type.
        /// </summary>
        internal override ChangingEntity<pms_FileInfo> GetNewChangingIC_EntityObject()
        {
            return new MRV_FuelOperationFileInfo();
        }

        protected internal override IQueryable<mrv_FuelOperation_File> getCollection(MainContext context)
        {
            return context.mrv_FuelOperation_Files;
        }

        /// <summary>
        /// The link rows of one file record, returned here as an ICollection.
        /// </summary>
        protected internal override System.Collections.Generic.ICollection<mrv_FuelOperation_File> getCollection(pms_FileInfo entityFileInfo)
        {
            return entityFileInfo.mrv_FuelOperation_Files;
        }

        public static System.Collections.Generic.List<MRV_FuelOperationFileInfo> GetFilesForOperation(int idFuelOperation)
        {
            System.Collections.Generic.List<MRV_FuelOperationFileInfo> listRes = new System.Collections.Generic.List<MRV_FuelOperationFileInfo>();
            System.Collections.Generic.List<pms_FileInfo> listFilesFotOperation;
            using (MainContext cnt = MainContext.CreateCurrentContext())
            {
                // Runs while the context is open; an operation with no links gives an empty list.
                listFilesFotOperation = cnt.mrv_FuelOperation_Files.Where(f => f.IdFuelOperation == idFuelOperation).Select(f => f.pms_FileInfo).ToList();

                foreach (pms_FileInfo o in listFilesFotOperation)
                    listRes.Add(new MRV_FuelOperationFileInfo(o));
            }
            return listRes;
        }
    }
}
