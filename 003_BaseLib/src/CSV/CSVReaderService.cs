/*
 * Turns semicolon-separated text lines into objects. ICSVReader<T> reads lines from a file or
 * stream, skips empty lines and splits each on ';'. It then decides which column a subclass's
 * DisassembleRowForTObject starts from: either a fixed index given to the constructor, or the
 * first cell of the earliest row in which a CSVReaderService finder locates a value of the chosen
 * type. That index is then reused for every later row in the same read. Rows the subclass maps to
 * null are dropped, and a read yielding no objects throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace BaseLib.CSV
{
    public static class CSVReaderService
    {
        /// <summary>
        /// The loop breaks on the first hit, so i is that cell's index; running off the end returns
        /// null. Example: ["Name", "", "12.5"] gives 2 once the separator is normalised.
        /// </summary>
        internal static int? FindFirstDecimalValueInRow(string[] row)
        {
            int i = 0;
            for (; i < row.Count(); i++)
            {
                var cell = row[i];
                if (CSVReaderService.GetDecimalValue(cell).HasValue)
                    break;
            }
            return i < row.Count() ? i : (int?)null;
        }

        internal static int? FindFirstIntValueInRow(string[] row)
        {
            int i = 0;
            for (; i < row.Count(); i++)
            {
                var cell = row[i];
                if (CSVReaderService.GetIntValue(cell).HasValue)
                    break;
            }
            return i < row.Count() ? i : (int?)null;
        }

        internal static int? FindFirstBoolValueInRow(string[] row)
        {
            int i = 0;
            for (; i < row.Count(); i++)
            {
                var cell = row[i];
                if (CSVReaderService.GetBoolValue(cell).HasValue)
                    break;
            }
            return i < row.Count() ? i : (int?)null;
        }

        internal static int? FindFirstStringValueNotEmptyInRow(string[] row)
        {
            int i = 0;
            for (; i < row.Count(); i++)
            {
                var cell = row[i];
                // Whitespace-only cells count as empty, so leading padding columns are passed
                // over.
                var val = cell.Trim();
                if (!String.IsNullOrWhiteSpace(val))
                    break;
            }
            return i < row.Count() ? i : (int?)null;
        }
        
        public static decimal? GetDecimalValue(string strValue)
        {
            if (String.IsNullOrEmpty(strValue)) return null;

            // Removing spaces lets grouped input such as "1 234,50" parse. A value made only of
            // spaces becomes empty and yields null.
            strValue = strValue.Replace(" ", "");
            strValue = ConvertToStringWithCurrentDecimalSeparator(strValue);

            decimal val;
            if (Decimal.TryParse(strValue, out val))
                return val;
            else
                return null;
        }

        public static int? GetIntValue(string strValue)
        {
            if (String.IsNullOrEmpty(strValue)) return null;

            strValue = strValue.Replace(" ", "");

            // Parsing uses the current culture and rejects fractions, so "12.5" yields null and
            // the int finder moves past such cells.
            int val;
            if (Int32.TryParse(strValue, out val))
                return val;
            else
                return null;
        }

        public static bool? GetBoolValue(string strValue)
        {
            if (String.IsNullOrEmpty(strValue)) return null;

            strValue = strValue.Replace(" ", "");

            bool val;
            // Boolean.TryParse accepts only the words true or false in any letter case; "1" or
            // "yes" yield null.
            if (Boolean.TryParse(strValue, out val))
                return val;
            else
                return null;
        }

        /// <summary>
        /// Rewrites the decimal mark to the culture's currency separator. Under a comma culture
        /// "3.75" becomes "3,75". Under a dot culture commas become dots. A value using both marks,
        /// such as "1,234.5" under a comma culture, becomes "1,234,5" and then fails to parse.
        /// </summary>
        private static string ConvertToStringWithCurrentDecimalSeparator(string value)
        {
            if (String.IsNullOrWhiteSpace(value)) return null;

            var decSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
            if (decSeparator.CompareTo(".") != 0)
                value = value.Replace(".", decSeparator);
            else
                if (decSeparator.CompareTo(",") != 0)
                    value = value.Replace(",", decSeparator);
            return value;
        }
    }

    /// <summary>
    /// Subclasses choose one of the two constructors and implement the row mapping, which receives
    /// the split cells and the start column.
    /// </summary>
    public abstract class ICSVReader<T>
    {
        private Func<string[], int?> _FindFirstIndexInRowMethod;
        private int? _IndexFirstColumnInRow = null;

        protected abstract T DisassembleRowForTObject(string[] row, int firstIndex);

        /// <summary>
        /// Maps the expected type of the first meaningful cell (string, decimal, int or bool) to
        /// the finder used to locate the start column.
        /// </summary>
        protected ICSVReader(Type firstValueTypeInRow)
        {
            if (firstValueTypeInRow == typeof(String))
                _FindFirstIndexInRowMethod = new Func<string[], int?>(CSVReaderService.FindFirstStringValueNotEmptyInRow);
            else if (firstValueTypeInRow == typeof(decimal))
                _FindFirstIndexInRowMethod = new Func<string[], int?>(CSVReaderService.FindFirstDecimalValueInRow);
            else if (firstValueTypeInRow == typeof(int))
                _FindFirstIndexInRowMethod = new Func<string[], int?>(CSVReaderService.FindFirstIntValueInRow);
            else
                if (firstValueTypeInRow == typeof(Boolean))
                _FindFirstIndexInRowMethod = new Func<string[], int?>(CSVReaderService.FindFirstBoolValueInRow);
        }

        /// <summary>
        /// With a fixed start column no scanning takes place and every non-empty row is mapped from
        /// that index.
        /// </summary>
        protected ICSVReader(int indexFirstColumnInRow)
        {
            _IndexFirstColumnInRow = indexFirstColumnInRow;
        }

        public virtual List<T> ReadFromCSVFile(String pathToCsvFile)
        {
            var list = readFromCSVFile(pathToCsvFile);
            // A source whose rows were all empty, had no matching cell or were mapped to null
            // throws instead of returning an empty list.
            if (list != null && list.Count == 0)
                throw new Exception("Could not determine any lines from the csv file!");

            return list;
        }

        private List<T> readFromCSVFile(String pathToCsvFile)
        {
            // Encoding.Default uses the system's ANSI code page on .NET Framework, while the
            // stream path relies on StreamReader's UTF-8 default with byte-order-mark detection.
            // The two entry points can therefore decode the same bytes differently.
            var rows = System.IO.File.ReadAllLines(pathToCsvFile, Encoding.Default);
            return importFromCSVFileRows(rows.ToList());
        }

        public virtual List<T> ReadFromCSVStream(Stream csvStream)
        {
            var list = readFromCSVStream(csvStream);
            if (list != null && list.Count == 0)
                throw new Exception("Could not determine any lines from the csv file!");

            return list;
        }

        private List<T> readFromCSVStream(Stream csvStream)
        {
            var rows = new List<string>();
            // Disposing the reader also closes the caller's stream.
            using (var file = new StreamReader(csvStream))
            {
                string line;

                while ((line = file.ReadLine()) != null)
                    rows.Add(line);
            }

            return importFromCSVFileRows(rows);
        }

        private List<T> importFromCSVFileRows(List<string> rows)
        {
            var list = new List<T>();
            // Detection result lives in a local, so it is found once per read and not kept between
            // reads. Example: with a decimal finder, a header "Name;Qty" has no number and is
            // skipped. The next row "A;1,5" fixes index 1 for the rest.
            int? index = _IndexFirstColumnInRow;

            foreach (string line in rows)
            {
                // пустая строка
                if (string.IsNullOrEmpty(line)) continue;

                // Plain splitting without quote handling, so a semicolon inside a value divides it
                // into two cells.
                string[] row = line.Split(';');

                if (!index.HasValue)
                    index = _FindFirstIndexInRowMethod(row);

                if (!index.HasValue)
                    continue;

                var obj = DisassembleRowForTObject(row, (int)index);

                if (obj != null)
                    list.Add(obj);
            }

            return list;
        }
    }
}
