/*
 * Raises the schema to version 11 by adding an integer SortNumber column to _Ship, with existing
 * rows set to 0.
 */
namespace PMS.DBMigrations
{
    using DBSettings.Updating.Migration;

    internal class DBMigration_v11 : DBVersionMigration
    {
        public override int DBVersion
        {
            get { return 11; }
        }

        protected override void Up()
        {
            // Добавление полей в таблицу _Ship

            SQL(@"ALTER TABLE [dbo].[_Ship] ADD [SortNumber] int NOT NULL DEFAULT(0);");
        }
    }
}
