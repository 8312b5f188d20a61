/*
 * Extends the database schema by one version. Up first creates the inspection tables: inspectors,
 * inspection names, inspections, observations, file links and plans, each with its keys and
 * indexes. It then adds stored procedures that derive an inspection's overdue or notification
 * status from its open observations and count those statuses per ship, per company or for the
 * whole fleet. It also adds an ExportCode column and several indexes to _ChangeInfo, adds two
 * procedures that clear or apply that code, and redefines an existing job history statistics
 * procedure. Each step is a raw T-SQL string passed to the inherited SQL method, and the
 * statements rely on running in the order written.
 */
using DBSettings.Updating.Migration;
using System;

namespace PMS.DBMigrations
{
    /// <summary>
    /// Migration for version 28. It keeps no state of its own and only overrides DBVersion and Up,
    /// so all of its behaviour lives in the SQL text. Its statements refer to _ChangeInfo, _Ship,
    /// _Person, _Rank, pms_FileInfo, _ExportImportInfo and the pms job tables, and all of these
    /// must already exist when Up runs.
    /// </summary>
    class DBMigration_v28 : DBVersionMigration
    {
        /// <summary>
        /// Returns the fixed value 28, the same number that appears in the class name.
        /// </summary>
        public override int DBVersion
        {
            get
            {
                return 28;
            }
        }

