using DBSettings.Updating.Migration;

namespace PMS.DBMigrations
{
    /// <summary>
    /// Records database version 21. Up makes no schema change.
    /// </summary>
    class DBMigration_v21 : DBVersionMigration
    {
        public override int DBVersion { get { return 21; } }

        protected override void Up()
        {
        }
    }
}
