/*
 * Schema step for version 25: adds recovery fields to _ExportImportInfo, replaces RecordNumber on
 * pms_CounterLogRecord with an indexed IDOuter column that carries the same values, and creates
 * the pms_InnerCompanySetting table.
 */
using DBSettings.Updating.Migration;

namespace PMS.DBMigrations
{
    class DBMigration_v25 : DBSettings.Updating.Migration.DBVersionMigration
    {
        /// <summary>
        /// Version this step stands for.
        /// </summary>
        public override int DBVersion { get { return 25; } }

        protected override void Up()
        {
            // A NOT NULL column with a default fills every existing row, so these rows get 0 and
            // 'False', which SQL Server converts to bit 0.
            SQL("ALTER TABLE [dbo].[_ExportImportInfo] ADD [RecoveryNumber] int NOT NULL DEFAULT(0);");
            SQL("ALTER TABLE [dbo].[_ExportImportInfo] ADD [IsRecoveryPackage] bit NOT NULL DEFAULT('False');");

            SQL("ALTER TABLE [dbo].[pms_CounterLogRecord] ADD [IDOuter] int NULL;");
            SQL(@"CREATE NONCLUSTERED INDEX [IX_pms_CounterLogRecord_IDOuter] ON [dbo].[pms_CounterLogRecord] 
                (
	                [IDOuter] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");
            // Copies each RecordNumber into IDOuter before the drop below, so the values survive;
            // a record numbered 7 keeps 7 as its IDOuter.
            SQL(@"UPDATE [dbo].[pms_CounterLogRecord] SET [IDOuter] = [RecordNumber]");
            SQL(@"ALTER TABLE [dbo].[pms_CounterLogRecord] DROP COLUMN [RecordNumber];");

            SQL(@"CREATE TABLE [dbo].[pms_InnerCompanySetting](
	            [Id] [int] IDENTITY(1,1) NOT NULL,
	            [IdChangeInfo] [int] NOT NULL,
	            [UseLastExportDate] [bit] NOT NULL,
                CONSTRAINT [PK_pms_InnerCompanySetting] PRIMARY KEY CLUSTERED 
                (
	            [Id] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
                CONSTRAINT [UQ_pms_InnerCompanySetting_ChangeInfo] UNIQUE NONCLUSTERED 
                (
	            [IdChangeInfo] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                ) ON [PRIMARY]");
            // Validation costs nothing because the table is new and empty.
            SQL(@"ALTER TABLE [dbo].[pms_InnerCompanySetting]  WITH CHECK ADD  CONSTRAINT [FK_pms_InnerCompanySetting__ChangeInfo] FOREIGN KEY([IdChangeInfo])
                REFERENCES [dbo].[_ChangeInfo] ([Id])");
            SQL(@"ALTER TABLE [dbo].[pms_InnerCompanySetting] CHECK CONSTRAINT [FK_pms_InnerCompanySetting__ChangeInfo]");
            // The default is added after creation and gets a generated name; inserts that omit
            // UseLastExportDate store 0.
            SQL(@"ALTER TABLE [dbo].[pms_InnerCompanySetting] ADD  DEFAULT ('False') FOR [UseLastExportDate]");
        }
    }
}
