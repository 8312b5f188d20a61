using System;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.Files;

namespace DBServices.PMS.FileInfo
{
    /// <summary>
    /// Wraps a pms_File row holding raw bytes of a file of requisitions, order items and company settings.
    /// </summary>
    public class PMS_FileInfoData : FileData<pms_File>
    {
        #region Properties
        internal static string EntitySetName
        {
            get { return "pms_Files"; }
        }
        internal static string EntityName
        {
            get { return "pms_File"; }
        }
        private pms_File _entity
        {
            get { return (pms_File)_entityObj; }
            set { _entityObj = value; }
        }
        #endregion

        #region Constructors
        public PMS_FileInfoData() : base(EntitySetName)
        {
            // A new instance starts with an unsaved empty pms_File.
            _entity = new pms_File(); 
        }
        public PMS_FileInfoData(int id)
            : base(EntitySetName, id)
        {
        }
        internal PMS_FileInfoData(pms_File entity)
            : base(EntitySetName, entity)
        {
        }
        #endregion

        protected override void createContextAndEntity(int id)
        {
            _context = MainEntity.CreateCurrentContext();
            // Single throws when no file has this id, unlike the static readers below.
            _entity = _context.pms_Files.Single(item => item.Id == id);
        }
        internal override MainEntity GetNewMainEntityObject()
        {
            return new PMS_FileInfoData();
        }
        /// <summary>
        /// Reads only the Data column, so the rest of the row is not fetched. Returns null when no
        /// file has the id.
        /// </summary>
        public static byte[] GetFileData(IChangingEntityFileInfo fileInfo)
        {
            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                return context.pms_Files.Where(item => item.Id == fileInfo.IdFile).
                    Select(item => item.Data).FirstOrDefault();
            }
        }
        /// <summary>
        /// Goes from a file info id through its pms_File to the bytes; null when the info is
        /// missing.
        /// </summary>
        public static byte[] GetFileData(int idFileInfo)
        {
            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                return context.pms_FileInfos.Where(item => item.Id == idFileInfo).
                    Select(item => item.pms_File.Data).FirstOrDefault();
            }
        }
    }
}
