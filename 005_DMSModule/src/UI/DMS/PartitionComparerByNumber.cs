/*
 * Orders UI_Partition objects by Number through MultipleNumberComparer and flips the sign for
 * descending sorts.
 */
using MVVMHelper.Extensions;
using System.ComponentModel;
using DBServices.Services;

namespace DMSModule.UI.DMS
{
  public class PartitionComparerByNumber : ICustomComparer
  {
    public ListSortDirection SortDirection { get; set; }

    /// <summary>
    /// Метод для сравнения двух объектов
    /// </summary>
    public int Compare(object x, object y)
    {
      // An object of another type becomes null, so a null number reaches the comparer.
      UI_Partition item1 = x as UI_Partition;
      UI_Partition item2 = y as UI_Partition;
      var result = new MultipleNumberComparer().Compare(item1?.Number, item2?.Number);
      // Descending negates the result, e.g. -1 becomes 1.
      return SortDirection == ListSortDirection.Ascending ? result : result * -1;
    }
  }
}
