using DBSettings.Updating.Migration;

namespace PMS.DBMigrations
{
    /// <summary>
    /// Records database version 12. Up makes no schema change.
    /// </summary>
    class DBMigration_v12 : DBVersionMigration
    {
        public override int DBVersion { get { return 12; } }

        protected override void Up()
        {
        }
    }
}
