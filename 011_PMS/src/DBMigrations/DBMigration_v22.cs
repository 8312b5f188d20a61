using DBSettings.Updating.Migration;

namespace PMS.DBMigrations
{
    /// <summary>
    /// Records database version 22. Up makes no schema change.
    /// </summary>
    class DBMigration_v22 : DBVersionMigration
    {
        public override int DBVersion { get { return 22; } }

        protected override void Up()
        {
        }
    }
}
