/*
 * Abstract wrapper over an EDM entity that holds file bytes. The typed _entity hides the base one
 * by casting the shared _entityObj, and Id and Data read and write straight through to it, raising
 * a property-change notice on each set.
 */
using System.Data.Objects;
using System.Data.Objects.DataClasses;

namespace DBServices.Files
{
    public abstract class FileData<IC_FileDataEntity> : MainEntity where IC_FileDataEntity : EntityObject, EDM.IC_FileData
    {
        protected internal new IC_FileDataEntity _entity
        {
            get { return (IC_FileDataEntity)_entityObj; }
            set { _entityObj = value; }
        }
        
        public override int Id
        {
            get { return _entity.Id; }
            set { _entity.Id = value; RaisePropertyChanged(() => this.Id); }
        }

        public byte[] Data
        {
            get { return _entity.Data; }
            set { _entity.Data = value; RaisePropertyChanged(() => this.Data); }
        }

        #region Constructors

        public FileData(string EntitySetName) : base(EntitySetName) { }
        public FileData(string EntitySetName, int id) : base(EntitySetName, id) { }
        internal FileData(string EntitySetName, EntityObject entity) : base(EntitySetName, entity) { }
        #endregion

    }
}
