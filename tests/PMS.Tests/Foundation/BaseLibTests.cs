/*
 * Tests BaseLib utilities: CSV reading through a small ICSVReader subclass, salted hashes stored
 * next to data in zip archives, date-bearing recovery codes tied to a ship identifier, and version
 * comparison. The tests that change shared state, the thread culture or a temporary directory,
 * restore or delete it in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using BaseLib;
using BaseLib.CSV;
using Xunit;

namespace PMS.Tests.Foundation
{
    public class BaseLibTests
    {
        /// <summary>
        /// Builds name and price pairs. The base constructor is given decimal as the column type to
        /// look for, and firstIndex is where the first such column was found, so the name is taken
        /// from the column just before it.
        /// </summary>
        class PriceReader : ICSVReader<Tuple<string, decimal>>
        {
            public PriceReader() : base(typeof(decimal)) { }
            protected override Tuple<string, decimal> DisassembleRowForTObject(string[] row, int firstIndex)
            {
                var value = CSVReaderService.GetDecimalValue(row[firstIndex]);
                // Returning null for a cell that is not a number leaves that row out of the
                // result, as the washer row shows.
                return value.HasValue ? Tuple.Create(row[firstIndex - 1], value.Value) : null;
            }
        }

        static Stream Csv(string text) => new MemoryStream(Encoding.UTF8.GetBytes(text));

        [Fact]
        public void CsvReaderFindsTheFirstNumberColumnAndSkipsRowsBeforeIt()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // Invariant culture fixes the separator, yet "1,5" is still read as 1.5 and "2 000" as
            // 2000, so GetDecimalValue is expected to accept a comma and grouping spaces whatever
            // the culture.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var rows = new PriceReader().ReadFromCSVStream(Csv("Name;Price\n\nbolt;1,5\nnut;2 000\nwasher;n/a\n"));
                Assert.Equal(new[] { "bolt:1.5", "nut:2000" }, rows.Select(r => r.Item1 + ":" + r.Item2.ToString(CultureInfo.InvariantCulture)));
                // A file with only a header has no row in which to find the number column.
                // Assert.Throws requires exactly Exception, not a subclass.
                Assert.Throws<Exception>(() => new PriceReader().ReadFromCSVStream(Csv("Name;Price\n")));
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void ZipPackageHashRefusesChangedContentAndOtherSalt()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                var content = new MemoryStream(Encoding.UTF8.GetBytes("packet"));
                // The hash is salted with the company name, so CheckHash under any other name must
                // fail even for unchanged data.
                var hash = CodingManager.GetHashAsStream(content, "Company");
                var good = Path.Combine(dir, "good.zip");
                ZipManager.CreateArchive(good, new Dictionary<string, MemoryStream> { { "hash.h", hash }, { "data", content } });
                Assert.Equal("packet", Encoding.UTF8.GetString(ZipManager.GetFileFromArchive(good, "data").ToArray()));
                Assert.True(ZipManager.CheckHash(good, "data", "hash.h", "Company"));
                Assert.False(ZipManager.CheckHash(good, "data", "hash.h", "Other company"));

                var bad = Path.Combine(dir, "bad.zip");
                // The stored hash is of the original text while the data entry differs, so
                // CheckHash must notice content changed after hashing.
                ZipManager.CreateArchive(bad, new Dictionary<string, MemoryStream> {
                    { "hash.h", CodingManager.GetHashAsStream(new MemoryStream(Encoding.UTF8.GetBytes("packet")), "Company") },
                    { "data", new MemoryStream(Encoding.UTF8.GetBytes("changed")) } });
                Assert.False(ZipManager.CheckHash(bad, "data", "hash.h", "Company"));
                // A missing entry gives null, not an exception.
                Assert.Null(ZipManager.GetFileFromArchive(bad, "missing"));
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void RecoveryCodeCarriesItsDateAndIsRefusedForAnotherShipOrWhenExpired()
        {
            var date = DateTime.Today.AddDays(3);
            // Decoding with the same identifier gives the date back. Another identifier, or a date
            // that has already passed, makes CheckCodeAndDateTime refuse the code.
            var code = CodeGenerator.GenerateCode(date, "IMO1234567");
            Assert.Equal(date, CodeGenerator.UnGenerateCode(code, "IMO1234567"));
            Assert.False(CodeGenerator.CheckCodeAndDateTime(code, "IMO7654321"));
            Assert.False(CodeGenerator.CheckCodeAndDateTime(CodeGenerator.GenerateCode(DateTime.Today.AddDays(-1), "IMO1234567"), "IMO1234567"));
        }

        [Fact]
        public void ProgramVersionsCompareNumberByNumber()
        {
            var comparer = new ProgramVersionComparer();
            // Parts compare as numbers, so 10 beats 9 where text order would put "10" first. A
            // missing part counts as zero, so 2.1 equals 2.1.0, and "v2.x" parses to the single
            // number 0.
            Assert.True(comparer.Compare(new ProgramVersion("2.1.10"), new ProgramVersion(2, 1, 9)) > 0);
            Assert.Equal(0, comparer.Compare(new ProgramVersion(2, 1), new ProgramVersion("2.1.0")));
            Assert.Equal(new[] { 0 }, new ProgramVersion("v2.x").Numbers);
        }
    }
}
