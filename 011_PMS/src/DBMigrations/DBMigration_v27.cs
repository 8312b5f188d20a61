/*
 * Upgrades the maintenance database schema to version 27 by sending a fixed sequence of T-SQL
 * statements to SQL from Up. It adds columns on counter types, counters, jobs, company settings
 * and spare parts. Jobs and counters get cached pointers to their latest history and log records,
 * with triggers that keep those pointers current on insert, update and delete. Several procedures
 * and object-naming triggers are rewritten so that job status and statistics read those pointers
 * and respect the user's partition access. The order of statements matters, because later
 * procedures, triggers and backfills use columns and procedures created earlier in the same Up.
 */
using System.Linq;
using DBSettings.Updating.Migration;
using BaseLib;

namespace PMS.DBMigrations
{
    /// <summary>
    /// Migration for database version 27; all of its work is the one Up override, and DBVersion is
    /// the only other member.
    /// </summary>
    class DBMigration_v27 : DBSettings.Updating.Migration.DBVersionMigration
    {
        /// <summary>
        /// Fixed version number for this migration; the statements in Up assume the structures that
        /// earlier versions left in place.
        /// </summary>
        public override int DBVersion { get { return 27; } }

        /// <summary>
        /// Statements run top to bottom. Columns are added before the procedures that read them are
        /// altered, and the lookup procedures are created before the triggers that call them.
        /// Reordering could make a procedure fail to compile or a trigger fail when it fires.
        /// </summary>
        protected override void Up()
        {
            // Nullable decimal(28,10), so existing counter types need no value; no other statement
            // in this migration reads or fills the column.
            SQL(@"ALTER TABLE [dbo].[pms_CounterType] ADD [MaxIncreasePerDay] [decimal] (28,10) NULL");

            // Counts executed records (RecordType 0) whose ExecuteDate falls in the inclusive
            // period, for one ship or for all ships when @idShip is NULL. A record is kept only if
            // the user's pms_Access row has AccessToAllPartitions true, its object has no
            // partition, or the partition is in the user's pms_User_Partition list. Criticality
            // comes from the object, or from its template object when the object's flag is NULL.
            // Records with no stored on-time result are evaluated one by one with
            // CalcStatusForJobHistoryRecord, using the first pms_JobStatisticSetting row. Rows
            // whose criticality or result is still NULL fall into none of the four counts.
            SQL(@"-- =============================================   
                    -- Author:		Developer A   
                    -- Create date: 2015-08-26   
                    -- Modify date: 2018-01-26   
                    -- Description:	Calculate statuses (if need) and 
                    --				count statistics for job history records for ship by period.    
                    -- =============================================   
                    ALTER PROCEDURE [dbo].[CountStatisticForJobHistoryByShipByPeriod] 
                    (@idShip int
                    , @periodDateFrom date
                    , @periodDateTo date
                    , @idUser int
                    , @count_IsNotOnTime_Critical int OUTPUT
                    , @count_IsOnTime_Critical int OUTPUT
                    , @count_IsNotOnTime_NotCritical int OUTPUT
                    , @count_IsOnTime_NotCritical int OUTPUT)   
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
	                    SET @count_IsOnTime_Critical = 
		                    (SELECT COUNT([Id]) FROM @jobHistoryRecords 
			                    WHERE [IsNotOnTime_Result] = 'False' AND [IsCritical] = 'True');
	                    SET @count_IsNotOnTime_NotCritical = 
		                    (SELECT COUNT([Id]) FROM @jobHistoryRecords 
			                    WHERE [IsNotOnTime_Result] = 'True' AND [IsCritical] = 'False');	
	                    SET @count_IsOnTime_NotCritical = 
		                    (SELECT COUNT([Id]) FROM @jobHistoryRecords 
			                    WHERE [IsNotOnTime_Result] = 'False' AND [IsCritical] = 'False');
                    END");

            // Fires after one-row updates of a template object. Names are compared under
            // Cyrillic_General_BIN so that a case-only change counts as a change, and the NULL
            // cases are spelled out because <> with a NULL operand yields unknown. Each object
            // that uses the template through IdTObject or IdTObjectSubLink and has no Name of its
            // own gets its result name regenerated. Child paths are regenerated only when that
            // name actually differs, which avoids rewriting whole subtrees for no effect.
            SQL(@"-- =============================================
-- Author:		Developer A   
-- Create date: 2015-10-30   
-- Modify date: 2016-04-21 (Developer B)  
-- Modify date: 2018-01-31 (Developer A)   
-- Description:	Generate result names for objects used this template object after updating.
-- Generate paths objects children.  
--!!! TRIGGER AFTER UPDATING ONLY ONE RECORD !!! 
-- =============================================
ALTER TRIGGER [dbo].[GenerateObjectsResultNameUsedTemplObjectOnUPDATING]
   ON  [dbo].[pms_TObject] AFTER UPDATE
AS 
BEGIN
    --!!! TRIGGER AFTER UPDATING ONLY ONE RECORD !!! 
	IF @@ROWCOUNT <> 1 return; --!Before SET NOCOUNT ON!
	-- SET NOCOUNT ON added to prevent extra result sets from
	-- interfering with SELECT statements.
	SET NOCOUNT ON;

	DECLARE @idTObject int;

	DECLARE @name_old nvarchar(max);
	DECLARE @usePostfix_old bit;

	DECLARE @name_new nvarchar(max);
	DECLARE @usePostfix_new bit;
	
	DECLARE @pathSeparator nvarchar(max);
	SET @pathSeparator = '\';
	
	SELECT @idTObject = [Id], @name_new = [Name], @usePostfix_new = [UsePostfix]
	FROM inserted; 
		
	SELECT @name_old = [Name], @usePostfix_old = [UsePostfix]
	FROM deleted; 
		
	--В случае, когда изменились название шаблона объекта или флаг использования постфикса
	--нужно заново сгенерировать результирующее название для объектов, которые подчинены этому шаблону 
	IF(@name_new IS NULL AND @name_old IS NOT NULL 
	OR @name_new IS NOT NULL AND @name_old IS NULL 
	OR @name_new IS NOT NULL AND @name_old IS NOT NULL 
		AND @name_new Collate Cyrillic_General_BIN <> @name_old--для сравнения с учетом регистра
	OR @name_new IS NOT NULL AND @usePostfix_old <> @usePostfix_new)--если изменился флаг использования постфикса
	BEGIN
		DECLARE object_cursor CURSOR LOCAL FOR
				SELECT [Id], [ResultName]  FROM [dbo].[pms_Object] 
				WHERE ([IdTObject] = @idTObject OR [IdTObjectSubLink] = @idTObject) AND [Name] IS NULL;    
		DECLARE @idObj int;
		DECLARE @resultNameObj_old nvarchar(max);
		DECLARE @resultNameObj_new nvarchar(max);
				
		OPEN object_cursor   
		FETCH NEXT FROM object_cursor INTO @idObj, @resultNameObj_old  
		WHILE @@FETCH_STATUS = 0 
		BEGIN
			-- Генерация результирующего имени для объекта, который подчинен текущему шаблону 
			EXEC GenerateResultNameForObject @idObj, @resultNameObj_new OUTPUT;
				
			IF(@resultNameObj_new IS NULL AND @resultNameObj_old IS NOT NULL 
			OR @resultNameObj_new IS NOT NULL AND @resultNameObj_old IS NULL 
			OR @resultNameObj_new IS NOT NULL AND @resultNameObj_old IS NOT NULL 
				AND @resultNameObj_new Collate Cyrillic_General_BIN <> @resultNameObj_old)--для сравнения с учетом регистра
			-- Генерация путей для подобъектов данного объекта
				EXEC GeneratePathForObjectChildren @idObj, @pathSeparator; 
				
			FETCH NEXT FROM object_cursor INTO @idObj, @resultNameObj_old
		END
		CLOSE object_cursor;   
		DEALLOCATE object_cursor;
	END	 
END");
            // After a single-row insert into pms_Object, generates the object's result name. It
            // builds a path only when the object has a parent, so root objects keep whatever Path
            // they were inserted with. @@ROWCOUNT is read first because SET statements reset it to
            // 0, so a NOCOUNT line above it would make every call return early.
            SQL(@"-- =============================================
-- Author:		Developer A   
-- Create date: 2015-10-29   
-- Modify date: 2018-01-31   
-- Description:	Generate result name and path for object after inserting.
--!!! TRIGGER AFTER INSERTING ONLY ONE RECORD !!! 
-- =============================================
ALTER TRIGGER [dbo].[GenerateObjectResultNameAndPathOnINSERTING]
   ON  [dbo].[pms_Object] AFTER INSERT
AS 
BEGIN
    --!!! TRIGGER AFTER INSERTING ONLY ONE RECORD !!! 
	IF @@ROWCOUNT <>1 return; --!Before SET NOCOUNT ON!
	-- SET NOCOUNT ON added to prevent extra result sets from
	-- interfering with SELECT statements.
	SET NOCOUNT ON;

	DECLARE @idObject int;
	DECLARE @idParent int;
	DECLARE @resultName nvarchar(max);
	DECLARE @path nvarchar(max);
	
	DECLARE @pathSeparator nvarchar(max);
	SET @pathSeparator = '\';
	
	SELECT @idObject = [Id], @idParent = [IdParent] FROM inserted; 
		
	EXEC GenerateResultNameForObject @idObject, @resultName OUTPUT; 
	 
	IF(@idParent IS NOT NULL) 
		EXEC GeneratePathForObject @idObject, @pathSeparator, @path OUTPUT;
		
END");

            // Compares the row before and after a single-row update. A changed Name regenerates
            // the result name into @resultName_new, and a changed parent regenerates the path into
            // @path_new. The third test compares those possibly regenerated values with the old
            // ones, so it must stay after the first two. Example: moving an object under a new
            // parent changes @path_new, and its children's paths are then rebuilt. An update that
            // writes ResultName or Path directly also triggers the rebuild of children's paths.
            SQL(@"-- =============================================
-- Author:		Developer A   
-- Create date: 2015-10-29   
-- Modify date: 2018-01-31   
-- Description:	Generate result name and path for object after updating.
--!!! TRIGGER AFTER UPDATING ONLY ONE RECORD !!! 
-- =============================================
ALTER TRIGGER [dbo].[GenerateObjectResultNameAndPathOnUPDATING]
   ON  [dbo].[pms_Object] AFTER UPDATE
AS 
BEGIN
    --!!! TRIGGER AFTER UPDATING ONLY ONE RECORD !!! 
	IF @@ROWCOUNT <> 1 return; --!Before SET NOCOUNT ON!
	-- SET NOCOUNT ON added to prevent extra result sets from
	-- interfering with SELECT statements.
	SET NOCOUNT ON;

	DECLARE @idObject int;
	
	DECLARE @idParent_old int;
	DECLARE @name_old nvarchar(max);
	DECLARE @resultName_old nvarchar(max);
	DECLARE @path_old nvarchar(max);
	
	DECLARE @idParent_new int;
	DECLARE @name_new nvarchar(max);
	DECLARE @resultName_new nvarchar(max);
	DECLARE @path_new nvarchar(max);
	
	DECLARE @pathSeparator nvarchar(max);
	SET @pathSeparator = '\';
	
	SELECT 
	@idObject = [Id], 
	@idParent_new = [IdParent],
	@name_new = [Name],
	@resultName_new = [ResultName],
	@path_new = [Path]
	FROM inserted; 
		
	SELECT  
	@idParent_old = [IdParent],
	@name_old = [Name],
	@resultName_old = [ResultName],
	@path_old = [Path]
	FROM deleted; 
		
	--В случае, когда изменились название объекта 
	--нужно заново сгенерировать результирующее название для объекта
	IF(@name_new IS NULL AND @name_old IS NOT NULL 
	OR @name_new IS NOT NULL AND @name_old IS NULL 
	OR @name_new IS NOT NULL AND @name_old IS NOT NULL 
		AND @name_new Collate Cyrillic_General_BIN <> @name_old)--для сравнения с учетом регистра
		EXEC GenerateResultNameForObject @idObject, @resultName_new OUTPUT; 
		
	--В случае, когда изменился родитель объекта  
	--нужно заново сгенерировать путь для объекта
	IF(@idParent_new IS NULL AND @idParent_old IS NOT NULL 
	OR @idParent_new IS NOT NULL AND @idParent_old IS NULL 
	OR @idParent_new IS NOT NULL AND @idParent_old IS NOT NULL AND @idParent_new <> @idParent_old)
		EXEC GeneratePathForObject @idObject, @pathSeparator, @path_new OUTPUT;

	--В случае, когда были изменены результирующее название и/или путь для объекта
	--нужно заново сгенерировать пути для детей данного объекта (рекурсивно)
	IF(@resultName_new IS NULL AND @resultName_old IS NOT NULL 
	OR @resultName_new IS NOT NULL AND @resultName_old IS NULL 
	OR @resultName_new IS NOT NULL AND @resultName_old IS NOT NULL 
		AND @resultName_new Collate Cyrillic_General_BIN <> @resultName_old --для сравнения с учетом регистра
	OR @path_new IS NULL AND @path_old IS NOT NULL 
	OR @path_new IS NOT NULL AND @path_old IS NULL 
	OR @path_new IS NOT NULL AND @path_old IS NOT NULL 
		AND @path_new Collate Cyrillic_General_BIN <> @path_old) --для сравнения с учетом регистра
		EXEC GeneratePathForObjectChildren @idObject, @pathSeparator;
END");

            // Nullable cache of the job's latest history record. It stays NULL for jobs without
            // history, and the triggers below keep it current.
            SQL(@"ALTER TABLE [dbo].[pms_Job] ADD [IdLastJobHistoryRecord] [int] NULL");

            // Non-unique index on the new pointer; many jobs may share NULL.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_pms_Job_IdLastJobHistoryRecord] ON [dbo].[pms_Job] 
        (
            [IdLastJobHistoryRecord] ASC
        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]");

            // With ON DELETE SET NULL, deleting the referenced history record clears the pointer
            // before the AFTER DELETE trigger below runs. That trigger relies on the cleared value
            // to know which jobs need the full lookup.
            SQL(@"ALTER TABLE [dbo].[pms_Job]  WITH CHECK ADD  CONSTRAINT [FK_pms_Job_pms_JobHistoryRecord] FOREIGN KEY([IdLastJobHistoryRecord])
                            REFERENCES [dbo].[pms_JobHistoryRecord] ([Id]) ON DELETE SET NULL");

            // Enables the constraint. The backfill that follows picks each job's latest record by
            // IDOuter in the company module and by Id elsewhere, the same rule
            // GetLastHistoryRecordForJob applies. A job with no records gets NULL from the empty
            // subquery.
            SQL(@"ALTER TABLE [dbo].[pms_Job] CHECK CONSTRAINT [FK_pms_Job_pms_JobHistoryRecord]");

            //Define [IdLastJobHistoryRecord]
            if (AppManager.CommonInfo.Module_IsCompany)
                SQL(@"UPDATE [dbo].[pms_Job] SET [IdLastJobHistoryRecord] = (SELECT TOP(1) [h].[Id] FROM [dbo].[pms_JobHistoryRecord] as [h] WHERE [h].[IdJob] = [dbo].[pms_Job].[Id]     
                            ORDER BY [h].[IDOuter] DESC )");
            else
                SQL(@"UPDATE [dbo].[pms_Job] SET [IdLastJobHistoryRecord] = (SELECT TOP(1) [h].[Id] FROM [dbo].[pms_JobHistoryRecord] as [h] WHERE [h].[IdJob] = [dbo].[pms_Job].[Id]     
                            ORDER BY [h].[Id] DESC )");

            // Nullable cache of the counter's latest log record, maintained the same way as the
            // job pointer above; GetJobStatus reads the counter's current value through it.
            SQL(@"ALTER TABLE [dbo].[pms_Counter] ADD [IdLastCounterLogRecord] [int] NULL");

            // Nullable decimal(28,10) added for counters; nothing in this migration writes it.
            SQL(@"ALTER TABLE [dbo].[pms_Counter] ADD [AverageValuePerMonth] [decimal] (28,10) NULL");

            // Non-unique index on the counter's log-record pointer; NULL is shared by counters
            // without log records.
            SQL(@"CREATE NONCLUSTERED INDEX [IX_pms_Counter_IdLastCounterLogRecord] ON [dbo].[pms_Counter] 
                (
                    [IdLastCounterLogRecord] ASC
                )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]");

            // ON DELETE SET NULL clears the pointer when its log record is deleted, which lets
            // SetLastLogRecordForCounterOnDELETED find the counters it must recompute.
            SQL(@"ALTER TABLE [dbo].[pms_Counter]  WITH CHECK ADD  CONSTRAINT [FK_pms_Counter_pms_CounterLogRecord] FOREIGN KEY([IdLastCounterLogRecord])
                            REFERENCES [dbo].[pms_CounterLogRecord] ([Id]) ON DELETE SET NULL");

            // Enables the constraint. The backfill after it uses the company/other split of
            // GetLastLogRecordForCounter, leaving NULL for counters without log records.
            SQL(@"ALTER TABLE [dbo].[pms_Counter] CHECK CONSTRAINT [FK_pms_Counter_pms_CounterLogRecord]");

            //Define [IdLastCounterLogRecord]
            if (AppManager.CommonInfo.Module_IsCompany)
                SQL(@"UPDATE [dbo].[pms_Counter] SET [IdLastCounterLogRecord] = (SELECT TOP(1) [h].[Id] FROM [dbo].[pms_CounterLogRecord] as [h] WHERE [h].[IdCounter] = [dbo].[pms_Counter].[Id]     
                            ORDER BY [h].[IDOuter] DESC )");
            else
                SQL(@"UPDATE [dbo].[pms_Counter] SET [IdLastCounterLogRecord] = (SELECT TOP(1) [h].[Id] FROM [dbo].[pms_CounterLogRecord] as [h] WHERE [h].[IdCounter] = [dbo].[pms_Counter].[Id]     
                            ORDER BY [h].[Id] DESC )");

            // Sets @status to Overdue 1, Notification 2, Postponed 3 or None 5. The start value is
            // 3 if the cached last record is Postponed and 5 otherwise; a last record of type 3 is
            // filtered out and treated like no record. Each period row then gives its own status,
            // and 5 never replaces an earlier value. Overdue stops the loop, so it wins over
            // Notification. Example, counter period with last 1000, period 500 and notification
            // 100: next is 1500; a current value of 1450 gives 2 because 1450 <= 1500 <= 1550, and
            // a current value of 1510 gives 1. With no usable history, the NULL dates and values
            // leave the status at 5.
            SQL(@"-- =============================================   
                    -- Author:		Developer A   
                    -- Create date: 2012-06-21   
                    -- Modify date: 2018-01-26   
                    -- Description:	Calculation of job status   
                    -- Result is @status: Overdue = 1, Notification = 2, Posponed = 3, Stopped = 4, None = 5    
                    -- (status Stopped is set by the program code)   
                    -- =============================================   
                    ALTER PROCEDURE [dbo].[GetJobStatus] (@jobId int, @checkdate date, @isCompanyModule bit
                    , @status int OUTPUT)   
                    AS   
                    BEGIN   
                        SET NOCOUNT ON;   
                        DECLARE @idLastHistJobRecord int;   
                        DECLARE @recordType int;      

						DECLARE @periodIdObjCounter int;
                        DECLARE @lastCounterValue decimal(28,10);   
                        DECLARE @lastDateValue date;   
                        DECLARE @postponedToCounterValue decimal(28,10);   
                        DECLARE @postponedToDateValue date;   
                        DECLARE @period_counter decimal(28,10);   
                        DECLARE @period_year int;  
                        DECLARE @period_month int;  
                        DECLARE @period_day int;   
                        DECLARE @notification_counter decimal(28,10);  
                        DECLARE @notification_year int;  
                        DECLARE @notification_month int;  
                        DECLARE @notification_day int;   
                        
                        DECLARE @CounterCurrentValue decimal(28,10);
                        DECLARE @NextDateValue date;  
                        DECLARE @NotificationDateValue date;   
                        DECLARE @NextCounterValue decimal(28,10);   
                        DECLARE @statusForPeriod int;   

						-- Select last record with type: Executed = 0, Posponed = 1, Restart = 2 (not Stopped = 3)
						SELECT  @idLastHistJobRecord = [j].[IdLastJobHistoryRecord],    
                                @recordType = [h].[RecordType]   
                            FROM [dbo].[pms_Job] as [j]    
                            INNER JOIN [dbo].[pms_JobHistoryRecord] as [h] ON [h].[Id]=[j].[IdLastJobHistoryRecord]
                            WHERE [j].[Id] = @jobId AND [h].[RecordType] <> 3;

                        -- If record is Posponed 
                        IF(@recordType = 1) SET @status = 3;  
                        -- If record is Executed or Restart  
                        ELSE SET @status = 5;
    
                        DECLARE jobPeriods_cursor CURSOR FOR   
                        SELECT 
							[p].[IdObjCounter], 
							[c_log].[Value],   
                            CASE WHEN ([p].[Period] is NULL )THEN [tp].[Period] ELSE [p].[Period] END,   
                            CASE WHEN ([p].[Period_year] is NULL AND [p].[Period_month] is NULL AND [p].[Period_day] is NULL ) 
                                    THEN [tp].[Period_year]  ELSE [p].[Period_year] END,   
                            CASE WHEN ([p].[Period_year] is NULL AND [p].[Period_month] is NULL AND [p].[Period_day] is NULL ) 
                                    THEN [tp].[Period_month]  ELSE [p].[Period_month] END,   
                            CASE WHEN ([p].[Period_year] is NULL AND [p].[Period_month] is NULL AND [p].[Period_day] is NULL ) 
                                    THEN [tp].[Period_day]  ELSE [p].[Period_day] END,   
 
                            CASE WHEN ([p].[Notification] is NULL )THEN [tp].[Notification]    
                                    ELSE [p].[Notification] END, 
                            CASE WHEN ([p].[Notification_year] is NULL AND [p].[Notification_month] is NULL AND [p].[Notification_day] is NULL ) 
                                    THEN [tp].[Notification_year]  ELSE [p].[Notification_year] END,  
                            CASE WHEN ([p].[Notification_year] is NULL AND [p].[Notification_month] is NULL AND [p].[Notification_day] is NULL ) 
                                    THEN [tp].[Notification_month]  ELSE [p].[Notification_month] END,  
                            CASE WHEN ([p].[Notification_year] is NULL AND [p].[Notification_month] is NULL AND [p].[Notification_day] is NULL ) 
                                    THEN [tp].[Notification_day]  ELSE [p].[Notification_day] END,
                            [hc].[CounterValue],    
                            [hc].[DateValue],
                            [hc].[CounterValue_PostponedTo],    
                            [hc].[DateValue_PostponedTo] 
                        FROM [dbo].[pms_JobPeriod] as [p]   
                        LEFT OUTER JOIN [dbo].[pms_TJobPeriod] as [tp] ON [tp].[Id] = [p].[IdTJobPeriod]
                        LEFT OUTER JOIN [dbo].[pms_Object_Counter] AS [oc] ON [p].[IdObjCounter] = [oc].[Id]   
						LEFT OUTER JOIN [dbo].[pms_Counter] AS [c] ON [oc].[IdCounter] = [c].[Id]
						LEFT OUTER JOIN [dbo].[pms_CounterLogRecord] AS [c_log] ON [c].[IdLastCounterLogRecord] = [c_log].[Id]
                        LEFT OUTER JOIN [dbo].[pms_JobHistoryCounterRecord] as [hc] ON (([hc].[IdCounterType] is NULL AND [p].[IdObjCounter] is NULL OR [hc].[IdCounterType] = [oc].[IdCounterType] )  AND [hc].[IdJobHistoryRecord] = @idLastHistJobRecord)
                        WHERE [p].[IdJob] = @jobId ; 
                            
                        OPEN jobPeriods_cursor   
                        FETCH NEXT FROM jobPeriods_cursor    
                        INTO @periodIdObjCounter,
						@CounterCurrentValue,
                        @period_counter, 
                        @period_year, 
                        @period_month, 
                        @period_day, 
                        @notification_counter,
                        @notification_year, 
                        @notification_month, 
                        @notification_day, 
                        @lastCounterValue, 
                        @lastDateValue, 
                        @postponedToCounterValue, 
                        @postponedToDateValue 
                        
                       -- @counter_IsCalendarPeriod, @CounterCurrentValue    
                        WHILE @@FETCH_STATUS = 0   
                        BEGIN   
                            SET @statusForPeriod = 5
                            -- If Calendar period 			 
                            IF(@periodIdObjCounter is NULL)   
                            BEGIN   
                                -- If record is Posponed    
			                    IF(@recordType = 1) 
				                    SET @NextDateValue = @postponedToDateValue; 
			                    -- If record is Executed or Restart  
			                    ELSE
			                    BEGIN
				                    SET @NextDateValue = @lastDateValue; 
									
				                    IF(@period_year is NOT NULL) 
					                    SET @NextDateValue = DATEADD(year, @period_year, @NextDateValue) 
				                    IF(@period_month is NOT NULL) 
					                    SET @NextDateValue = DATEADD(month, @period_month, @NextDateValue) 
				                    IF(@period_day is NOT NULL) 
					                    SET @NextDateValue = DATEADD(day, @period_day, @NextDateValue) 
			                    END
			
                                IF(@NextDateValue < @checkdate) SET @statusForPeriod = 1;  
            
                                -- If record is Executed or Restart  
			                   ELSE IF(@recordType <> 1)
			                   BEGIN
				                    SET @NotificationDateValue =  @NextDateValue; 
				                    IF(@notification_year is NOT NULL) 
					                    SET @NotificationDateValue = DATEADD(year, -@notification_year, @NotificationDateValue) 
				                    IF(@notification_month is NOT NULL) 
					                    SET @NotificationDateValue = DATEADD(month, -@notification_month, @NotificationDateValue) 
				                    IF(@notification_day is NOT NULL) 
					                    SET @NotificationDateValue = DATEADD(day, -@notification_day, @NotificationDateValue) 
	 
				                    IF(@checkdate <= @NextDateValue AND @checkdate >= @NotificationDateValue)   
					                    SET @statusForPeriod = 2; 
                                END  
                            END 
                            -- If Counter period 
                            ELSE   
                            BEGIN 
				                                /*SET @CounterCurrentValue = 
				                                (SELECT [cl].[Value] FROM [dbo].[pms_Object_Counter] AS [oc]
				                                 LEFT OUTER JOIN [dbo].[pms_Counter] AS [c] ON [c].[Id] = [oc].[IdCounter]
				                                 LEFT OUTER JOIN [dbo].[pms_CounterLogRecord] as [cl] ON [cl].[Id] = [c].[IdLastCounterLastLogRecord]
                                WHERE [oc].[Id] = @counterTypeId ); */
                                
			                     -- If record is Posponed    
			                    IF(@recordType = 1) 
				                    SET @NextCounterValue = @postponedToCounterValue; 
			                    -- If record is Executed or Restart  
			                    ELSE  
				                    SET @NextCounterValue = @lastCounterValue + @period_counter;   
                                IF(@NextCounterValue < @CounterCurrentValue) SET @statusForPeriod = 1;   
            
                                -- If record is Executed or Restart
                                ELSE IF(@recordType <> 1 AND @CounterCurrentValue <= @NextCounterValue AND @NextCounterValue <= @CounterCurrentValue+ @notification_counter)   
                                    SET @statusForPeriod = 2;   
                            END  
	 
                            IF(@statusForPeriod <> 5) SET @status = @statusForPeriod;   
                            IF(@status = 1) BREAK;   

                            FETCH NEXT FROM jobPeriods_cursor    
                            INTO  @periodIdObjCounter,
							@CounterCurrentValue,
							@period_counter, 
							@period_year, 
							@period_month, 
							@period_day, 
							@notification_counter, 
							@notification_year, 
							@notification_month, 
							@notification_day, 
							@lastCounterValue, 
							@lastDateValue, 
							@postponedToCounterValue, 
							@postponedToDateValue     
                        END   
                        CLOSE jobPeriods_cursor;   
                        DEALLOCATE jobPeriods_cursor;     
                     END");

            // Counts Overdue (1) and Postponed (3) jobs for one ship, or for all ships when
            // @shipId is NULL, by calling GetJobStatus once per job. Only started jobs whose
            // change info is in use and in state 3 or 4 take part. Jobs without a _ChangeInfo row
            // drop out, because the WHERE clause tests its columns. A user with no pms_Access row
            // leaves @IsAccessToAllPartitions NULL and goes through the partition-filtered cursor.
            // Both counters start at 0, so an empty job set returns 0 and 0.
            SQL(@"-- =============================================
                -- Author:		Developer A
                -- Create date: 2018-01-26
                -- Modify date: 2018-01-29   
                -- Description:	Calculation of job status statistic for Ship   
                -- =============================================
                CREATE PROCEDURE [dbo].[CountJobStatusStatisticForShip] (@shipId int, @checkdate date, @isCompanyModule bit, @idUser int, @countOverdue int OUTPUT, @countPosponed int OUTPUT)   
                AS
                BEGIN
	                SET NOCOUNT ON;
	                DECLARE @job_Id int;
	                DECLARE @job_Status int;
					DECLARE @IsAccessToAllPartitions bit;
					
					SELECT @IsAccessToAllPartitions = [AccessToAllPartitions] FROM [dbo].[pms_Access] WHERE [IdUser] = @idUser;

					IF(@IsAccessToAllPartitions = 'True')
						DECLARE job_cursor CURSOR FOR SELECT [j].[Id] FROM [dbo].[pms_Job] AS [j]
							LEFT OUTER JOIN [dbo].[_ChangeInfo] AS [ch] ON [j].[IdChangeInfo] = [ch].[Id]
							WHERE (@shipId IS NULL OR [j].[IdShip] = @shipId) AND [j].[IsStarted] = 'True' 
							--[State] in {  Waiting = 1, NormalOnlyEdit = 2, NormalOnlyUse = 3, Normal = 4 }
							AND [ch].[IsNotUsed] = 'False' AND ([ch].[State] = 4 OR [ch].[State] = 3);
					ELSE 
						DECLARE job_cursor CURSOR FOR SELECT [j].[Id] FROM [dbo].[pms_Job] AS [j] 
							LEFT OUTER JOIN [dbo].[_ChangeInfo] AS [ch] ON [j].[IdChangeInfo] = [ch].[Id] 
			                LEFT OUTER JOIN [dbo].[pms_Object] AS [o] ON [j].[IdObject] = [o].[Id]
							WHERE (@shipId IS NULL OR [j].[IdShip] = @shipId) AND [j].[IsStarted] = 'True' 
							--[State] in {  Waiting = 1, NormalOnlyEdit = 2, NormalOnlyUse = 3, Normal = 4 }
							AND [ch].[IsNotUsed] = 'False' AND ([ch].[State] = 4 OR [ch].[State] = 3)
							AND ([o].[IdPartition] IS NULL OR [o].[IdPartition] in (SELECT [IdPartition] FROM [dbo].[pms_User_Partition] WHERE [IdUser] = @idUser));
	
					SET @countOverdue = 0;
					SET @countPosponed = 0; 
                    OPEN job_cursor;   
                    FETCH NEXT FROM job_cursor INTO @job_Id;  
	                WHILE @@FETCH_STATUS = 0 
	                BEGIN
		                EXEC GetJobStatus @job_Id, @checkdate, @isCompanyModule, @job_Status OUTPUT;
                            -- Overdue = 1, Notification = 2, Posponed = 3, Stopped = 4, None = 5  
		                IF(@job_Status = 1)
			                SET @countOverdue = @countOverdue + 1;
		                ELSE IF(@job_Status = 3)
			                SET @countPosponed = @countPosponed + 1;	   
		                FETCH NEXT FROM job_cursor INTO @job_Id
	                END
	                CLOSE job_cursor;   
	                DEALLOCATE job_cursor; 
 
	
                END");

            // The latest record is the one with the highest IDOuter in the company module and the
            // highest Id otherwise. If the job has no records, SELECT assigns nothing and the
            // output keeps the value the caller passed in. The triggers below pass NULL, so they
            // get NULL back.
            SQL(@"-- =============================================
                -- Author:		Developer A
                -- Create date: 2018-01-30
                -- Modify date: 2018-02-05   
                -- Description:	Define last history record for job   
                -- =============================================
                CREATE PROCEDURE [dbo].[GetLastHistoryRecordForJob] (@jobId int, @isCompanyModule bit, @lastJobHistoryRecordId int OUT)   
                AS
                BEGIN
	                SET NOCOUNT ON;
					
					IF(@isCompanyModule = 'True')    
                    BEGIN
                        SELECT TOP(1) @lastJobHistoryRecordId = [Id] FROM [dbo].[pms_JobHistoryRecord] WHERE [IdJob] = @jobId
						ORDER BY [IDOuter] DESC;
                    END
                    ELSE
                    BEGIN  
                        SELECT TOP(1) @lastJobHistoryRecordId = [Id] FROM [dbo].[pms_JobHistoryRecord] WHERE [IdJob] = @jobId
						ORDER BY [Id] DESC;
                    END 		

                END");

            // Counter counterpart of GetLastHistoryRecordForJob, with the same IDOuter/Id rule and
            // the same behaviour when the counter has no log records.
            SQL(@"-- =============================================
                -- Author:		Developer A
                -- Create date: 2018-02-05
                -- Modify date: 2018-02-05   
                -- Description:	Define last log record for counter   
                -- =============================================
                CREATE PROCEDURE [dbo].[GetLastLogRecordForCounter] (@counterId int, @isCompanyModule bit, @lastCounterLogRecordId int OUT)   
                AS
                BEGIN
	                SET NOCOUNT ON;
					
					IF(@isCompanyModule = 'True')    
                    BEGIN
                        SELECT TOP(1) @lastCounterLogRecordId = [Id] FROM [dbo].[pms_CounterLogRecord] WHERE [IdCounter] = @counterId
						ORDER BY [IDOuter] DESC;
                    END
                    ELSE
                    BEGIN  
                        SELECT TOP(1) @lastCounterLogRecordId = [Id] FROM [dbo].[pms_CounterLogRecord] WHERE [IdCounter] = @counterId
						ORDER BY [Id] DESC;
                    END 		

                END");

            // After a single-row insert, the job's pointer moves to the new record only if that
            // record is later under the module's ordering. A full lookup is used when the pointer
            // is NULL, or, in the company module, when the new IDOuter is NULL. Example outside
            // the company module: current last Id 40, new Id 41, so the pointer becomes 41. In the
            // company module, current IDOuter 7 and new IDOuter 5 leave it unchanged. The module
            // type is ProgramModule of the first CommonData row, where 0 means company.
            SQL(@"-- =============================================
-- Author:		Developer A
-- Create date: 2018-01-30
-- Modify date: 2018-02-02
-- Description:	Define last history record for job on add new record in pms_JobHistoryRecord 
--				!!! TRIGGER AFTER INSERTING ONLY ONE RECORD !!! 
-- =============================================
CREATE TRIGGER [dbo].[SetLastHistoryRecordForJobOnINSERTING] 
   ON  [dbo].[pms_JobHistoryRecord] AFTER INSERT
AS 
BEGIN
	--!!! TRIGGER AFTER UPDATING ONLY ONE RECORD !!! 
	IF @@ROWCOUNT <> 1 return; --!Before SET NOCOUNT ON!
	-- SET NOCOUNT ON added to prevent extra result sets from
	-- interfering with SELECT statements.
	SET NOCOUNT ON;
	
	DECLARE @newHistRecordId int;
	DECLARE @newHistRecordIDOuter int;
	DECLARE @jobId int;
	DECLARE @oldLastHistRecordId int;
    DECLARE @oldLastHistRecordIDOuter int;
    DECLARE @moduleType int;
	DECLARE @newLastHistRecordId int;
	DECLARE @isCompanyModule bit;
	
	SELECT @newHistRecordId = [Id], @newHistRecordIDOuter = [IDOuter], @jobId = [IdJob] FROM inserted; 

	SET @newLastHistRecordId = NULL;
	
	SELECT @oldLastHistRecordId = [IdLastJobHistoryRecord] FROM [dbo].[pms_Job] WHERE [Id] = @jobId;
	
	-- Company = 0, Ship = 1, Terminal = 2, IndependentShip = 3, IndependentCompany = 4, None = 5,
	SELECT TOP(1) @moduleType = [ProgramModule] FROM [dbo].[CommonData];
	IF(@moduleType = 0) SET @isCompanyModule = 'True' 
	ELSE SET @isCompanyModule = 'False';
	-- Need to analize all table pms_JobHistoryRecord for define last record!  
	IF(@oldLastHistRecordId IS NULL) 
		EXEC [GetLastHistoryRecordForJob] @jobId, @isCompanyModule, @newLastHistRecordId OUTPUT;
	ELSE 
	BEGIN
		IF(@isCompanyModule = 'True')
		BEGIN
			-- Need to analize all table pms_JobHistoryRecord for define last record!  
			IF(@newHistRecordIDOuter IS NULL)
				EXEC [GetLastHistoryRecordForJob] @jobId, @isCompanyModule, @newLastHistRecordId OUTPUT;
			ELSE
			BEGIN 
				SELECT @oldLastHistRecordIDOuter = [IDOuter] FROM [dbo].[pms_JobHistoryRecord] WHERE [Id] = @oldLastHistRecordId;
				IF(@oldLastHistRecordIDOuter < @newHistRecordIDOuter)
					SET @newLastHistRecordId = @newHistRecordId;
			END
		END
		ELSE 
		BEGIN
			IF(@oldLastHistRecordId < @newHistRecordId)
				SET @newLastHistRecordId = @newHistRecordId;
		END	
	END	
			
	IF(@newLastHistRecordId IS NOT NULL)		
		UPDATE [dbo].[pms_Job] SET [IdLastJobHistoryRecord] = @newLastHistRecordId
		WHERE [Id] = @jobId;
END");

            // Only IDOuter edits in the company module matter, because only there does IDOuter
            // decide which record is latest; UPDATE() reports whether the column was in the SET
            // list, not whether its value changed. If the edited record is the current latest and
            // its IDOuter fell or became NULL, another record may now be later, so a full lookup
            // runs. If it rose, the pointer stays. For any other record, a new IDOuter above the
            // current latest one moves the pointer to it.
            SQL(@"-- =============================================
-- Author:		Developer A
-- Create date: 2018-01-30
-- Modify date: 2018-02-01
-- Description:	Define last history record for job on update [IDOuter] property of record in pms_JobHistoryRecord
--				!!! TRIGGER AFTER UPDATING ONLY ONE RECORD !!! 
-- =============================================
CREATE TRIGGER [dbo].[SetLastHistoryRecordForJobOnUPDATING] 
   ON  [dbo].[pms_JobHistoryRecord] AFTER UPDATE
   AS 
BEGIN
	--!!! TRIGGER AFTER UPDATING ONLY ONE RECORD !!! 
	IF @@ROWCOUNT <> 1 return; --!Before SET NOCOUNT ON!
	-- SET NOCOUNT ON added to prevent extra result sets from
	-- interfering with SELECT statements.
	SET NOCOUNT ON;
	
	DECLARE @editHistRecordId int;
	DECLARE @jobId int;
	DECLARE @newEditHistRecordIDOuter int;
	DECLARE @oldEditHistRecordIDOuter int;
	
	DECLARE @currentLastHistRecordId int;
    DECLARE @currentLastHistRecordIDOuter int;
	DECLARE @newLastHistRecordId int;
	
	DECLARE @moduleType int;
	DECLARE @isCompanyModule bit;

	SELECT @newEditHistRecordIDOuter = [IDOuter], @editHistRecordId = [Id], @jobId = [IdJob] FROM inserted; 
	SELECT @oldEditHistRecordIDOuter = [IDOuter] FROM deleted;

	SET @newLastHistRecordId = NULL;
	   
	-- Check property [IDOuter] on changes
	IF(not UPDATE( [IDOuter])) return; 

	-- Company = 0, Ship = 1, Terminal = 2, IndependentShip = 3, IndependentCompany = 4, None = 5,
	SELECT TOP(1) @moduleType = [ProgramModule] FROM [dbo].[CommonData];
	IF(@moduleType = 0) SET @isCompanyModule = 'True' 
	ELSE SET @isCompanyModule = 'False';
	-- Only for company module
	IF (@isCompanyModule = 'False') return;

	SELECT @currentLastHistRecordId = [IdLastJobHistoryRecord] FROM [dbo].[pms_Job] WHERE [Id] = @jobId;
	
	-- Need to analize all table pms_JobHistoryRecord for define last record!  
	IF(@currentLastHistRecordId IS NULL) 
		EXEC [GetLastHistoryRecordForJob] @jobId, @isCompanyModule, @newLastHistRecordId OUTPUT;
	ELSE 
	BEGIN
		--If current last history record for job was edited
		IF(@currentLastHistRecordId = @editHistRecordId)
		BEGIN
			IF (@newEditHistRecordIDOuter IS NULL OR @newEditHistRecordIDOuter < @oldEditHistRecordIDOuter)
			-- Need to analize all table pms_JobHistoryRecord for define last record!  
			EXEC [GetLastHistoryRecordForJob] @jobId, @isCompanyModule, @newLastHistRecordId OUTPUT;
			ELSE return;
		END	
		ELSE IF(@newEditHistRecordIDOuter IS NOT NULL)
		BEGIN 
			SELECT @currentLastHistRecordIDOuter = [IDOuter] FROM [dbo].[pms_JobHistoryRecord] WHERE [Id] = @currentLastHistRecordId;
			IF(@currentLastHistRecordIDOuter < @newEditHistRecordIDOuter)
				SET @newLastHistRecordId = @editHistRecordId;
		END
	END	
			
	IF(@newLastHistRecordId IS NOT NULL)		
		UPDATE [dbo].[pms_Job] SET [IdLastJobHistoryRecord] = @newLastHistRecordId
		WHERE [Id] = @jobId;		
END");

            // Handles deletes of any size by walking the jobs referenced in deleted. Only jobs
            // whose pointer is NULL are recomputed, which are the jobs whose latest record was
            // just removed through the SET NULL foreign key. Jobs that still point at a surviving
            // record keep it. The module type is read once, at the first job that needs it, and
            // reused for the rest. If no records remain, the lookup returns NULL and the job is
            // left unchanged.
            SQL(@"-- =============================================
-- Author:		Developer A
-- Create date: 2018-01-31
-- Modify date: 2018-02-02
-- Description:	Define last history record for job on deleted record from pms_JobHistoryRecord 
--				!!! TRIGGER AFTER DELETING ONE OR MORE RECORD !!! 
-- =============================================
CREATE TRIGGER [dbo].[SetLastHistoryRecordForJobOnDELETED] 
   ON  [dbo].[pms_JobHistoryRecord] AFTER DELETE
AS 
BEGIN
	--!!! TRIGGER AFTER DELETING ONE OR MORE RECORD !!!
	IF @@ROWCOUNT = 0 return; --!Before SET NOCOUNT ON!
	-- SET NOCOUNT ON added to prevent extra result sets from
	-- interfering with SELECT statements.
	SET NOCOUNT ON;
	
	DECLARE @jobId int;
	DECLARE @currentLastHistRecordId int;
	DECLARE @newLastHistRecordId int;
	
	DECLARE @moduleType int;
	DECLARE @isCompanyModule bit;

	DECLARE del_cursor CURSOR FOR
	SELECT [Id],[IdLastJobHistoryRecord] FROM [dbo].[pms_Job] WHERE [Id] in (SELECT [IdJob] FROM deleted); 
	
	OPEN del_cursor   
    FETCH NEXT FROM del_cursor INTO @jobId, @currentLastHistRecordId
	WHILE @@FETCH_STATUS = 0   
    BEGIN   

		--[IdLastJobHistoryRecord] can be null because probably it was the deleted job history record (It worked: SET NULL ON DELETE) 
		IF(@currentLastHistRecordId IS NULL)
		BEGIN
			IF(@isCompanyModule IS NULL)
			BEGIN
				-- Company = 0, Ship = 1, Terminal = 2, IndependentShip = 3, IndependentCompany = 4, None = 5,
				SELECT TOP(1) @moduleType = [ProgramModule] FROM [dbo].[CommonData];
				IF(@moduleType = 0) SET @isCompanyModule = 'True' 
				ELSE SET @isCompanyModule = 'False';
			END	
		
			EXEC [GetLastHistoryRecordForJob] @jobId, @isCompanyModule, @newLastHistRecordId OUTPUT;
		
			IF(@newLastHistRecordId IS NOT NULL)		
				UPDATE [dbo].[pms_Job] SET [IdLastJobHistoryRecord] = @newLastHistRecordId
				WHERE [Id] = @jobId;	   
        END  
        FETCH NEXT FROM del_cursor INTO @jobId, @currentLastHistRecordId;
    END     
    CLOSE del_cursor;   
    DEALLOCATE del_cursor;	
	
			
END");

            // Same rules as SetLastHistoryRecordForJobOnINSERTING, applied to
            // pms_Counter.IdLastCounterLogRecord. The pointer moves to the new log record only
            // when that record is later by IDOuter in the company module, or by Id elsewhere. A
            // NULL pointer, or a NULL new IDOuter in the company module, triggers a full lookup
            // instead.
            SQL(@"-- =============================================
-- Author:		Developer A
-- Create date: 2018-02-05
-- Modify date: 2018-02-05
-- Description:	Define last log record for counter on add new record in pms_CounterLogRecord 
--				!!! TRIGGER AFTER INSERTING ONLY ONE RECORD !!! 
-- =============================================
CREATE TRIGGER [dbo].[SetLastLogRecordForCounterOnINSERTING] 
   ON  [dbo].[pms_CounterLogRecord] AFTER INSERT
AS 
BEGIN
	--!!! TRIGGER AFTER UPDATING ONLY ONE RECORD !!! 
	IF @@ROWCOUNT <> 1 return; --!Before SET NOCOUNT ON!
	-- SET NOCOUNT ON added to prevent extra result sets from
	-- interfering with SELECT statements.
	SET NOCOUNT ON;
	
	DECLARE @newLogRecordId int;
	DECLARE @newLogRecordIdOuter int;
	DECLARE @counterId int;
	DECLARE @oldLastLogRecordId int;
    DECLARE @oldLastLogRecordIdOuter int;
    DECLARE @moduleType int;
	DECLARE @newLastLogRecordId int;
	DECLARE @isCompanyModule bit;
	
	SELECT @newLogRecordId = [Id], @newLogRecordIdOuter = [IDOuter], @counterId = [IdCounter] FROM inserted; 

	SET @newLastLogRecordId = NULL;
	
	SELECT @oldLastLogRecordId = [IdLastCounterLogRecord] FROM [dbo].[pms_Counter] WHERE [Id] = @counterId;
	
	-- Company = 0, Ship = 1, Terminal = 2, IndependentShip = 3, IndependentCompany = 4, None = 5,
	SELECT TOP(1) @moduleType = [ProgramModule] FROM [dbo].[CommonData];
	IF(@moduleType = 0) SET @isCompanyModule = 'True' 
	ELSE SET @isCompanyModule = 'False';
	-- Need to analize all table pms_CounterLogRecord for define last record!  
	IF(@oldLastLogRecordId IS NULL) 
		EXEC [GetLastLogRecordForCounter] @counterId, @isCompanyModule, @newLastLogRecordId OUTPUT;
	ELSE 
	BEGIN
		IF(@isCompanyModule = 'True')
		BEGIN
			-- Need to analize all table pms_CounterLogRecord for define last record!  
			IF(@newLogRecordIdOuter IS NULL)
				EXEC [GetLastLogRecordForCounter] @counterId, @isCompanyModule, @newLastLogRecordId OUTPUT;
			ELSE
			BEGIN 
				SELECT @oldLastLogRecordIdOuter = [IDOuter] FROM [dbo].[pms_CounterLogRecord] WHERE [Id] = @oldLastLogRecordId;
				IF(@oldLastLogRecordIdOuter < @newLogRecordIdOuter)
					SET @newLastLogRecordId = @newLogRecordId;
			END
		END
		ELSE 
		BEGIN
			IF(@oldLastLogRecordId < @newLogRecordId)
				SET @newLastLogRecordId = @newLogRecordId;
		END	
	END	
			
	IF(@newLastLogRecordId IS NOT NULL)		
		UPDATE [dbo].[pms_Counter] SET [IdLastCounterLogRecord] = @newLastLogRecordId
		WHERE [Id] = @counterId;
END");

            // Same rules as SetLastHistoryRecordForJobOnUPDATING, applied to counter log records.
            // It acts only on IDOuter edits in the company module, does a full lookup when the
            // current latest record's IDOuter dropped or became NULL, and otherwise moves the
            // pointer only to an edited record whose IDOuter is now higher.
            SQL(@"-- =============================================
-- Author:		Developer A
-- Create date: 2018-02-05
-- Modify date: 2018-02-05
-- Description:	Define last log record for counter on update [IDOuter] property of record in pms_CounterLogRecord
--				!!! TRIGGER AFTER UPDATING ONLY ONE RECORD !!! 
-- =============================================
CREATE TRIGGER [dbo].[SetLastLogRecordForCounterOnUPDATING] 
   ON  [dbo].[pms_CounterLogRecord] AFTER UPDATE
   AS 
BEGIN
	--!!! TRIGGER AFTER UPDATING ONLY ONE RECORD !!! 
	IF @@ROWCOUNT <> 1 return; --!Before SET NOCOUNT ON!
	-- SET NOCOUNT ON added to prevent extra result sets from
	-- interfering with SELECT statements.
	SET NOCOUNT ON;
	
	DECLARE @editLogRecordId int;
	DECLARE @counterId int;
	DECLARE @newEditLogRecordIDOuter int;
	DECLARE @oldEditLogRecordIDOuter int;
	
	DECLARE @currentLastLogRecordId int;
    DECLARE @currentLastLogRecordIdOuter int;
	DECLARE @newLastLogRecordId int;
	
	DECLARE @moduleType int;
	DECLARE @isCompanyModule bit;

	SELECT @newEditLogRecordIDOuter = [IDOuter], @editLogRecordId = [Id], @counterId = [IdCounter] FROM inserted; 
	SELECT @oldEditLogRecordIDOuter = [IDOuter] FROM deleted;

	SET @newLastLogRecordId = NULL;
	   
	-- Check property [IDOuter] on changes
	IF(not UPDATE( [IDOuter])) return; 

	-- Company = 0, Ship = 1, Terminal = 2, IndependentShip = 3, IndependentCompany = 4, None = 5,
	SELECT TOP(1) @moduleType = [ProgramModule] FROM [dbo].[CommonData];
	IF(@moduleType = 0) SET @isCompanyModule = 'True' 
	ELSE SET @isCompanyModule = 'False';
	-- Only for company module
	IF (@isCompanyModule = 'False') return;

	SELECT @currentLastLogRecordId = [IdLastCounterLogRecord] FROM [dbo].[pms_Counter] WHERE [Id] = @counterId;
	
	-- Need to analize all table pms_CounterLogRecord for define last record!  
	IF(@currentLastLogRecordId IS NULL) 
		EXEC [GetLastLogRecordForCounter] @counterId, @isCompanyModule, @newLastLogRecordId OUTPUT;
	ELSE 
	BEGIN
		--If current last history record for job was edited
		IF(@currentLastLogRecordId = @editLogRecordId)
		BEGIN
			IF (@newEditLogRecordIDOuter IS NULL OR @newEditLogRecordIDOuter < @oldEditLogRecordIDOuter)
			-- Need to analize all table pms_CounterLogRecord for define last record!  
			EXEC [GetLastLogRecordForCounter] @counterId, @isCompanyModule, @newLastLogRecordId OUTPUT;
			ELSE return;
		END	
		ELSE IF(@newEditLogRecordIDOuter IS NOT NULL)
		BEGIN 
			SELECT @currentLastLogRecordIdOuter = [IDOuter] FROM [dbo].[pms_CounterLogRecord] WHERE [Id] = @currentLastLogRecordId;
			IF(@currentLastLogRecordIdOuter < @newEditLogRecordIDOuter)
				SET @newLastLogRecordId = @editLogRecordId;
		END
	END	
			
	IF(@newLastLogRecordId IS NOT NULL)		
		UPDATE [dbo].[pms_Counter] SET [IdLastCounterLogRecord] = @newLastLogRecordId
		WHERE [Id] = @counterId;		
END");

            // Same approach as SetLastHistoryRecordForJobOnDELETED, for counters. Each counter
            // named in deleted whose pointer the foreign key cleared to NULL is recomputed with
            // GetLastLogRecordForCounter, and counters left with no log records stay NULL.
            SQL(@"-- =============================================
-- Author:		Developer A
-- Create date: 2018-02-05
-- Modify date: 2018-02-05
-- Description:	Define last log record for counter on deleted record from pms_CounterLogRecord 
--				!!! TRIGGER AFTER DELETING ONE OR MORE RECORD !!! 
-- =============================================
CREATE TRIGGER [dbo].[SetLastLogRecordForCounterOnDELETED] 
   ON  [dbo].[pms_CounterLogRecord] AFTER DELETE
AS 
BEGIN
	--!!! TRIGGER AFTER DELETING ONE OR MORE RECORD !!!
	IF @@ROWCOUNT = 0 return; --!Before SET NOCOUNT ON!
	-- SET NOCOUNT ON added to prevent extra result sets from
	-- interfering with SELECT statements.
	SET NOCOUNT ON;
	
	DECLARE @counterId int;
	DECLARE @currentLastLogRecordId int;
	DECLARE @newLastLogRecordId int;
	
	DECLARE @moduleType int;
	DECLARE @isCompanyModule bit;

	DECLARE del_cursor CURSOR FOR
	SELECT [Id],[IdLastCounterLogRecord] FROM [dbo].[pms_Counter] WHERE [Id] in (SELECT [IdCounter] FROM deleted); 
	
	OPEN del_cursor   
    FETCH NEXT FROM del_cursor INTO @counterId, @currentLastLogRecordId
	WHILE @@FETCH_STATUS = 0   
    BEGIN   

		--[IdLastJobHistoryRecord] can be null because probably it was the deleted job history record (It worked: SET NULL ON DELETE) 
		IF(@currentLastLogRecordId IS NULL)
		BEGIN
			IF(@isCompanyModule IS NULL)
			BEGIN
				-- Company = 0, Ship = 1, Terminal = 2, IndependentShip = 3, IndependentCompany = 4, None = 5,
				SELECT TOP(1) @moduleType = [ProgramModule] FROM [dbo].[CommonData];
				IF(@moduleType = 0) SET @isCompanyModule = 'True' 
				ELSE SET @isCompanyModule = 'False';
			END	
		
			EXEC [GetLastLogRecordForCounter] @counterId, @isCompanyModule, @newLastLogRecordId OUTPUT;
		
			IF(@newLastLogRecordId IS NOT NULL)		
				UPDATE [dbo].[pms_Counter] SET [IdLastCounterLogRecord] = @newLastLogRecordId
				WHERE [Id] = @counterId;	   
        END  
        FETCH NEXT FROM del_cursor INTO @counterId, @currentLastLogRecordId;
    END     
    CLOSE del_cursor;   
    DEALLOCATE del_cursor;	
	
			
END");
                                    
            // Added as nullable first so the statement succeeds on a table that already has rows.
            SQL(@"ALTER TABLE [dbo].[pms_CompanySetting] ADD [DisallowMinNumberOnShip] [bit] NULL");
            // Gives every existing row 0 so the NOT NULL change below does not fail on NULLs.
            SQL(@"UPDATE [dbo].[pms_CompanySetting] SET [DisallowMinNumberOnShip]=0");
            // Now that no row holds NULL, the column can be tightened; every later insert must
            // supply a value.
            SQL(@"ALTER TABLE [dbo].[pms_CompanySetting] ALTER COLUMN [DisallowMinNumberOnShip] [bit] NOT NULL");

            // Average daily increase since the last reset. The start is the first non-reset record
            // after the most recent reset record, or after Id 0 when the counter was never reset.
            // The end is the newest non-reset record. Both are found in Id order. Example: 1000 at
            // the start and 1300 twenty-nine days later gives 300 / 30 = 10. A single reading
            // divides by 1 and yields 0, and no readings yield NULL. The result goes into a money
            // output, so it keeps four decimal places.
            SQL(@"-- =============================================   
                -- Author:		Developer C  
                -- Create date: 2018-02-27   
                -- Modify date:   
                -- Description:	Calculation day average value for counter 
                --				parameter @idCounter should be specified! 
                --				use only on SHIP module!!!    
                -- =============================================   
                CREATE PROCEDURE [dbo].[CalcAverageValueForCounter] (@idCounter int, @average money OUT)   
                AS   
                BEGIN   
                SET NOCOUNT ON;   
                DECLARE @lastResetId int;
                DECLARE @startReadoutDate date;
                DECLARE @startValue decimal(28, 10);
                DECLARE @endReadoutDate date;
                DECLARE @endValue decimal(28, 10);
                SET @lastResetId = 0;                    
                -- Находим id последнего сброса счетчика
                SELECT TOP (1) @lastResetId = [Id]  
                FROM [dbo].[pms_CounterLogRecord]
                where [IdCounter] = @idCounter and [IsReset] = 1
                order by [Id] desc;	                    
                -- Находим первую запись после последней записи о сбросе счетчика    
                SELECT TOP (1)  
	            @startReadoutDate = [ReadoutDate],     
	            @startValue = [Value]      
                FROM [dbo].[pms_CounterLogRecord]
                where [IdCounter] = @idCounter and [IsReset] = 0 and  [Id] > @lastResetId 
                order by  [Id];   
                -- Находим текущие показания счетчика 
                SELECT TOP (1)  
	            @endReadoutDate = [ReadoutDate],     
	            @endValue = [Value]      
                FROM [dbo].[pms_CounterLogRecord]
                where [IdCounter] = @idCounter  and [IsReset] = 0
                order by  [Id] desc;  
                SET @average = (@endValue - @startValue)/ (DATEDIFF(day, @startReadoutDate, @endReadoutDate)+ 1);					 
                END");

            // Adding a NOT NULL column together with a default fills existing rows with 0, so the
            // table needs no separate update step as DisallowMinNumberOnShip did.
            SQL(@"ALTER TABLE [dbo].[pms_SpareLib] ADD [IsCritical] bit NOT NULL,  CONSTRAINT DF__SpareLib_IsCritical DEFAULT (0) for [IsCritical]");
        }
    }
}
