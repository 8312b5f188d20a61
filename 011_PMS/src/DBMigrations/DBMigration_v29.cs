using System.Data.SqlClient;
using DBSettings;

namespace PMS.DBMigrations
{
    /// <summary>
    /// Up makes no schema change, so it only records the version.
    /// </summary>
    class DBMigration_v29 : DBSettings.Updating.Migration.DBVersionMigration
    {
        public override int DBVersion { get { return 29; } }

        protected override void Up()
        {
        }
    }
}