        /// <summary>
        /// Runs the statements top to bottom, and the order matters. Each table comes before its
        /// keys and indexes, and each referenced table comes before any key that points at it.
        /// GetInspectionStatus is created before the two procedures that EXEC it. No step checks
        /// whether an object already exists, so a second run on the same database fails at the
        /// first CREATE TABLE. The final ALTER PROCEDURE needs
        /// CountStatisticForJobHistoryByShipByPeriod and CalcStatusForJobHistoryRecord to exist
        /// already. It fills missing IsNotOnTime_Result values only in its table variable, not in
        /// pms_JobHistoryRecord.
        /// </summary>
        protected override void Up()
        {
            //Create hseq_Inspector                        
            SQL(@"CREATE TABLE [dbo].[hseq_Inspector](
	                [Id] [int] IDENTITY(1,1) NOT NULL,
	                [Name] [nvarchar] (max) NOT NULL,
                    [Email] [nvarchar] (max) NULL,
                    [Tel] [nvarchar](50) NULL,
                    [Info] [nvarchar] (max) NULL,
	                [IDOuter] [int] NULL,
	                [IdChangeInfo] [int] NOT NULL,
                CONSTRAINT [PK_hseq_Inspector] PRIMARY KEY CLUSTERED 
                (
	                [Id] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
				
                CONSTRAINT [UQ_hseq_Inspector_ChangeInfo] UNIQUE NONCLUSTERED 
                (
	                [IdChangeInfo] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],						
                ) ON [PRIMARY]");

            // hseq_Inspector, created just above, has an identity key and a unique IdChangeInfo,
            // so each inspector owns a separate _ChangeInfo row and no two inspectors can share
            // one. IDOuter is nullable and not unique, so many rows may hold NULL or the same
            // value in this index.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_hseq_Inspector_IDOuter] ON [dbo].[hseq_Inspector] 
                (
	                [IDOuter] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");

            // Adding the key WITH CHECK validates existing rows, and because the table was just
            // created and is empty, that check always passes. From then on, every inserted
            // IdChangeInfo must match an _ChangeInfo.Id. Since the column is NOT NULL, the
            // _ChangeInfo row has to be inserted before the inspector row.
            SQL(@"ALTER TABLE [dbo].[hseq_Inspector]  WITH CHECK ADD  CONSTRAINT [FK_hseq_Inspector__ChangeInfo] FOREIGN KEY([IdChangeInfo])
                REFERENCES [dbo].[_ChangeInfo] ([Id])");

            // Enables the key added above. The same add-then-enable pair is repeated for every
            // foreign key in this migration.
            SQL(@"ALTER TABLE [dbo].[hseq_Inspector] CHECK CONSTRAINT [FK_hseq_Inspector__ChangeInfo]");


            //Create hseq_InspectionName                        
            SQL(@"CREATE TABLE [dbo].[hseq_InspectionName](
	                [Id] [int] IDENTITY(1,1) NOT NULL,
	                [Name] [nvarchar] (max) NOT NULL,
                    [Type] [int] NOT NULL,
                    [IsSIRE] [bit] NOT NULL,
                    [IsFlotInspection] [bit] NOT NULL,
                    [IsShowInPlan] [bit] NOT NULL,
                    [IsActive] [bit] NOT NULL,
	                [IDOuter] [int] NULL,
	                [IdChangeInfo] [int] NOT NULL,
                CONSTRAINT [PK_hseq_InspectionName] PRIMARY KEY CLUSTERED 
                (
	                [Id] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
				
                CONSTRAINT [UQ_hseq_InspectionName_ChangeInfo] UNIQUE NONCLUSTERED 
                (
	                [IdChangeInfo] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],						
                ) ON [PRIMARY]");

            // hseq_InspectionName has Type and four NOT NULL bit flags with no declared defaults,
            // so every insert must supply all of them. Like the inspector table, it gets an
            // IDOuter index and a unique IdChangeInfo.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_hseq_InspectionName_IDOuter] ON [dbo].[hseq_InspectionName] 
                (
	                [IDOuter] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");

            // Index on the IsFlotInspection flag, so reads that filter names by it can seek
            // instead of scanning.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_hseq_InspectionName_IsFlotInspection] ON [dbo].[hseq_InspectionName] 
                (
	                [IsFlotInspection] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");

            // Same one-to-one _ChangeInfo key as for inspectors; the _ChangeInfo row must be
            // inserted first.
            SQL(@"ALTER TABLE [dbo].[hseq_InspectionName]  WITH CHECK ADD  CONSTRAINT [FK_hseq_InspectionName__ChangeInfo] FOREIGN KEY([IdChangeInfo])
                REFERENCES [dbo].[_ChangeInfo] ([Id])");

            SQL(@"ALTER TABLE [dbo].[hseq_InspectionName] CHECK CONSTRAINT [FK_hseq_InspectionName__ChangeInfo]");


            //Create hseq_Inspection                        
            SQL(@"CREATE TABLE [dbo].[hseq_Inspection](
	                [Id] [int] IDENTITY(1,1) NOT NULL,
                    [IdShip] [int] NULL,
                    [State] [int] NOT NULL,
                    [IsCreatedByCompany] [bit] NOT NULL,
                    [IdInspectionName] [int] NOT NULL,
                    [IdInspector] [int] NULL,
                    [InspectorOther] [nvarchar] (max) NULL,
                    [Date] [date] NOT NULL,
                    [Port] [nvarchar] (max) NULL,
                    [CommentByCompany] [nvarchar] (max) NULL,
                    [CommentByShip] [nvarchar] (max) NULL,
                    [PerformToDate] [date] NULL,
                    [Notification] [int] NULL,
	                [IDOuter] [int] NULL,
	                [IdChangeInfo] [int] NOT NULL,
                CONSTRAINT [PK_hseq_Inspection] PRIMARY KEY CLUSTERED 
                (
	                [Id] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
				
                CONSTRAINT [UQ_hseq_Inspection_ChangeInfo] UNIQUE NONCLUSTERED 
                (
	                [IdChangeInfo] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],						
                ) ON [PRIMARY]");

            // An inspection needs an inspection name, while its ship and its registered inspector
            // are optional; InspectorOther is free text next to IdInspector. Date and State are
            // required, but PerformToDate and Notification may be NULL.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_hseq_Inspection_IDOuter] ON [dbo].[hseq_Inspection] 
                (
	                [IDOuter] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");

            // CountInspectionStatusStatistic, created further down, keeps inspections whose State
            // is not 2 and then filters by its flags. When @isCompanyModule is false, it takes
            // every such inspection whatever its ship. When it is true with a NULL @shipId, it
            // takes only inspections with a NULL IdShip. When it is true with a ship id, it takes
            // that ship's inspections. Status 1 adds to @countOverdue, status 2 adds to
            // @countNotification, and status 0 adds nothing. Both outputs start at 0. Example:
            // three open inspections with statuses 1, 0 and 2 give 1 and 1.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_hseq_Inspection_State] ON [dbo].[hseq_Inspection] 
                (
	                [State] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");

            // Index on the NOT NULL IsCreatedByCompany flag, for reads that split inspections by
            // it.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_hseq_Inspection_IsCreatedByCompany] ON [dbo].[hseq_Inspection] 
                (
	                [IsCreatedByCompany] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");

            // Ties each inspection to its own _ChangeInfo row, one to one because IdChangeInfo is
            // unique.
            SQL(@"ALTER TABLE [dbo].[hseq_Inspection]  WITH CHECK ADD  CONSTRAINT [FK_hseq_Inspection__ChangeInfo] FOREIGN KEY([IdChangeInfo])
                REFERENCES [dbo].[_ChangeInfo] ([Id])");

            SQL(@"ALTER TABLE [dbo].[hseq_Inspection] CHECK CONSTRAINT [FK_hseq_Inspection__ChangeInfo]");


            // IdShip references _Ship.IdShip and is nullable, and a NULL value passes the key.
            // CountInspectionStatusStatisticByFleet walks only open inspections with a non-null
            // IdShip. If @checkdate is given, each inspection is checked against that date. If it
            // is NULL, the procedure first stores, for each _Ship row, the CreateDate of that
            // ship's _ExportImportInfo row with IsExport false and the highest Id, and checks each
            // inspection against its ship's stored date. A ship with no such row stores NULL,
            // GetInspectionStatus then matches no observation, and that ship's inspections count
            // as status 0.
            SQL(@"ALTER TABLE [dbo].[hseq_Inspection]  WITH CHECK ADD  CONSTRAINT [FK_hseq_Inspection__Ship] FOREIGN KEY([IdShip])
                REFERENCES [dbo].[_Ship] ([IdShip])");

            SQL(@"ALTER TABLE [dbo].[hseq_Inspection] CHECK CONSTRAINT [FK_hseq_Inspection__Ship]");

            // Supports the IdShip = @shipId filter in CountInspectionStatusStatistic and lookups
            // of a ship's inspections.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_hseq_Inspection_IdShip] ON [dbo].[hseq_Inspection] 
                (
	                [IdShip] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");


            // IdInspectionName is NOT NULL, so every inspection must point at an existing name.
            // With no ON DELETE clause, a name that is still referenced cannot be deleted.
            SQL(@"ALTER TABLE [dbo].[hseq_Inspection]  WITH CHECK ADD  CONSTRAINT [FK_hseq_Inspection_hseq_InspectionName] FOREIGN KEY([IdInspectionName])
                REFERENCES [dbo].[hseq_InspectionName] ([Id])");

            SQL(@"ALTER TABLE [dbo].[hseq_Inspection] CHECK CONSTRAINT [FK_hseq_Inspection_hseq_InspectionName]");

            // Index on the required name key, for joins from a name to its inspections.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_hseq_Inspection_IdInspectionName] ON [dbo].[hseq_Inspection] 
                (
	                [IdInspectionName] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");


            // IdInspector is nullable, so the key only checks non-null values and an inspection
            // may have no registered inspector.
            SQL(@"ALTER TABLE [dbo].[hseq_Inspection]  WITH CHECK ADD  CONSTRAINT [FK_hseq_Inspection_hseq_Inspector] FOREIGN KEY([IdInspector])
                REFERENCES [dbo].[hseq_Inspector] ([Id])");

            SQL(@"ALTER TABLE [dbo].[hseq_Inspection] CHECK CONSTRAINT [FK_hseq_Inspection_hseq_Inspector]");

            // Last step for hseq_Inspection. The next table, hseq_Observation, references it, so
            // it must exist first.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_hseq_Inspection_IdInspector] ON [dbo].[hseq_Inspection] 
                (
	                [IdInspector] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");

            //Create hseq_Observation                        
            SQL(@"CREATE TABLE [dbo].[hseq_Observation](
	                [Id] [int] IDENTITY(1,1) NOT NULL,
                    [IdInspection] [int] NOT NULL,
                    [Type] [int] NOT NULL,
                    [Observation] [nvarchar] (max) NOT NULL,
                    [Reason] [nvarchar] (max) NULL,
                    [CorrectAction] [nvarchar] (max) NULL,
                    [WarningAction] [nvarchar] (max) NULL,
                    [IdPersonInCompany] [int] NULL,
                    [PersonInCompany] [nvarchar] (max) NULL,
                    [IdRankInShip] [int] NULL,
                    [PerformToDate] [date] NULL,
                    [Notification] [int] NULL,
                    [IsRequiredCompanyAttention] [bit] NOT NULL,
                    [IsAgreedInCompany] [bit] NOT NULL,
                    [ClosedDate] [date] NULL,
                    [CommentByCompany] [nvarchar] (max) NULL,
	                [IDOuter] [int] NULL,
	                [IdChangeInfo] [int] NOT NULL,
                CONSTRAINT [PK_hseq_Observation] PRIMARY KEY CLUSTERED 
                (
	                [Id] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
				
                CONSTRAINT [UQ_hseq_Observation_ChangeInfo] UNIQUE NONCLUSTERED 
                (
	                [IdChangeInfo] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],						
                ) ON [PRIMARY]");

            // Each observation belongs to one inspection. GetInspectionStatus only looks at
            // observations whose ClosedDate is NULL. An open observation with a NULL PerformToDate
            // never compares true, so it can never make its inspection overdue or due for
            // notification.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_hseq_Observation_IDOuter] ON [dbo].[hseq_Observation] 
                (
	                [IDOuter] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");

            // Index for reads that filter observations by the NOT NULL IsRequiredCompanyAttention
            // flag.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_hseq_Observation_IsRequiredCompanyAttention] ON [dbo].[hseq_Observation] 
                (
	                [IsRequiredCompanyAttention] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");

            // One-to-one link from each observation to its own _ChangeInfo row.
            SQL(@"ALTER TABLE [dbo].[hseq_Observation]  WITH CHECK ADD  CONSTRAINT [FK_hseq_Observation__ChangeInfo] FOREIGN KEY([IdChangeInfo])
                REFERENCES [dbo].[_ChangeInfo] ([Id])");

            SQL(@"ALTER TABLE [dbo].[hseq_Observation] CHECK CONSTRAINT [FK_hseq_Observation__ChangeInfo]");


            // Every observation must belong to an existing inspection. With no ON DELETE clause,
            // an inspection that still has observations cannot be deleted.
            SQL(@"ALTER TABLE [dbo].[hseq_Observation]  WITH CHECK ADD  CONSTRAINT [FK_hseq_Observation_hseq_Inspection] FOREIGN KEY([IdInspection])
                REFERENCES [dbo].[hseq_Inspection] ([Id])");

            SQL(@"ALTER TABLE [dbo].[hseq_Observation] CHECK CONSTRAINT [FK_hseq_Observation_hseq_Inspection]");

            // Both EXISTS checks in GetInspectionStatus filter hseq_Observation by IdInspection.
            // This index lets them avoid a full scan when one inspection is checked at a time in
            // the counting loops.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_hseq_Observation_IdInspection] ON [dbo].[hseq_Observation] 
                (
	                [IdInspection] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");

            // IdPersonInCompany may point at _Person.Id, while the PersonInCompany text column
            // next to it has no constraint. Either, both or neither may be filled.
            SQL(@"ALTER TABLE [dbo].[hseq_Observation]  WITH CHECK ADD  CONSTRAINT [FK_hseq_Observation__Person] FOREIGN KEY([IdPersonInCompany])
                REFERENCES [dbo].[_Person] ([Id])");

            SQL(@"ALTER TABLE [dbo].[hseq_Observation] CHECK CONSTRAINT [FK_hseq_Observation__Person]");

            // Index for finding observations by person.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_hseq_Observation_IdPersonInCompany] ON [dbo].[hseq_Observation] 
                (
	                [IdPersonInCompany] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");

            // IdRankInShip optionally references _Rank.Id; a NULL value skips the check.
            SQL(@"ALTER TABLE [dbo].[hseq_Observation]  WITH CHECK ADD  CONSTRAINT [FK_hseq_Observation__Rank] FOREIGN KEY([IdRankInShip])
                REFERENCES [dbo].[_Rank] ([Id])");

            SQL(@"ALTER TABLE [dbo].[hseq_Observation] CHECK CONSTRAINT [FK_hseq_Observation__Rank]");

            // Final index on hseq_Observation; hseq_Observation_File, created below, references
            // this table.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_hseq_Observation_IdRankInShip] ON [dbo].[hseq_Observation] 
                (
	                [IdRankInShip] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");


            //Create hseq_Inspection_File
            SQL(@"CREATE TABLE [dbo].[hseq_Inspection_File](
	                [Id] [int] IDENTITY(1,1) NOT NULL,
	                [IdFileInfo] [int] NOT NULL,
	                [IdInspection] [int] NOT NULL,
                CONSTRAINT [PK_hseq_Inspection_File] PRIMARY KEY CLUSTERED 
                (
	                [Id] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
                CONSTRAINT [UQ_hseq_Inspection_File_pms_FileInfo] UNIQUE NONCLUSTERED 
                (
	                [IdFileInfo] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                ) ON [PRIMARY]");

            // hseq_Inspection_File links a pms_FileInfo row to an inspection. The unique
            // IdFileInfo lets each file info row be attached to at most one inspection, while an
            // inspection can have many files.
            SQL(@"ALTER TABLE [dbo].[hseq_Inspection_File]  WITH CHECK ADD  CONSTRAINT [FK_hseq_Inspection_File_pms_FileInfo] FOREIGN KEY([IdFileInfo])
                    REFERENCES [dbo].[pms_FileInfo] ([Id])");

            SQL(@"ALTER TABLE [dbo].[hseq_Inspection_File] CHECK CONSTRAINT [FK_hseq_Inspection_File_pms_FileInfo]");

            // The second required key: a link row cannot exist unless both its file and its
            // inspection exist.
            SQL(@"ALTER TABLE [dbo].[hseq_Inspection_File]  WITH CHECK ADD  CONSTRAINT [FK_hseq_Inspection_File_hseq_Inspection] FOREIGN KEY([IdInspection])
                    REFERENCES [dbo].[hseq_Inspection] ([Id])");

            SQL(@"ALTER TABLE [dbo].[hseq_Inspection_File] CHECK CONSTRAINT [FK_hseq_Inspection_File_hseq_Inspection]");

            // Lists an inspection's files. IdFileInfo is already indexed through its unique
            // constraint.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_hseq_Inspection_File_hseq_Inspection] ON [dbo].[hseq_Inspection_File](
	                [IdInspection] ASC
                )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]");


            //Create hseq_Observation_File
            SQL(@"CREATE TABLE [dbo].[hseq_Observation_File](
	                [Id] [int] IDENTITY(1,1) NOT NULL,
	                [IdFileInfo] [int] NOT NULL,
	                [IdObservation] [int] NOT NULL,
                CONSTRAINT [PK_hseq_Observation_File] PRIMARY KEY CLUSTERED 
                (
	                [Id] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
                CONSTRAINT [UQ_hseq_Observation_File_pms_FileInfo] UNIQUE NONCLUSTERED 
                (
	                [IdFileInfo] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                ) ON [PRIMARY]");

            // Same link shape for observations: one pms_FileInfo row can belong to at most one
            // observation.
            SQL(@"ALTER TABLE [dbo].[hseq_Observation_File]  WITH CHECK ADD  CONSTRAINT [FK_hseq_Observation_File_pms_FileInfo] FOREIGN KEY([IdFileInfo])
                    REFERENCES [dbo].[pms_FileInfo] ([Id])");

            SQL(@"ALTER TABLE [dbo].[hseq_Observation_File] CHECK CONSTRAINT [FK_hseq_Observation_File_pms_FileInfo]");

            // Can be added here because hseq_Observation was created earlier in Up.
            SQL(@"ALTER TABLE [dbo].[hseq_Observation_File]  WITH CHECK ADD  CONSTRAINT [FK_hseq_Observation_File_hseq_Observation] FOREIGN KEY([IdObservation])
                    REFERENCES [dbo].[hseq_Observation] ([Id])");

            SQL(@"ALTER TABLE [dbo].[hseq_Observation_File] CHECK CONSTRAINT [FK_hseq_Observation_File_hseq_Observation]");

            // Lookup index for an observation's files.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_hseq_Observation_File_hseq_Observation] ON [dbo].[hseq_Observation_File](
	                [IdObservation] ASC
                )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]");

            //Create hseq_InspectionPlan                        
            SQL(@"CREATE TABLE [dbo].[hseq_InspectionPlan](
	                [Id] [int] IDENTITY(1,1) NOT NULL,
                    [IdShip] [int] NOT NULL,
                    [IdInspectionName] [int] NOT NULL,
                    [PlanDate] [date] NOT NULL,
                    [FactDate] [date] NULL,
                CONSTRAINT [PK_hseq_InspectionPlan] PRIMARY KEY CLUSTERED 
                (
	                [Id] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],				
                ) ON [PRIMARY]");

            // hseq_InspectionPlan stores a required plan date and an optional actual date for each
            // ship and inspection name. Unlike the other new tables, it has no IdChangeInfo or
            // IDOuter column, so it gets no _ChangeInfo key or IDOuter index. Here IdShip is NOT
            // NULL.
            SQL(@"ALTER TABLE [dbo].[hseq_InspectionPlan]  WITH CHECK ADD  CONSTRAINT [FK_hseq_InspectionPlan__Ship] FOREIGN KEY([IdShip])
                REFERENCES [dbo].[_Ship] ([IdShip])");

            SQL(@"ALTER TABLE [dbo].[hseq_InspectionPlan] CHECK CONSTRAINT [FK_hseq_InspectionPlan__Ship]");

            // Index for plan lookups by ship.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_hseq_InspectionPlan_IdShip] ON [dbo].[hseq_InspectionPlan] 
                (
	                [IdShip] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");


            // A plan row also needs an existing inspection name.
            SQL(@"ALTER TABLE [dbo].[hseq_InspectionPlan]  WITH CHECK ADD  CONSTRAINT [FK_hseq_InspectionPlan_hseq_InspectionName] FOREIGN KEY([IdInspectionName])
                REFERENCES [dbo].[hseq_InspectionName] ([Id])");

            SQL(@"ALTER TABLE [dbo].[hseq_InspectionPlan] CHECK CONSTRAINT [FK_hseq_InspectionPlan_hseq_InspectionName]");

            // GetInspectionStatus, created next, reads only the given inspection's observations
            // whose ClosedDate is NULL. It returns 1 if any has a PerformToDate before @checkdate.
            // Otherwise it returns 2 if any has a PerformToDate on or before @checkdate plus that
            // observation's own Notification days. Otherwise it returns 0. Example with check day
            // D: due D-1 gives 1; due D+5 with Notification 7 gives 2, since D+5 <= D+7; due on D
            // with Notification 0 gives 2, because the first test is strict. A NULL Notification
            // makes the second test unknown for that row.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_hseq_InspectionPlan_IdInspectionName] ON [dbo].[hseq_InspectionPlan] 
                (
	                [IdInspectionName] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");

            //Create procedure [GetInspectionStatus]
            SQL(@"-- =============================================   
                -- Author:		Petrova   
                -- Create date: 2018-06-15   
                -- Create date: 2018-06-15   
                -- Description:	Calculation of inspection status   
                -- Result is @status: None = 0, Overdue = 1, Notification = 2   
                -- =============================================   
                CREATE PROCEDURE [dbo].[GetInspectionStatus] (@inspectionId int, @checkdate date, @status int OUTPUT)   
                AS   
                BEGIN   
                    SET NOCOUNT ON;   

	                IF EXISTS (SELECT * FROM [dbo].hseq_Observation where 
				                IdInspection = @inspectionId AND 
				                ClosedDate IS NULL AND 
				                PerformToDate < @checkdate)
	                BEGIN
		                SET @status = 1
	                END
	                ELSE
	                BEGIN 					
		                IF EXISTS (SELECT * FROM [dbo].hseq_Observation where 
				                IdInspection = @inspectionId AND 
				                ClosedDate IS NULL AND 
				                PerformToDate <= DATEADD(day ,[dbo].hseq_Observation.Notification, @checkdate))
			                SET @status = 2
		                ELSE 
			                SET @status = 0
	                END
                END		");


            //Create procedure [CountInspectionStatusStatistic]
            SQL(@"-- =============================================
-- Author:		Kowalski J
-- Create date: 2018-07-05
-- Modify date: 2018-07-06   
-- Description:	Calculation of inspection status statistic. Possible variants fo use: 
--	1) For specific ship in Company Module: @isCompanyModule = true, @shipId <> Null
--  2) For company audits in Company Module: @isCompanyModule = true, @shipId = Null
--  3) For specific ship in Ship Module: @isCompanyModule = false, @shipId = Null
-- =============================================
CREATE PROCEDURE [dbo].[CountInspectionStatusStatistic] (@isCompanyModule bit, @shipId int, @checkdate date, @countOverdue int OUTPUT, @countNotification int OUTPUT)   
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @insp_Id int;
    DECLARE @insp_Status int;

	DECLARE insp_cursor CURSOR FOR SELECT [insp].[Id] FROM [dbo].[hseq_Inspection] AS [insp]
			WHERE [insp].[State] <> 2 --Closed = 2
			AND 
			(@isCompanyModule = 'False' -- variant 3)
			OR (@shipId is NULL AND [insp].[IdShip] is NULL) -- variant 2)
			OR (@shipId is NOT NULL AND [insp].[IdShip] = @shipId)-- variant 1)
			);
	
	SET @countOverdue = 0;
	SET @countNotification = 0; 
    OPEN insp_cursor;   
    FETCH NEXT FROM insp_cursor INTO @insp_Id;  
    WHILE @@FETCH_STATUS = 0 
    BEGIN
            EXEC GetInspectionStatus @insp_Id, @checkdate, @insp_Status OUTPUT;
            -- None = 0, Overdue = 1, Notification = 2  
            IF(@insp_Status = 1)
                SET @countOverdue = @countOverdue + 1;
            ELSE IF(@insp_Status = 2)
                SET @countNotification = @countNotification + 1;	   
            FETCH NEXT FROM insp_cursor INTO @insp_Id
    END
    CLOSE insp_cursor;   
    DEALLOCATE insp_cursor; 
END");


            //Create procedure [CountInspectionStatusStatisticByFleet]
            SQL(@"-- =============================================
-- Author:		Kowalski J
-- Create date: 2018-07-09
-- Modify date: 2018-07-09   
-- Description:	Calculation of inspection status statistic for all fleet (Use in Company Module).   
--	If @checkdate is NULL then check date is determined sa last export date on Ship.
-- =============================================
CREATE PROCEDURE [dbo].[CountInspectionStatusStatisticByFleet] (@checkdate date, @countOverdue int OUTPUT, @countNotification int OUTPUT)   
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @insp_Id int;
	DECLARE @insp_IdShip int;
    DECLARE @insp_Status int;
	DECLARE @lastExportInfoOnShip table ([IdShip] int NOT NULL, [LastExport] date NULL); 
	DECLARE @lastExportDateOnShip date;

	IF (@checkdate is NULL)
	INSERT INTO @lastExportInfoOnShip  
			    SELECT [s].[IdShip]
				    ,(SELECT TOP(1) [CreateDate] FROM [dbo].[_ExportImportInfo] WHERE [IdShip] = [s].[IdShip] AND [IsExport] = 'False'
					ORDER BY ([Id]) DESC)        
			    FROM [dbo].[_Ship] as [s]

	DECLARE insp_cursor CURSOR FOR SELECT [insp].[Id], [insp].[IdShip] FROM [dbo].[hseq_Inspection] AS [insp]
			WHERE [insp].[State] <> 2 --Closed = 2
			AND [insp].[IdShip] is NOT NULL;
	
	SET @countOverdue = 0;
	SET @countNotification = 0; 
    OPEN insp_cursor;   
    FETCH NEXT FROM insp_cursor INTO @insp_Id, @insp_IdShip;  
    WHILE @@FETCH_STATUS = 0 
    BEGIN
			IF(@checkdate is NOT NULL) 
				EXEC GetInspectionStatus @insp_Id, @checkdate, @insp_Status OUTPUT;
			ELSE
			BEGIN 
				SET @lastExportDateOnShip = (SELECT TOP (1) [LastExport] FROM @lastExportInfoOnShip WHERE [IdShip] = @insp_IdShip);
				EXEC GetInspectionStatus @insp_Id, @lastExportDateOnShip, @insp_Status OUTPUT; 
			END

            -- None = 0, Overdue = 1, Notification = 2  
            IF(@insp_Status = 1)
                SET @countOverdue = @countOverdue + 1;
            ELSE IF(@insp_Status = 2)
                SET @countNotification = @countNotification + 1;	   
            FETCH NEXT FROM insp_cursor INTO @insp_Id, @insp_IdShip;  
    END
    CLOSE insp_cursor;   
    DEALLOCATE insp_cursor; 
END");


            //Add field [ExportCode] in [_ChangeInfo]
            SQL(@"ALTER TABLE [dbo].[_ChangeInfo] ADD [ExportCode] [uniqueidentifier] NULL");
            // ExportCode is added as nullable, so every existing row starts with NULL. This index
            // serves the procedures created below. ResetChangeInfoExportCode sets ExportCode back
            // to NULL on every row that holds one. ProcessChangeInfoRecordsAfterExport finds its
            // rows with ExportCode = @exportCode. The index can only be built after the ALTER
            // TABLE above has added the column.
            SQL("CREATE NONCLUSTERED INDEX[IX__ChangeInfo_ExportCode] ON[dbo].[_ChangeInfo](\r\n   [ExportCode] ASC\r\n)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]");

            // Indexes the existing IdUser column. This statement and the three after it fail if
            // their column is missing from _ChangeInfo. The \r\n sequences in these plain strings
            // are just line breaks inside the SQL text.
            SQL("CREATE NONCLUSTERED INDEX[IX__ChangeInfo_User] ON[dbo].[_ChangeInfo](\r\n   [IdUser] ASC\r\n)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]");

            // ProcessChangeInfoRecordsAfterExport sets ExportDate and IdPackageLastExport and
            // clears ExportCode on the rows carrying @exportCode, using two updates. Rows whose
            // State is not 2 keep their State, and rows in State 2 are also moved to State 1. Each
            // row matches at most one of the two updates, and both clear the code, so swapping
            // their order gives the same result. A row with a NULL State fails both tests and
            // keeps its code.
            SQL("CREATE NONCLUSTERED INDEX[IX__ChangeInfo_UserCreator] ON[dbo].[_ChangeInfo](\r\n   [IdUserCreator] ASC\r\n)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]");

            // Example: three rows hold code G with States 0, 2 and 2. After a call with G, all
            // three have the new ExportDate and package id and a NULL code, and the two former
            // State 2 rows hold State 1. A second call with G changes nothing, because no row
            // holds G any more.
            SQL("CREATE NONCLUSTERED INDEX[IX__ChangeInfo_PackageLastImport] ON[dbo].[_ChangeInfo](\r\n   [IdPackageLastImport] ASC\r\n)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]");

            // IdPackageLastExport is the column ProcessChangeInfoRecordsAfterExport writes. In the
            // job history procedure redefined at the end of Up, IsCritical comes from the object,
            // or from its type object when the object's value is NULL. Records where both are NULL
            // fall into neither the critical nor the non-critical counts. If the user has no
            // pms_Access row, the subquery yields NULL and only the partition tests decide. When a
            // ship is given, records with no matching job are dropped. Without a ship, those
            // records are kept, pass the IdPartition IS NULL test, and still count in no
            // criticality total.
            SQL("CREATE NONCLUSTERED INDEX[IX__ChangeInfo_PackageLastExport] ON[dbo].[_ChangeInfo](\r\n   [IdPackageLastExport] ASC\r\n)WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]");


            //Introduce procedure [ResetChangeInfoExportCode]
            SQL(@"-- =============================================   
-- Author: Kowalski J
-- Create date: 2018 - 08 - 21
-- Modify date: 2018 - 08 - 21
-- Description: Reset ChangeInfo export code
-- =============================================
CREATE PROCEDURE[dbo].[ResetChangeInfoExportCode]
AS
BEGIN

    SET NOCOUNT ON;

    UPDATE[dbo].[_ChangeInfo]
    SET[ExportCode] = NULL
    WHERE[ExportCode] is NOT NULL;
END");


            //Introduce procedure [ProcessChangeInfoRecordsAfterExport]
            SQL(@"-- =============================================   
-- Author:		Kowalski J   
-- Create date: 2018-08-21   
-- Modify date: 2018-08-21   
-- Description: Enter export info for ChangeInfoRecords with export code   
-- =============================================   
CREATE PROCEDURE [dbo].[ProcessChangeInfoRecordsAfterExport] 
(@exportCode [uniqueidentifier]
, @exportDate [datetime]
, @exportIdPackage [int])   
AS   
BEGIN   
	SET NOCOUNT ON; 
	UPDATE [dbo].[_ChangeInfo] 
	SET [ExportDate] = @exportDate
		, [IdPackageLastExport] = @exportIdPackage
		, [ExportCode] = NULL
	WHERE [ExportCode] = @exportCode AND [State] <> 2;

	UPDATE [dbo].[_ChangeInfo] 
	SET [ExportDate] = @exportDate
		, [IdPackageLastExport] = @exportIdPackage
		, [ExportCode] = NULL
		, [State] =  1 -- Waiting
	WHERE [ExportCode] = @exportCode AND [State] = 2 ;--NormalOnlyEdit
END");


            //Alter procedure [CountStatisticForJobHistoryByShipByPeriod]
            SQL(@"-- ============================================= 
                    -- Author:		Kowalski J   
                    -- Create date: 2015-08-26   
                    -- Modify date: 2018-08-24   (By Petrova A.)
                    -- Description:	Calculate statuses (if need) and 
                    --				count statistics for job history records for ship by period.    
                    -- =============================================   
                    ALTER PROCEDURE [dbo].[CountStatisticForJobHistoryByShipByPeriod] 
                    (@idShip int
                    , @periodDateFrom date
                    , @periodDateTo date
                    , @idUser int
                    , @count_IsNotOnTime_Critical int OUTPUT
                    , @count_All_Critical int OUTPUT
                    , @count_IsNotOnTime_NotCritical int OUTPUT
                    , @count_All_NotCritical int OUTPUT)   
                    AS   
                    BEGIN   
	                    SET NOCOUNT ON;     
	                    DECLARE @settingPeriodOfJobDataInputInDays int;
	                    DECLARE @settingPeriodOfJobDataInputInPercent int; 

	                    DECLARE @jobHistoryRecords table
		                    ([Id] int NOT NULL
		                    , [IsCritical] bit NULL
		                    , [IsNotOnTime_Result] bit NULL);  
		
	                    IF(@idShip IS NOT NULL)
		                    INSERT INTO @jobHistoryRecords  
			                    SELECT
				                    [h].[Id]
				                    ,CASE WHEN ([o].[IsCritical] is NULL )THEN [to].[IsCritical] ELSE [o].[IsCritical] END
				                    ,[IsNotOnTime_Result]     
			                    FROM [dbo].[pms_JobHistoryRecord] as [h]
			                    LEFT OUTER JOIN [dbo].[pms_Job] AS [j] ON [h].[IdJob] = [j].[Id]  
			                    LEFT OUTER JOIN [dbo].[pms_Object] AS [o] ON [j].[IdObject] = [o].[Id]
			                    LEFT OUTER JOIN [dbo].[pms_TObject] AS [to] ON [o].[IdTObject] = [to].[Id]     
			                    WHERE [j].[IdShip] = @idShip AND [h].[RecordType] = 0
					                    AND [h].[ExecuteDate]>=@periodDateFrom AND [h].[ExecuteDate]<=@periodDateTo
					                    AND ((SELECT [AccessToAllPartitions] FROM [dbo].[pms_Access] WHERE [IdUser] = @idUser) = 'True'
					                    OR [o].[IdPartition] IS NULL OR [o].[IdPartition] in (SELECT [IdPartition] FROM [dbo].[pms_User_Partition] WHERE [IdUser] = @idUser))
			                    ORDER BY [h].[IDOuter], [h].[Id];
	                    ELSE 
		                    INSERT INTO @jobHistoryRecords  
			                    SELECT 
				                    [h].[Id]
				                    ,CASE WHEN ([o].[IsCritical] is NULL )THEN [to].[IsCritical] ELSE [o].[IsCritical] END
				                    ,[IsNotOnTime_Result]      
			                    FROM [dbo].[pms_JobHistoryRecord] as [h]
			                    LEFT OUTER JOIN [dbo].[pms_Job] AS [j] ON [h].[IdJob] = [j].[Id]  
			                    LEFT OUTER JOIN [dbo].[pms_Object] AS [o] ON [j].[IdObject] = [o].[Id]
			                    LEFT OUTER JOIN [dbo].[pms_TObject] AS [to] ON [o].[IdTObject] = [to].[Id]        
			                    WHERE [h].[RecordType] = 0
					                    AND [h].[ExecuteDate]>=@periodDateFrom AND [h].[ExecuteDate]<=@periodDateTo
					                    AND ((SELECT [AccessToAllPartitions] FROM [dbo].[pms_Access] WHERE [IdUser] = @idUser) = 'True'
					                    OR [o].[IdPartition] IS NULL OR [o].[IdPartition] in (SELECT [IdPartition] FROM [dbo].[pms_User_Partition] WHERE [IdUser] = @idUser))
			                    ORDER BY [h].[IDOuter], [h].[Id];
		
	                    --расчет статусов для тех записей выполнения работ, которые ещё не расчитаны
	                    DECLARE @countJobHistRecords int; 
	                    SET @countJobHistRecords = (SELECT COUNT([Id]) FROM @jobHistoryRecords WHERE [IsNotOnTime_Result] IS NULL);		
	                    IF(@countJobHistRecords > 0) 
	                    BEGIN
		                    --загрузка настроект расчета статистики
		                    SELECT TOP(1) @settingPeriodOfJobDataInputInDays = [PeriodOfJobDataInputInDays],
						                      @settingPeriodOfJobDataInputInPercent = [PeriodOfJobDataInputInPercent] 
		                    FROM [dbo].[pms_JobStatisticSetting];
		
		                    DECLARE jobHistRecord_cursor CURSOR FOR 
			                    SELECT [Id] FROM @jobHistoryRecords WHERE [IsNotOnTime_Result] IS NULL;
		
		                    DECLARE @jobHistoryRecord_Id int;
		                    DECLARE @jobHistoryRecord_IsNotOnTime_Result bit;
		                    DECLARE @jobHistoryRecord_IsNotOnTime_BeforePostponed bit;
		
		                    OPEN jobHistRecord_cursor;   
		                    FETCH NEXT FROM jobHistRecord_cursor INTO @jobHistoryRecord_Id;  
			
		                    WHILE @@FETCH_STATUS = 0 
			                    BEGIN
				                    EXEC CalcStatusForJobHistoryRecord @jobHistoryRecord_Id
				                    , @settingPeriodOfJobDataInputInDays
				                    , @settingPeriodOfJobDataInputInPercent
				                    , @jobHistoryRecord_IsNotOnTime_Result OUTPUT
				                    , @jobHistoryRecord_IsNotOnTime_BeforePostponed OUTPUT; 
				
				                    UPDATE @jobHistoryRecords SET [IsNotOnTime_Result]=@jobHistoryRecord_IsNotOnTime_Result
				                    WHERE [Id] = @jobHistoryRecord_Id;

				                    FETCH NEXT FROM jobHistRecord_cursor INTO @jobHistoryRecord_Id
			                    END
		                    CLOSE jobHistRecord_cursor;   
		                    DEALLOCATE jobHistRecord_cursor;
	                    END
	
	                    --расчет статистики
	                    SET @count_IsNotOnTime_Critical = 
		                    (SELECT COUNT([Id]) FROM @jobHistoryRecords 
			                    WHERE [IsNotOnTime_Result] = 'True' AND [IsCritical] = 'True');	
	                    SET @count_All_Critical = 
		                    (SELECT COUNT([Id]) FROM @jobHistoryRecords 
			                    WHERE [IsCritical] = 'True');
	                    SET @count_IsNotOnTime_NotCritical = 
		                    (SELECT COUNT([Id]) FROM @jobHistoryRecords 
			                    WHERE [IsNotOnTime_Result] = 'True' AND [IsCritical] = 'False');	
	                    SET @count_All_NotCritical = 
		                    (SELECT COUNT([Id]) FROM @jobHistoryRecords 
			                    WHERE [IsCritical] = 'False');
                    END");
        }
    }
}
