using DBSettings.Updating.Migration;

namespace PMS.DBMigrations
{
    /// <summary>
    /// Records database version 19. Up makes no schema change.
    /// </summary>
    class DBMigration_v19 : DBVersionMigration
    {
        public override int DBVersion { get { return 19; } }

        protected override void Up()
        {
        }
    }
}
