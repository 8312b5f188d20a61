/*
 * Raises the schema to version 9. It adds three program-version integer columns to the
 * export/import info table and clears a flag on change records that job periods refer to.
 */
namespace PMS.DBMigrations
{
    using DBSettings.Updating.Migration;

    internal class DBMigration_v09 : DBVersionMigration
    {
        public override int DBVersion
        {
            get { return 9; }
        }

        /// <summary>
        /// Because of NOT NULL with DEFAULT(0), the columns can be added to a table that already
        /// has rows, and those rows get 0.
        /// </summary>
        protected override void Up()
        {
            // Добавлепие полей в таблицу _ExportImportInfo

            SQL(@"ALTER TABLE [dbo].[_ExportImportInfo] ADD 
                [ProgramVersion_1] int NOT NULL DEFAULT(0),
	            [ProgramVersion_2] int NOT NULL DEFAULT(0),
	            [ProgramVersion_3] int NOT NULL DEFAULT(0);");

            // Only _ChangeInfo rows referenced by some pms_JobPeriod get IsOldCopyNonEmpty set to
            // 'False'. All other rows keep their value.
            SQL(@"UPDATE [dbo].[_ChangeInfo] SET [IsOldCopyNonEmpty] = 'False' 
                WHERE [Id] in (SELECT [dbo].[pms_JobPeriod].[IdChangeInfo] FROM [dbo].[pms_JobPeriod]);");
        }
    }
}
