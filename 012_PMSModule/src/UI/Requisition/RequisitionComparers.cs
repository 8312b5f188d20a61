/*
 * Sorting rules for requisition lists. One comparer orders requisitions by prefix, then number,
 * then date. Another delegates to ShipComparer on their ships. Each comparer holds a SortDirection
 * that flips the final sign, so one instance serves both ascending and descending views.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using MVVMHelper.Extensions;
using Shared.UIViewRules;

namespace PMSModule.UI.Requisition
{
    /// <summary>
    /// Usable both as a non-generic view comparer and as a typed IComparer; both Compare overloads
    /// share one routine.
    /// </summary>
    public class RequisitionComparerByFullNumber : ICustomComparer, IComparer<UI_Requisition>
    {
        public ListSortDirection SortDirection { get; set; } = ListSortDirection.Ascending;

        public int Compare(object x, object y)
        {
            var req1 = x as UI_Requisition;
            var req2 = y as UI_Requisition;
            return CompareByFullNumber(req1, req2);
        }

        public int Compare(UI_Requisition x, UI_Requisition y)
        {
            return CompareByFullNumber(x, y);
        }

        /// <summary>
        /// Example: two requisitions both with prefix "B", numbered 5 and 12, tie on prefix. Then 5
        /// versus 12 is negative, so 5 sorts first when ascending and last when descending.
        /// </summary>
        private int CompareByFullNumber(UI_Requisition req1, UI_Requisition req2)
        {
            int res = 0;

            // An empty or null prefix sorts before any non-empty one; two non-empty prefixes use
            // string CompareTo.
            if (string.IsNullOrEmpty(req1.Prefix) && string.IsNullOrEmpty(req2.Prefix)) res = 0;
            else if (!string.IsNullOrEmpty(req1.Prefix) && string.IsNullOrEmpty(req2.Prefix)) res = 1;
            else if (string.IsNullOrEmpty(req1.Prefix) && !string.IsNullOrEmpty(req2.Prefix)) res = -1;
            else res = req1.Prefix.CompareTo(req2.Prefix);

            // A missing number sorts before any present number; the numbers are compared only when
            // the prefixes tie.
            if (res == 0)
                res = req1.Number == null && req2.Number == null ? 0 : req1.Number != null && req2.Number == null ? 1 : req1.Number == null && req2.Number != null ? -1 : req1.Number.Value.CompareTo(req2.Number.Value);
            // The date breaks ties only when both prefix and number are equal.
            if (res == 0) res = req1.Date.CompareTo(req2.Date);

            // The sign is flipped only here, so every tie-break level reverses together.
            return SortDirection == ListSortDirection.Ascending ? res : res * (-1);
        }
    }

    /// <summary>
    /// Works on the ships of two requisitions and implements only the non-generic comparer
    /// interface.
    /// </summary>
    public class RequisitionComparerByShip : ICustomComparer
    {
        public ListSortDirection SortDirection { get; set; } = ListSortDirection.Ascending;

        public int Compare(object x, object y)
        {
            var req1 = x as UI_Requisition;
            var req2 = y as UI_Requisition;

            // A requisition without a ship compares equal to any other, so its place depends on
            // the sort routine.
            if (req1.Ship == null || req2.Ship == null) return 0;
            else
            {
                // A new ShipComparer takes this comparer's direction, so the ship ordering follows
                // the same sort direction.
                ShipComparer comparer = new ShipComparer();
                comparer.SortDirection = this.SortDirection;
                return comparer.Compare(req1.Ship, req2.Ship);
            }
        }
    }
}
