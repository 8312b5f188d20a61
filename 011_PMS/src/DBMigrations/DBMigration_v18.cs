using DBSettings.Updating.Migration;

namespace PMS.DBMigrations
{
    /// <summary>
    /// Records database version 18. Up makes no schema change.
    /// </summary>
    class DBMigration_v18 : DBVersionMigration
    {
        public override int DBVersion { get { return 18; } }

        protected override void Up()
        {
        }
    }
}
