/*
 * Wraps a dms_File row of the DMS file store and offers two static lookups that fetch only a
 * file's bytes. The entity lives in the inherited _entityObj field, and the static readers open
 * and dispose their own MainContext, apart from any instance's context.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.Files;

namespace DBServices.DMS.FileInfo
{
    public class DMS_FileInfoData : FileData<dms_File>
    {
        #region Properties
        internal static string EntitySetName
        {
            get { return "dms_Files"; }
        }
        internal static string EntityName
        {
            get { return "dms_File"; }
        }
        /// <summary>
        /// Typed view over the inherited _entityObj field; both accessors act on the same object.
        /// </summary>
        private dms_File _entity
        {
            get { return (dms_File)_entityObj; }
            set { _entityObj = value; }
        }
        #endregion

        #region Constructors
        public DMS_FileInfoData() : base(EntitySetName)
        {
            // A new object starts with an empty dms_File that has not been read from the database.
            _entity = new dms_File(); 
        }
        public DMS_FileInfoData(int id)
            : base(EntitySetName, id)
        {
        }
        internal DMS_FileInfoData(dms_File entity)
            : base(EntitySetName, entity)
        {
        }
        #endregion

        protected override void createContextAndEntity(int id)
        {
            _context = MainEntity.CreateCurrentContext();
            // Single throws when no row, or more than one row, has this Id, so a missing id fails
            // here instead of leaving a null entity.
            _entity = _context.dms_Files.Single(item => item.Id == id);
        }
        internal override MainEntity GetNewMainEntityObject()
        {
            return new DMS_FileInfoData();
        }
        public static byte[] GetFileData(IChangingEntityFileInfo fileInfo)
        {
            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                // Only the Data column is projected, so the rest of the row is not fetched;
                // FirstOrDefault gives null when no dms_File has IdFile.
                return context.dms_Files.Where(item => item.Id == fileInfo.IdFile).
                    Select(item => item.Data).FirstOrDefault();
            }
        }
        public static byte[] GetFileData(int idFileInfo)
        {
            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                // This id belongs to a dms_FileInfos row, and Data is reached through its dms_File
                // navigation; the result is null when no such row exists.
                return context.dms_FileInfos.Where(item => item.Id == idFileInfo).
                    Select(item => item.dms_File.Data).FirstOrDefault();
            }
        }
    }
}
