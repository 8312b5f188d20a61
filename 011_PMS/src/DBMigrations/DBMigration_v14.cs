using DBSettings.Updating.Migration;

namespace PMS.DBMigrations
{
    /// <summary>
    /// Records database version 14. Up makes no schema change.
    /// </summary>
    class DBMigration_v14 : DBVersionMigration
    {
        public override int DBVersion { get { return 14; } }

        protected override void Up()
        {
        }
    }
}
