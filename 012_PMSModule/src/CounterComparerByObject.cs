/*
 * Sorts counter rows by the name of the object each counter belongs to, in a direction the caller
 * sets.
 */
using DBServices.PMS;
using MVVMHelper.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;

namespace PMSModule
{
    public class CounterComparerByObject : ICustomComparer
    {
        #region Interface ICustomComparer
        public System.ComponentModel.ListSortDirection SortDirection { get; set; }
        #endregion

        #region Interface IComparer
        public int Compare(object x, object y)
        {
            PMS_Object_Counter obj1 = x as PMS_Object_Counter;
            PMS_Object_Counter obj2 = y as PMS_Object_Counter;
            // If either argument is not a PMS_Object_Counter, including null, the pair compares as
            // equal.
            if (obj1 == null || obj2 == null)
                return 0;

            int result = 0;
            if (PMSModule.PMSCompanySetting.CompanySetting.IsHideFullPath)
                result = obj1.Object.ResultName.CompareTo(obj2.Object.ResultName);
            else result = obj1.Object.FullPathWithResultName.CompareTo(obj2.Object.FullPathWithResultName);
            // Descending flips the sign, so a result of 3 becomes -3.
            return SortDirection == System.ComponentModel.ListSortDirection.Ascending ? result : result * -1;
        }
        #endregion
    }
}
