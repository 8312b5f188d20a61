using DBSettings.Updating.Migration;

namespace PMS.DBMigrations
{
    /// <summary>
    /// Records database version 30. Up makes no schema change.
    /// </summary>
    class DBMigration_v30 : DBVersionMigration
    {
        public override int DBVersion { get { return 30; } }

        protected override void Up()
        {
        }
    }
}
