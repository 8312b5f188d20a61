/*
 * Checks which correction migrations a database gets and that the first correction leaves the
 * signed-in user in place on a ship install. The program's migrations are read through reflection
 * from its manager's static GetAllMigrations, and Analyzer.GetCorrectionsToRun picks those above
 * the database's last applied correction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBSettings.Services;
using DBSettings.Updating.Migration;
using Xunit;

namespace PMS.Tests.Parts
{
    public class CorrectionMigrationTests
    {
        /// <summary>
        /// A correction that does nothing, with a chosen version, used to add versions to the
        /// program's list.
        /// </summary>
        class Correction : CorrectionVersionMigration
        {
            readonly int _version;
            public Correction(int version) { _version = version; }
            public override int CorrectionVersion { get { return _version; } }
            protected override void Up() { }
        }

        [Fact]
        public void ADatabaseTakesTheProgramsCorrectionsAboveItsLastOneLowestFirst()
        {
            var all = (List<CorrectionVersionMigration>)Type.GetType("PMS.CorrectionMigration.CorrectionMigrationManager, PMS", true)
                .GetMethod("GetAllMigrations").Invoke(null, null);

            // A database at 0 gets the program's correction 1; a database already at 1 gets none.
            Assert.Equal(new[] { 1 }, Analyzer.GetCorrectionsToRun(all, 0).Select(c => c.CorrectionVersion));
            Assert.Empty(Analyzer.GetCorrectionsToRun(all, 1));
            // The added 3 and 2 arrive out of order and come back as 2, 3, lowest first, while 1
            // is left out as already applied.
            Assert.Equal(new[] { 2, 3 }, Analyzer.GetCorrectionsToRun(all.Concat(new[] { new Correction(3), new Correction(2) }), 1)
                .Select(c => c.CorrectionVersion));
        }

        [Fact]
        public void TheFirstCorrectionLeavesAShipDatabaseAndTheSignedInUserAsTheyAre()
        {
            var all = (List<CorrectionVersionMigration>)Type.GetType("PMS.CorrectionMigration.CorrectionMigrationManager, PMS", true)
                .GetMethod("GetAllMigrations").Invoke(null, null);
            var info = AppManager.CommonInfo;
            try
            {
                // CommonInfo is global state; it is swapped for a ship module here and put back in
                // finally so other tests see the original.
                AppManager.CommonInfo = new CommonProgrammInfo { Module = CommonProgrammInfo.TypeModule.Ship };
                var user = AppManager.CurrentUser;
                all.Single(c => c.CorrectionVersion == 1).Run();
                // The same instance, not merely an equal user.
                Assert.Same(user, AppManager.CurrentUser);
            }
            finally { AppManager.CommonInfo = info; }
        }
    }
}
