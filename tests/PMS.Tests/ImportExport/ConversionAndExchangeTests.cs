/*
 * Tests cover several parts of package conversion and exchange. They check how an old package's
 * progress percent becomes per-step processed counts, how added section trees are pruned by
 * modified sections, and how recovery sets fields on change records and guards its calls. They
 * also check how postponed job-history links are built on export and when reading old packages,
 * that an empty package counts no owned files, and how the multi-package runner handles failures
 * and cancellation. Small nested subclasses expose the protected steps of the converters and the
 * exchange service, so each test can drive them directly and read the resulting lists.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BaseLib;
using DBServices.UsualEntity;
using ImportExport.Managers;
using ImportExport.Managers.Converters;
using ImportExport.Managers.Converters.OldVersionConverter;
using ImportExport.Managers.Converters.OwnedFile;
using ImportExport.Managers.MultipleImportExport;
using ImportExport.Managers.Recovering;
using ImportExport.SerializableEntities;
using Xunit;

namespace PMS.Tests.ImportExport
{
    public class ConversionAndExchangeTests
    {
        /// <summary>
        /// Builds a package with two steps holding 4 and 6 items, 10 in all, so a percent can be
        /// traced onto counts across the steps.
        /// </summary>
        static ExportImportPackage OldPackage(bool isExport, int executedPercent)
        {
            return new ExportImportPackage
            {
                IsExport = isExport, ExecutedPercent = executedPercent,
                Statistics = new List<ExportImportStepStatistic> { new ExportImportStepStatistic { NumberInPackage = 4 }, new ExportImportStepStatistic { NumberInPackage = 6 } },
            };
        }

        [Fact]
        public void AnOldPackagesProgressBecomesProcessedStepsInImportOrder()
        {
            // Import at 50 percent of 10 items gives 5 processed: the first step takes its full 4
            // and the second gets the remaining 1, so steps fill in their order.
            var half = OldPackage(false, 50);
            OldVersionConverter.ConvertImportStep(half);
            Assert.Equal(new int?[] { 4, 1 }, half.Statistics.Select(i => i.NumberProcessed));

            // An export package ends with both steps fully processed even though its percent is 0.
            var export = OldPackage(true, 0);
            OldVersionConverter.ConvertImportStep(export);
            Assert.Equal(new int?[] { 4, 6 }, export.Statistics.Select(i => i.NumberProcessed));
        }

        /// <summary>
        /// Builds one section node whose children become its SubSections list, so trees can be
        /// written inline.
        /// </summary>
        static SerializableStoreSection Section(int id, params SerializableStoreSection[] children)
        {
            return new SerializableStoreSection { IdOuter = id, SubSections = children.ToList() };
        }

        [Fact]
        public void AKnownEntityLeavesTheOldAddedBranchesAndItsAddedChildrenBecomeRoots()
        {
            // The tree has 1 holding 11 (which holds 111) and 12, with 2 as a second root; only 11
            // is listed as modified.
            var added = new List<SerializableStoreSection> { Section(1, Section(11, Section(111)), Section(12)), Section(2) };
            var modified = new List<SerializableStoreSection> { Section(11) };

            // Expected result: 11 is taken out from under 1, its added child 111 is appended as a
            // new root after 1 and 2, and sibling 12 stays under 1.
            OldVersionConverter<SerializableStoreSection>.ReplaceModified(added, modified, i => i.SubSections);

            Assert.Equal(new[] { 1, 2, 111 }, added.Select(i => i.IdOuter));
            Assert.Equal(new[] { 12 }, added[0].SubSections.Select(i => i.IdOuter));
        }

        [Fact]
        public void ARecoveryPackageSendsEveryRecordAsAddedAndAShipRecordWithItsShipCreator()
        {
            // A record with an outer creator, as from the ship side, is marked as added and takes
            // that creator as its user.
            var fromShip = new SerializableChangeInfo { IsAdding = false };
            ChangeInfoManager.SetFieldsForRecovering(fromShip, new ChangeInfoRecord { UserOuterCreator = "Master Vega" });
            Assert.True(fromShip.IsAdding);
            Assert.Equal("Master Vega", fromShip.UserCreator);

            // A record with only a local creator id keeps the user it already had but is still
            // marked as added.
            var fromOffice = new SerializableChangeInfo { UserCreator = "Superintendent" };
            ChangeInfoManager.SetFieldsForRecovering(fromOffice, new ChangeInfoRecord { IdUserCreator = 3 });
            Assert.True(fromOffice.IsAdding);
            Assert.Equal("Superintendent", fromOffice.UserCreator);
        }

        [Fact]
        public void RecoveryNeedsAPackagePathAndReportsAnOpenExchangeOnlyOnItsSide()
        {
            global::ImportExport.Managers.Import.ImportManager manager;
            // An empty path makes preparation fail and leaves the out manager null.
            Assert.False(RecoverManager.PrepareRecoverPackage(out manager, ""));
            Assert.Null(manager);

            // CommonInfo is global state, so it is saved and restored in finally; this keeps the
            // module switches from leaking into other tests.
            var info = AppManager.CommonInfo;
            try
            {
                AppManager.CommonInfo = new CommonProgrammInfo { Module = CommonProgrammInfo.TypeModule.Company };
                // In the Company module neither the import check nor the export check with a null
                // argument reports a pending recovery.
                Assert.False(RecoverManager.LastImportPackageIsRecoveryAndWasNotFullLoaded());
                Assert.False(RecoverManager.LastExportPackageIsRecoveryAndHasNotAnswer(null));
                AppManager.CommonInfo = new CommonProgrammInfo { Module = CommonProgrammInfo.TypeModule.Ship };
                // Switching to the Ship module, the export check with argument 5 is still false
                // here.
                Assert.False(RecoverManager.LastExportPackageIsRecoveryAndHasNotAnswer(5));
            }
            finally { AppManager.CommonInfo = info; }
        }

        /// <summary>
        /// Runs the protected export steps in order: a fresh package, the added records, then
        /// FinishActions, and returns what the package will add.
        /// </summary>
        class HistoryRecords : JobHistoryRecordToSerializeConverter
        {
            public List<SerializableJobHistoryRecord> Export(params SerializableJobHistoryRecord[] records)
            {
                Package = new SerializablePackage();
                MoveAddedEntityLists(records.ToList());
                FinishActions();
                return Package.JobHistoryRecordsToAdd;
            }
        }

        [Fact]
        public void TwoRecordsAfterTheSamePostponedOneAreBothExported()
        {
            // Records 2 and 3 both point back to postponed record 1.
            var postponed = new SerializableJobHistoryRecord { IdOuter = 1 };
            var first = new SerializableJobHistoryRecord { IdOuter = 2, IdJobHistoryRecordPreviousPostponedOuter = 1 };
            var second = new SerializableJobHistoryRecord { IdOuter = 3, IdJobHistoryRecordPreviousPostponedOuter = 1 };

            var exported = new HistoryRecords().Export(postponed, first, second);

            // Only 1 and 3 remain in the add list, while 2 is attached to 1 as
            // JobHistoryRecordAfterPostponed, so both follow-ups still travel in the package.
            Assert.Equal(new[] { 1, 3 }, exported.Select(i => i.IdOuter));
            Assert.Same(first, postponed.JobHistoryRecordAfterPostponed);
        }

        /// <summary>
        /// Reads the package as version 2.1.5 and exposes the protected start step for added
        /// records; the other constructor arguments are null.
        /// </summary>
        class OldHistoryRecords : JobHistoryRecordFromSerializeConverter
        {
            public OldHistoryRecords(SerializablePackage package)
                : base(package, null, null, new VersionInfoManager(new ProgramVersion(2, 1, 5))) { }
            public void Start() { StartActions_Added(); }
        }

        [Fact]
        public void AnOldPackagesFollowUpLeavesOnlyItselfAmongRecordsWithoutOuterId()
        {
            // None of these records has an outer id, so the link comes from job and order: job 1's
            // executed record follows its postponed one.
            var postponed = new SerializableJobHistoryRecord { IdJob = 1, RecordType = DBServices.PMS.JobHistRecordType.Postponed };
            var executed = new SerializableJobHistoryRecord { IdJob = 1, RecordType = DBServices.PMS.JobHistRecordType.Executed };
            var otherJob = new SerializableJobHistoryRecord { IdJob = 2, RecordType = DBServices.PMS.JobHistRecordType.Executed };
            var package = new SerializablePackage { JobHistoryRecordsToAdd = new List<SerializableJobHistoryRecord> { postponed, executed, otherJob } };

            new OldHistoryRecords(package).Start();

            // The executed record leaves the list and hangs off the postponed one, while job 2's
            // record is untouched.
            Assert.Equal(new[] { postponed, otherJob }, package.JobHistoryRecordsToAdd);
            Assert.Same(executed, postponed.JobHistoryRecordAfterPostponed);
        }

        [Fact]
        public void APackageWithoutOwnerFilesCountsNoneOfThem()
        {
            // A fresh package has no file lists, so both converters report zero added and zero
            // edited files.
            var package = new SerializablePackage();
            var inspectionFiles = new HSEQ_Inspection_FileToSerializeConverter();
            var requisitionFiles = new Requisition_FileToSerializeConverter();

            Assert.Equal(0, inspectionFiles.GetCount_Add(package));
            Assert.Equal(0, inspectionFiles.GetCount_Edit(package));
            Assert.Equal(0, requisitionFiles.GetCount_Add(package));
            Assert.Equal(0, requisitionFiles.GetCount_Edit(package));
        }

        /// <summary>Packages given as (loads, executes); the executed ones are recorded.</summary>
        class Exchange : MultiDataExchangeService
        {
            /// <summary>
            /// Gives each package its (loads, executes) outcome, indexed by ProccessedNumber.
            /// </summary>
            readonly List<(bool loads, bool executes)> _packages;
            /// <summary>
            /// Collects the indices the base reports as successfully executed.
            /// </summary>
            public readonly List<int> Executed = new List<int>();
            /// <summary>
            /// When set, this worker is cancelled after the first success to test stopping between
            /// packages.
            /// </summary>
            public BackgroundWorker Worker;

            public Exchange(params (bool, bool)[] packages)
            {
                _packages = packages.ToList();
                // AllNumber tells the base how many packages to run.
                AllNumber = _packages.Count;
            }

            /// <summary>
            /// The path includes the index, so each package has its own path.
            /// </summary>
            public override string PackagePath { get { return "package" + ProccessedNumber; } }
            protected override bool LoadPackage() { return _packages[ProccessedNumber].loads; }
            protected override bool ExecuteForSingle() { return _packages[ProccessedNumber].executes; }

            internal override void OnSuccessfullExecuteSingle()
            {
                Executed.Add(ProccessedNumber);
                // Cancellation is requested inside the first success, so the run must notice it
                // before it loads the next package.
                if (Executed.Count == 1 && Worker != null)
                    Worker.CancelAsync();
            }
        }

        [Fact]
        public void PackagesRunOneAfterAnotherAndAFailedOneIsCountedAndPassed()
        {
            // Package 1 fails to load and package 2 fails to execute, while 0 and 3 succeed.
            var exchange = new Exchange((true, true), (false, true), (true, false), (true, true));

            exchange.FastExecute(null, new DoWorkEventArgs(null));

            // Trace: all 4 are processed, 2 of them fail (indices 1 and 2), only 0 and 3 execute,
            // and none remain.
            Assert.Equal(new[] { 0, 3 }, exchange.Executed);
            Assert.Equal(4, exchange.ProccessedNumber);
            Assert.Equal(2, exchange.FailedProccessingNumber);
            Assert.False(exchange.HasNext);
        }

        [Fact]
        public void ACancelStopsTheRunBeforeTheNextPackage()
        {
            var exchange = new Exchange((true, true), (true, true), (true, true));
            exchange.Worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            var e = new DoWorkEventArgs(null);

            // After package 0 succeeds the worker is cancelled; the run sets e.Cancel and stops
            // with packages still left.
            exchange.FastExecute(exchange.Worker, e);

            Assert.True(e.Cancel);
            Assert.Equal(new[] { 0 }, exchange.Executed);
            Assert.True(exchange.HasNext);
        }
    }
}
