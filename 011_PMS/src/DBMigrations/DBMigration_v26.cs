/*
 * Upgrades the database schema to version 26 by sending a fixed sequence of SQL batches through
 * the inherited SQL helper. It drops a unique constraint on pms_Partition, creates the mrv_ tables
 * with their indexes and foreign keys, adds a UnitOfCargo column to _ShipSetting, and renames
 * every default constraint in dbo to a name built from the table and column. Tables are created in
 * dependency order, so each foreign key finds its referenced table already present. Where
 * CommonInfo.Module_IsShip is false, it then seeds ports and fuel types. Each seeded row is paired
 * with a freshly inserted _ChangeInfo row whose identity becomes its IdChangeInfo. Where
 * CommonInfo.Module_IsCompany is true, it finally writes IDOuter values into pms_JobHistoryRecord
 * and executes a stored procedure.
 */
using static BaseLib.AppManager;
using DBSettings.Updating.Migration;
using HSEQModule;
using ImportExport.Managers.CorrectBugs;
using MRVModule.UI.Directories;
using MRVModule.ViewModels.Services;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace PMS.DBMigrations
{
    class DBMigration_v26 : DBVersionMigration
    {
        /// <summary>
        /// Schema version number this migration reports to the DBVersionMigration base.
        /// </summary>
        public override int DBVersion => 26;

        /// <summary>
        /// Steps run in source order, and later steps rely on earlier ones: foreign keys need their
        /// target tables, the rename cursor needs the defaults added above, and the seed inserts
        /// need mrv_Port and mrv_FuelType. Each SQL call sends a separate batch, so an error stops
        /// the method with all earlier batches already sent.
        /// </summary>
        protected override void Up()
        {
            #region pms_Partition-DropContraint

            // Once this runs, pms_Partition no longer rejects rows through UQ_NumberPartition, so
            // code reading that table can no longer assume those values are distinct.
            SQL(@"ALTER TABLE [dbo].[pms_Partition] DROP CONSTRAINT [UQ_NumberPartition]");

            #endregion


            #region Port

            #region Port-Create Table
            // IdChangeInfo is NOT NULL and unique, so every port row needs its own _ChangeInfo
            // row. The seeding code below creates one immediately before each insert. The column
            // order (Name, IsEC, IsActive, IDOuter, IdChangeInfo) is relied on by the seed INSERT,
            // which gives no column list.
            SQL(@"CREATE TABLE [dbo].[mrv_Port](
	                [Id] [int] IDENTITY(1,1) NOT NULL,
	                [Name] [nvarchar] (100) NOT NULL,
                    [IsEC] [bit] NOT NULL,
                    [IsActive] [bit] NOT NULL,
	                [IDOuter] [int] NULL,
	                [IdChangeInfo] [int] NOT NULL,
                CONSTRAINT [PK_mrv_Port] PRIMARY KEY CLUSTERED 
                (
	                [Id] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
				
                CONSTRAINT [UQ_mrv_Port_ChangeInfo] UNIQUE NONCLUSTERED 
                (
	                [IdChangeInfo] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],										
                ) ON [PRIMARY]"
            );
            #endregion

            #region Port-Create Indexes		
            // Secondary index so rows can be found by IDOuter without scanning the table; the same
            // pattern repeats for every mrv_ table below except the emission-source table.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_mrv_Port_IDOuter] ON [dbo].[mrv_Port] 
                (
	                [IDOuter] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");
            #endregion

            #region Port-Add Foreign Keys
            // WITH CHECK validates existing rows when the key is added; the table was just created
            // and is empty, so this cannot fail here.
            SQL(@"ALTER TABLE [dbo].[mrv_Port]  WITH CHECK ADD  CONSTRAINT [FK_mrv_Port__ChangeInfo] FOREIGN KEY([IdChangeInfo])
                REFERENCES [dbo].[_ChangeInfo] ([Id])"
            );

            // Enables the foreign key, so later inserts and updates into mrv_Port are checked
            // against _ChangeInfo.Id.
            SQL(@"ALTER TABLE [dbo].[mrv_Port] CHECK CONSTRAINT [FK_mrv_Port__ChangeInfo]"
            );
            #endregion

            #endregion

            #region FuelType

            #region FuelType-Create Table
            // The seed inserts further down give no column list and depend on this order: Name,
            // ShortName, EmissionFactor, IsActive, IDOuter, IdChangeInfo. Adding or reordering
            // columns here would break those VALUES lists. EmissionFactor keeps ten fractional
            // digits, so a value like 3.2060000000 is stored exactly.
            SQL(@"CREATE TABLE [dbo].[mrv_FuelType](
                    [Id] [int] IDENTITY(1,1) NOT NULL,
                    [Name] [nvarchar](max) NOT NULL,
                    [ShortName] [nvarchar](50) NOT NULL,
                    [EmissionFactor] [decimal](28, 10) NOT NULL,              
                    [IsActive] [bit] NOT NULL,
                    [IDOuter] [int] NULL,
                    [IdChangeInfo] [int] NOT NULL,
                CONSTRAINT [PK_mrv_FuelType] PRIMARY KEY CLUSTERED 
                (
                    [Id] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
                CONSTRAINT [UQ_mrv_FuelType_ChangeInfo] UNIQUE NONCLUSTERED 
                (
                    [IdChangeInfo] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                ) ON [PRIMARY]"
            );
            #endregion

            #region FuelType-Create Indexes		
            SQL(@"CREATE NONCLUSTERED INDEX [IX_mrv_FuelType_IDOuter] ON [dbo].[mrv_FuelType] 
                (
                    [IDOuter] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");
            #endregion

            #region FuelType-Add Foreign Keys
            SQL(@"ALTER TABLE [dbo].[mrv_FuelType]  WITH CHECK ADD  CONSTRAINT [FK_mrv_FuelType__ChangeInfo] FOREIGN KEY([IdChangeInfo])
                REFERENCES [dbo].[_ChangeInfo] ([Id])"
            );

            SQL(@"ALTER TABLE [dbo].[mrv_FuelType] CHECK CONSTRAINT [FK_mrv_FuelType__ChangeInfo]"
            );
            #endregion

            #endregion

            #region Voyage

            #region Voyage-Create Table
            // IdShip and IdPortEnd are nullable, and PortEndOther is free text beside IdPortEnd.
            // The foreign keys added below therefore only constrain rows where these columns are
            // not NULL.
            SQL(@"CREATE TABLE [dbo].[mrv_Voyage](
	                [Id] [int] IDENTITY(1,1) NOT NULL,
	                [IdShip] [int] NULL,
	                [Number] [int] NOT NULL,
	                [IsClose] [bit] NOT NULL,
	                [IdPortEnd] [int] NULL,
                    [PortEndOther] [nvarchar](max) NULL,
	                [Description_Ship] [nvarchar](max) NULL,
	                [Description_Company] [nvarchar](max) NULL,	
	                [IDOuter] [int] NULL,
	                [IdChangeInfo] [int] NOT NULL,
                CONSTRAINT [PK_mrv_Voyage] PRIMARY KEY CLUSTERED 
                (
	                [Id] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
                CONSTRAINT [UQ_mrv_Voyage_ChangeInfo] UNIQUE NONCLUSTERED 
                (
	                [IdChangeInfo] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
                ) ON [PRIMARY]"
            );
            #endregion

            #region Voyage-Create Indexes		
            // One nonclustered index per lookup column: IdPortEnd, IdShip, IDOuter and Number.
            // Number is indexed but not unique.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_mrv_Voyage_mrv_Port] ON [dbo].[mrv_Voyage] 
                (
	                [IdPortEnd] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");
            SQL(@"CREATE NONCLUSTERED INDEX [IX_mrv_Voyage_Ship] ON [dbo].[mrv_Voyage] 
                (
	                [IdShip] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");
            SQL(@"CREATE NONCLUSTERED INDEX [IX_mrv_Voyage_IDOuter] ON [dbo].[mrv_Voyage] 
                (
	                [IDOuter] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");
            SQL(@"CREATE NONCLUSTERED INDEX [IX_mrv_Voyage_Number] ON [dbo].[mrv_Voyage] 
                (
	                [Number] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");
            #endregion

            #region Voyage-Add Foreign Keys
            SQL(@"ALTER TABLE [dbo].[mrv_Voyage]  WITH CHECK ADD  CONSTRAINT [FK_mrv_Voyage__ChangeInfo] FOREIGN KEY([IdChangeInfo])
                    REFERENCES [dbo].[_ChangeInfo] ([Id])"
            );
            SQL(@"ALTER TABLE [dbo].[mrv_Voyage] CHECK CONSTRAINT [FK_mrv_Voyage__ChangeInfo]"
            );

            // _Ship's key column is IdShip rather than Id, so the reference names it explicitly.
            SQL(@"ALTER TABLE [dbo].[mrv_Voyage]  WITH CHECK ADD  CONSTRAINT [FK_mrv_Voyage__Ship] FOREIGN KEY([IdShip])
                    REFERENCES [dbo].[_Ship] ([IdShip])"
            );
            SQL(@"ALTER TABLE [dbo].[mrv_Voyage] CHECK CONSTRAINT [FK_mrv_Voyage__Ship]"
            );

            // Must run after mrv_Port is created above. Because no ON DELETE action is given,
            // deleting a port that a voyage still references fails.
            SQL(@"ALTER TABLE [dbo].[mrv_Voyage]  WITH CHECK ADD  CONSTRAINT [FK_mrv_Voyage_mrv_Port] FOREIGN KEY([IdPortEnd])
                    REFERENCES [dbo].[mrv_Port] ([Id])"
            );
            SQL(@"ALTER TABLE [dbo].[mrv_Voyage] CHECK CONSTRAINT [FK_mrv_Voyage_mrv_Port]"
            );
            #endregion

            #endregion

            #region VoyagePeriod

            #region VoyagePeriod-Create Table
            // DateTimeStart is required, while DateTimeEnd and the measurement columns are
            // nullable. smalldatetime stores minute precision only, within the years 1900 to 2079,
            // so seconds in incoming values are rounded.
            SQL(@"CREATE TABLE [dbo].[mrv_VoyagePeriod](
	                [Id] [int] IDENTITY(1,1) NOT NULL,
	                [IdVoyage] [int] NOT NULL,
	                [PeriodType] [int] NOT NULL,
	                [IsMRV] [bit] NOT NULL,
	                [IdPortStart] [int] NULL,
	                [PortStartOther] [nvarchar](max) NULL,
	                [IsPortStartOtherEC] [bit] NULL,
	                [IdPortEnd] [int] NULL,
                    [PortEndOther] [nvarchar](max) NULL,
                    [IsPortEndOtherEC] [bit] NULL,
                    [DateTimeStart] [smalldatetime] NOT NULL,
	                [DateTimeEnd] [smalldatetime] NULL,
                    [Description_Ship] [nvarchar](max) NULL,
                    [Description_Company] [nvarchar](max) NULL,
                    [Distance] [decimal](28, 10) NULL,
                    [AmountOfCargo] [decimal](28, 10) NULL,
                    [DurationInHours] [int] NULL,
                    [HeatFuel] [decimal](28, 10) NULL,
                    [DynamicFuel] [decimal](28, 10) NULL,
                    [CargoVolume] [decimal](28, 10) NULL,
	                [IDOuter] [int] NULL,
	                [IdChangeInfo] [int] NOT NULL,
                CONSTRAINT [PK_mrv_VoyagePeriod] PRIMARY KEY CLUSTERED 
                (
	                [Id] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
                CONSTRAINT [UQ_mrv_VoyagePeriod_ChangeInfo] UNIQUE NONCLUSTERED 
                (
	                [IdChangeInfo] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ) ON [PRIMARY]"
            );
            #endregion

            #region VoyagePeriod-Create Indexes		
            // Each of the three foreign-key columns (IdPortStart, IdPortEnd, IdVoyage) gets its
            // own index, followed by the IDOuter index.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_mrv_VoyagePeriod_mrv_PortStart] ON [dbo].[mrv_VoyagePeriod] 
                (
	                [IdPortStart] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");
            SQL(@"CREATE NONCLUSTERED INDEX [IX_mrv_VoyagePeriod_mrv_PortEnd] ON [dbo].[mrv_VoyagePeriod] 
                (
	                [IdPortEnd] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");
            SQL(@"CREATE NONCLUSTERED INDEX [IX_mrv_VoyagePeriod_mrv_Voyage] ON [dbo].[mrv_VoyagePeriod] 
                (
	                [IdVoyage] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");
            SQL(@"CREATE NONCLUSTERED INDEX [IX_mrv_VoyagePeriod_IDOuter] ON [dbo].[mrv_VoyagePeriod] 
                (
	                [IDOuter] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");
            #endregion

            #region VoyagePeriod-Add Foreign Keys
            SQL(@"ALTER TABLE [dbo].[mrv_VoyagePeriod]  WITH CHECK ADD  CONSTRAINT [FK_mrv_VoyagePeriod__ChangeInfo] FOREIGN KEY([IdChangeInfo])
                    REFERENCES [dbo].[_ChangeInfo] ([Id])"
            );
            SQL(@"ALTER TABLE [dbo].[mrv_VoyagePeriod] CHECK CONSTRAINT [FK_mrv_VoyagePeriod__ChangeInfo]"
            );

            // Must follow the mrv_Voyage table. With no cascade, a voyage cannot be deleted while
            // any period still points to it.
            SQL(@"ALTER TABLE [dbo].[mrv_VoyagePeriod]  WITH CHECK ADD  CONSTRAINT [FK_mrv_VoyagePeriod_mrv_Voyage] FOREIGN KEY([IdVoyage])
                    REFERENCES [dbo].[mrv_Voyage] ([Id])"
            );
            SQL(@"ALTER TABLE [dbo].[mrv_VoyagePeriod] CHECK CONSTRAINT [FK_mrv_VoyagePeriod_mrv_Voyage]"
            );

            // Start and end ports reference the same mrv_Port table through two separately named
            // constraints, because constraint names must be unique within the schema.
            SQL(@"ALTER TABLE [dbo].[mrv_VoyagePeriod]  WITH CHECK ADD  CONSTRAINT [FK_mrv_VoyagePeriod_mrv_PortStart] FOREIGN KEY([IdPortStart])
                    REFERENCES [dbo].[mrv_Port] ([Id])"
            );
            SQL(@"ALTER TABLE [dbo].[mrv_VoyagePeriod] CHECK CONSTRAINT [FK_mrv_VoyagePeriod_mrv_PortStart]"
            );

            SQL(@"ALTER TABLE [dbo].[mrv_VoyagePeriod]  WITH CHECK ADD  CONSTRAINT [FK_mrv_VoyagePeriod_mrv_PortEnd] FOREIGN KEY([IdPortEnd])
                    REFERENCES [dbo].[mrv_Port] ([Id])"
            );
            SQL(@"ALTER TABLE [dbo].[mrv_VoyagePeriod] CHECK CONSTRAINT [FK_mrv_VoyagePeriod_mrv_PortEnd]"
            );
            #endregion

            #endregion

            #region ShipSetting_UnitOfCargo

            // Adding a NOT NULL column together with a DEFAULT fills every existing _ShipSetting
            // row with 0. Without the default, this ALTER would fail on a non-empty table.
            SQL(@"ALTER TABLE [dbo].[_ShipSetting] ADD [UnitOfCargo] int NOT NULL,
                    CONSTRAINT DF__ShipSetting_UnitOfCargo DEFAULT (0) for [UnitOfCargo]");

            #endregion

            #region FuelType_Ship

            #region FuelType_Ship-Create Table
            // UQ_FuelType_Ship allows each (fuel type, ship) pair only once. SQL Server treats
            // NULLs as equal in unique constraints, so each fuel type can also have at most one
            // row with a NULL IdShip.
            SQL(@"CREATE TABLE [dbo].[mrv_FuelType_Ship](
	                [Id] [int] IDENTITY(1,1) NOT NULL,
	                [IdFuelType] [int] NOT NULL,
	                [IdShip] [int] NULL,
	                [IDOuter] [int] NULL,
	                [IdChangeInfo] [int] NOT NULL,
                CONSTRAINT [PK_mrv_FuelType_Ship] PRIMARY KEY CLUSTERED 
                (
	                [Id] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
                CONSTRAINT [UQ_FuelType_Ship] UNIQUE NONCLUSTERED 
                (
	                [IdFuelType] ASC,
	                [IdShip] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
                CONSTRAINT [UQ_FuelTypeShip_ChangeInfo] UNIQUE NONCLUSTERED 
                (
	                [IdChangeInfo] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ) ON [PRIMARY]"
            );
            #endregion

            #region FuelType_Ship-Create Indexes		
            // Index on IdFuelType alone, for lookups of all ships linked to one fuel type.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_FuelTypeShip] ON [dbo].[mrv_FuelType_Ship] 
                (
	                [IdFuelType] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");
            SQL(@"CREATE NONCLUSTERED INDEX [IX_FuelTypeShip_IDOuter] ON [dbo].[mrv_FuelType_Ship] 
                (
	                [IDOuter] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");
            #endregion

            #region FuelType_Ship-Add Foreign Keys
            // The constraint names here begin with FK_mrv_FuelType even though they belong to
            // mrv_FuelType_Ship. Renaming them requires checking for collisions across the whole
            // schema.
            SQL(@"ALTER TABLE [dbo].[mrv_FuelType_Ship]  WITH CHECK ADD  CONSTRAINT [FK_mrv_FuelType__Ship] FOREIGN KEY([IdShip])
                REFERENCES [dbo].[_Ship] ([IdShip])"
            );

            SQL(@"ALTER TABLE [dbo].[mrv_FuelType_Ship] CHECK CONSTRAINT [FK_mrv_FuelType__Ship]"
            );

            // Requires mrv_FuelType, created earlier. A fuel type cannot be deleted while ships
            // are linked to it.
            SQL(@"ALTER TABLE [dbo].[mrv_FuelType_Ship]  WITH CHECK ADD  CONSTRAINT [FK_mrv_FuelType_mrv_FuelType] FOREIGN KEY([IdFuelType])
                REFERENCES [dbo].[mrv_FuelType] ([Id])"
            );

            SQL(@"ALTER TABLE [dbo].[mrv_FuelType_Ship] CHECK CONSTRAINT [FK_mrv_FuelType_mrv_FuelType]"
            );

            SQL(@"ALTER TABLE [dbo].[mrv_FuelType_Ship]  WITH CHECK ADD  CONSTRAINT [FK_mrv_FuelType_pms_ChangeInfo] FOREIGN KEY([IdChangeInfo])
                REFERENCES [dbo].[_ChangeInfo] ([Id])"
            );

            SQL(@"ALTER TABLE [dbo].[mrv_FuelType_Ship] CHECK CONSTRAINT [FK_mrv_FuelType_pms_ChangeInfo]"
            );
            #endregion

            #endregion

            #region FuelType_VoyagePeriod

            #region FuelType_VoyagePeriod-Create Table
            // Consumption is nullable, and UQ_FuelType_VoyagePeriod allows at most one row per
            // fuel type per voyage period. A second insert for the same pair is rejected rather
            // than merged.
            SQL(@"CREATE TABLE [dbo].[mrv_FuelType_VoyagePeriod](
	            [Id] [int] IDENTITY(1,1) NOT NULL,
	            [IdFuelType] [int] NOT NULL,
	            [IdVoyagePeriod] [int] NOT NULL,
	            [Consumption] [decimal](28, 10) NULL,
	            [IDOuter] [int] NULL,
	            [IdChangeInfo] [int] NOT NULL,
                CONSTRAINT [PK_mrv_FuelType_VoyagePeriod] PRIMARY KEY CLUSTERED 
                (
	                [Id] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
                CONSTRAINT [UQ_FuelType_VoyagePeriod] UNIQUE NONCLUSTERED 
                (
	                [IdFuelType] ASC,
	                [IdVoyagePeriod] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY],
                CONSTRAINT [UQ_FuelTypeVoyagePeriod_ChangeInfo] UNIQUE NONCLUSTERED 
                (
	                [IdChangeInfo] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ) ON [PRIMARY]"
            );
            #endregion

            #region FuelType_VoyagePeriod-Create Indexes	
            // Index on IdFuelType alone; lookups by IdVoyagePeriod have no single-column index of
            // their own.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_FuelTypeVoyagePeriod] ON [dbo].[mrv_FuelType_VoyagePeriod] 
            (
	            [IdFuelType] ASC
            )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");
            SQL(@"CREATE NONCLUSTERED INDEX [IX_FuelTypeVoyagePeriod_IDOuter] ON [dbo].[mrv_FuelType_VoyagePeriod] 
            (
	            [IDOuter] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ");
            #endregion

            #region FuelType_VoyagePeriod-Add Foreign Keys
            // Depends on mrv_VoyagePeriod existing. A voyage period cannot be deleted while fuel
            // rows reference it.
            SQL(@"ALTER TABLE [dbo].[mrv_FuelType_VoyagePeriod]  WITH CHECK ADD  CONSTRAINT [FK_mrv_FuelType_mrv_VoyagePeriod] FOREIGN KEY([IdVoyagePeriod])
                REFERENCES [dbo].[mrv_VoyagePeriod] ([Id])"
            );

            SQL(@"ALTER TABLE [dbo].[mrv_FuelType_VoyagePeriod] CHECK CONSTRAINT [FK_mrv_FuelType_mrv_VoyagePeriod]"
            );

            SQL(@"ALTER TABLE [dbo].[mrv_FuelType_VoyagePeriod]  WITH CHECK ADD  CONSTRAINT [FK_mrv_FuelTypeVoyagePeriod_mrv_FuelType] FOREIGN KEY([IdFuelType])
                REFERENCES [dbo].[mrv_FuelType] ([Id])"
            );

            SQL(@"ALTER TABLE [dbo].[mrv_FuelType_VoyagePeriod] CHECK CONSTRAINT [FK_mrv_FuelTypeVoyagePeriod_mrv_FuelType]"
            );

            SQL(@"ALTER TABLE [dbo].[mrv_FuelType_VoyagePeriod]  WITH CHECK ADD  CONSTRAINT [FK_mrv_FuelTypeVoyagePeriod_pms_ChangeInfo] FOREIGN KEY([IdChangeInfo])
                REFERENCES [dbo].[_ChangeInfo] ([Id])"
            );

            SQL(@"ALTER TABLE [dbo].[mrv_FuelType_VoyagePeriod] CHECK CONSTRAINT [FK_mrv_FuelTypeVoyagePeriod_pms_ChangeInfo]"
            );
            #endregion

            #endregion

            #region Report_EmissionSource

            #region Report_EmissionSource-Create Table
            // A, B, C and D are required bit columns; the defaults added below let inserts leave
            // them out. Unlike the other mrv_ tables, no unique constraint is placed on
            // IdChangeInfo here.
            SQL(@"CREATE TABLE [dbo].[mrv_Report_EmissionSource](
	                [Id] [int] IDENTITY(1,1) NOT NULL,
	                [IdShip] [int] NULL,
	                [EmissionSource] [nvarchar](max) NOT NULL,
	                [A] [bit] NOT NULL,
	                [B] [bit] NOT NULL,
	                [C] [bit] NOT NULL,
	                [D] [bit] NOT NULL,
	                [LevelOfUncert] [nvarchar](max) NULL,
	                [IDOuter] [int] NULL,
	                [IdChangeInfo] [int] NOT NULL,
            CONSTRAINT [PK_mrv_Report_EmissionSource] PRIMARY KEY CLUSTERED 
            (
	            [Id] ASC
            )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
            ) ON [PRIMARY]"
            );
            #endregion

            #region Report_EmissionSource-Add Foreign Keys
            SQL(@"ALTER TABLE [dbo].[mrv_Report_EmissionSource]  WITH CHECK ADD  CONSTRAINT [FK_mrv_Report_EmissionSource__Ship] FOREIGN KEY([IdShip])
                REFERENCES [dbo].[_Ship] ([IdShip])"
            );

            SQL(@"ALTER TABLE [dbo].[mrv_Report_EmissionSource] CHECK CONSTRAINT [FK_mrv_Report_EmissionSource__Ship]"
            );

            SQL(@"ALTER TABLE [dbo].[mrv_Report_EmissionSource]  WITH CHECK ADD  CONSTRAINT [FK_mrv_Report_EmissionSource_pms_ChangeInfo] FOREIGN KEY([IdChangeInfo])
                REFERENCES [dbo].[_ChangeInfo] ([Id])"
            );

            SQL(@"ALTER TABLE [dbo].[mrv_Report_EmissionSource] CHECK CONSTRAINT [FK_mrv_Report_EmissionSource_pms_ChangeInfo]"
            );

            // These four default names already follow the DF_, table, underscore, column pattern
            // that the rename step below builds for every default.
            SQL(@"ALTER TABLE [dbo].[mrv_Report_EmissionSource] ADD  CONSTRAINT [DF_mrv_Report_EmissionSource_A]  DEFAULT ((0)) FOR [A]"
            );

            SQL(@"ALTER TABLE [dbo].[mrv_Report_EmissionSource] ADD  CONSTRAINT [DF_mrv_Report_EmissionSource_B]  DEFAULT ((0)) FOR [B]"
            );

            SQL(@"ALTER TABLE [dbo].[mrv_Report_EmissionSource] ADD  CONSTRAINT [DF_mrv_Report_EmissionSource_C]  DEFAULT ((0)) FOR [C]"
            );

            SQL(@"ALTER TABLE [dbo].[mrv_Report_EmissionSource] ADD  CONSTRAINT [DF_mrv_Report_EmissionSource_D]  DEFAULT ((0)) FOR [D]"
            );

            #endregion

            #endregion

            #region Rename constraints by column name

            // Walks every column in a dbo user table that has a default constraint, skipping
            // sysdiagrams and CommonData, and calls sp_rename on each constraint. The new name is
            // built from DF_, the table name, an underscore and the column name. For example, the
            // default on _ShipSetting.UnitOfCargo yields DF__ShipSetting_UnitOfCargo, where the
            // double underscore comes from the table name's own leading underscore. Because it
            // runs after all defaults above are added, it also covers older defaults with
            // system-generated names.
            SQL(@"DECLARE @TableName VARCHAR(255), @ConstraintName VARCHAR(255), @ColumnName varchar(255), @SchemaName varchar(255);
            DECLARE constraint_cursor CURSOR
                FOR 
                select b.name, c.name, a.name, sc.name
                from sys.all_columns a 
                inner join sys.tables b on a.object_id = b.object_id
                join sys.schemas sc on b.schema_id = sc.schema_id
                inner join sys.default_constraints c on a.default_object_id = c.object_id
                where 
                sc.name = 'dbo'              
                and   b.name <> 'sysdiagrams'
                and   b.name <> 'CommonData'
                and b.type = 'U';

            OPEN constraint_cursor;
            FETCH NEXT FROM constraint_cursor INTO @TableName, @ConstraintName, @ColumnName, @SchemaName;
            WHILE @@FETCH_STATUS = 0
            BEGIN  
                DECLARE @SqlScript VARCHAR(255) = ''
                SET @SqlScript = 'sp_rename N''' + @SchemaName + '.' + @ConstraintName + ''', N''' +  '.DF_' + @TableName + '_' + @ColumnName + ''', N''object''' + char(13) + char(10)     
                EXEC(@SqlScript)        
                FETCH NEXT FROM constraint_cursor INTO @TableName, @ConstraintName, @ColumnName, @SchemaName;       
            END                                    
            CLOSE constraint_cursor;
            DEALLOCATE constraint_cursor;
            ");

            #endregion

            #region Populating

            // Ports are seeded only when CommonInfo.Module_IsShip is false. Each port is sent as
            // its own batch.
            if (!CommonInfo.Module_IsShip)
                CreateSQLQueriesForAddingPorts();

            // Fuel types are seeded under the same condition but built into one combined batch.
            if (!CommonInfo.Module_IsShip)
            {
                // @IDUSER is declared once for the whole combined batch. If several _User rows
                // have IsSysAdmin = 1, the SELECT leaves one of their ids in the variable; if none
                // do, it stays NULL.
                string populateQuery = @"DECLARE @IDUSER INT;
                               SELECT @IDUSER = [IdUser] FROM [dbo].[_User] WHERE [IsSysAdmin]=1;";

                // Placed before every fuel insert. It creates the _ChangeInfo row whose identity
                // the next INSERT reads through scope_identity(), with the same user id as both
                // modifier and creator.
                string addChangeInfoRecord = @"INSERT INTO [dbo].[_ChangeInfo]
                    ([State],[IsNotUsed],[HasProposeItemOnModify],[IsOldCopyNonEmpty],[WasAddedByLastImport],[ModifyDate] ,[IdUser],[CreateDate],[IdUserCreator])
                    VALUES(4,0,0,0,0,GETDATE(),@IDUSER,GETDATE(),@IDUSER);";

                // Holds the fuel insert being appended; it is overwritten on each step.
                string currentQuery = null;
               
                #region FuelType

                // The VALUES follow mrv_FuelType's column order: Name, ShortName, EmissionFactor,
                // IsActive 'True', IDOuter NULL, and IdChangeInfo from scope_identity(). In that
                // last slot, scope_identity() returns the _ChangeInfo identity inserted just
                // before in the same batch.
                currentQuery = @"INSERT INTO [dbo].[mrv_FuelType]  VALUES ('Diesel/gas oil', 'DGO', 3.2060000000, 'True', NULL,  scope_identity());";
                // Each step appends the _ChangeInfo insert first and the fuel insert second. That
                // order is what ties each fuel row to its own change record; reversing it would
                // pair rows with the wrong identity.
                populateQuery = $"{populateQuery}\n{addChangeInfoRecord}\n{currentQuery}";
                currentQuery = @"INSERT INTO [dbo].[mrv_FuelType]  VALUES ('Light fuel oil', 'LFO', 3.1510000000, 'True', NULL,  scope_identity());";
                populateQuery = $"{populateQuery}\n{addChangeInfoRecord}\n{currentQuery}";
                currentQuery = @"INSERT INTO [dbo].[mrv_FuelType]  VALUES ('Heavy fuel oil', 'HFO', 3.1140000000, 'True', NULL,  scope_identity());";
                populateQuery = $"{populateQuery}\n{addChangeInfoRecord}\n{currentQuery}";
                // This row and the next both use ShortName 'LPG'. Nothing in the table constrains
                // ShortName to be unique, so both are stored.
                currentQuery = @"INSERT INTO [dbo].[mrv_FuelType]  VALUES ('Liquefied petroleum gas (Propane)', 'LPG', 3.0000000000, 'True', NULL,  scope_identity());";
                populateQuery = $"{populateQuery}\n{addChangeInfoRecord}\n{currentQuery}";
                currentQuery = @"INSERT INTO [dbo].[mrv_FuelType]  VALUES ('Liquefied petroleum gas (Butane)', 'LPG', 3.0300000000, 'True', NULL,  scope_identity());";
                populateQuery = $"{populateQuery}\n{addChangeInfoRecord}\n{currentQuery}";
                currentQuery = @"INSERT INTO [dbo].[mrv_FuelType]  VALUES ('Liquefied natural gas', 'LNG', 2.7500000000, 'True', NULL,  scope_identity());";
                populateQuery = $"{populateQuery}\n{addChangeInfoRecord}\n{currentQuery}";
                currentQuery = @"INSERT INTO [dbo].[mrv_FuelType]  VALUES ('Methanol', 'MET', 1.3750000000, 'True', NULL,  scope_identity());";
                populateQuery = $"{populateQuery}\n{addChangeInfoRecord}\n{currentQuery}";
                currentQuery = @"INSERT INTO [dbo].[mrv_FuelType]  VALUES ('Ethanol', 'ETH', 1.9130000000, 'True', NULL,  scope_identity());";
                populateQuery = $"{populateQuery}\n{addChangeInfoRecord}\n{currentQuery}";
               

                #endregion

                // Sends all eight fuel inserts, each preceded by its own _ChangeInfo insert, in
                // this single call.
                SQL(populateQuery);
            }

            #endregion

            // Job-history IDOuter values are repaired only when CommonInfo.Module_IsCompany is
            // true. This runs after all schema and seed steps.
            if (CommonInfo.Module_IsCompany)
                SetIDOuterForJobHistoryRecord();
        }
            

        /// <summary>
        /// Sends one SQL batch per port returned by PortService.GetPortsToAddByDefault. If one
        /// batch fails, the ports before it have already been sent and the rest are not.
        /// </summary>
        private void CreateSQLQueriesForAddingPorts()
        {
            List<UI_Port> portsToAdd = PortService.GetPortsToAddByDefault();
            // A null list means no ports are added and no error is raised; an empty list does the
            // same through the loop below.
            if (portsToAdd == null)
                return;

            foreach (UI_Port currentPortToAdd in portsToAdd)
            {
                // string.Format fills {0} with the escaped name and {1} with the EC flag. The
                // template must contain no other braces, or string.Format throws a
                // FormatException. @IDUSER is redeclared here because each port goes out as a
                // separate batch, and T-SQL variables do not outlive their batch.
                string scriptToAdd =
                                @"DECLARE @IDUSER INT;
                                SELECT @IDUSER = [IdUser] FROM [dbo].[_User] WHERE [IsSysAdmin]=1;

                                INSERT INTO [dbo].[_ChangeInfo]
                               ([State],[IsNotUsed],[HasProposeItemOnModify],[IsOldCopyNonEmpty],[WasAddedByLastImport],[ModifyDate] ,[IdUser],[CreateDate],[IdUserCreator])
                                VALUES(4,0,0,0,0,GETDATE(),@IDUSER,GETDATE(),@IDUSER);

                                INSERT INTO [dbo].[mrv_Port]  VALUES ('{0}', '{1}', 'True', NULL,  scope_identity())";
                // SQL Server converts the strings 'True' and 'False' to bit values 1 and 0 when
                // inserting into IsEC.
                string isEC = currentPortToAdd.IsEC ? "True" : "False";
                // Doubling single quotes keeps the name inside its SQL literal. For example, St
                // John's becomes St John''s and is stored as St John's.
                string portName = currentPortToAdd.Name?.Replace("'", "''");

                // One _ChangeInfo insert and one mrv_Port insert go out together, so
                // scope_identity() in the port insert sees the change row created just before it.
                SQL(string.Format(scriptToAdd, portName, isEC));
            }
        }

        /// <summary>
        /// Reads pairs of job-history Id and IDOuter from MissedIDOuterForJobHistoryRecord and
        /// issues one UPDATE per pair. It then executes ClearStatusForJobHistory.
        /// </summary>
        private void SetIDOuterForJobHistoryRecord()
        {
            bool isSQLSuccess;
            // isSQLSuccess reports whether the lookup's own query succeeded, separately from
            // whether any pairs were found.
            Dictionary<int, int> dictIdToIDOuter = MissedIDOuterForJobHistoryRecord.GetIdToIDOuterPairs(out isSQLSuccess);
            // Throws to abort the migration here. All schema changes and seed batches above have
            // already been sent by this point.
            if (!isSQLSuccess)
                throw new Exception("Error in SetIDOuterForJobHistoryRecord!");

            // With no pairs to apply, the method returns early, and ClearStatusForJobHistory is
            // not executed.
            if (dictIdToIDOuter == null || dictIdToIDOuter.Count == 0)
                return;

            foreach (var item in dictIdToIDOuter)
            {
                // {0} is the dictionary key (the row Id) and {1} is the value (the new IDOuter).
                // For example, the pair 15 → 240 produces UPDATE [pms_JobHistoryRecord] SET
                // [IDOuter] = 240 WHERE [Id] = 15.
                string updateQuery = @"UPDATE [pms_JobHistoryRecord] SET [IDOuter] = {1} WHERE [Id] = {0}";
                SQL(string.Format(updateQuery, item.Key, item.Value));
            }

            // Runs once, after every UPDATE above, and only when at least one pair was applied.
            SQL(@"EXEC ClearStatusForJobHistory");
        }
    }
}
