/*
 * Tests the package that carries entity changes between ship and company: its XML serialization,
 * reading an archived package and its separate info entry, the per-step statistics built from it,
 * and the names of file entries. Test packages start from PackageWithRecords, which holds a few
 * records of different kinds. Package then fills every list property the setup left null, so code
 * that walks all lists meets no nulls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BaseLib;
using DBServices.UsualEntity;
using ImportExport;
using ImportExport.Managers;
using ImportExport.Managers.Import;
using ImportExport.Managers.Initialization;
using ImportExport.SerializableEntities;
using Xunit;

namespace PMS.Tests.ImportExport
{
    public class PackageTests
    {
        /// <summary>As the export makes it: every list of the package exists.</summary>
        static SerializablePackage Package()
        {
            return WithAllLists(PackageWithRecords());
        }

        /// <summary>
        /// Reflection covers every public List&lt;&gt; property, so any such list is created here
        /// without naming it. Lists that are already set are kept as they are.
        /// </summary>
        static SerializablePackage WithAllLists(SerializablePackage package)
        {
            foreach (var property in typeof(SerializablePackage).GetProperties())
                if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(List<>) && property.GetValue(package) == null)
                    property.SetValue(package, Activator.CreateInstance(property.PropertyType));
            return package;
        }

        static SerializablePackage PackageWithRecords()
        {
            // One change info object is shared by the records and marks each of them as an
            // addition.
            var changeInfo = new SerializableChangeInfo { IsAdding = true, FutureState = EntityState.Normal, CreateDate = new DateTime(2020, 5, 1), UserCreator = "Master Vega" };
            return new SerializablePackage
            {
                ShipName = "Vega", ShipNumber = "9123456", PackageNumber = 42, Company = "Fleet", FromCompany = true,
                CreateDate = new DateTime(2020, 5, 2, 10, 30, 0), IsRecoverPackage = true, LastExportPackageNumber = 17, RecoveryNumber = 42,
                PartitionsToAdd = new List<SerializablePartition> { new SerializablePartition { IdOuter = 5, Name = "Engine", Number = "1", ChangeInfo = changeInfo } },
                JobHistoryRecordsToAdd = new List<SerializableJobHistoryRecord>
                {
                    new SerializableJobHistoryRecord
                    {
                        IdOuter = 7, IdJobOuter = 3, ExecuteDate = new DateTime(2020, 4, 30), ChangeInfo = changeInfo,
                        JobHistoryCounterRecords = new List<SerializableJobHistoryCounterRecord>
                        {
                            new SerializableJobHistoryCounterRecord { IdCounterOuter = 2, CounterValue = 1500.5m, CurrentPeriod_M = 6 }
                        },
                        Files = new List<SerializableJobHistoryRecordFile>(), StoreInventoryRecords = new List<SerializableStoreInventory>(), AttachedFiles = new List<SerializableJobHistoryAttachedFile>(),
                    }
                },
                OwnerFilesToAdd = new List<SerializableOwnerFile> { new SerializableOwnerFile { IdOuter = 9, IdOwnerOuter = 7, OwnerType = (int)FileTypeVariants.HSEQ_ObservationFile, FileName = "photo", FileExtension = ".jpg", FileSize = 2048, ChangeInfo = changeInfo } },
                Commands = new List<SerializableCommand> { new SerializableCommand { Id = 1, CommandDate = new DateTime(2020, 5, 1), IDEntityOuter = 11, EntityTypeId = 4, VersionNumberList = new List<int> { 2, 1, 14 } } },
            };
        }

        [Fact]
        public void APackageWrittenToXmlAndReadBackHoldsTheSameEntities()
        {
            // Serializing the read-back package again must give the same bytes, which shows that
            // every written member survives the round trip. The asserts that follow spot-check
            // values down in nested lists, including a decimal with a fraction.
            byte[] written = PackageSerializationManager.SerializeToBytes(Package());
            SerializablePackage read = PackageSerializationManager.Deserialize(written);

            Assert.Equal(written, PackageSerializationManager.SerializeToBytes(read));
            Assert.Equal("9123456", read.ShipNumber);
            Assert.True(read.IsRecoverPackage);
            Assert.Equal(17, read.LastExportPackageNumber);
            Assert.Equal("Engine", read.PartitionsToAdd[0].Name);
            Assert.Equal("Master Vega", read.PartitionsToAdd[0].ChangeInfo.UserCreator);
            Assert.Equal(1500.5m, read.JobHistoryRecordsToAdd[0].JobHistoryCounterRecords[0].CounterValue);
            Assert.Equal((int)FileTypeVariants.HSEQ_ObservationFile, read.OwnerFilesToAdd[0].OwnerType);
            Assert.Equal(11, read.Commands[0].IDEntityOuter);
        }

        [Fact]
        public void ACharacterXmlCannotCarryIsDroppedWhenThePackageIsRead()
        {
            var package = Package();
            package.PartitionsToAdd[0].Name = "Eng\u0001ine";

            // U+0001 is not allowed in XML 1.0. The test expects writing to succeed and the
            // character to be gone after reading, leaving "Engine".
            var read = PackageSerializationManager.Deserialize(PackageSerializationManager.SerializeToBytes(package));

            Assert.Equal("Engine", read.PartitionsToAdd[0].Name);
        }

        [Fact]
        public void AnArchivedPackageIsReadWithItsInfoAnOldOneGetsItsInfoFromThePackageAndADamagedOneGivesNone()
        {
            var package = Package();
            string dir = Path.Combine(Path.GetTempPath(), "ie-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string archive = Path.Combine(dir, "package.zip");
                // The archive holds the package and a separate info entry, and GetPackageInfo is
                // expected to take the package numbers from that entry.
                ZipManager.CreateArchive(archive, new Dictionary<string, MemoryStream>
                {
                    { Module.PACKET_FILE_NAME, new MemoryStream(PackageSerializationManager.SerializeToBytes(package)) },
                    { Module.PACKET_INFO_FILE_NAME, PackageInfoManager.GetSerializedPackageInfo(package) },
                });
                Assert.Equal("Engine", PackageSerializationManager.Deserialize(archive).PartitionsToAdd[0].Name);
                var info = PackageInfoManager.GetPackageInfo(archive);
                Assert.Equal(42, info.PackageNumber);
                Assert.Equal(17, info.LastExportPackageNumber);

                string old = Path.Combine(dir, "old.zip");
                // This archive has no info entry, so GetPackageInfo must fall back to the package
                // itself, as the ship number read from it shows.
                ZipManager.CreateArchive(old, new Dictionary<string, MemoryStream>
                {
                    { Module.PACKET_FILE_NAME, new MemoryStream(PackageSerializationManager.SerializeToBytes(package)) },
                });
                Assert.Equal("9123456", PackageInfoManager.GetPackageInfo(old).ShipNumber);

                string damaged = Path.Combine(dir, "damaged.zip");
                // Five bytes are not a zip, and GetPackageInfo gives null rather than throwing.
                File.WriteAllBytes(damaged, new byte[] { 1, 2, 3, 4, 5 });
                Assert.Null(PackageInfoManager.GetPackageInfo(damaged));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    
        [Fact]
        public void StatisticsCountThePackagesRecordsStepByStepAndAnEmptyPackageHasNone()
        {
            // Only lists holding records produce a step. The expected order is set by the
            // statistic, not by where the lists sit in the package. A command counts as
            // DeleteCommand, and the counter record nested in the job history record adds no step
            // of its own.
            var statistic = PackageStatistic.GenerateNewStatistic(Package());

            Assert.Equal(new[] { "Partition_Add 1", "HSEQ_Observation_File_Add 1", "DeleteCommand 1", "JobHistoryRecord_Add 1" },
                statistic.Select(s => (ImportStepEnum)s.Step + " " + s.NumberInPackage));
            // A new statistic has processed nothing yet, so every step starts at zero.
            Assert.All(statistic, s => Assert.Equal(0, s.NumberProcessed));
            // With every list present but empty, no step is listed at all, rather than steps with
            // zero counts.
            Assert.Empty(PackageStatistic.GenerateNewStatistic(WithAllLists(new SerializablePackage())));
        }

        [Fact]
        public void AFileOfThePackageNamesItsTypeAndIdAndAnotherNameIsNotImported()
        {
            int type, id;
            // The entry name gives the type number and the id separated by an underscore, after
            // any folder, so "Files/10_25.pdf" gives type 10 and id 25. A name without the
            // underscore, or with a non-numeric id, is refused.
            Assert.True(FileDataImporter.ParseFileName("Files/10_25.pdf", out type, out id));
            Assert.Equal(new[] { 10, 25 }, new[] { type, id });
            Assert.False(FileDataImporter.ParseFileName("photo.jpg", out type, out id));
            Assert.False(FileDataImporter.ParseFileName("10_x.pdf", out type, out id));
        }
}
}
