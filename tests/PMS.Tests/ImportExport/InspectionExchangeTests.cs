/*
 * Tests exporting a company packet into a signed zip and importing a ship packet, both of which
 * take the company name from the static AppManager.CommonInfo. WithCompany swaps that static for a
 * given company and restores it afterwards. The signing side and the checking side can therefore
 * act as different companies within one test. Each packet goes to a unique temporary path that is
 * deleted in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using BaseLib;
using DBServices;
using DBServices.UsualEntity;
using Module = ImportExport.Module;
using ImportExport.Entities.Export;
using ImportExport.Entities.Import;
using ImportExport.Services;
using Xunit;

namespace PMS.Tests.ImportExport
{
    /// <summary>The old inspection exchange: packet files between company and ship.</summary>
    public class InspectionExchangeTests
    {
        /// <summary>
        /// Puts the previous CommonInfo back even when the action throws, and returns the action's
        /// result so callers can use values produced under the swapped company.
        /// </summary>
        static T WithCompany<T>(string company, Func<T> action)
        {
            var info = AppManager.CommonInfo;
            try
            {
                AppManager.CommonInfo = new CommonProgrammInfo { CompanyName = company };
                return action();
            }
            finally { AppManager.CommonInfo = info; }
        }

        static string TempFile()
        {
            // A GUID name keeps runs from clashing, and the module's export extension gives the
            // file the expected form.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Module.COMP_EXPORT_EXTENTION);
        }

        [Fact]
        public void TheExportedPacketIsSignedForTheCompanyAndTheJournalReadsItBack()
        {
            string path = TempFile();
            try
            {
                CompanyPacket read = WithCompany("Fleet", () =>
                {
                    // Export and the read-back both run inside WithCompany, so the packet is
                    // signed and labelled with the company set here.
                    var manager = new CompanyExportManager(new Ship("Vega", "9123456", "MT"));
                    manager.Packet.CompanyInnerInspections = new List<CompanyInnerInspection>
                    {
                        new CompanyInnerInspection
                        {
                            Id = 3, InspName = "Internal audit", PlanDate = new DateTime(2020, 5, 1),
                            Answers = new List<CompanyObservation>
                            {
                                new CompanyObservation { Id = 1, ID = "1.1", IsAnswer = true, AnswerChoice = AnswerChoice.No, Observation = "Log not signed" },
                                new CompanyObservation { Id = 2, ID = "1.2", IsAnswer = true, AnswerChoice = AnswerChoice.Yes },
                                new CompanyObservation { Id = 3, Observation = "Rust on deck" },
                            }
                        }
                    };
                    manager.Export(path);
                    // The packet entry comes out as a stream, and ToArray hands its bytes to the
                    // journal reader.
                    return JournalManager.GetCompanyPacket(ZipManager.GetFileFromArchive(path, Module.PACKET_FILE_NAME).ToArray());
                });

                Assert.True(ZipManager.CheckHash(path, Module.PACKET_FILE_NAME, Module.PACKET_HASH_FILE_NAME, "Fleet"));
                Assert.False(ZipManager.CheckHash(path, Module.PACKET_FILE_NAME, Module.PACKET_HASH_FILE_NAME, "Other"));
                Assert.Equal("Fleet", read.CompanyName);
                Assert.Equal("9123456", read.ShipImo);
                // ExportDate is set at export time, not taken from the inspection's plan date.
                Assert.Equal(DateTime.Today, read.ExportDate);
                CompanyInnerInspection inspection = read.CompanyInnerInspections[0];
                // Observations holds the items with observation text (1 and 3) and
                // AnswersForViewing those marked as answers (1 and 2), so item 1, which has both,
                // appears in each.
                Assert.Equal(new[] { 1, 3 }, inspection.Observations.ConvertAll(o => o.Id));
                Assert.Equal(new[] { 1, 2 }, inspection.AnswersForViewing.ConvertAll(o => o.Id));
                Assert.Equal(AnswerChoice.No, inspection.Answers[0].AnswerChoice);
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void AShipPacketSignedOrAddressedForAnotherCompanyIsRefusedAsCorrupted()
        {
            // The packet is always addressed to "Other" while the importer is Fleet. Signed by
            // Other, the hash check fails; signed by Fleet, the hash passes but the address does
            // not match. Both cases must be reported as a corrupted packet.
            foreach (var signer in new[] { "Other", "Fleet" })
            {
                string path = TempFile();
                try
                {
                    var stream = new MemoryStream();
                    new XmlSerializer(typeof(ShipPacket)).Serialize(stream, new ShipPacket { CompanyName = "Other", ShipName = "Vega", ShipImo = "9123456" });
                    WithCompany(signer, () => { JournalManager.SavePacketToFile(stream, path); return 0; });

                    // The importer validates in its constructor, so it must be created under the
                    // receiving company.
                    CompanyImportManager import = WithCompany("Fleet", () => new CompanyImportManager(path));

                    Assert.False(import.IsValidFile);
                    Assert.Equal(CompanyImportManager.BadPacketReasonType.CorruptedPacket, import.BadPacketReason);
                    Assert.Null(import.Packet);
                }
                finally { File.Delete(path); }
            }
        }
    }
}
