using System;
using System.Linq;
using DBSettings.Services;
using DBSettings.Updating.Migration;
using Xunit;

namespace PMS.Tests.DBSettings
{
    public class MigrationTests
    {
        static DBVersionMigration Migration(string version) =>
            (DBVersionMigration)Activator.CreateInstance(Type.GetType("PMS.DBMigrations.DBMigration_v" + version + ", PMS", true), true);

        [Fact]
        public void TheStepsAboveTheDatabaseVersionRunLowestFirst()
        {
            var migrations = new[] { "30", "12", "29", "09", "22", "11" }.Select(Migration).ToList();

            Assert.Equal(new[] { 22, 29, 30 }, Analyzer.GetMigrationsToRun(migrations, 12).Select(m => m.DBVersion));
            Assert.Empty(Analyzer.GetMigrationsToRun(migrations, 30));
        }
    }
}
