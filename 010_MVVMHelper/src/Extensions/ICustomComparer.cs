/*
 * Comparer that also exposes a settable ascending or descending sort direction.
 */
using System.Collections;
using System.ComponentModel;

namespace MVVMHelper.Extensions
{
    public interface ICustomComparer: IComparer
    {
        ListSortDirection SortDirection { get; set; }
    }
}
