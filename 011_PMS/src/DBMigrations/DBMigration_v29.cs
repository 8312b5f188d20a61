using System.Data.SqlClient;
using DBSettings;

namespace PMS.DBMigrations
{
    /// <summary>
    /// The class name and DBVersion are 29, not the 26 in the file name. Up makes no schema change,
    /// so it only records the version.
    /// </summary>
    class DBMigration_v29 : DBSettings.Updating.Migration.DBVersionMigration
    {
        public override int DBVersion { get { return 29; } }

        protected override void Up()
        {
        }
    }
}
