using DBSettings.Updating.Migration;

namespace PMS.DBMigrations
{
    /// <summary>
    /// Records database version 20. Up makes no schema change.
    /// </summary>
    class DBMigration_v20 : DBVersionMigration
    {
        public override int DBVersion { get { return 20; } }

        protected override void Up()
        {
        }
    }
}
