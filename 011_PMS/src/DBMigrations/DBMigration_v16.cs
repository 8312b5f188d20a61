using DBSettings.Updating.Migration;

namespace PMS.DBMigrations
{
    /// <summary>
    /// Records database version 16. Up makes no schema change.
    /// </summary>
    class DBMigration_v16 : DBVersionMigration
    {
        public override int DBVersion { get { return 16; } }

        protected override void Up()
        {
        }
    }
}
