/*
 * Checks two library search filters against small in-memory queryables: the spare filter by name
 * part, catalogue number and catalogue choice, and the file filter by part of the file name. Each
 * filter is applied to an IQueryable and its result read back as ids. Copies made through the copy
 * constructors are expected to filter the same way, and the spare copy raises the handler it was
 * given when a field changes.
 */
using System;
using System.Linq;
using DBServices;
using DBServices.EDM;
using DBServices.PMS;
using Xunit;

namespace PMS.Tests.Library
{
    public class LibrarySearchTests
    {
        [Fact]
        public void SpareSearchTakesNameNumberAndCatalogueChoice()
        {
            var spares = new[]
            {
                new pms_SpareLib { Id = 1, Name = "Pump seal", CatalogueNumber = "PS-10", IdMCatalogSection = null },
                new pms_SpareLib { Id = 2, Name = "Seal ring", CatalogueNumber = "SR-20", IdMCatalogSection = 5 },
                new pms_SpareLib { Id = 3, Name = "Filter", CatalogueNumber = "PS-30", IdMCatalogSection = 6 }
            }.AsQueryable();
            // Projects each result to ids in source order, so every assertion compares plain
            // arrays and the filter is only expected to narrow the list, not reorder it.
            Func<PMS_SpareFilterCondition, int[]> ids = filter => filter.Apply(spares).Select(item => item.Id).ToArray();

            // No catalogue chosen: every spare; "all catalogues": those in any catalogue.
            Assert.Equal(new[] { 1, 2, 3 }, ids(new PMS_SpareFilterCondition()));
            Assert.Equal(new[] { 2, 3 }, ids(new PMS_SpareFilterCondition { IdMaterialCatalog = (int)TypeItem.All }));
            // The name " eal " is expected to be trimmed and matched as a part: "Pump seal" and
            // "Seal ring" both hold "eal", "Filter" does not, so ids 1 and 2.
            Assert.Equal(new[] { 1, 2 }, ids(new PMS_SpareFilterCondition { Name = " eal " }));
            // Conditions combine: "all catalogues" drops spare 1 and the number part "PS" drops
            // spare 2, leaving only 3.
            Assert.Equal(new[] { 3 }, ids(new PMS_SpareFilterCondition { IdMaterialCatalog = (int)TypeItem.All, CatalogueNumber = "PS" }));

            int changes = 0;
            var copy = new PMS_SpareFilterCondition(new PMS_SpareFilterCondition { Name = "Filter" }, (s, e) => changes++);
            Assert.Equal(new[] { 3 }, ids(copy));
            copy.CatalogueNumber = "X";
            // One field change gives exactly one raise, so building the copy itself is expected
            // not to count.
            Assert.Equal(1, changes);
        }

        [Fact]
        public void FileSearchTakesPartOfTheName()
        {
            var files = new[]
            {
                new pms_FileLibInfo { Id = 1, FileName = "Manual engine" },
                new pms_FileLibInfo { Id = 2, FileName = "Drawing" }
            }.AsQueryable();

            var byName = new FileFilterCondition(new FileFilterCondition { Name = "engine", OwnerType = FileOwnerTypeVariant.None });
            Assert.Equal(new[] { 1 }, byName.Apply(files, true).Select(item => item.Id));
        }
    }
}
