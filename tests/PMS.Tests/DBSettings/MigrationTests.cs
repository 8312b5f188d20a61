/*
 * Tests the migration analyzer and single migrations from the PMS assembly, which these tests
 * reach only by reflection. Types are resolved by assembly-qualified name and created through
 * non-public constructors, and the full list comes from the static GetAllMigrations.
 * Analyzer.GetMigrationsToRun is expected to keep only migrations above the given database
 * version, lowest first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBSettings.Services;
using DBSettings.Updating.Migration;
using Xunit;

namespace PMS.Tests.DBSettings
{
    public class MigrationTests
    {
        /// <summary>
        /// Builds a migration from its version suffix, so "09" gives DBMigration_v09. Type.GetType
        /// with true throws when the name is absent, and the true passed to CreateInstance allows a
        /// non-public constructor.
        /// </summary>
        static DBVersionMigration Migration(string version) =>
            (DBVersionMigration)Activator.CreateInstance(Type.GetType("PMS.DBMigrations.DBMigration_v" + version + ", PMS", true), true);

        [Fact]
        public void AnOldDatabaseTakesEveryStepOfTheProgramAfterItsVersion()
        {
            var all = (List<DBVersionMigration>)Type.GetType("PMS.DBMigrations.DBMigrationManager, PMS", true)
                .GetMethod("GetAllMigrations").Invoke(null, null);

            // There is no 13 in the expected list, so this array also fixes exactly which
            // migrations the program holds and must grow with each new one.
            Assert.Equal(new[] { 12, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30 },
                Analyzer.GetMigrationsToRun(all, 11).Select(m => m.DBVersion));
            Assert.Empty(Analyzer.GetMigrationsToRun(all, 30));
        }

        [Fact]
        public void TheStepsAboveTheDatabaseVersionRunLowestFirst()
        {
            var migrations = new[] { "30", "12", "29", "09", "22", "11" }.Select(Migration).ToList();

            // The input is out of order and 12 itself is dropped, so the bound is strictly greater
            // than the database version, and the result comes back sorted.
            Assert.Equal(new[] { 22, 29, 30 }, Analyzer.GetMigrationsToRun(migrations, 12).Select(m => m.DBVersion));
        }

        [Fact]
        public void AStepHandsItsStatementsOnInItsOrder()
        {
            var statements = new List<string>();
            // Run takes a callback and receives no list, so the test gathers the statements in the
            // order Run passes them.
            Migration("10").Run(statements.Add);

            Assert.Equal(7, statements.Count);
            Assert.StartsWith("CREATE TABLE [dbo].[pms_TGroup]", statements[0]);
            Assert.StartsWith("ALTER TABLE [dbo].[pms_Job] ADD", statements[6]);
        }
    }
}
