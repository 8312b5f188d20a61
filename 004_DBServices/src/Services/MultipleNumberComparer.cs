/*
 * Orders strings that hold composite numbers by splitting each into runs of digits and runs of
 * other characters, then comparing the runs pair by pair: digit runs by numeric value, others as
 * text ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DBServices.Services
{
    /// <summary>
    /// Сравнение составных номеров ("1.2.10", "Section 2"): числа сравниваются как числа, остальное -
    /// как текст без учета регистра, так что "1.2" идет перед "1.10". Null goes first.
    /// </summary>
    public class MultipleNumberComparer : IComparer<string>
    {
        static readonly Regex Parts = new Regex(@"\d+|\D+");

        public int Compare(string x, string y)
        {
            if (ReferenceEquals(x, y)) return 0;
            if (x == null) return -1;
            if (y == null) return 1;
            MatchCollection px = Parts.Matches(x.Trim());
            MatchCollection py = Parts.Matches(y.Trim());
            for (int i = 0; i < Math.Min(px.Count, py.Count); i++)
            {
                string a = px[i].Value, b = py[i].Value;
                int result;
                if (char.IsDigit(a[0]) && char.IsDigit(b[0]))
                {
                    string ta = a.TrimStart('0'), tb = b.TrimStart('0');
                    // Leading zeros are dropped, so the longer digit run is the larger number and
                    // no parsing can overflow: "10" beats "9" on length, and "007" equals "7".
                    result = ta.Length != tb.Length ? ta.Length.CompareTo(tb.Length) : string.CompareOrdinal(ta, tb);
                }
                else
                    result = string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
                if (result != 0) return result;
            }
            // When all shared runs are equal, fewer runs go first, so "1.2" (three runs) precedes
            // "1.2.1" (five).
            return px.Count.CompareTo(py.Count);
        }
    }
}
