/*
 * Wraps a DMS_Partition entity for binding, passing each property straight to the entity and
 * raising change notifications. Name chooses the Russian or English title by UI culture through
 * TranslateValueMultiConverter, and ToString shows that name. The indexer validates both names and
 * the number, and a static helper asks the entity class whether another partition uses the same
 * number.
 */
using System;
using System.Text;
using DBServices.DMS;
using ImportExport.ViewModels;
using DMSModule.UI.Convertors;
using ViewModelBaseSolutions.UIEntityHelper;
using MVVMHelper.Validators;
namespace DMSModule.UI.DMS
{
  public class UI_Partition : UI_ChangingEntity<DMS_Partition>
  {
    #region -- Public properties ------------------------------------------------

    /// <summary> Название раздела на русском языке </summary>
    public String Name_rus
    {
      get { return _entity.Name_rus; }
      set
      {
        _entity.Name_rus = value;
        RaisePropertyChanged(() => Name_rus);
      }
    }

    /// <summary> Название раздела на английском языке </summary>
    public String Name_en
    {
      get { return _entity.Name_en; }
      set
      {
        _entity.Name_en = value;
        RaisePropertyChanged(() => Name_en);
      }
    }

    /// <summary> Является ли раздел разделом документов судна? </summary>
    public Boolean IsForVesselDocumentation
    {
      // Marks a partition as belonging to vessel documentation; the flag is also passed to the
      // number uniqueness check.
      get { return _entity.IsForVesselDocumentation; }
      set
      {
        _entity.IsForVesselDocumentation = value;
        RaisePropertyChanged(() => IsForVesselDocumentation);
      }
    }

    /// <summary> Полное имя раздела на русском или английском языке в зависимости от настроек </summary>
    public string Name
    {
      // Name_en under an en-US UI culture, Name_rus otherwise.
      get { return new TranslateValueMultiConverter().Convert(new[] { Name_rus, Name_en }, null, null, null) as string; }
    }

    /// <summary> Номер раздела </summary>
    public string Number
    {
      // Free text; a document title prefixes its own number with this value to build FullNumber.
      get { return _entity.Number; }
      set
      {
        _entity.Number = value;
        RaisePropertyChanged(() => Number);
      }
    }

    #endregion

    #region -- Constructors -----------------------------------------------------

    public UI_Partition()
    {

    }

    public UI_Partition(DMS_Partition entity)
      : base(entity)
    { }

    #endregion

    #region -- Overrides --------------------------------------------------------

    /// <summary> Удаление раздела </summary>
    public override void Delete()
    {
      // Deletion is handed entirely to the entity method.
      _entity.DeleteAndCreateRemoveCommandsForAllShips();
    }

    public override string ToString()
    {
      return Name;
    }

    #endregion

    #region  -- IDataErrorInfo ---------------------------------------------------

    public override string this[string columnName]
    {
      get
      {
        switch (columnName)
        {
          case "Name_rus":
            return ValidatorVM.String_CheckOnEmpty(Name_rus, 1, 1500);
          case "Name_en":
            return ValidatorVM.String_CheckOnEmpty(Name_en, 1, 1500);
          case "Number":
            // Partition numbers allow up to 1500 characters, unlike the 50 allowed for document
            // numbers.
            return ValidatorVM.String_CheckOnEmpty(Number, 1, 1500);
          default:
            // Columns without a rule report no error.
            return null;
        }
      }
    }

    #endregion

    public static Boolean IsExistPartitionWithSameNumber(UI_Partition partition)
    {
      // partition must not be null; its number, own Id and vessel flag are all passed to the
      // entity query.
      return DMS_Partition.IsExistPartitionWithSameNumber(partition.Number, partition.Id, partition.IsForVesselDocumentation);
    }
  }
}
