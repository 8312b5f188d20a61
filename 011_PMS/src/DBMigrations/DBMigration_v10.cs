/*
 * Raises the schema to version 10. It creates a template group table and links templates to it
 * through a nullable, indexed foreign key, then adds monitoring fields to both job tables.
 */
namespace PMS.DBMigrations
{
    using DBSettings.Updating.Migration;

    internal class DBMigration_v10 : DBVersionMigration
    {
        public override int DBVersion
        {
            get { return 10; }
        }

        protected override void Up()
        {
            SQL(@"CREATE TABLE [dbo].[pms_TGroup]
                    (
	                [Id] [int] IDENTITY(1,1) NOT NULL,
	                [Name] [nvarchar](max) NOT NULL,
                    CONSTRAINT [PK_pms_TGroup] PRIMARY KEY CLUSTERED 
                    ([Id] ASC) WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                    ) ON [PRIMARY]");

            // The column is nullable, so existing templates need no group and are left with NULL.
            SQL(@"ALTER TABLE [dbo].[pms_Template] ADD [IdTGroup] int NULL");

            // WITH CHECK tests the existing rows against the key. Every row is NULL right after
            // the column is added, so the check passes.
            SQL(@"ALTER TABLE [dbo].[pms_Template] WITH CHECK ADD CONSTRAINT [FK_pms_Template_pms_TGroup] 
                FOREIGN KEY([IdTGroup]) REFERENCES [dbo].[pms_TGroup] ([Id])");

            SQL("ALTER TABLE [dbo].[pms_Template] CHECK CONSTRAINT [FK_pms_Template_pms_TGroup]");

            // This index supports lookups and joins of templates by group.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_pms_Template_pms_TGroup] ON [dbo].[pms_Template] ([IdTGroup] ASC) 
                  WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]");

            SQL(@"ALTER TABLE [dbo].[pms_TJob] ADD 
                [IsInMonitoring] bit NOT NULL DEFAULT('False'),
                [ShortNameForMonitoring] nvarchar(max) NULL");

            // Unlike pms_TJob, where IsInMonitoring is NOT NULL and defaults to false, here both
            // columns allow NULL, so existing jobs get NULL.
            SQL(@"ALTER TABLE [dbo].[pms_Job] ADD 
                [IsInMonitoring] bit NULL,
                [ShortNameForMonitoring] nvarchar(max) NULL");
        }
    }
}
