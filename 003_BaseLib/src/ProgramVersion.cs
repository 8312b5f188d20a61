using System;
using System.Collections.Generic;
using System.Linq;

namespace BaseLib
{
    /// <summary>
    /// A program version as its numbers, major first, for example 2.1.5.
    /// </summary>
    public class ProgramVersion
    {
        public List<int> Numbers { get; private set; }

        public ProgramVersion(params int[] numbers)
        {
            Numbers = (numbers ?? new int[0]).ToList();
        }

        /// <summary>
        /// Reads "2.1.5"; a text that is no version gives the single number 0.
        /// </summary>
        public ProgramVersion(string version)
        {
            Numbers = new List<int>();
            foreach (var part in (version ?? string.Empty).Split('.'))
            {
                int number;
                if (!int.TryParse(part.Trim(), out number))
                {
                    Numbers = new List<int> { 0 };
                    return;
                }
                Numbers.Add(number);
            }
        }

        /// <summary>
        /// Joins the numbers with dots; with spaces, "2 . 1 . 5".
        /// </summary>
        public string ToStringUsingSeparator(bool withSpaces)
        {
            return string.Join(withSpaces ? " . " : ".", Numbers);
        }

        public override string ToString()
        {
            return ToStringUsingSeparator(false);
        }
    }

    /// <summary>
    /// Compares number by number; a missing number counts as 0, so 2.1 equals 2.1.0.
    /// </summary>
    public class ProgramVersionComparer : IComparer<ProgramVersion>
    {
        public int Compare(ProgramVersion x, ProgramVersion y)
        {
            int count = Math.Max(x.Numbers.Count, y.Numbers.Count);
            for (int i = 0; i < count; i++)
            {
                int a = i < x.Numbers.Count ? x.Numbers[i] : 0;
                int b = i < y.Numbers.Count ? y.Numbers[i] : 0;
                if (a != b)
                    return a.CompareTo(b);
            }
            return 0;
        }
    }
}
