
/*
 * Schema step for version 24: adds a per-person service period table, adds indexes and a unique
 * change-record constraint to _Person, and moves job responsibility from a person to a rank.
 * pms_Job and its old-copy table simply lose IdResponsible. pms_JobPlan first gets an IdRank
 * column filled from each responsible person's rank, and only then loses IdResponsible. The order
 * matters: the rank copy must run while IdResponsible still exists, and a column can only be
 * dropped after the foreign key and index that use it are gone.
 */
namespace PMS.DBMigrations
{
    class DBMigration_v24 : DBSettings.Updating.Migration.DBVersionMigration
    {
        /// <summary>
        /// Version this step stands for, one above DBMigration_v23.
        /// </summary>
        public override int DBVersion { get { return 24; } }

        protected override void Up()
        {
            // Several rows may share IdPerson, so a person can have many periods; DateTo may be
            // NULL.
            SQL(@"CREATE TABLE [dbo].[_PersonServiceTime](
	                [Id] [int] IDENTITY(1,1) NOT NULL,
	                [IdPerson] [int] NOT NULL,
	                [DateFrom] [date] NOT NULL,
	                [DateTo] [date] NULL,
	                [IDOuter] [int] NULL,
	                [IdChangeInfo] [int] NOT NULL,
                 CONSTRAINT [PK__PersonServiceTime] PRIMARY KEY CLUSTERED 
                (
	                [Id] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
                CONSTRAINT [UQ__PersonServiceTime_ChangeInfo] UNIQUE NONCLUSTERED 
                (
	                [IdChangeInfo] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                ) ON [PRIMARY]");
            SQL(@"CREATE NONCLUSTERED INDEX [IX__PersonServiceTime_Person] ON [dbo].[_PersonServiceTime] 
                (
	                [IdPerson] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                ");
            SQL(@"CREATE NONCLUSTERED INDEX [IX__PersonServiceTime_IDOuter] ON [dbo].[_PersonServiceTime] 
                (
	                [IDOuter] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                ");
            SQL(@"ALTER TABLE [dbo].[_PersonServiceTime]  WITH CHECK ADD  CONSTRAINT [FK__PersonServiceTime__ChangeInfo] FOREIGN KEY([IdChangeInfo])
                REFERENCES [dbo].[_ChangeInfo] ([Id])");
            SQL(@"ALTER TABLE [dbo].[_PersonServiceTime] CHECK CONSTRAINT [FK__PersonServiceTime__ChangeInfo]");
            SQL(@"ALTER TABLE [dbo].[_PersonServiceTime]  WITH CHECK ADD  CONSTRAINT [FK__PersonServiceTime__Person] FOREIGN KEY([IdPerson])
                REFERENCES [dbo].[_Person] ([Id])");
            SQL(@"ALTER TABLE [dbo].[_PersonServiceTime] CHECK CONSTRAINT [FK__PersonServiceTime__Person]");

            // Adding this constraint fails if existing _Person rows already share an IdChangeInfo
            // value.
            SQL(@"ALTER TABLE [dbo].[_Person] ADD  CONSTRAINT [UQ__Person_ChangeInfo] UNIQUE NONCLUSTERED 
                (
	                [IdChangeInfo] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                ");
            SQL(@"CREATE NONCLUSTERED INDEX [IX__Person__Rank] ON [dbo].[_Person] 
                (
	                [IdRank] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                ");
            SQL(@"CREATE NONCLUSTERED INDEX [IX__Person__Ship] ON [dbo].[_Person] 
                (
	                [IdShip] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                ");

            // SQL Server refuses to drop a column still referenced by a foreign key or index, so
            // the constraint and the index go first.
            SQL(@"ALTER TABLE [dbo].[pms_Job] DROP CONSTRAINT [FK_pms_Job__Person]");
            SQL(@"DROP INDEX [IX__Job_Responsible] ON [dbo].[pms_Job] WITH ( ONLINE = OFF )");
            SQL(@"ALTER TABLE [dbo].[pms_Job] DROP COLUMN [IdResponsible]");

            SQL(@"ALTER TABLE [dbo].[pms_Job_OldCopy] DROP COLUMN [IdResponsible]");

            // Nullable so existing plan rows can take the column before the copy below fills it.
            SQL(@"ALTER TABLE [dbo].[pms_JobPlan] ADD [IdRank] int NULL");

            SQL(@"CREATE NONCLUSTERED INDEX [IX_pms_JobPlan__Rank] ON [dbo].[pms_JobPlan] 
                (
	                [IdRank] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                ");
            SQL(@"ALTER TABLE [dbo].[pms_JobPlan]  WITH CHECK ADD  CONSTRAINT [FK_pms_JobPlan__Rank] FOREIGN KEY([IdRank])
                REFERENCES [dbo].[_Rank] ([Id])");
            SQL(@"ALTER TABLE [dbo].[pms_JobPlan] CHECK CONSTRAINT [FK_pms_JobPlan__Rank]");
            // The scalar subquery runs for each plan row. With IdResponsible 5 and person 5
            // holding IdRank 2, the plan gets IdRank 2. A NULL IdResponsible or no matching person
            // yields NULL. The rank foreign key above is already active, so a copied rank missing
            // from _Rank makes this update fail.
            SQL(@"UPDATE [dbo].[pms_JobPlan] SET [IdRank] = (SELECT [dbo].[_Person].[IdRank] FROM [dbo].[_Person] WHERE [dbo].[_Person].[Id] = [IdResponsible])");

            // Same drop order as for pms_Job, now that the rank has been copied out of
            // IdResponsible.
            SQL(@"ALTER TABLE [dbo].[pms_JobPlan] DROP CONSTRAINT [FK_pms_JobPlan__Person]");
            SQL(@"DROP INDEX [IX__JobPlan_Responsible] ON [dbo].[pms_JobPlan] WITH ( ONLINE = OFF )");
            SQL(@"ALTER TABLE [dbo].[pms_JobPlan] DROP COLUMN [IdResponsible]");
        }
    }
}
