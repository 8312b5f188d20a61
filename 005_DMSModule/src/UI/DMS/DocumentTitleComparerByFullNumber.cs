/*
 * Orders UI_DocumentTitle objects by FullNumber through MultipleNumberComparer and flips the sign
 * for descending sorts.
 */
using MVVMHelper.Extensions;
using System.ComponentModel;
using DBServices.Services;

namespace DMSModule.UI.DMS
{
  public class DocumentTitleComparerByFullNumber : ICustomComparer
  {
    public ListSortDirection SortDirection { get; set; }

    /// <summary>
    /// Метод для сравнения двух объектов
    /// </summary>
    public int Compare(object x, object y)
    {
      // An object of another type becomes null, so a null number reaches the comparer.
      UI_DocumentTitle item1 = x as UI_DocumentTitle;
      UI_DocumentTitle item2 = y as UI_DocumentTitle;
      var result = new MultipleNumberComparer().Compare(item1?.FullNumber, item2?.FullNumber);
      // Descending negates the result, e.g. 1 becomes -1.
      return SortDirection == ListSortDirection.Ascending ? result : result * -1;
    }
  }
}
