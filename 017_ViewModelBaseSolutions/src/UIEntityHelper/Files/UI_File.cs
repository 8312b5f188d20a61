using DBServices;
using DBServices.UsualEntity;

namespace ViewModelBaseSolutions.UIEntityHelper.Files
{
    /// <summary>
    /// Файл, который добавляется и сохраняется сам по себе. Data read from a disk file is kept
    /// here until ApplyFileDataForSaving hands it to the entity (Add and Save do it too), so a
    /// file whose data was only loaded for viewing is not written again.
    /// </summary>
    public class UI_File<TEntity> : UI_FileItem<TEntity>
        where TEntity : IChangingEntityBase, IFile
    {
        private byte[] _UploadedFileData;
        private string _FilePath;

        /// <summary>
        /// Путь к файлу на диске, из которого взяты данные
        /// </summary>
        public string FilePath
        {
            get { return _FilePath; }
            set
            {
                _FilePath = value;
                RaisePropertyChanged(() => FilePath);
            }
        }

        public override byte[] FileDataBytes
        {
            get { return _UploadedFileData ?? base.FileDataBytes; }
            set { _UploadedFileData = value; }
        }

        /// <summary>
        /// Changed when new file data waits to be written.
        /// </summary>
        public override bool WasPropertiesValuesChanged
        {
            get { return base.WasPropertiesValuesChanged || _UploadedFileData != null; }
        }

        public UI_File() : base() { }
        public UI_File(TEntity entity) : base(entity) { }

        /// <summary>
        /// Передать данные, взятые из файла на диске, сущности для записи
        /// </summary>
        public void ApplyFileDataForSaving()
        {
            if (_UploadedFileData == null)
                return;
            base.FileDataBytes = _UploadedFileData;
            _UploadedFileData = null;
        }

        /// <summary>
        /// Копирует описание файла из source (имя, описание, расширение, размер и путь), но не данные.
        /// </summary>
        public void CopyFieldsFromFileSource_WithoutDataField(UI_File<TEntity> source)
        {
            FileName = source.FileName;
            Description = source.Description;
            FileExtension = source.FileExtension;
            FileSize = source.FileSize;
            FilePath = source.FilePath;
        }

        /// <summary>
        /// Копирует описание файла и данные, взятые source из файла на диске.
        /// </summary>
        /// <param name="isChangedTheFile">true - source holds new file data, which is now kept here</param>
        public void CopyFieldsFromFileSource(UI_File<TEntity> source, out bool isChangedTheFile)
        {
            CopyFieldsFromFileSource_WithoutDataField(source);
            isChangedTheFile = source._UploadedFileData != null;
            if (isChangedTheFile)
                _UploadedFileData = source._UploadedFileData;
        }

        public override void Add()
        {
            ApplyFileDataForSaving();
            base.Add();
        }

        /// <summary>
        /// New file data is written even when nothing else was changed.
        /// </summary>
        public override bool Save()
        {
            if (_UploadedFileData == null)
                return base.Save();
            ApplyFileDataForSaving();
            return _entity.Save();
        }
    }
}
