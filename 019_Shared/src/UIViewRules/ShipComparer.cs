using System.ComponentModel;
using DBServices.UsualEntity;
using MVVMHelper.Extensions;

namespace Shared.UIViewRules
{
    /// <summary>
    /// Orders ships as the fleet lists them: by sort number, then by name; no ship comes first.
    /// </summary>
    public class ShipComparer : ICustomComparer
    {
        public ListSortDirection SortDirection { get; set; } = ListSortDirection.Ascending;

        public int Compare(object x, object y)
        {
            var ship1 = x as Ship;
            var ship2 = y as Ship;
            int res;
            if (ship1 == null || ship2 == null)
                res = ship1 == null ? (ship2 == null ? 0 : -1) : 1;
            else
            {
                res = ship1.SortNumber.CompareTo(ship2.SortNumber);
                if (res == 0)
                    res = string.Compare(ship1.Name, ship2.Name, System.StringComparison.CurrentCulture);
            }
            return SortDirection == ListSortDirection.Ascending ? res : -res;
        }
    }
}
