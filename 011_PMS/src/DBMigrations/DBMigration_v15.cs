using DBSettings.Updating.Migration;

namespace PMS.DBMigrations
{
    /// <summary>
    /// Records database version 15. Up makes no schema change.
    /// </summary>
    class DBMigration_v15 : DBVersionMigration
    {
        public override int DBVersion { get { return 15; } }

        protected override void Up()
        {
        }
    }
}
