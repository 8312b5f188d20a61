/*
 * Builds a UI_Port from one CSV row: the column at firstIndex is a code type, the next is a code
 * kept only when that type is 1, then the name, then an optional EC flag. Rows with a blank name
 * return null.
 */
using BaseLib.CSV;
using MRVModule.UI.Directories;
using System;
using System.Linq;

namespace MRVModule.Models.MRVPort
{
    /// <summary>
    /// Reader for unload Port from CSV file
    /// </summary>
    public class PortCSVReader : ICSVReader<UI_Port>
    {
        public PortCSVReader() : base(0) { }

        protected override UI_Port DisassembleRowForTObject(string[] row, int firstIndex)
        {
            var codeType = CSVReaderService.GetIntValue(row[firstIndex]);
            string unloCode = codeType.HasValue && codeType.Value == 1 ? row[firstIndex + 1].Trim() : null;
            if (string.IsNullOrWhiteSpace(unloCode))
                unloCode = null;

            string name = row[firstIndex + 2].Trim();

            if (string.IsNullOrWhiteSpace(name))//если нет значения Port - skip row 
                return null;

            var port = new UI_Port();

            // For example, name "Foo" with code "ABC" becomes "Foo - ABC".
            port.Name = unloCode == null ? name : string.Format("{0} - {1}", name, unloCode);
            if (row.Count() > firstIndex + 3)
            {
                string isEC = row[firstIndex + 3].Trim();
                // The match ignores case, so "eu" counts too.
                port.IsEC = string.Compare(isEC, "EU", true) == 0 || string.Compare(isEC, "EC", true) == 0;
            }
            return port;
        }
    }
}
