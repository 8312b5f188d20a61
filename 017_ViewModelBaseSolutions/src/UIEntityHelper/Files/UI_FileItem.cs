/*
 * Wraps a database file entity for binding: each property reads and writes the wrapped _entity and
 * raises change notifications. It also presents the FileSystemWorker.IFile members, so the same
 * object can be handed to the file uploader and downloader. File content may be absent until
 * LoadFileData fetches it through the entity.
 */
using DBServices;
using DBServices.UsualEntity;

namespace ViewModelBaseSolutions.UIEntityHelper.Files
{
    /// <summary>
    /// Файл (запись о файле) в списке файлов владельца. File data read from a disk file goes
    /// straight into the entity, which stores it together with its owner.
    /// </summary>
    public class UI_FileItem<TEntity> : UI_ChangingEntity<TEntity>, FileSystemWorker.IFile
        where TEntity : IChangingEntityBase, IFile
    {
        #region Properties

        public string FileName
        {
            get { return _entity.FileName; }
            set
            {
                _entity.FileName = value;
                RaisePropertyChanged(() => FileName);
                // FileFullName has no setter and is read from the entity, so its bindings are
                // refreshed here and in the FileExtension setter whenever part of the name
                // changes.
                RaisePropertyChanged(() => FileFullName);
            }
        }

        public string Description
        {
            get { return _entity.Description; }
            set
            {
                _entity.Description = value;
                RaisePropertyChanged(() => Description);
            }
        }

        /// <summary>
        /// Размер файла в байтах
        /// </summary>
        public int? FileSize
        {
            get { return _entity.FileSize; }
            set
            {
                _entity.FileSize = value;
                RaisePropertyChanged(() => FileSize);
            }
        }

        /// <summary>
        /// Расширение файла (с точкой)
        /// </summary>
        public string FileExtension
        {
            get { return _entity.FileExtension; }
            set
            {
                _entity.FileExtension = value;
                RaisePropertyChanged(() => FileExtension);
                RaisePropertyChanged(() => FileFullName);
            }
        }

        public string FileFullName
        {
            get { return _entity.FileFullName; }
        }

        public virtual byte[] FileDataBytes
        {
            get { return _entity.FileData; }
            set { _entity.FileData = value; }
        }

        /// <summary>
        /// Загружены ли данные файла
        /// </summary>
        public bool IsFileDateLoaded
        {
            // Null data means not loaded; an empty array already counts as loaded.
            get { return FileDataBytes != null; }
        }

        #endregion

        #region Constructors

        public UI_FileItem() : base() { }
        public UI_FileItem(TEntity entity) : base(entity) { }

        #endregion

        public void LoadFileData()
        {
            _entity.LoadFileData();
            // Raised after the entity has loaded, so that bindings to the flag switch once the
            // data are in place.
            RaisePropertyChanged(() => IsFileDateLoaded);
        }

        public override string ToString()
        {
            // Lists showing the item without a template display its full name.
            return FileFullName;
        }

        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    // Only FileName is checked and every other column returns null, so the base
                    // IsValid and Error depend on this check alone.
                    case "FileName": return MVVMHelper.Validators.ValidatorVM.String_CheckOnEmpty(FileName);
                    default: return null;
                }
            }
        }
    }
}
