/*
 * Base for file records stored in dms_FileInfos that belong to an owner through a separate
 * reference entity, whose type, set name and collections subclasses supply. The reference is found
 * lazily from the collection already loaded on the file-info entity, or is created when the file
 * is added, carrying the file-info Id and IdOwner. On deletion, the reference is checked before
 * the file itself, and file contents are read through DMS_FileInfoData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Linq.Expressions;
using System.Data.Objects;
using System.Data.Objects.DataClasses;

using DBServices.Files;

using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.DMS.FileInfo
{
    public abstract class DMS_OwnerFileInfo<IC_RefFileInfoEntity> : ChangingEntityFileInfo<dms_FileInfo, dms_File>, IOwnerFile
                                                                    where IC_RefFileInfoEntity : EntityObject, IC_RefFileInfo, new()
    {
        internal static string EntitySetName { get { return "dms_FileInfos"; } }
        internal static string EntityName { get { return "dms_FileInfo"; } }

        /// <summary>
        /// This is a typed view over the base _entityObj field; the cast throws if that field holds
        /// any other entity type.
        /// </summary>
        private dms_FileInfo _entity { get { return (dms_FileInfo)_entityObj; } set { _entityObj = value; } }

        private RefFileInfo<IC_RefFileInfoEntity> _refFile;
        protected internal RefFileInfo<IC_RefFileInfoEntity> refFile
        {
            get
            {
                // The reference is resolved only when the collection is already loaded and
                // non-empty, and the first element is taken; once found it is cached, and while it
                // is missing it is looked for again on each read.
                if (_refFile == null)
                {
                    var col = getCollection(_entity);
                    if (col != null && col.IsLoaded && col.Any())
                    {
                        _refFile = createRefByEntity(col.First());
                    }
                }

                return _refFile;
            }
        }

        int _IdOwner;
        public int IdOwner
        {
            // A non-zero stored owner wins; zero falls back to the reference's owner when there is
            // one, so _IdOwner 0 with a reference owner of 7 gives 7, and with no reference it
            // gives 0.
            get { return (_IdOwner == 0) && refFile != null ? refFile.IdOwner : _IdOwner; }
            set { _IdOwner = value; }
        }

        public abstract int? IDOuterOwner { get; }
        protected internal abstract String getRefFileInfoEntitySetName();
        protected internal abstract IQueryable<IC_RefFileInfoEntity> getCollection(MainContext context);
        protected internal abstract EntityCollection<IC_RefFileInfoEntity> getCollection(dms_FileInfo entityFileInfo);


        public DMS_OwnerFileInfo()
            : base(EntitySetName)
        {
            _entity = new dms_FileInfo();
        }

        public DMS_OwnerFileInfo(int id)
            : base(EntitySetName, id)
        { }

        internal DMS_OwnerFileInfo(dms_FileInfo entity)
            : base(EntitySetName, entity)
        { }
        internal DMS_OwnerFileInfo(dms_FileInfo entity, MainContext context)
            : base(EntitySetName, entity, context)
        { }

        protected override void createContextAndEntity(int id)
        {
            _context = MainEntity.CreateCurrentContext();

            _entity = _context.dms_FileInfos.Single<dms_FileInfo>(item => item.Id == id);
        }

        protected internal RefFileInfo<IC_RefFileInfoEntity> createRefByEntity(IC_RefFileInfoEntity entity)
        {
            return new RefFileInfo<IC_RefFileInfoEntity>(getRefFileInfoEntitySetName(), entity);
        }

        protected internal RefFileInfo<IC_RefFileInfoEntity> createRef()
        {
            return new RefFileInfo<IC_RefFileInfoEntity>(getRefFileInfoEntitySetName());
        }

        protected internal override FileData<dms_File> createFileData(Byte[] data)
        {
            return new DMS_FileInfoData() { Data = data };
        }
        protected internal override FileData<dms_File> createFileData(int id)
        {
            return new DMS_FileInfoData() { Id = id };
        }

        internal override void AddInTransact(ref List<UsedContext> listUsedContext)
        {
            // The base add runs first so that Id can be copied into the new reference, which is
            // then added with the same list of contexts.
            base.AddInTransact(ref listUsedContext);

            var r = createRef();
            r.IdFileInfo = Id;
            r.IdOwner = IdOwner;

            r.AddInTransact(ref listUsedContext);
        }

        internal override void CheckForDelete(MainContext context = null)
        {
            // The context is taken from the argument, then from _currentContext, and a new one is
            // created only when both are null.
            if (context == null)
                context = _currentContext;
            if (context == null)
                context = MainEntity.CreateCurrentContext();

            var r = refFile;
            if (r == null)
            {
                // When the collection was not loaded, the reference is looked up by IdFileInfo in
                // the set that the subclass provides, and it is checked before the base check of
                // the file info.
                var rEnt = getCollection(context).Where(item => item.IdFileInfo == Id).FirstOrDefault();
                if (rEnt != null)
                    r = createRefByEntity(rEnt);
            }
            if (r != null)
                r.CheckForDelete(context);

            base.CheckForDelete(context);
        }

        public override void LoadFileData()
        {
            FileData = DMS_FileInfoData.GetFileData(this);
        }
        public override byte[] GetFileData()
        {
            return DMS_FileInfoData.GetFileData(this);
        }
    }
}
