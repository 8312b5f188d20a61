/*
 * Wraps a DMS_DocumentTitle entity for binding: most properties read and write straight through to
 * the entity and raise change notifications, while the partition wrapper and file count live only
 * in this object. Derived values such as FullNumber, Name and HasFiles are recomputed on each
 * read. The string indexer supplies per-property validation messages, and static helpers pass
 * uniqueness and existence checks on to the entity class.
 */
using System;
using System.Text;
using ViewModelBaseSolutions.UIEntityHelper;
using DBServices.DMS;
using MVVMHelper.Validators;
using ImportExport.ViewModels;
using DMSModule.UI.Convertors;
namespace DMSModule.UI.DMS
{
  public class UI_DocumentTitle : UI_ChangingEntity<DMS_DocumentTitle>
  {
    #region -- Public properties ------------------------------------------------

    /// <summary>
    /// Cached wrapper of the entity's partition, filled lazily by the Partition getter.
    /// </summary>
    private UI_Partition _Partition;
    /// <summary>
    /// File count kept only in this object, not on the entity.
    /// </summary>
    private int _FilesCount;

    /// <summary> Название типа документа на русском языке </summary>
    public String Name_rus
    {
      get { return _entity.Name_rus; }
      set
      {
        _entity.Name_rus = value;
        RaisePropertyChanged(() => Name_rus);
      }
    }

    /// <summary> Название типа документа на английском языке </summary>
    public String Name_en
    {
      get { return _entity.Name_en; }
      set
      {
        _entity.Name_en = value;
        RaisePropertyChanged(() => Name_en);
      }
    }

    /// <summary> Полный номер документа - номер раздела + "." + номер документа</summary>
    public String FullNumber
    {
      // Partition number "3" and document number "2" give "3.2"; without a partition only Number
      // is returned.
      get { return Partition != null ? string.Format("{0}.{1}", Partition.Number, this.Number) : this.Number; }
    }

    /// <summary> Номер документа </summary>
    public String Number
    {
      get { return _entity.Number; }
      set
      {
        _entity.Number = value;
        RaisePropertyChanged(() => Number);
      }
    }

    /// <summary> Номер формуляра </summary>
    public String FormNumber
    {
      get { return _entity.FormNumber; }
      set
      {
        _entity.FormNumber = value;
        RaisePropertyChanged(() => FormNumber);
      }
    }

    /// <summary> Id раздела </summary>
    public Int32 IdPartition
    {
      get { return _entity.IdPartition; }
      set
      {
        _entity.IdPartition = value;
        RaisePropertyChanged(() => IdPartition);
      }
    }

    /// <summary> Количество дней, за сколько нужно оповестить </summary>
    public Int32? Notification
    {
      get { return _entity.Notification; }
      set
      {
        _entity.Notification = value;
        RaisePropertyChanged(() => Notification);
      }
    }

    /// <summary> Название типа документа на русском или английском языке в зависимости от настроек </summary>
    public string Name
    {
      // Returns Name_en when the UI culture matches en-US and Name_rus otherwise.
      get { return new TranslateValueMultiConverter().Convert(new[] { Name_rus, Name_en }, null, null, null) as string; }
    }

    /// <summary>
    /// Раздел
    /// </summary>
    public UI_Partition Partition
    {
      get
      {
        // Wraps the entity's partition on first read and reuses that wrapper on later reads.
        if (_Partition == null && _entity.Partition != null)
          _Partition = new UI_Partition(_entity.Partition);
        return _Partition;
      }
      set
      {
        _Partition = value;
        // Keeps IdPartition in step, using 0 for no partition; that setter raises its own
        // notification.
        IdPartition = value == null ? 0 : value.Id;
        RaisePropertyChanged(() => Partition);
      }
    }

    /// <summary>
    /// Количество файлов
    /// </summary>
    public Int32 FilesCount
    {
      get { return _FilesCount; }
      set
      {
        _FilesCount = value;
        // HasFiles is derived from the count, so its notification is raised alongside.
        RaisePropertyChanged(() => HasFiles);
        RaisePropertyChanged(() => FilesCount);
      }
    }

    /// <summary>
    /// Имеются ли файлы
    /// </summary>
    public Boolean HasFiles
    {
      get { return FilesCount > 0; }
    }
    #endregion

    #region -- Constructors -----------------------------------------------------

    public UI_DocumentTitle()
    {

    }

    public UI_DocumentTitle(DMS_DocumentTitle entity)
      : base(entity)
    { }

    #endregion

    /// <summary> Удаление типа документа </summary>
    public override void Delete()
    {
      // Removal is handed entirely to the entity method.
      _entity.DeleteAndCreateRemoveCommandsForAllShips();
    }

    public override string ToString()
    {
      return Name;
    }

    /// <summary>
    /// Validation per bound property; columns without a rule return null.
    /// </summary>
    public override string this[string columnName]
    {
      get
      {
        switch (columnName)
        {
          case "Name_rus":
            // Both names require a length from 1 to 1500.
            return ValidatorVM.String_CheckOnEmpty(Name_rus, 1, 1500);
          case "Name_en":
            return ValidatorVM.String_CheckOnEmpty(Name_en, 1, 1500);
          case "IdPartition":
            return ValidatorVM.SelectedId_CheckOnEmpty(IdPartition);
          case "Number":
            // Document numbers are limited to 50 characters, far shorter than partition numbers.
            return ValidatorVM.String_CheckOnEmpty(Number, 1, 50);
          case "Notification":
            // Notification is optional; when set it must lie in the range 0 to 366 days.
            return Notification.HasValue ? ValidatorVM.Int_CheckOnInRange(Notification.Value, 0, 366) : null;
          default:
            return null;
        }
      }
    }

    /// <summary>
    /// Whether the partition contains any document titles at all.
    /// </summary>
    public static Boolean IsAnyExistInPartition(UI_Partition partition)
    {
      // partition must not be null; only its Id is passed on.
      return DMS_DocumentTitle.IsAnyExistInPartition(partition.Id);
    }

    public static Boolean IsExistDocTitleWithSameNumber(UI_DocumentTitle docTitle)
    {
      // Sends the number, the partition id and its own Id to the entity query.
      return DMS_DocumentTitle.IsExistDocInPartitionWithSameNumber(docTitle.Number, docTitle.IdPartition, docTitle.Id);
    }
  }
}
