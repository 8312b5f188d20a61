using DBSettings.Updating.Migration;

namespace PMS.DBMigrations
{
    /// <summary>
    /// Records database version 17. Up makes no schema change.
    /// </summary>
    class DBMigration_v17 : DBVersionMigration
    {
        public override int DBVersion { get { return 17; } }

        protected override void Up()
        {
        }
    }
}
