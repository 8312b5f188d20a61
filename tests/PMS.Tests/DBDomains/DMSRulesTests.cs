/*
 * Checks which document partitions are exported to ships. The nested subclass exposes the loader's
 * protected conditions. Each compiled condition must accept a partition marked for vessel
 * documentation, and at least one must reject an unmarked one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.EI;
using DBServices.EI.EntityLoaders.DMS;
using Xunit;

namespace PMS.Tests.DBDomains
{
    public class DMSRulesTests
    {
        class PartitionLoader : DMS_PartitionLoader
        {
            public List<Expression<Func<dms_Partition, bool>>> ToShip(EIArgs args) { return GetConditionsForExportToShip(args); }
        }

        [Fact]
        public void OnlyPartitionsOfTheVesselDocumentationGoToTheShips()
        {
            var toShip = new PartitionLoader().ToShip(new EIArgs(1)).Select(c => c.Compile()).ToList();

            Assert.True(toShip.All(c => c(new dms_Partition { IsForVesselDocumentation = true })));
            Assert.False(toShip.All(c => c(new dms_Partition { IsForVesselDocumentation = false })));
        }
    }
}
