
/*
 * Schema step for version 23: adds receipt quantity and date columns to spare order items, creates
 * the dms_smsDocument_Ship_NotVisible link table between documents and ships with its indexes and
 * foreign keys, and widens the requisition description. The statements run in the order written,
 * and the later ones need objects made earlier: each index and constraint needs the table to exist
 * first. Every added column is nullable, so existing rows just get NULL.
 */
namespace PMS.DBMigrations
{
    class DBMigration_v23 : DBSettings.Updating.Migration.DBVersionMigration
    {
        /// <summary>
        /// Version this step stands for; DBMigration_v24 and DBMigration_v25 in this folder follow
        /// it with 24 and 25.
        /// </summary>
        public override int DBVersion { get { return 23; } }
        protected override void Up()
        {
            SQL(@"ALTER TABLE [dbo].[pms_SpareOrderItem] ADD [NumberReceipt] [decimal](28, 10) NULL");
            SQL(@"ALTER TABLE [dbo].[pms_SpareOrderItem] ADD [DateReceipt] [date] NULL");
            // Each row is tied to one change record because IdChangeInfo is unique, and a
            // document-ship pair can appear only once. IdShip is nullable, and SQL Server treats
            // NULLs as equal in a UNIQUE constraint, so a document can have at most one row with
            // no ship.
            SQL(@"CREATE TABLE [dbo].[dms_smsDocument_Ship_NotVisible](
	                [Id] [int] IDENTITY(1,1) NOT NULL,
	                [IdSmsDocument] [int] NOT NULL,
	                [IdShip] [int] NULL,
	                [IDOuter] [int] NULL,
	                [IdChangeInfo] [int] NOT NULL,
                CONSTRAINT [PK_dms_smsDocument_Ship_NotVisible] PRIMARY KEY CLUSTERED 
                (
	                [Id] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
                CONSTRAINT [UQ__smsDocumentShip_ChangeInfo] UNIQUE NONCLUSTERED 
                (
	                [IdChangeInfo] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
                CONSTRAINT [UQ__smsDocument_Ship] UNIQUE NONCLUSTERED 
                (
	                [IdSmsDocument] ASC,
	                [IdShip] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                ) ON [PRIMARY]");
            SQL(@"
                CREATE NONCLUSTERED INDEX [IX_smsDocumentShip] ON [dbo].[dms_smsDocument_Ship_NotVisible] 
                (
	                [IdSmsDocument] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                ");
            SQL(@"
                CREATE NONCLUSTERED INDEX [IX_smsDocumentShip_IDOuter] ON [dbo].[dms_smsDocument_Ship_NotVisible] 
                (
	                [IDOuter] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                ");
            // WITH CHECK validates existing rows, which costs nothing here because the table was
            // just created and is empty.
            SQL(@"ALTER TABLE [dbo].[dms_smsDocument_Ship_NotVisible]  WITH CHECK ADD  CONSTRAINT [FK_dms_smsDocument__Ship] FOREIGN KEY([IdShip])
                REFERENCES [dbo].[_Ship] ([IdShip])");
            SQL(@"ALTER TABLE [dbo].[dms_smsDocument_Ship_NotVisible] CHECK CONSTRAINT [FK_dms_smsDocument__Ship]");
            SQL(@"ALTER TABLE [dbo].[dms_smsDocument_Ship_NotVisible]  WITH CHECK ADD  CONSTRAINT [FK_dms_smsDocument_pms_ChangeInfo] FOREIGN KEY([IdChangeInfo])
                REFERENCES [dbo].[_ChangeInfo] ([Id])");
            SQL(@"ALTER TABLE [dbo].[dms_smsDocument_Ship_NotVisible] CHECK CONSTRAINT [FK_dms_smsDocument_pms_ChangeInfo]");
            SQL(@"ALTER TABLE [dbo].[dms_smsDocument_Ship_NotVisible]  WITH CHECK ADD  CONSTRAINT [FK_dms_smsDocument_dms_smsDocument] FOREIGN KEY([IdSmsDocument])
                REFERENCES [dbo].[dms_smsDocument] ([Id])");
            SQL(@"ALTER TABLE [dbo].[dms_smsDocument_Ship_NotVisible] CHECK CONSTRAINT [FK_dms_smsDocument_dms_smsDocument]");
            // Changing to nvarchar(max) keeps the stored text and lets the column hold
            // descriptions of any length.
            SQL(@"ALTER TABLE [dbo].[pms_Requisition] ALTER COLUMN [Description] [nvarchar](max) NULL");
        }
    }
}
