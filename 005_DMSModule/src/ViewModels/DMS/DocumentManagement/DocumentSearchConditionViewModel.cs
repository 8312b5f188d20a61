/*
 * Holds three optional document search conditions: number, name and form number. Each setter
 * stores an empty string as null, then fires the PropertiesConditionChanged callback before the
 * regular property notification, so a listener sees every edit. Equals compares all three
 * conditions ignoring case.
 */
using System;
using Microsoft.Practices.Prism.ViewModel;

namespace DMSModule.ViewModels.DMS.DocumentManagement
{
  /// <summary> Условия поиска документов </summary>
  internal class DocumentSearchConditionViewModel : NotificationObject
  {
    public delegate void OnPropertiesConditionChanged();

    /// <summary> Изменилось одно из условий поиска </summary>
    public event OnPropertiesConditionChanged PropertiesConditionChanged;

    /// <summary>
    /// An empty string is never stored; "" becomes null while whitespace-only text is kept.
    /// </summary>
    private String _Number;
    private String _Name;
    private String _FormNumber;

    /// <summary> Номер документа </summary>
    public String Number
    {
      get { return _Number; }
      set
      {
        _Number = value != String.Empty ? value : null;
        OnPropertyChanged();
        RaisePropertyChanged(() => Number);
      }
    }

    /// <summary> Название документа </summary>
    public String Name
    {
      get { return _Name; }
      set
      {
        _Name = value != String.Empty ? value : null;
        OnPropertyChanged();
        RaisePropertyChanged(() => Name);
      }
    }

    /// <summary> Номер формуляра </summary>
    public String FormNumber
    {
      get { return _FormNumber; }
      set
      {
        _FormNumber = value != String.Empty ? value : null;
        OnPropertyChanged();
        RaisePropertyChanged(() => FormNumber);
      }
    }

    /// <summary> Задано ли хотя бы одно условие </summary>
    public Boolean IsNotEmpty
    {
      get
      {
        // Whitespace-only text counts as not set, so "  " alone leaves IsNotEmpty false.
        return !String.IsNullOrWhiteSpace(Number)
          || !String.IsNullOrWhiteSpace(Name)
          || !String.IsNullOrWhiteSpace(FormNumber);
      }
    }

    public DocumentSearchConditionViewModel()
    {
    }

    public DocumentSearchConditionViewModel(DocumentSearchConditionViewModel copyFrom, OnPropertiesConditionChanged propertiesConditionChanged)
    {
      // Values are copied before the handler is attached, so filling the copy does not fire the
      // callback.
      Number = copyFrom.Number;
      Name = copyFrom.Name;
      FormNumber = copyFrom.FormNumber;
      PropertiesConditionChanged = propertiesConditionChanged;
    }

    /// <summary> Совпадают ли условия поиска (без учёта регистра) </summary>
    public Boolean Equals(DocumentSearchConditionViewModel condition)
    {
      // condition must not be null; "ABC" matches "abc", and null matches only null.
      return AreEqual(Number, condition.Number)
        && AreEqual(Name, condition.Name)
        && AreEqual(FormNumber, condition.FormNumber);
    }

    /// <summary> Сброс всех условий </summary>
    public void Clear()
    {
      // Each assignment goes through its setter, so the callback fires three times.
      Number = null;
      FormNumber = null;
      Name = null;
    }

    protected void OnPropertyChanged()
    {
      if (PropertiesConditionChanged != null)
        PropertiesConditionChanged();
    }

    private static Boolean AreEqual(String first, String second)
    {
      // Ordinal comparison ignoring case, so culture rules play no part.
      return first == null ? second == null : first.Equals(second, StringComparison.OrdinalIgnoreCase);
    }
  }
}
