/*
 * Tests of the exchange rules between ships and company. They cover how remove commands find their
 * entity and which change record an export is stamped with. They check that conditions narrow to
 * changed entities once a previous package exists, and when paging ends. They also cover the
 * change record of a new entity, the content of its remove command, and which stored packages
 * belong to a ship. CounterLoader keeps counters in two dictionaries and records deletions in a
 * list, so the base loader's logic runs against memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices;
using DBServices.EDM;
using DBServices.EI;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.EI.EntityLoaders.PMS;
using DBServices.EI.Export.Exporters;
using DBServices.PMS;
using DBServices.UsualEntity;
using Xunit;

namespace PMS.Tests.DBServicesCore
{
    public class ExchangeRulesTests
    {
        /// <summary>Counters looked up in memory; the deleted ones are recorded</summary>
        class CounterLoader : ILogRecordLoader<PMS_Counter, pms_Counter>
        {
            public Dictionary<int, PMS_Counter> ById = new Dictionary<int, PMS_Counter>();
            public Dictionary<int, PMS_Counter> ByOuterId = new Dictionary<int, PMS_Counter>();
            public List<PMS_Counter> Deleted = new List<PMS_Counter>();

            protected override PMS_Counter CreateEntity(pms_Counter c_entity) { return null; }
            /// <summary>
            /// The ById dictionary answers lookups by this side's id, and ByOuterId answers lookups
            /// by the sending side's id. A missing key gives null, meaning not found.
            /// </summary>
            public override PMS_Counter GetEntityById(int id, bool loadWithReferences) { return ById.TryGetValue(id, out var c) ? c : null; }
            public override PMS_Counter GetEntityByIDOuter(int idOuter, EIArgs args, bool loadWithReferences) { return ByOuterId.TryGetValue(idOuter, out var c) ? c : null; }
            /// <summary>
            /// Only records the entity, leaving listUsedContext unchanged. The test relies on this
            /// when it expects that list to stay empty.
            /// </summary>
            protected internal override void DeleteByRemoveCommandInTransact(PMS_Counter entity, ref List<UsedContext> listUsedContext) { Deleted.Add(entity); }
            public List<System.Linq.Expressions.Expression<Func<pms_Counter, bool>>> ToCompany(EIArgs args) { return GetConditionsForExportToCompany(args); }
        }

        class PartitionLoader : PMS_PartitionLoader
        {
            public List<System.Linq.Expressions.Expression<Func<pms_Partition, bool>>> ToShip(EIArgs args) { return GetConditionsForExportToShip(args); }
        }

        [Fact]
        public void RemoveCommandFindsTheEntityByItsIdHereElseByTheSendersId()
        {
            var byId = new PMS_Counter();
            var byOuter = new PMS_Counter();
            var loader = new CounterLoader { ById = { [5] = byId }, ByOuterId = { [9] = byOuter } };
            var list = new List<UsedContext>();
            var args = new EIArgs(1);

            // Trace of the four commands. The first has IDEntityOuter 5, which is found under key
            // 5 in ById, so byId is deleted and IdEntity 9 is not used. The second has only
            // IdEntity 9, found in ByOuterId, so byOuter is deleted. The third has IdEntity 3,
            // which is in neither dictionary. The fourth has no ids. Deleted must hold exactly
            // byId and then byOuter, in that order.
            loader.ExecuteRemoveCommandInTransact(new RemoveCommand { IDEntityOuter = 5, IdEntity = 9 }, args, ref list);
            loader.ExecuteRemoveCommandInTransact(new RemoveCommand { IdEntity = 9 }, args, ref list);
            loader.ExecuteRemoveCommandInTransact(new RemoveCommand { IdEntity = 3 }, args, ref list);
            loader.ExecuteRemoveCommandInTransact(new RemoveCommand(), args, ref list);

            Assert.Equal(new[] { byId, byOuter }, loader.Deleted);
            Assert.Empty(list);
        }

        [Fact]
        public void ExportedEntityIsStampedThroughAnImitatorOfItsChangeRecord()
        {
            var counter = new PMS_Counter { IdChangeInfo = 42, ChangeInfo = new ChangeInfoRecord { State = EntityState.NormalOnlyEdit } };
            // Single requires exactly one stamp. It carries the counter's IdChangeInfo, 42, as its
            // Id, along with the state of its ChangeInfo.
            var stamped = new CounterLoader().CollectChangeInfoOfExportedEntity(counter).Single();
            Assert.Equal(42, stamped.Id);
            Assert.Equal(EntityState.NormalOnlyEdit, stamped.State);
        }

        [Fact]
        public void AfterTheFirstPackageOnlyChangedEntitiesGoAgain()
        {
            var last = new DateTime(2024, 5, 1);
            // With no last package date (the third argument null), there are no conditions, so
            // everything is exported. With a date, there is exactly one condition, whose
            // expression text names LastPackageDate towards ships and ExportDate towards the
            // company.
            Assert.Empty(new PartitionLoader().ToShip(new EIArgs(1, last.AddDays(10), null)));
            Assert.Contains("LastPackageDate", new PartitionLoader().ToShip(new EIArgs(1, last.AddDays(10), last)).Single().ToString());
            Assert.Empty(new CounterLoader().ToCompany(new EIArgs(1, last.AddDays(10), null)));
            Assert.Contains("ExportDate", new CounterLoader().ToCompany(new EIArgs(1, last.AddDays(10), last)).Single().ToString());
        }

        [Fact]
        public void PagesEndWithTheFirstShortPage()
        {
            // With a page size of 100, a full page of 100 does not end the export. A page of 37,
            // being shorter than 100, ends it, and 137 records are counted in total.
            var pages = new ExportPagenator(100);
            pages.RegisterExportedRecords(100);
            Assert.False(pages.IsEnd);
            pages.RegisterExportedRecords(37);
            Assert.True(pages.IsEnd);
            Assert.Equal(137, pages.RecordsAlreadyExportedCount);
        }

        [Fact]
        public void ChangeRecordsAndRemoveCommandsOfEntities()
        {
            var info = AppManager.CommonInfo;
            // The shared program info is replaced, here with a program version, and restored in
            // finally so that later tests see the original.
            AppManager.CommonInfo = new CommonProgrammInfo { Version = new ProgramVersion(2, 1, 14) };
            try
            {
                var job = new PMS_Job { IDOuter = 12 };
                // A new entity is expected to get the Normal state, with its creation and
                // modification dates equal.
                ChangingEntityManager.SetChangeInfoForNewEntity(job);
                Assert.Equal(EntityState.Normal, job.ChangeInfo.State);
                Assert.Equal(job.ChangeInfo.CreateDate, job.ChangeInfo.ModifyDate);

                // The remove command takes its entity type from the job, its outer id from IDOuter
                // 12, and its ship from the first argument, 3. The reject flag comes from the last
                // argument.
                job.CreateRemovingCommand(3, new DateTime(2024, 1, 2), true);
                Assert.Equal(EntityTypeVariant.Job, job.RemoveCommand.EntityType);
                Assert.Equal(12, job.RemoveCommand.IDEntityOuter);
                Assert.Equal(3, job.RemoveCommand.IdShip);
                Assert.True(job.RemoveCommand.IsReject);
            }
            finally { AppManager.CommonInfo = info; }
        }

        [Fact]
        public void PackagesWrittenWithOrWithoutTheShipIdAreReadBackWithOrWithoutIt()
        {
            var withShip = new C_ExportImportInfo { Id = 1, IsExport = true, IdShip = 3 };
            var withoutShip = new C_ExportImportInfo { Id = 2, IsExport = true };
            var import = new C_ExportImportInfo { Id = 3, IsExport = false, IdShip = 3 };
            var otherShip = new C_ExportImportInfo { Id = 4, IsExport = true, IdShip = 4 };
            var infos = new[] { withShip, withoutShip, import, otherShip }.AsQueryable();

            // Import records are dropped. With no ship, every export is kept. With ship 3, only
            // exports of ship 3 and those without a ship are kept, so ship 4's export is dropped,
            // and the input order is preserved.
            Assert.Equal(new[] { withShip, withoutShip, otherShip }, ExportImportPackage.ShipPackages(infos, null, true));
            Assert.Equal(new[] { withShip, withoutShip }, ExportImportPackage.ShipPackages(infos, 3, true));
        }
    }
}
