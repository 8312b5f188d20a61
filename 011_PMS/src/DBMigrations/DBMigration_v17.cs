using DBSettings.Updating.Migration;

namespace PMS.DBMigrations
{
    /// <summary>
    /// Records database version 17. Up makes no schema change: neither the entity model (the
    /// schema as it stood at version 23, where the first schema and the later steps look alike)
    /// nor the migrations beside this one show a step of this version.
    /// </summary>
    class DBMigration_v17 : DBVersionMigration
    {
        public override int DBVersion { get { return 17; } }

        protected override void Up()
        {
        }
    }
}
