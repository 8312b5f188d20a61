/*
 * Checks how saved server settings become SQL Server connection strings. One test saves settings
 * on this machine, reads the ShipManager string back through ConnectionManager and then restores
 * what was saved before. The other builds strings straight from SavedConnectionSettings to check
 * the sign-in mode and the optional database name.
 */
using System.Data.SqlClient;
using DBSettings;
using DBSettings.Services;
using Xunit;

namespace PMS.Tests.DBSettings
{
    public class ConnectionSettingsTests
    {
        [Fact]
        public void TheDatabaseConnectionComesFromTheSettingsSavedOnThisMachine()
        {
            // The current settings are read first so the finally block can write them back,
            // because the test overwrites the settings actually saved on this machine.
            var previous = SavedConnectionSettings.GetCurrentSettings();
            try
            {
                Assert.True(new SavedConnectionSettings() { ServerName = @"SHIPPC\SQLEXPRESS", DatabaseName = "PMS_Ship" }.Save());
                // Parsing through SqlConnectionStringBuilder compares the parts rather than the
                // raw text, so key order or quoting in the produced string does not matter.
                var connection = new SqlConnectionStringBuilder(ConnectionManager.GetDBConnectionString("ShipManager"));
                Assert.Equal(@"SHIPPC\SQLEXPRESS", connection.DataSource);
                Assert.Equal("PMS_Ship", connection.InitialCatalog);
                Assert.True(connection.IntegratedSecurity);
            }
            finally
            {
                previous.Save();
            }
        }

        [Fact]
        public void TheConnectionStringFollowsTheSignInAndNamesTheDatabaseOnlyWhenAsked()
        {
            // With no server name set, the test expects null instead of a string that lacks a data
            // source.
            Assert.Null(new SavedConnectionSettings() { DatabaseName = "PMS" }.GetConnectionString(true));

            // The password holds a semicolon and a quote, so reading it back unchanged shows it is
            // escaped inside the string. Passing false leaves InitialCatalog empty even though
            // DatabaseName is set.
            var serverOnly = new SqlConnectionStringBuilder(new SavedConnectionSettings()
            {
                ServerName = "srv",
                DatabaseName = "PMS",
                UseWindowsAuthentication = false,
                UserName = "pms",
                Password = "p;w'd"
            }.GetConnectionString(false));
            Assert.False(serverOnly.IntegratedSecurity);
            Assert.Equal("pms", serverOnly.UserID);
            Assert.Equal("p;w'd", serverOnly.Password);
            Assert.Equal(string.Empty, serverOnly.InitialCatalog);
        }
    }
}
