/*
 * Upgrades the hardware database in place to the schema the EOSDB data context works with, and
 * seeds a few lookup and settings rows. One private method builds T-SQL text in a single reused
 * StringBuilder, clears it with Length = 0 before each step, and sends it through
 * DataContext.ExecuteCommand. Nearly every step is guarded by an If Not Exists or If Exists test
 * against INFORMATION_SCHEMA or the sys catalog views, so a rerun leaves in place whatever already
 * exists, and most errors are caught and dropped so that later steps still run. Order matters
 * throughout: columns are added before the views, updates and inserts that name them, and a
 * separate picture database is created before the batch that switches to it with USE. The command
 * timeout is raised for the run and restored at the end, a flag makes later calls return at once,
 * and a final backfill runs on a background task with its own context.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Text;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    public partial class EOSDB : DataContext
    {
        /// <summary>
        /// Runs the whole upgrade script against the context's database in order, one
        /// ExecuteCommand batch at a time. Almost every batch sits in a try with an empty or
        /// message-only catch, so a failing step is skipped without notice and the next one still
        /// runs. The call that repeats the UserHardware cleanup near the end is not wrapped: an
        /// exception there leaves the method before the timeout is restored and before the checked
        /// flag is set.
        /// </summary>
        private void CheckDatabaseStructure()
        {
            // The flag is set only on the last line, after every step has been attempted, so a
            // call that once finished returns here at once. A call that threw part way leaves it
            // false, and the next call runs the whole script again; the existence guards skip what
            // is already there, while the unguarded data updates simply run again.
            if (_databaseStructureChecked) return;
            // Read before the first command opens the connection (an opened SqlConnection no longer shows its password).
            var connectionString = Connection.ConnectionString;

            // Saved so the last lines can put it back; DataContext.CommandTimeout is in seconds
            // and applies to every ExecuteCommand issued through this context, including all the
            // batches below.
            var defaultTimeOut = CommandTimeout;
            // 9600 seconds is 2 hours 40 minutes, which gives room for ALTER TABLE and UPDATE
            // statements that touch every row of large tables such as ClockRecord or Hardware
            // before the command is cancelled.
            CommandTimeout = 9600;

            // One builder serves every batch: each step sets Length to 0, appends its T-SQL and
            // passes ToString() to ExecuteCommand. A step that skipped the reset would resend the
            // previous step's text ahead of its own.
            var sql = new StringBuilder();

            // Each If Not Exists query on INFORMATION_SCHEMA.columns lets its Alter Table run only
            // while the column is missing, so repeated runs add nothing twice. A NOT NULL column
            // can be added to a table that already has rows only because a Default is given; SQL
            // Server writes that value, here 1, into the existing rows.
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'DBExport' And Column_Name = 'HardwareGroupId') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [DBExport] Add [HardwareGroupId] [int] NOT NULL Default 1" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            // Same guard pattern. All checks up to the database creation share one batch, so an
            // error in one statement, for instance a missing DBExport table, can stop the
            // statements after it, and the empty catch below hides which of them ran.
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'DBExport' And Column_Name = 'ConnectionType') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [DBExport] Add [ConnectionType] [int] NOT NULL Default 1" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            
            // Existing DBExport rows get 30 here; a later unconditional step raises any value
            // below 10 to 10, so a stored 5 ends up as 10.
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'DBExport' And Column_Name = 'ConnectionTimeout') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [DBExport] Add [ConnectionTimeout] [int] NOT NULL Default 30" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);
            
            // GetIoImagesState and GetIoImagesInIdle are both int columns defaulting to 0; both
            // are among the Hardware columns selected by vwHardware further down, so these adds
            // must come before that view is built.
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'GetIoImagesState') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [Hardware] Add [GetIoImagesState] [int] NOT NULL Default 0" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'GetIoImagesInIdle') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [Hardware] Add [GetIoImagesInIdle] [int] NOT NULL Default 0" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            // Existing ClockRecord rows get -1 rather than 0. A ReadPointer column is also part of
            // the monitoring and unsuccessful record tables created later, where it has no
            // default.
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord' And Column_Name = 'ReadPointer') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [ClockRecord] Add [ReadPointer] [int] NOT NULL Default -1" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);
            
            // One guard covers two columns: IoPicWinDelay is added together with
            // UserInfoInIoPicWin, in the run where UserInfoInIoPicWin is missing. The semicolons
            // end each ALTER inside the Begin block.
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'UserInfoInIoPicWin') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [Settings] Add [UserInfoInIoPicWin] [int] NOT NULL Default 1;" + Environment.NewLine);
            sql.Append(@"Alter Table [Settings] Add [IoPicWinDelay] [int] NOT NULL Default 0;" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            // Creates the separate picture database. It sits in this first batch so that the next
            // batch's "USE BRIRARIAPics" can find it.
            sql.Append(@"IF DB_ID('BRIRARIAPics') IS NULL " + Environment.NewLine);
            // The collation is given only at creation; an existing picture database keeps the
            // collation it already has, since the IF DB_ID test skips this statement.
            sql.Append(@" CREATE DATABASE BRIRARIAPics Collate ARABIC_CI_AS;" + Environment.NewLine);


            // First executed batch: the column adds above plus the database creation. Any error is
            // discarded; if the picture database could not be created, the next batch's USE fails
            // too and its table statements do not run.
            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            { 
            }


            // Clears the builder without reallocating it; the second batch starts here.
            sql.Length = 0;
            // USE changes the connection's current database, so OBJECT_ID and CREATE TABLE below
            // act on the picture database. SrvIOPics holds one varbinary(MAX) blob per Id, and Id
            // is not an identity column, so writers must supply it.
            sql.Append(@"USE BRIRARIAPics;" + Environment.NewLine);
            sql.Append(@"IF OBJECT_ID ( '[dbo].[SrvIOPics]', 'U' ) IS NULL " + Environment.NewLine);
            sql.Append(@"CREATE TABLE SrvIOPics(" + Environment.NewLine);
            sql.Append(@"Id int NOT NULL," + Environment.NewLine);
            sql.Append(@"Pic varbinary(MAX)," + Environment.NewLine);
            sql.Append(@"Primary Key(Id));" + Environment.NewLine);

            // Must stay in this batch, right after the BRIRARIAPics statements. Without it the
            // connection would stay on BRIRARIAPics, and every later unqualified table name would
            // resolve there.
            sql.Append(@"USE " + _databaseName + ";" + Environment.NewLine);
            // Looked up by name in the main database after the switch back. The table repeats the
            // clock record columns but has its own IDENTITY ClockRecordId, so its ids are
            // generated independently of ClockRecord's.
            sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'ClockRecord4Monitoring')" + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"CREATE TABLE [dbo].[ClockRecord4Monitoring](" + Environment.NewLine);
            sql.Append(@"[ClockRecordId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine);
            sql.Append(@"[HardwareGroupId] [int] NOT NULL," + Environment.NewLine);
            sql.Append(@"[HardwareId] [int] NOT NULL," + Environment.NewLine);
            sql.Append(@"[HardwareAddress] [int] NOT NULL," + Environment.NewLine);
            sql.Append(@"[HardwareCode] [int] NOT NULL," + Environment.NewLine);
            sql.Append(@"[RecordId] [bigint] NOT NULL," + Environment.NewLine);
            sql.Append(@"[RecordDateTime] [datetime] NOT NULL," + Environment.NewLine);
            sql.Append(@"[RecordRawData] [nvarchar](100) NOT NULL," + Environment.NewLine);
            sql.Append(@"[WinKartIISP1] [int] NOT NULL," + Environment.NewLine);
            sql.Append(@"[WinKartIISP2] [int] NOT NULL," + Environment.NewLine);
            sql.Append(@"[ReadPointer] [int] NOT NULL," + Environment.NewLine);
            // The PRIMARY KEY here has no name, so SQL Server generates one, unlike the named PK_
            // constraints used for most later tables.
            sql.Append(@"PRIMARY KEY CLUSTERED " + Environment.NewLine);
            sql.Append(@"([ClockRecordId] ASC)" + Environment.NewLine);
            sql.Append(@"ON [PRIMARY]" + Environment.NewLine);
            sql.Append(@") ON [PRIMARY]" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);
            

            


            // SendValidCardsJobs must be created before the two list tables that follow, because
            // their FOREIGN KEY clauses reference its SendJobId; all three creations sit in this
            // one batch in that order.
            sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'SendValidCardsJobs')" + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"CREATE TABLE [dbo].[SendValidCardsJobs](" + Environment.NewLine);
            sql.Append(@"[SendJobId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine);
            sql.Append(@"[Name] [nvarchar](50) NULL," + Environment.NewLine);
            sql.Append(@"[CreateOn] [datetime] NULL," + Environment.NewLine);
            sql.Append(@"[ExecuteOn] [datetime] NULL," + Environment.NewLine);
            sql.Append(@"CONSTRAINT [PK_SendValidCardsJobs] PRIMARY KEY CLUSTERED " + Environment.NewLine);
            sql.Append(@"( [SendJobId] ASC )" + Environment.NewLine);
            sql.Append(@" ON [PRIMARY]" + Environment.NewLine);
            sql.Append(@") ON [PRIMARY]" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            // Rows list card numbers per job: SendValidCardsListId points to
            // SendValidCardsJobs.SendJobId through the key added below, and CardNumber is
            // nchar(10), so shorter values are padded with spaces.
            sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'SendJobsCardsList')" + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"CREATE TABLE [dbo].[SendJobsCardsList](" + Environment.NewLine);
            sql.Append(@"[id] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine);
            sql.Append(@"[SendValidCardsListId] [int] NOT NULL," + Environment.NewLine);
            sql.Append(@"[CardNumber] [nchar](10) NOT NULL," + Environment.NewLine);
            sql.Append(@"CONSTRAINT [PK_SendJobsCardsList] PRIMARY KEY CLUSTERED " + Environment.NewLine);
            sql.Append(@"([id] ASC)" + Environment.NewLine);
            sql.Append(@" ON [PRIMARY]" + Environment.NewLine);
            sql.Append(@") ON [PRIMARY]" + Environment.NewLine);
            // WITH CHECK validates existing rows when the key is added, and a freshly created
            // table has none; the CHECK CONSTRAINT statement then leaves the key enabled. Both are
            // inside the Begin block, so they run only together with the CREATE.
            sql.Append(@"ALTER TABLE [dbo].[SendJobsCardsList]  WITH CHECK ADD  CONSTRAINT [FK_SendJobsCardsList_SendValidCardsJobs] FOREIGN KEY([SendValidCardsListId])" + Environment.NewLine);
            sql.Append(@"REFERENCES [dbo].[SendValidCardsJobs] ([SendJobId])" + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[SendJobsCardsList] CHECK CONSTRAINT [FK_SendJobsCardsList_SendValidCardsJobs]" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);


            // A second child of SendValidCardsJobs that pairs a job with HardwareId values; this
            // HardwareId column has no foreign key to Hardware.
            sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'SendJobsCLocksList')" + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"CREATE TABLE [dbo].[SendJobsCLocksList](" + Environment.NewLine);
            sql.Append(@"[id] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine);
            sql.Append(@"[SendJobId] [int] NOT NULL," + Environment.NewLine);
            sql.Append(@"[HardwareId] [int] NOT NULL," + Environment.NewLine);
            sql.Append(@"CONSTRAINT [PK_SendJobsCLocksList] PRIMARY KEY CLUSTERED " + Environment.NewLine);
            sql.Append(@"([id] ASC)" + Environment.NewLine);
            sql.Append(@" ON [PRIMARY]" + Environment.NewLine);
            sql.Append(@") ON [PRIMARY]" + Environment.NewLine);
            // The constraint references SendValidCardsJobs.SendJobId, so deleting a job row is
            // rejected while rows here still point to it.
            sql.Append(@"ALTER TABLE [dbo].[SendJobsCLocksList]  WITH CHECK ADD  CONSTRAINT [FK_SendJobsCLocksList_SendJobsCLocksList] FOREIGN KEY([SendJobId])" + Environment.NewLine);
            sql.Append(@"REFERENCES [dbo].[SendValidCardsJobs] ([SendJobId])" + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[SendJobsCLocksList] CHECK CONSTRAINT [FK_SendJobsCLocksList_SendJobsCLocksList]" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            // Runs the picture-table statements, the switch back and the job tables as one batch;
            // an error anywhere in it is discarded.
            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            { 
            }

            // Third batch: three independent guarded column adds sent together.
            sql.Length = 0;

            // Existing Hardware rows get InOutState 3.
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'InOutState') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [Hardware] Add [InOutState] [int] NOT NULL Default 3" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            // Delimited is nullable and has no default, so existing DBExport rows get NULL here;
            // DBExportField gets its own Delimited column, defaulting to a comma, further down.
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'DBExport' And Column_Name = 'Delimited') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [DBExport] Add [Delimited] [nvarchar] (1) " + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            // bit column on WinKart, 0 for existing rows.
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'WinKart' And Column_Name = 'IsActiveFiltering') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [WinKart] Add [IsActiveFiltering] [bit] NOT NULL Default 0" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            // Errors in the third batch are discarded like the others.
            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            sql.Length = 0;
            // IsActiveIOApproved is added in the same batch that creates IOApprovedlist; the two
            // statements do not depend on each other.
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'WinKart' And Column_Name = 'IsActiveIOApproved') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [WinKart] Add [IsActiveIOApproved] [bit] NOT NULL Default 0" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);


            // IOApprovedlist uses a bigint identity key; CardNumber and PerNo are fixed-width
            // char(10), so shorter values are stored padded with spaces.
            sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'IOApprovedlist')" + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"CREATE TABLE [dbo].[IOApprovedlist](" + Environment.NewLine);
            sql.Append(@"[Id] [bigint] IDENTITY(1,1) NOT NULL," + Environment.NewLine);
            sql.Append(@"[CardNumber] [char](10) NOT NULL," + Environment.NewLine);
            sql.Append(@"[PerNo] [char](10) NULL," + Environment.NewLine);
            sql.Append(@"CONSTRAINT [PK_IOApprovedlist] PRIMARY KEY CLUSTERED (" + Environment.NewLine);
            sql.Append(@"[Id] ASC ) ON [PRIMARY]) ON [PRIMARY]" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            // Fourth batch; a failure in the WinKart ALTER can stop the table creation after it,
            // and both are retried on the next run since their guards still hold.
            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            sql.Length = 0;
            // EtsTimeAttendance has a foreign key to HardwareGroup.HardwareGroupId, so
            // HardwareGroup must already exist; if it does not, the CREATE or ALTER fails and the
            // empty catch discards the error.
            sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'EtsTimeAttendance')" + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"CREATE TABLE [dbo].[EtsTimeAttendance](" + Environment.NewLine);
            sql.Append(@"[id] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine);
            sql.Append(@"[HardwareGroupId] [int] NOT NULL," + Environment.NewLine);
            sql.Append(@"[IsActive] [int] NOT NULL," + Environment.NewLine);
            sql.Append(@"[EndPointIP] [nvarchar](100) NOT NULL," + Environment.NewLine);
            sql.Append(@"[Port] [int] NOT NULL," + Environment.NewLine);
            sql.Append(@"CONSTRAINT [PK_EtsTimeAttendance] PRIMARY KEY CLUSTERED " + Environment.NewLine);
            sql.Append(@"([id] ASC)" + Environment.NewLine);
            sql.Append(@" ON [PRIMARY]" + Environment.NewLine);
            sql.Append(@") ON [PRIMARY]" + Environment.NewLine);
            // Added WITH CHECK and then enabled, so every EtsTimeAttendance row must name an
            // existing hardware group, and a HardwareGroup row cannot be deleted while rows here
            // reference it.
            sql.Append(@"ALTER TABLE [dbo].[EtsTimeAttendance]  WITH CHECK ADD  CONSTRAINT [FK_EtsTimeAttendance_EtsTimeAttendance] FOREIGN KEY([HardwareGroupId])" + Environment.NewLine);
            sql.Append(@"REFERENCES [dbo].[HardwareGroup] ([HardwareGroupId])" + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[EtsTimeAttendance] CHECK CONSTRAINT [FK_EtsTimeAttendance_EtsTimeAttendance]" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }


            // From here on most steps send one column change per batch, so a failure affects only
            // that step. Default '' makes the NOT NULL nvarchar column valid for existing Settings
            // rows.
            sql.Length = 0;
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'UserDataServiceEndPointIp') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            // Stays empty until set; a later step adds UserDataServiceUserName and
            // UserDataServicePassword next to this endpoint column.
            sql.Append(@"Alter Table [Settings] Add [UserDataServiceEndPointIp] [nvarchar] (100) NOT NULL Default ''" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            sql.Length = 0;
            // Port column for the same user-data service; existing rows get 0.
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'UserDataServicePort') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [Settings] Add [UserDataServicePort] [Int]  NOT NULL Default 0" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            sql.Length = 0;
            // Connection type for the user-data service; existing rows get 0, while the seeded
            // Settings row inserted later gets 1.
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'UserDataConnectionType') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [Settings] Add [UserDataConnectionType] [Int]  NOT NULL Default 0" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }


            sql.Length = 0;
            // IsCheckRepeatCount is int with default 0; a one-time step further down sets it to 1
            // for rows with HardwareType 3.
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'IsCheckRepeatCount') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [Hardware] Add [IsCheckRepeatCount] [Int]  NOT NULL Default 0" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            sql.Length = 0;
            // Value paired with IsCheckRepeatCount; existing rows get 0.
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'CheckRepeatCountValue') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [Hardware] Add [CheckRepeatCountValue] [Int]  NOT NULL Default 0" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }


            sql.Length = 0;
            // SpecialCard has a bigint identity key; CardNumber is nchar(10), and CardType and
            // KeyNumber are NOT NULL with no defaults, so inserts must give both.
            sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'SpecialCard')" + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"CREATE TABLE [dbo].[SpecialCard](" + Environment.NewLine);
            sql.Append(@"[Id] [bigint] IDENTITY(1,1) NOT NULL, " + Environment.NewLine);
            sql.Append(@"[CardNumber] [nchar](10) NOT NULL, " + Environment.NewLine);
            sql.Append(@"[CardType] [int] NOT NULL, " + Environment.NewLine);
            sql.Append(@"[KeyNumber] [int] NOT NULL, " + Environment.NewLine);
            sql.Append(@"CONSTRAINT [PK_SpecialCard] PRIMARY KEY CLUSTERED " + Environment.NewLine);
            sql.Append(@"(" + Environment.NewLine);
            sql.Append(@"[Id] ASC" + Environment.NewLine);
            sql.Append(@")) ON [PRIMARY]" + Environment.NewLine);

            sql.Append(@"End" + Environment.NewLine);

            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            sql.Length = 0;
            // LogHistory: the defaults are added by separate ALTER statements inside the same
            // Begin block, so they exist only when the table was created here. An insert that
            // omits them gets getdate() for LogDateTime, 0 for UserId and '' for LogDescription.
            sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'LogHistory')" + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);

            sql.Append(@"CREATE TABLE [dbo].[LogHistory](" + Environment.NewLine);
            sql.Append(@"[LogId] [bigint] IDENTITY(1,1) NOT NULL, " + Environment.NewLine);
            sql.Append(@"[LogDateTime] [datetime] NOT NULL, " + Environment.NewLine);
            sql.Append(@"[UserId] [int] NOT NULL, " + Environment.NewLine);
            sql.Append(@"[LogDescription] [nvarchar](max) NOT NULL, " + Environment.NewLine);
            sql.Append(@"CONSTRAINT [PK_LogHistory] PRIMARY KEY CLUSTERED " + Environment.NewLine);
            sql.Append(@"(" + Environment.NewLine);
            sql.Append(@"[LogId] ASC " + Environment.NewLine);
            sql.Append(@")) ON [PRIMARY]" + Environment.NewLine);

            sql.Append(" ALTER TABLE [dbo].[LogHistory] ADD  CONSTRAINT [DF_LogHistory_LogDateTime]  DEFAULT (getdate()) FOR [LogDateTime] " + Environment.NewLine);
            sql.Append(" ALTER TABLE [dbo].[LogHistory] ADD  CONSTRAINT [DF_LogHistory_UserId]  DEFAULT ((0)) FOR [UserId] " + Environment.NewLine);
            sql.Append(" ALTER TABLE [dbo].[LogHistory] ADD  CONSTRAINT [DF_LogHistory_LogDescription]  DEFAULT ('') FOR [LogDescription] " + Environment.NewLine);

            sql.Append(@"End" + Environment.NewLine);

            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            sql.Length = 0;
            // LoggingEvents is a bit flag on Settings, 0 for existing rows; the seeded Settings
            // row later gets 1.
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'LoggingEvents') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [Settings] Add [LoggingEvents] [Bit]  NOT NULL Default 0" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            // Check If Settings Table "HasPingControl" Column Does Not Exics, Add Column To Table
            sql.Length = 0;
            // Here the appends are inside the try as well; the effect is the same as in the other
            // blocks.
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'HasPingControl') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                // HasPingControl defaults to 0 for existing rows; the step below can force it back
                // to 0.
                sql.Append(@"Alter Table [Settings] Add [HasPingControl] [Bit]  NOT NULL Default 0" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch { }

            //If The Number of Hardware is bigger than 100, HasPingControl set as Zero
            sql.Length = 0;
            try
            {
                // Runs unconditionally on each call: when more than 100 Hardware rows have
                // IsActive = 1, every Settings row gets HasPingControl = 0. With 101 active
                // devices the flag is cleared; with exactly 100 it stays as stored. It must follow
                // the step above, which adds the column.
                sql.Append(@"If (SELECT COUNT(HardwareId) AS Count FROM Hardware WHERE(IsActive = 1)) > 100" + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Update [Settings] Set HasPingControl = 0" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch { }



            sql.Length = 0;
            // HardwareUpdateSetting holds one update plan per row: type name, a start and end time
            // stored as 5-character text, how many devices were chosen, the update file name and
            // bytes, a version number and a Status bit.
            sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'HardwareUpdateSetting')" + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"CREATE TABLE [dbo].[HardwareUpdateSetting]( " + Environment.NewLine);
            sql.Append(@" [Id] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine);
            sql.Append(@" [HardwareTypesName] [varchar](50) NULL CONSTRAINT [DF_HardwareUpdateSetting_HardwareTypesName]  DEFAULT (''), " + Environment.NewLine);
            sql.Append(@" [UpdateStartTime] [varchar](5) NULL, " + Environment.NewLine);
            sql.Append(@" [UpdateEndTime] [varchar](5) NULL, " + Environment.NewLine);
            sql.Append(@" [HardwareSelectedCount] [int] NOT NULL CONSTRAINT [DF_HardwareUpdateSetting_HardwareSelectedCount]  DEFAULT ((0)), " + Environment.NewLine);
            sql.Append(@" [UpdateFileName] [nvarchar](100) NULL CONSTRAINT [DF_HardwareUpdateSetting_UpdateFullPath]  DEFAULT (''), " + Environment.NewLine);
            sql.Append(@" [UpdateFileBytes] [varbinary](max) NULL, " + Environment.NewLine);
            sql.Append(@" [LastFirmwareVersion] [int] NULL CONSTRAINT [DF_HardwareUpdateSetting_UsedFirmwareVersion]  DEFAULT ((0)), " + Environment.NewLine);
            sql.Append(@" [Status] [bit] NOT NULL CONSTRAINT [DF_HardwareUpdateSetting_Status]  DEFAULT ((0)), " + Environment.NewLine);
            sql.Append(@" CONSTRAINT [PK_HardwareUpdateSetting] PRIMARY KEY CLUSTERED " + Environment.NewLine);
            sql.Append(@" ( " + Environment.NewLine);
            sql.Append(@" [Id] ASC " + Environment.NewLine);
            // Index options are spelled out with their usual values; TEXTIMAGE_ON places the
            // varbinary(max) column's data in the PRIMARY filegroup.
            sql.Append(@" )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY] " + Environment.NewLine);
            sql.Append(@" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            sql.Length = 0;
            // Detail rows tie a plan in HardwareUpdateSetting to one HardwareId; both link columns
            // are nullable with default 0 and have no foreign keys.
            sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'HardwareUpdateSetting_Detail')" + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@" CREATE TABLE [dbo].[HardwareUpdateSetting_Detail]( " + Environment.NewLine);
            sql.Append(@" [Id] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine);
            sql.Append(@" [HardwareUpdateSetting_Id] [int] NULL CONSTRAINT [DF_HardwareUpdateSetting_Detail_HardwareUpdateSettingId]  DEFAULT ((0)), " + Environment.NewLine);
            sql.Append(@" [HardwareId] [int] NULL CONSTRAINT [DF_HardwareUpdateSetting_Detail_HardwareId]  DEFAULT ((0)), " + Environment.NewLine);
            sql.Append(@" CONSTRAINT [PK_HardwareUpdateSetting_Detail] PRIMARY KEY CLUSTERED  " + Environment.NewLine);
            sql.Append(@" ( " + Environment.NewLine);
            sql.Append(@" [Id] ASC " + Environment.NewLine);
            sql.Append(@" )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY] " + Environment.NewLine);
            sql.Append(@" ) ON [PRIMARY] " + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            sql.Length = 0;
            // History rows first point at detail rows through HardwareUpdateSettingDetail_Id. A
            // later group of steps drops that column, adds HardwareUpdateSetting_Id and HardwareId
            // instead, and rebuilds the history view on them.
            sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'HardwareUpdateSetting_Detail_History')" + Environment.NewLine);
            sql.Append(@" Begin " + Environment.NewLine);
            sql.Append(@" CREATE TABLE [dbo].[HardwareUpdateSetting_Detail_History]( " + Environment.NewLine);
            sql.Append(@" [Id] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine);
            sql.Append(@" [HardwareUpdateSettingDetail_Id] [int] NULL CONSTRAINT [DF_Table_1_HardwareUpdateSettingId]  DEFAULT ((0)), " + Environment.NewLine);
            sql.Append(@" [UsedFirmwareVersion] [int] NULL CONSTRAINT [DF_HardwareUpdateSetting_Detail_History_FirmwareVersion]  DEFAULT ((0)), " + Environment.NewLine);
            sql.Append(@" [LastUpdateDateTime] [datetime] NULL, " + Environment.NewLine);
            sql.Append(@" [Status] [bit] NULL CONSTRAINT [DF_HardwareUpdateSetting_Detail_History_Status]  DEFAULT ((0)), " + Environment.NewLine);
            sql.Append(@" CONSTRAINT [PK_HardwareUpdateSetting_Detail_History] PRIMARY KEY CLUSTERED  " + Environment.NewLine);
            sql.Append(@" ( " + Environment.NewLine);
            sql.Append(@" [Id] ASC " + Environment.NewLine);
            sql.Append(@" )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY] " + Environment.NewLine);
            sql.Append(@" ) ON [PRIMARY] " + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            sql.Length = 0;
            // HardwareUpdateTypes lists device type names with an identity HardwareTypeId; later
            // steps add IsActive, HasMultipleFiles, SerialStartWith and FolderName.
            sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'HardwareUpdateTypes')" + Environment.NewLine);
            sql.Append(@" Begin " + Environment.NewLine);
            sql.Append(@" CREATE TABLE [dbo].[HardwareUpdateTypes]( " + Environment.NewLine);
            sql.Append(@" [HardwareTypeId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine);
            sql.Append(@" [HardwareTypesName] [varchar](50) NOT NULL CONSTRAINT [DF_HardwareTypes_HardwareTypesName]  DEFAULT (''), " + Environment.NewLine);
            sql.Append(@" CONSTRAINT [PK_HardwareTypes] PRIMARY KEY CLUSTERED  " + Environment.NewLine);
            sql.Append(@" ( " + Environment.NewLine);
            sql.Append(@" [HardwareTypeId] ASC  " + Environment.NewLine);
            sql.Append(@" )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY] " + Environment.NewLine);
            sql.Append(@" ) ON [PRIMARY] " + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            sql.Length = 0;
            // Seeds the type list only while HardwareUpdateTypes has no rows. TRUNCATE on the
            // empty table still resets its IDENTITY, so the eight names receive HardwareTypeId 1
            // to 8 in the order listed. Later steps refer to types by these numbers: 1, 2, 6 and 7
            // stay active and 6 is marked as having multiple files.
            sql.Append(@"if Not exists(select HardwareTypeId from HardwareUpdateTypes) " + Environment.NewLine);
            sql.Append(@" Begin" + Environment.NewLine);
            sql.Append(@" Truncate table  HardwareUpdateTypes " + Environment.NewLine);
            sql.Append(@" Insert INTO HardwareUpdateTypes(HardwareTypesName) Values('STShine') " + Environment.NewLine);
            sql.Append(@" Insert INTO HardwareUpdateTypes(HardwareTypesName) Values('STVision') " + Environment.NewLine);
            sql.Append(@" Insert INTO HardwareUpdateTypes(HardwareTypesName) Values('Parking')  " + Environment.NewLine);
            sql.Append(@" Insert INTO HardwareUpdateTypes(HardwareTypesName) Values('STFace710') " + Environment.NewLine);
            sql.Append(@" Insert INTO HardwareUpdateTypes(HardwareTypesName) Values('STFace110') " + Environment.NewLine);
            sql.Append(@" Insert INTO HardwareUpdateTypes(HardwareTypesName) Values('STFace120') " + Environment.NewLine);
            sql.Append(@" Insert INTO HardwareUpdateTypes(HardwareTypesName) Values('STFace160') " + Environment.NewLine);
            sql.Append(@" Insert INTO HardwareUpdateTypes(HardwareTypesName) Values('Hysoon') " + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            // Seed failure is discarded; the guard retries it on the next run as long as the table
            // is still empty.
            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }


            // Drop and create go out as two ExecuteCommand calls because SQL Server requires
            // CREATE VIEW to be the first statement of its batch; both share one try, so a failed
            // drop also skips the create.
            sql.Length = 0;
            try
            {
                sql.Append(@" IF EXISTS (SELECT * FROM sys.views WHERE name = 'vwFirmwareUpdateHistories' AND type = 'V') DROP VIEW dbo.vwFirmwareUpdateHistories " + Environment.NewLine);
                ExecuteCommand(sql.ToString());

                sql.Length = 0;
                // This first definition joins history to detail rows through
                // HardwareUpdateSettingDetail_Id. It exists only briefly: a later step drops it
                // before that column is removed and then recreates it on the new columns.
                sql.Append(@" CREATE VIEW [dbo].[vwFirmwareUpdateHistories] AS " + Environment.NewLine);
                // TOP (100) PERCENT is what lets the view definition carry the ORDER BY at its
                // end.
                sql.Append(@" SELECT        TOP (100) PERCENT dbo.HardwareUpdateSetting.HardwareTypesName, dbo.Hardware.HardwareName, dbo.HardwareGroup.HardwareGroupName,  " + Environment.NewLine);
                sql.Append(@" dbo.HardwareUpdateSetting.UpdateStartTime, dbo.HardwareUpdateSetting.UpdateEndTime, dbo.HardwareUpdateSetting_Detail_History.UsedFirmwareVersion,  " + Environment.NewLine);
                sql.Append(@" dbo.HardwareUpdateSetting_Detail_History.LastUpdateDateTime,  " + Environment.NewLine);
                // Status turns the history bit into text: 1 gives 'OK', while 0 or NULL gives
                // 'FAILED'.
                sql.Append(@" CASE WHEN dbo.HardwareUpdateSetting_Detail_History.Status = 1 THEN 'OK' ELSE 'FAILED' END AS Status " + Environment.NewLine);
                sql.Append(@" FROM            dbo.HardwareUpdateSetting INNER JOIN " + Environment.NewLine);
                sql.Append(@" dbo.HardwareUpdateSetting_Detail ON dbo.HardwareUpdateSetting.Id = dbo.HardwareUpdateSetting_Detail.HardwareUpdateSetting_Id INNER JOIN  " + Environment.NewLine);
                sql.Append(@" dbo.HardwareUpdateSetting_Detail_History ON  " + Environment.NewLine);
                sql.Append(@" dbo.HardwareUpdateSetting_Detail.Id = dbo.HardwareUpdateSetting_Detail_History.HardwareUpdateSettingDetail_Id INNER JOIN " + Environment.NewLine);
                sql.Append(@" dbo.Hardware ON dbo.HardwareUpdateSetting_Detail.HardwareId = dbo.Hardware.HardwareId INNER JOIN " + Environment.NewLine);
                sql.Append(@" dbo.HardwareGroup ON dbo.Hardware.HardwareGroupId = dbo.HardwareGroup.HardwareGroupId " + Environment.NewLine);
                sql.Append(@" ORDER BY dbo.HardwareUpdateSetting_Detail_History.Id DESC " + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }


            // vwHardware is dropped and rebuilt on each call. Its query is replaced twice more
            // below: an ALTER VIEW adds LoginPassword, and the final drop-and-create near the end
            // adds firmware and service columns and filters out virtual hardware, so that last
            // definition is the one left in place.
            sql.Length = 0;
            try
            {

                sql.Append(@" IF EXISTS (SELECT * FROM sys.views WHERE name = 'vwHardware' AND type = 'V') DROP VIEW dbo.vwHardware " + Environment.NewLine);
                ExecuteCommand(sql.ToString());

                sql.Length = 0;
                // CREATE VIEW starts its own batch, as SQL Server requires; the columns listed
                // must already exist on Hardware, which the column steps above ensure.
                sql.Append(@" CREATE VIEW [dbo].[vwHardware] AS " + Environment.NewLine);
                sql.Append(@" SELECT        dbo.Hardware.HardwareId, dbo.Hardware.HardwareGroupId, dbo.Hardware.HardwareName, dbo.Hardware.HardwareSerialNumber, dbo.Hardware.HardwareType, " + Environment.NewLine);
                sql.Append(@" dbo.Hardware.ProtocolType, dbo.Hardware.Address, dbo.Hardware.HardwareCode, dbo.Hardware.IsActive, dbo.Hardware.IsScheduled, " + Environment.NewLine);
                sql.Append(@" dbo.Hardware.GetIoImagesState, dbo.Hardware.GetIoImagesInIdle, dbo.Hardware.InOutState, dbo.Hardware.IsCheckRepeatCount,  " + Environment.NewLine);
                sql.Append(@" dbo.Hardware.CheckRepeatCountValue, dbo.HardwareGroup.HardwareGroupName  " + Environment.NewLine);
                sql.Append(@" FROM            dbo.Hardware INNER JOIN  " + Environment.NewLine);
                sql.Append(@" dbo.HardwareGroup ON dbo.Hardware.HardwareGroupId = dbo.HardwareGroup.HardwareGroupId  " + Environment.NewLine);
                ExecuteCommand(sql.ToString());

            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }


            // INFORMATION_SCHEMA.TABLES lists views as well as tables, so this finds and drops the
            // vwFirmwareUpdateHistories view created just above, before its history link column is
            // removed by the next steps; it is recreated on the new columns afterwards.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'vwFirmwareUpdateHistories')" + Environment.NewLine);
                sql.Append(@" DROP VIEW [dbo].[vwFirmwareUpdateHistories] " + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }


            // Removes the default constraint by name first, since SQL Server refuses to drop a
            // column that a default constraint still belongs to. If the constraint or the column
            // is already gone, the error is discarded.
            sql.Length = 0;
            try
            {
                sql.Append(@"ALTER TABLE [dbo].[HardwareUpdateSetting_Detail_History] DROP CONSTRAINT [DF_HardwareUpdateSetting_Detail_History_HardwareUpdateSettingDetail_Id] " + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch(Exception ex)
            {
                string error = ex.Message;
            }
            
            // Drops the old link column; on later runs it no longer exists and the error is
            // discarded.
            sql.Length = 0;
            try
            {
                sql.Append(@"ALTER TABLE [dbo].[HardwareUpdateSetting_Detail_History] DROP COLUMN [HardwareUpdateSettingDetail_Id] " + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch(Exception ex)
            {
                string error = ex.Message;
            }
            
            // The flag starts true and becomes false only when the ADD batch below fails. That ADD
            // fails on every run after the columns exist, so the flag stays true only in the run
            // that actually adds them.
            sql.Length = 0;
            bool hasUpdateError = true;
            try
            {
                // WITH VALUES writes the default 0 into existing rows even though the new columns
                // are nullable; without it they would hold NULL. Both columns are added in one
                // batch, so if the first fails the second is not added either.
                sql.Append(@"ALTER TABLE [dbo].[HardwareUpdateSetting_Detail_History]  ADD [HardwareUpdateSetting_Id] [int] NULL CONSTRAINT [DF_HardwareUpdateSetting_Detail_History_HardwareUpdateSetting_Id] DEFAULT ((0)) WITH VALUES " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[HardwareUpdateSetting_Detail_History]  ADD [HardwareId] [int] NULL CONSTRAINT [DF_HardwareUpdateSetting_Detail_History_HardwareId] DEFAULT ((0)) WITH VALUES " + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch
            {
                hasUpdateError = false;
            }

            // Empties the history table only in the run where the two columns were just added. The
            // rows present then carry 0 in both new columns because of WITH VALUES, so none of
            // them links to a real plan or device; TRUNCATE removes all of them.
            sql.Length = 0;
            try
            {
                if (hasUpdateError)
                {
                    sql.Append(@"TRUNCATE TABLE [dbo].[HardwareUpdateSetting_Detail_History] ");
                    ExecuteCommand(sql.ToString());
                }
            }
            catch(Exception ex)
            {
                string error = ex.Message;
            }

            // Rebuilds the view on the new columns: history now joins HardwareUpdateSetting by
            // HardwareUpdateSetting_Id and Hardware by HardwareId directly, without the detail
            // table. The drop comes first because the view may still exist if an earlier run
            // stopped between these steps.
            sql.Length = 0;
            try
            {
                sql.Append(@" IF EXISTS (SELECT * FROM sys.views WHERE name = 'vwFirmwareUpdateHistories' AND type = 'V') DROP VIEW dbo.vwFirmwareUpdateHistories " + Environment.NewLine);
                ExecuteCommand(sql.ToString());

                sql.Length = 0;
                sql.Append(@"CREATE VIEW dbo.vwFirmwareUpdateHistories " + Environment.NewLine);
                sql.Append(@"AS " + Environment.NewLine);
                sql.Append(@"SELECT TOP (100) PERCENT dbo.HardwareUpdateSetting.HardwareTypesName, dbo.Hardware.HardwareName, dbo.HardwareGroup.HardwareGroupName, " + Environment.NewLine);
                sql.Append(@" dbo.HardwareUpdateSetting.UpdateStartTime, dbo.HardwareUpdateSetting.UpdateEndTime, dbo.HardwareUpdateSetting_Detail_History.UsedFirmwareVersion, " + Environment.NewLine);
                sql.Append(@" dbo.HardwareUpdateSetting_Detail_History.LastUpdateDateTime, " + Environment.NewLine);
                sql.Append(@" CASE WHEN dbo.HardwareUpdateSetting_Detail_History.Status = 1 THEN 'OK' ELSE 'FAILED' END AS Status " + Environment.NewLine);
                // The nested form joins HardwareUpdateSetting to history inside, then attaches
                // that pair to Hardware through the trailing ON on HardwareId; Hardware in turn
                // joins HardwareGroup, so history rows without a matching device or group are left
                // out.
                sql.Append(@" FROM            dbo.HardwareGroup INNER JOIN " + Environment.NewLine);
                sql.Append(@" dbo.Hardware ON dbo.HardwareGroup.HardwareGroupId = dbo.Hardware.HardwareGroupId INNER JOIN " + Environment.NewLine);
                sql.Append(@" dbo.HardwareUpdateSetting INNER JOIN " + Environment.NewLine);
                sql.Append(@" dbo.HardwareUpdateSetting_Detail_History ON dbo.HardwareUpdateSetting.Id = dbo.HardwareUpdateSetting_Detail_History.HardwareUpdateSetting_Id ON " + Environment.NewLine);
                sql.Append(@" dbo.Hardware.HardwareId = dbo.HardwareUpdateSetting_Detail_History.HardwareId " + Environment.NewLine);
                sql.Append(@" ORDER BY dbo.HardwareUpdateSetting_Detail_History.Id DESC " + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch(Exception ex)
            {
                string error = ex.Message;
            }

            // IsClientRequester is an int flag on Hardware, 0 for existing rows.
            sql.Length = 0;
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'IsClientRequester') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [Hardware] Add [IsClientRequester] [Int]  NOT NULL Default 0" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            // Existing Connection rows get 10000; the step that adds Hardware.PersistUpdate later
            // resets this to 2000 on every Connection row, once.
            sql.Length = 0;
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Connection' And Column_Name = 'WaitForReadHardware') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [Connection] Add [WaitForReadHardware] [Int]  NOT NULL Default 10000" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            try
            { 
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }




            // A named default of 1 for Status on SendValidCardsJobs; existing job rows get 1.
            sql.Length = 0;
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'SendValidCardsJobs' And Column_Name = 'Status') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[SendValidCardsJobs] ADD [Status] [int] NOT NULL CONSTRAINT [DF_SendValidCardsJobs_Status] DEFAULT ((1))" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            try
            { 
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            // Data fix that can run in only one call: while Face120_160DeleteRecTime is still
            // missing and IsCheckRepeatCount exists, every Hardware row with HardwareType = 3 gets
            // IsCheckRepeatCount = 1. It must stay before the next step, which adds that column;
            // once it exists this condition is false for good.
            sql.Length = 0;
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'Face120_160DeleteRecTime') And " + Environment.NewLine);
            sql.Append(@" Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'IsCheckRepeatCount') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"UPDATE  Hardware SET IsCheckRepeatCount = 1 WHERE (HardwareType = 3)" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            try
            { 
                ExecuteCommand(sql.ToString());
            }
            catch
            {

            }


            // Stored as char(5) text with the named default '23:00'; existing Hardware rows get
            // that value.
            sql.Length = 0;
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'Face120_160DeleteRecTime') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[Hardware] ADD [Face120_160DeleteRecTime] [char](5) NOT NULL CONSTRAINT [DF_Face120_160DeleteRecTime] DEFAULT (('23:00'))" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            try
            { 
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }


            // Switches to the picture database and converts a Pic column of the old image type to
            // varbinary(MAX); the DATA_TYPE = 'image' test makes it a no-op once converted. The
            // USE at the end of the batch returns the connection to the main database.
            sql.Length = 0;
            sql.Append(@"USE BRIRARIAPics;" + Environment.NewLine);
            sql.Append(@"if exists (SELECT DATA_TYPE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'SrvIOPics' and COLUMN_NAME = 'Pic' AND DATA_TYPE = 'image') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter table SrvIOPics Alter column Pic varbinary(MAX)" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);
            sql.Append(@"USE " + _databaseName + ";" + Environment.NewLine);

            try
            { 
                ExecuteCommand(sql.ToString());
            }
            catch(Exception ex)
            {
                string mesaage = ex.Message;
            }


            // Runs unconditionally on each call: any DBExport row with ConnectionTimeout below 10
            // is raised to 10, so 5 becomes 10 while 30 stays 30.
            sql.Length = 0;
            sql.Append(@"If Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'DBExport' And Column_Name = 'ConnectionTimeout') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"UPDATE DBExport SET ConnectionTimeout = 10 WHERE (ConnectionTimeout < 10)" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            try
            { 
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }


            // Creates a second picture table in the picture database with the same shape as
            // SrvIOPics, then switches back to the main database within the same batch.
            sql.Length = 0;
            try
            {
                sql.Append(@"USE BRIRARIAPics;" + Environment.NewLine);
                sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'SrvIOPicsForUnsuccessful') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"CREATE TABLE [dbo].[SrvIOPicsForUnsuccessful]([Id] [int] NOT NULL,[Pic] [varbinary](max) NULL,CONSTRAINT [PK__SrvIOPic__3214EC0746BBA2B523] " + Environment.NewLine);
                sql.Append(@"PRIMARY KEY CLUSTERED ( [Id] ASC )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ");
                sql.Append(@"ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                sql.Append(@"USE " + _databaseName + ";" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch( Exception ex)
            {
                string error = ex.Message;
            }


            // ClockRecordForUnsuccessful carries the same columns as ClockRecord4Monitoring,
            // listed in a slightly different order, so the column steps below can treat the three
            // record tables alike.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'ClockRecordForUnsuccessful') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"CREATE TABLE [dbo].[ClockRecordForUnsuccessful]([ClockRecordId] [int] IDENTITY(1,1) NOT NULL,[HardwareGroupId] [int] NOT NULL," + Environment.NewLine);
                sql.Append(@"[HardwareId] [int] NOT NULL,[HardwareAddress] [int] NOT NULL,[HardwareCode] [int] NOT NULL,[RecordId] [bigint] NOT NULL,[RecordDateTime] [datetime] NOT NULL," + Environment.NewLine);
                sql.Append(@"[RecordRawData] [nvarchar](100) NOT NULL,[ReadPointer] [int] NOT NULL,[WinKartIISP1] [int] NOT NULL,[WinKartIISP2] [int] NOT NULL,PRIMARY KEY CLUSTERED  " + Environment.NewLine);
                sql.Append(@"([ClockRecordId] ASC) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY] " + Environment.NewLine);
                sql.Append(@") ON [PRIMARY]" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Starts the run of columns added to all three record tables: ClockRecord,
            // ClockRecord4Monitoring and ClockRecordForUnsuccessful. Default constraint names must
            // be unique in the schema, so the copies for the second and third tables carry the
            // suffixes 1 and 2.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord' And Column_Name = 'RecordSource') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecord] ADD [RecordSource] tinyint NOT NULL CONSTRAINT [DF_Face120_160RecordSource] DEFAULT ((0))" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // The emptied builder is handed over together with the table, the column and a text
            // listing the column's values. This call sits outside any try block, unlike the
            // statements around it.
            sql.Length = 0;
            AddColumnDescription(sql, "ClockRecord", "RecordSource", "1-FingerPrint,2=Card,3=FacePrint");


            // IoType is tinyint with default 0 on ClockRecord.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord' And Column_Name = 'IoType') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecord] ADD [IoType] tinyint NOT NULL CONSTRAINT [DF_Face120_160IoType] DEFAULT ((0))" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }
            // Same hand-over for IoType with its value list.
            sql.Length = 0;
            AddColumnDescription(sql, "ClockRecord", "IoType", "0=Ordinary,1=Enter,2=Exit");



            // IsMission is a bit defaulting to 0.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord' And Column_Name = 'IsMission') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecord] ADD [IsMission] bit NOT NULL CONSTRAINT [DF_Face120_160IsMission] DEFAULT ((0))" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // IsVacation is a bit defaulting to 0.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord' And Column_Name = 'IsVacation') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecord] ADD [IsVacation] bit NOT NULL CONSTRAINT [DF_Face120_160IsVacation] DEFAULT ((0))" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            

            // AbsenceType is a tinyint defaulting to 0, and it completes the set of columns that
            // ClockRecord shares with the two other record tables.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord' And Column_Name = 'AbsenceType') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecord] ADD [AbsenceType] tinyint NOT NULL CONSTRAINT [DF_Face120_160AbsenceType] DEFAULT ((0))" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Same RecordSource column on the monitoring table, with constraint suffix 1 so its
            // name differs from the ClockRecord one.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord4Monitoring' And Column_Name = 'RecordSource') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecord4Monitoring] ADD [RecordSource] tinyint NOT NULL CONSTRAINT [DF_Face120_160RecordSource1] DEFAULT ((0))" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Description for the monitoring table's RecordSource, again outside a try.
            sql.Length = 0;
            AddColumnDescription(sql, "ClockRecord4Monitoring", "RecordSource", "1-FingerPrint,2=Card,3=FacePrint");

            // IoType on the monitoring table, suffix 1.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord4Monitoring' And Column_Name = 'IoType') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecord4Monitoring] ADD [IoType] tinyint NOT NULL CONSTRAINT [DF_Face120_160IoType1] DEFAULT ((0))" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }
            // Description for the monitoring table's IoType.
            sql.Length = 0;
            AddColumnDescription(sql, "ClockRecord4Monitoring", "IoType", "0=Ordinary,1=Enter,2=Exit");


            // IsMission on the monitoring table, suffix 1.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord4Monitoring' And Column_Name = 'IsMission') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecord4Monitoring] ADD [IsMission] bit NOT NULL CONSTRAINT [DF_Face120_160IsMission1] DEFAULT ((0))" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // IsVacation on the monitoring table, suffix 1.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord4Monitoring' And Column_Name = 'IsVacation') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecord4Monitoring] ADD [IsVacation] bit NOT NULL CONSTRAINT [DF_Face120_160IsVacation1] DEFAULT ((0))" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }
            
            // AbsenceType on the monitoring table, suffix 1.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord4Monitoring' And Column_Name = 'AbsenceType') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecord4Monitoring] ADD [AbsenceType] tinyint NOT NULL CONSTRAINT [DF_Face120_160AbsenceType1] DEFAULT ((0))" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }


            // Same set on ClockRecordForUnsuccessful with suffix 2; that table is created a few
            // steps above, so on a database where its creation failed every step here fails and is
            // discarded.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecordForUnsuccessful' And Column_Name = 'RecordSource') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecordForUnsuccessful] ADD [RecordSource] tinyint NOT NULL CONSTRAINT [DF_Face120_160RecordSource2] DEFAULT ((0))" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Description for the unsuccessful table's RecordSource.
            sql.Length = 0;
            AddColumnDescription(sql, "ClockRecordForUnsuccessful", "RecordSource", "1-FingerPrint,2=Card,3=FacePrint");

            // IoType on the unsuccessful table, suffix 2.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecordForUnsuccessful' And Column_Name = 'IoType') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecordForUnsuccessful] ADD [IoType] tinyint NOT NULL CONSTRAINT [DF_Face120_160IoType2] DEFAULT ((0))" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Description for the unsuccessful table's IoType.
            sql.Length = 0;
            AddColumnDescription(sql, "ClockRecordForUnsuccessful", "IoType", "0=Ordinary,1=Enter,2=Exit");

            // IsMission on the unsuccessful table, suffix 2.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecordForUnsuccessful' And Column_Name = 'IsMission') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecordForUnsuccessful] ADD [IsMission] bit NOT NULL CONSTRAINT [DF_Face120_160IsMission2] DEFAULT ((0))" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // IsVacation on the unsuccessful table, suffix 2.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecordForUnsuccessful' And Column_Name = 'IsVacation') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecordForUnsuccessful] ADD [IsVacation] bit NOT NULL CONSTRAINT [DF_Face120_160IsVacation2] DEFAULT ((0))" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // AbsenceType on the unsuccessful table, suffix 2.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecordForUnsuccessful' And Column_Name = 'AbsenceType') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecordForUnsuccessful] ADD [AbsenceType] tinyint NOT NULL CONSTRAINT [DF_Face120_160AbsenceType2] DEFAULT ((0))" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // IsActive defaults to 1, so every existing update type starts out active until the
            // next step.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'HardwareUpdateTypes' And Column_Name = 'IsActive') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [HardwareUpdateTypes] Add [IsActive] [bit]  NOT NULL Default 1 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // The Update runs only in the call that adds HasMultipleFiles, so it deactivates every
            // type except IDs 1, 2, 6 and 7 just once; later changes to IsActive are not
            // overwritten. It needs IsActive from the previous batch, because a column added
            // earlier in the same batch cannot be named when SQL Server compiles the batch.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'HardwareUpdateTypes' And Column_Name = 'HasMultipleFiles') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [HardwareUpdateTypes] Add [HasMultipleFiles] [bit]  NOT NULL Default 0 " + Environment.NewLine);
                sql.Append(@"Update [HardwareUpdateTypes] Set [IsActive] = 0 Where HardwareTypeId <> 1 AND HardwareTypeId <> 2 AND HardwareTypeId <> 6 AND HardwareTypeId <> 7  " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Kept in its own batch and run unconditionally: SQL Server compiles a batch before
            // running it, so a statement naming HasMultipleFiles could not share a batch with the
            // ALTER that adds it. Type 6 is marked as having multiple files on each run.
            sql.Length = 0;
            try
            {
                sql.Append(@"Update [HardwareUpdateTypes] Set [HasMultipleFiles] = 1 Where HardwareTypeId = 6  " + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // SupportDumpingWithRange defaults to 1, so existing Hardware rows start with it set;
            // NotUseRangeDumping is added separately further down with default 0.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'SupportDumpingWithRange') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [SupportDumpingWithRange] [bit]  NOT NULL Default 1 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // UserName and Password are both added under the UserName guard, so Password is added
            // only in the run that adds UserName.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'EtsTimeAttendance' And Column_Name = 'UserName') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [EtsTimeAttendance] Add [UserName] [nvarchar](50) NULL  " + Environment.NewLine);
                sql.Append(@"Alter Table [EtsTimeAttendance] Add [Password] [nvarchar](250) NULL  " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // The same pair of credential columns for the user-data service on Settings, again
            // both under the first column's guard.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'UserDataServiceUserName') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Settings] Add [UserDataServiceUserName] [nvarchar](50) NULL  " + Environment.NewLine);
                sql.Append(@"Alter Table [Settings] Add [UserDataServicePassword] [nvarchar](250) NULL  " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());

                
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Runs whenever the column exists: sets HardwareSerialNumber to varchar(20). The
            // GetLastFirmwareVersion function created near the end takes its serial argument as
            // VARCHAR(20), the same width.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'HardwareSerialNumber') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);                
                sql.Append(@"Alter Table [Hardware] Alter Column [HardwareSerialNumber] [varchar](20) " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }


            // sys.indexes is matched on both the index name and the table's object_id, so an index
            // of the same name on another table does not count. IX_ClockRecord orders
            // RecordDateTime descending.
            sql.Length = 0;
            try
            {
                sql.Append(@"if NOT Exists(SELECT * FROM sys.indexes WHERE name = 'IX_ClockRecord' AND object_id = OBJECT_ID('[dbo].[ClockRecord]')) " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"CREATE NONCLUSTERED INDEX[IX_ClockRecord] ON[dbo].[ClockRecord]([RecordDateTime] DESC) " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch(Exception ex)
            {
                string error = ex.Message;
            }

            // Second ClockRecord index, on RecordId ascending; the same guard form keeps it from
            // being created twice.
            sql.Length = 0;
            try
            {
                sql.Append(@"if NOT Exists(SELECT * FROM sys.indexes WHERE name = 'IX_ClockRecord_1' AND object_id = OBJECT_ID('[dbo].[ClockRecord]')) " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"CREATE NONCLUSTERED INDEX[IX_ClockRecord_1] ON[dbo].[ClockRecord]([RecordId] ASC) " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch(Exception ex)
            {
                string error = ex.Message;
            }

            // Third ClockRecord index, on HardwareId.
            sql.Length = 0;
            try
            {
                sql.Append(@"if NOT Exists(SELECT * FROM sys.indexes WHERE name = 'IX_ClockRecord_2' AND object_id = OBJECT_ID('[dbo].[ClockRecord]')) " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"CREATE NONCLUSTERED INDEX[IX_ClockRecord_2] ON[dbo].[ClockRecord]([HardwareId] ASC) " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch(Exception ex)
            {
                string error = ex.Message;
            }


            // The same three indexes for ClockRecord4Monitoring, under names of their own; this
            // one is on RecordDateTime descending.
            sql.Length = 0;
            try
            {
                sql.Append(@"if NOT Exists(SELECT * FROM sys.indexes WHERE name = 'IX_ClockRecord4Monitoring' AND object_id = OBJECT_ID('[dbo].[ClockRecord4Monitoring]')) " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"CREATE NONCLUSTERED INDEX[IX_ClockRecord4Monitoring] ON[dbo].[ClockRecord4Monitoring]([RecordDateTime] DESC) " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            sql.Length = 0;

            // RecordId index on the monitoring table.
            try
            {
                sql.Append(@"if NOT Exists(SELECT * FROM sys.indexes WHERE name = 'IX_ClockRecord4Monitoring_1' AND object_id = OBJECT_ID('[dbo].[ClockRecord4Monitoring]')) " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"CREATE NONCLUSTERED INDEX[IX_ClockRecord4Monitoring_1] ON[dbo].[ClockRecord4Monitoring]([RecordId] ASC) " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }
            

            // HardwareId index on the monitoring table.
            sql.Length = 0;
            try
            {
                sql.Append(@"if NOT Exists(SELECT * FROM sys.indexes WHERE name = 'IX_ClockRecord4Monitoring_2' AND object_id = OBJECT_ID('[dbo].[ClockRecord4Monitoring]')) " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"CREATE NONCLUSTERED INDEX[IX_ClockRecord4Monitoring_2] ON[dbo].[ClockRecord4Monitoring]([HardwareId] ASC) " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // LastDeleteRecordDateTime is a nullable datetime with no default, so existing
            // Hardware rows get NULL.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'LastDeleteRecordDateTime') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[Hardware] ADD [LastDeleteRecordDateTime] DateTime NULL " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // LoginPassword is nullable nvarchar(50); the ALTER VIEW step further down adds it to
            // vwHardware.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'LoginPassword') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[Hardware] ADD [LoginPassword] [nvarchar](50) NULL " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);

                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            
            // DnsAddress on Connection is NOT NULL with default '', so existing rows get an empty
            // string.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Connection' And Column_Name = 'DnsAddress') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[Connection] ADD [DnsAddress] [varchar](255) NOT NULL Default '' " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // int, NOT NULL with default 0 for existing Hardware rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'Face120_160DeleteRecDayOfMonth') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[Hardware] ADD [Face120_160DeleteRecDayOfMonth] int NOT NULL Default 0 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Source is a bit defaulting to 0, added to the three record tables one after another.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord' And Column_Name = 'Source') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecord] ADD [Source] bit NOT NULL Default 0 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }
            
            // Source on the monitoring table.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord4Monitoring' And Column_Name = 'Source') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecord4Monitoring] ADD [Source] bit NOT NULL Default 0 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Source on the unsuccessful table.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecordForUnsuccessful' And Column_Name = 'Source') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecordForUnsuccessful] ADD [Source] bit NOT NULL Default 0 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            //Add Feild "Limited" To Tables "ClockRecord" And "ClockRecord4Monitoring" And "ClockRecordForUnsuccessful"
            sql.Length = 0;
            // Limited is a bit defaulting to 0; the view steps below count only rows with Limited
            // = 0, so ClockRecord must get this column before they run.
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord' And Column_Name = 'Limited') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecord] ADD [Limited] bit NOT NULL Default 0 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Limited on the unsuccessful table.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecordForUnsuccessful' And Column_Name = 'Limited') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecordForUnsuccessful] ADD [Limited] bit NOT NULL Default 0 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Limited on the monitoring table.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord4Monitoring' And Column_Name = 'Limited') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecord4Monitoring] ADD [Limited] bit NOT NULL Default 0 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Same guard and statement as the Source step above for ClockRecord4Monitoring, so it
            // changes nothing whenever that step succeeded.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord4Monitoring' And Column_Name = 'Source') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecord4Monitoring] ADD [Source] bit NOT NULL Default 0 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }


            //Add view vw_ClockRecordNonRepeated to Database
            sql.Length = 0;
            // CREATE VIEW without a guard: it fails, and the error is discarded, whenever the view
            // already exists. The ALTER VIEW that follows then always installs the current
            // definition, so the pair leaves the view in place with the Limited filter whether it
            // was new or old.
            try
            {
                sql.Append(@"CREATE VIEW [dbo].[vw_ClockRecordNonRepeated] AS SELECT MIN(ClockRecordId) AS ClockRecordId FROM dbo.ClockRecord GROUP BY RecordId, RecordDateTime " + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            //Alter view vw_ClockRecordNonRepeated in Database
            sql.Length = 0;
            // The view keeps one ClockRecordId per RecordId and RecordDateTime pair, the smallest
            // id among rows with Limited = 0. If ids 10 and 14 share both values and both have
            // Limited = 0, only 10 is returned; if 10 had Limited = 1, 14 would be returned. It
            // needs the Limited column added above.
            try
            {
                sql.Append(@"ALTER VIEW [dbo].[vw_ClockRecordNonRepeated] AS SELECT MIN(ClockRecordId) AS ClockRecordId FROM dbo.ClockRecord WHERE (Limited = 0) GROUP BY RecordId, RecordDateTime " + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            
            // PcCheckActivationDays is an int on Settings, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'PcCheckActivationDays') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[Settings] ADD [PcCheckActivationDays] int NOT NULL Default 0 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // SoftwareIOControl is a bit on Hardware, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'SoftwareIOControl') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[Hardware] ADD [SoftwareIOControl] Bit NOT NULL Default 0 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }


            // OfficialHoliday rows hold a nullable date, a description and an AddedManual bit; the
            // two defaults are added after the CREATE inside the same Begin block, so they exist
            // only when the table was created here.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'OfficialHoliday')" + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"CREATE TABLE [dbo].[OfficialHoliday](" + Environment.NewLine);
                sql.Append(@"[Id] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine);
                sql.Append(@"[Date] [datetime] NULL," + Environment.NewLine);
                sql.Append(@"[Description] [nvarchar](255) NOT NULL," + Environment.NewLine);
                sql.Append(@"[AddedManual] [bit] NOT NULL," + Environment.NewLine);
                sql.Append(@"CONSTRAINT [PK_OfficialHoliday] PRIMARY KEY CLUSTERED ( [Id] ASC )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY] ) ON [PRIMARY] " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[OfficialHoliday] ADD  CONSTRAINT [DF_OfficialHoliday_Description]  DEFAULT ('') FOR [Description] " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[OfficialHoliday] ADD  CONSTRAINT [DF_OfficialHoliday_IsManul]  DEFAULT ((0)) FOR [AddedManual] " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                var error = ex.Message;
            }


            sql.Length = 0;

            // DeviceRepeatCheck defaults to 1, so existing Settings rows start with it on; the
            // duration beside it starts at 0.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'DeviceRepeatCheck') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[Settings] ADD [DeviceRepeatCheck] bit NOT NULL Default 1 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // int duration on Settings, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'DeviceRepeatCheckDuration') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[Settings] ADD [DeviceRepeatCheckDuration] int NOT NULL Default 0 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // IsCompound is an int on DBExportField, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'DBExportField' And Column_Name = 'IsCompound') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[DBExportField] ADD [IsCompound] Int NOT NULL Default 0 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }
            // DBExportField.Delimited is NOT NULL with default ',', so existing fields get a
            // comma, unlike DBExport.Delimited added earlier as a nullable column.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'DBExportField' And Column_Name = 'Delimited') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[DBExportField] ADD [Delimited] NVarchar(1) NOT NULL Default ',' " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }


            // IsInPcCheckMode is a bit on Hardware, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'IsInPcCheckMode') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[Hardware] ADD [IsInPcCheckMode] Bit NOT NULL Default 0 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }
            
            // PcCheckFailMessage is nvarchar(50) text, '' for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'PcCheckFailMessage') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[Hardware] ADD [PcCheckFailMessage] NVarchar(50) NOT NULL Default '' " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }
            
            // IsVirtual on Hardware defaults to 0; the final vwHardware shows only rows with
            // IsVirtual = 0, so a device marked virtual disappears from that view.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'IsVirtual') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [IsVirtual] [bit] NOT NULL Default 0" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // NotUseRangeDumping is a bit defaulting to 0.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'NotUseRangeDumping') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [NotUseRangeDumping] [bit] NOT NULL Default 0" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // HardwareGroup gets its own IsVirtual flag, 0 for existing groups.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'HardwareGroup' And Column_Name = 'IsVirtual') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [HardwareGroup] Add [IsVirtual] [bit] NOT NULL Default 0" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // AutoSetDeviceDateTimeByServer defaults to 1, so existing groups start with it set.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'HardwareGroup' And Column_Name = 'AutoSetDeviceDateTimeByServer') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [HardwareGroup] Add [AutoSetDeviceDateTimeByServer] [bit] NOT NULL Default 1" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // DonotCheckForRepeatRecords defaults to 0.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'HardwareGroup' And Column_Name = 'DonotCheckForRepeatRecords') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [HardwareGroup] Add [DonotCheckForRepeatRecords] [bit] NOT NULL Default 0" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // DBExport gets an IsVirtual flag as well, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'DBExport' And Column_Name = 'IsVirtual') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [DBExport] Add [IsVirtual] [bit] NOT NULL Default 0" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }


            // IsUniqueId is an int on DBExportField, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'DBExportField' And Column_Name = 'IsUniqueId') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[DBExportField] ADD [IsUniqueId] Int NOT NULL Default 0 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }


            // VirtualHardwareMap pairs an EtsDeviceId with a WinServiceDeviceId under an identity
            // MtID; both ids default to 0 through constraints added in the same Begin block, and
            // neither has a foreign key.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'VirtualHardwareMap')" + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"CREATE TABLE [dbo].[VirtualHardwareMap](" + Environment.NewLine);
                sql.Append(@" [MtID] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine);
                sql.Append(@" [EtsDeviceId] [int] NOT NULL," + Environment.NewLine);
                sql.Append(@" [WinServiceDeviceId] [int] NOT NULL," + Environment.NewLine);
                sql.Append(@" CONSTRAINT [PK_VirtualHardwareMap] PRIMARY KEY CLUSTERED  " + Environment.NewLine);
                sql.Append(@" ( [MtID] ASC )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON [PRIMARY] " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[VirtualHardwareMap] ADD  CONSTRAINT [DF_VirtualHardwareMap_EtsDeviceId]  DEFAULT ((0)) FOR [EtsDeviceId] " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[VirtualHardwareMap] ADD  CONSTRAINT [DF_VirtualHardwareMap_WinServiceDeviceId]  DEFAULT ((0)) FOR [WinServiceDeviceId]" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }


            // LastDumpedVirtualId is a bigint, 0 for existing Settings rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'LastDumpedVirtualId') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[Settings] ADD [LastDumpedVirtualId] Bigint NOT NULL Default 0 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Runs whenever the column exists: sets DBExport.ConnectionString to nvarchar(500) on
            // each call.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'DBExport' And Column_Name = 'ConnectionString') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [DBExport] ALTER COLUMN [ConnectionString] nvarchar(500)" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            
            // Likewise sets DBExportField.Data to nvarchar(2000) on each call.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'DBExportField' And Column_Name = 'Data') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [DBExportField] ALTER COLUMN [Data] nvarchar(2000)" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }


            // PersonItems is created without a primary key and with PersonCode as varchar(10); a
            // later step converts PersonCode to BIGINT, adds the key on Id and indexes PersonCode.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'PersonItems')" + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"CREATE TABLE [dbo].[PersonItems]( [Id] [int] IDENTITY(1,1) NOT NULL,[PersonCode] [varchar](10) NOT NULL,[FirstName] [nvarchar](50) NOT NULL,[LastName] [nvarchar](100) NOT NULL,[PersonImage] [varbinary](max) NULL ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[PersonItems] ADD  CONSTRAINT [DF_PersonItems_PersonCode]  DEFAULT ((0)) FOR [PersonCode] " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[PersonItems] ADD  CONSTRAINT [DF_PersonItems_FirstName]  DEFAULT ('') FOR [FirstName] " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[PersonItems] ADD  CONSTRAINT [DF_Table_1_FirstName1]  DEFAULT ('') FOR [LastName] " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // The guard tests a column added near the top, so it holds on each run; the four Add
            // statements therefore run again on later calls, where SQL Server rejects them because
            // the columns exist and the catch absorbs the error.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'UserInfoInIoPicWin') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Settings] Add [ReadfromExcelFile_ImagePath] varchar(1000) NOT NULL Default ''" + Environment.NewLine);
                sql.Append(@"Alter Table [Settings] Add [ReadfromExcelFile_ExcelFullName] varchar(1000) NOT NULL Default ''" + Environment.NewLine);
                sql.Append(@"Alter Table [Settings] Add [ReadfromExcelFile_ExcelSheetName] varchar(100) NOT NULL Default ''" + Environment.NewLine);
                sql.Append(@"Alter Table [Settings] Add [ReadfromExcelFile_ContinueAutomatically] bit NOT NULL Default 0" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // LastWinkartDatabaseSyncYear is an int on WinKart, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'WinKart' And Column_Name = 'LastWinkartDatabaseSyncYear') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [WinKart] Add [LastWinkartDatabaseSyncYear] int NOT NULL Default 0" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // MultiServiceSetting uses a plain int Id with no IDENTITY, so rows are inserted with
            // explicit ids; the defaults are added after the CREATE in the same Begin block.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'MultiServiceSetting') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"CREATE TABLE [dbo].[MultiServiceSetting]([Id][int] NOT NULL,[ServiceName] [varchar] (15) NOT NULL,[AliasName] [nvarchar] (15) NOT NULL,[Port] [int] NOT NULL,[IpAddress] [varchar] (15) NOT NULL,[IsActive] [bit] NOT NULL," + Environment.NewLine);
                sql.Append(@" CONSTRAINT [PK_MultiServiceSetting] PRIMARY KEY CLUSTERED ([Id] ASC) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON [PRIMARY]  " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[MultiServiceSetting] ADD  CONSTRAINT [DF_MultiServiceSetting_ServiceName]  DEFAULT ('') FOR [ServiceName] " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[MultiServiceSetting] ADD  CONSTRAINT [DF_MultiServiceSetting_AliasName]  DEFAULT ('') FOR [AliasName] " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[MultiServiceSetting] ADD  CONSTRAINT [DF_MultiServiceSetting_Port]  DEFAULT ((0)) FOR [Port] " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[MultiServiceSetting] ADD  CONSTRAINT [DF_MultiServiceSetting_IpAddress]  DEFAULT ('') FOR [IpAddress] " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[MultiServiceSetting] ADD  CONSTRAINT [DF_MultiServiceSetting_IsActive]  DEFAULT ((0)) FOR [IsActive] " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Inserts the row with Id 1 for the service named 'WinService' when no row has that
            // name. Id 1 is the value the following steps write into
            // Hardware.MultiServiceSettingId and give as default to User and
            // HardwareUpdateSetting. If a row with Id 1 exists under another name, the primary key
            // rejects the insert and the error is discarded.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'MultiServiceSetting') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@" if not exists(select top 1 ServiceName from MultiServiceSetting where ServiceName = 'WinService') INSERT INTO MultiServiceSetting  (Id, ServiceName, Port, IpAddress, IsActive, AliasName) VALUES (1, 'WinService', 15960, '127.0.0.1', 1, 'سرویس اصلی') " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Nullable with no default, so existing and new Hardware rows get NULL; the next step
            // fills them.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'MultiServiceSettingId') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [MultiServiceSettingId] [int] NULL;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Runs whenever the column exists: each Hardware row with a NULL MultiServiceSettingId
            // gets 1, including rows inserted with NULL since the previous run.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'MultiServiceSettingId') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"UPDATE  Hardware SET MultiServiceSettingId = 1 WHERE (MultiServiceSettingId IS NULL);" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // NOT NULL with default 1, so existing User rows get 1; [User] is bracketed because
            // USER is a reserved word in T-SQL.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'User' And Column_Name = 'MultiServiceSettingId') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [User] Add [MultiServiceSettingId] [int] Not NULL DEFAULT ((1));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Runs whenever the column exists: User rows holding NULL or 0 are set to 1.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'User' And Column_Name = 'MultiServiceSettingId') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"UPDATE [User] SET MultiServiceSettingId = 1 WHERE (MultiServiceSettingId IS NULL OR MultiServiceSettingId = 0);" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // DBConnectionString is varchar(max), '' for existing service rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'MultiServiceSetting' And Column_Name = 'DBConnectionString') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [MultiServiceSetting] Add [DBConnectionString] [varchar](max) Not NULL DEFAULT ((''));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // DeviceId is an int, 0 for existing Hardware rows; the two steps after it fill it.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'DeviceId') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [DeviceId] int Not NULL DEFAULT ((0));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Runs whenever the column exists: copies HardwareCode into DeviceId for rows whose
            // DeviceId is still 0 and whose HardwareCode is positive. HardwareCode 7 with DeviceId
            // 0 becomes DeviceId 7, while HardwareCode 0 is left for the next step; a DeviceId
            // already set to another value is not touched.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'DeviceId') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"UPDATE Hardware SET  DeviceId = HardwareCode WHERE (HardwareCode > 0 And DeviceId = 0)" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Rows still at DeviceId 0 whose HardwareCode compares equal to the empty string get
            // DeviceId 1. It must follow the step above, which leaves at 0 only the rows it
            // skipped.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'DeviceId') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"UPDATE Hardware SET  DeviceId = 1 WHERE (HardwareCode = '' And DeviceId = 0)" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // ClockPushDatas is varchar(255), '' for existing service rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'MultiServiceSetting' And Column_Name = 'ClockPushDatas') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [MultiServiceSetting] Add [ClockPushDatas] [varchar] (255) Not NULL DEFAULT ((''));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // UpdateVersion is varchar(15), '' for existing Settings rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'UpdateVersion') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Settings] Add [UpdateVersion] [varchar] (15) Not NULL DEFAULT ((''));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // UpdateManagerData is a nullable varbinary(MAX) with no default, so existing rows get
            // NULL.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'UpdateManagerData') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Settings] Add [UpdateManagerData] [varbinary] (MAX) NULL;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // UpdateServiceData is the same kind of nullable blob column.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'UpdateServiceData') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Settings] Add [UpdateServiceData] [varbinary] (MAX) NULL;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // UpdateServiceDone is a bit, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'UpdateServiceDone') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Settings] Add [UpdateServiceDone] [Bit] NOT NULL default 0;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // UpdateHasPermission is a bit, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'UpdateHasPermission') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Settings] Add [UpdateHasPermission] [Bit] NOT NULL default 0;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Renames User.UserPassword to UserPass when UserPass does not exist yet; sp_rename
            // takes the table-qualified old name, the new bare name and 'COLUMN'. If UserPassword
            // is missing as well, sp_rename raises an error that the catch discards.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'User' And Column_Name = 'UserPass') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"exec sp_rename 'User.UserPassword', 'UserPass', 'COLUMN';" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // ServiceVersion is varchar(10), '' for existing Settings rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'ServiceVersion') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Settings] Add [ServiceVersion] [varchar](10) NOT NULL default '';" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Creates one Settings row only while the table has none. The column list names
            // columns that earlier steps add, so this step must stay after all of them; the 26
            // VALUES entries are matched to the 26 columns by position, and SQL Server converts
            // each literal to its column's type.
            sql.Length = 0;
            try
            {
                sql.Append(@"if Not Exists(Select SetId From Settings ) " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"INSERT INTO  Settings(DateType, UserDataConnString, ParkingDBConnString, UserInfoInIoPicWin, IoPicWinDelay, UserDataServiceEndPointIp, UserDataServicePort, UserDataConnectionType, LoggingEvents, HasPingControl, UserDataServiceUserName, UserDataServicePassword, DeviceRepeatCheck, DeviceRepeatCheckDuration, LastDumpedVirtualId, ReadfromExcelFile_ImagePath, ReadfromExcelFile_ExcelFullName,ReadfromExcelFile_ExcelSheetName, ReadfromExcelFile_ContinueAutomatically, PcCheckActivationDays, UpdateVersion, UpdateManagerData, UpdateServiceData, UpdateServiceDone, UpdateHasPermission, ServiceVersion) VALUES(0, '', '', 1, 0, N'127.0.0.12', 40011, 1, 1, 0, N'0', '', '', '', '', '', '', '', '', '', '', NULL, NULL, 0, 0, '');" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // SerialStartWith and FolderName are added in batches of their own before the inserts
            // below name them, since a batch cannot use a column it adds itself.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'HardwareUpdateTypes' And Column_Name = 'SerialStartWith') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [HardwareUpdateTypes] Add [SerialStartWith] [varchar](10) NOT NULL default '';" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // FolderName is varchar(20), '' for existing type rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'HardwareUpdateTypes' And Column_Name = 'FolderName') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [HardwareUpdateTypes] Add [FolderName] [varchar](20) NOT NULL default '';" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Each of the ten type rows that follow is inserted only while no row has that
            // HardwareTypesName, so they are idempotent by name. Their HardwareTypeId values come
            // from the identity counter, so unlike the first seed they are not fixed; IsActive 1
            // and HasMultipleFiles 0 are given explicitly.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (SELECT HardwareTypesName FROM HardwareUpdateTypes WHERE (HardwareTypesName = 'StElite_S1')) " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"INSERT  INTO   HardwareUpdateTypes(HardwareTypesName, IsActive, HasMultipleFiles, FolderName, SerialStartWith) VALUES ('StElite_S1', 1, 0,'S1','1251');" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Same pattern; this entry reuses the previous entry's FolderName while its
            // SerialStartWith differs.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (SELECT HardwareTypesName FROM HardwareUpdateTypes WHERE (HardwareTypesName = 'StElite_S2')) " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"INSERT  INTO   HardwareUpdateTypes(HardwareTypesName, IsActive, HasMultipleFiles, FolderName, SerialStartWith) VALUES ('StElite_S2', 1, 0, 'S1','1261');" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Same pattern with its own folder and serial prefix.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (SELECT HardwareTypesName FROM HardwareUpdateTypes WHERE (HardwareTypesName = 'StElite_F1')) " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"INSERT  INTO   HardwareUpdateTypes(HardwareTypesName, IsActive, HasMultipleFiles, FolderName, SerialStartWith) VALUES ('StElite_F1', 1, 0,'F1000','1271');" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Same pattern.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (SELECT HardwareTypesName FROM HardwareUpdateTypes WHERE (HardwareTypesName = 'StElite_F2')) " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"INSERT  INTO   HardwareUpdateTypes(HardwareTypesName, IsActive, HasMultipleFiles, FolderName, SerialStartWith) VALUES ('StElite_F2', 1, 0,'F2000','1281');" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Same pattern.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (SELECT HardwareTypesName FROM HardwareUpdateTypes WHERE (HardwareTypesName = 'StElite_LS1')) " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"INSERT  INTO   HardwareUpdateTypes(HardwareTypesName, IsActive, HasMultipleFiles, FolderName, SerialStartWith) VALUES ('StElite_LS1', 1, 0, 'LS1','1311');" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Same pattern.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (SELECT HardwareTypesName FROM HardwareUpdateTypes WHERE (HardwareTypesName = 'StElite_LS2')) " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"INSERT  INTO   HardwareUpdateTypes(HardwareTypesName, IsActive, HasMultipleFiles, FolderName, SerialStartWith) VALUES ('StElite_LS2', 1, 0, 'LS2','1321');" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Same pattern.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (SELECT HardwareTypesName FROM HardwareUpdateTypes WHERE (HardwareTypesName = 'StElite_LF1')) " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"INSERT  INTO   HardwareUpdateTypes(HardwareTypesName, IsActive, HasMultipleFiles, FolderName, SerialStartWith) VALUES ('StElite_LF1', 1, 0, 'LF1','1331');" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Same pattern.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (SELECT HardwareTypesName FROM HardwareUpdateTypes WHERE (HardwareTypesName = 'StElite_LF2')) " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"INSERT  INTO   HardwareUpdateTypes(HardwareTypesName, IsActive, HasMultipleFiles, FolderName, SerialStartWith) VALUES ('StElite_LF2', 1, 0, 'LF2','1341');" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Same pattern.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (SELECT HardwareTypesName FROM HardwareUpdateTypes WHERE (HardwareTypesName = 'StElite_H1')) " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"INSERT  INTO   HardwareUpdateTypes(HardwareTypesName, IsActive, HasMultipleFiles, FolderName, SerialStartWith) VALUES ('StElite_H1', 1, 0, 'H1','1351');" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Last of the ten name-guarded inserts.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (SELECT HardwareTypesName FROM HardwareUpdateTypes WHERE (HardwareTypesName = 'StElite_H2')) " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"INSERT  INTO   HardwareUpdateTypes(HardwareTypesName, IsActive, HasMultipleFiles, FolderName, SerialStartWith) VALUES ('StElite_H2', 1, 0, 'H2','1361');" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Replaces vwHardware's query with the earlier column list plus
            // Hardware.LoginPassword; ALTER VIEW keeps the view's permissions while changing its
            // query. If the view is missing the error is discarded, and the final drop-and-create
            // near the end replaces this definition.
            sql.Length = 0;
            try
            {
                sql.Append(@"ALTER VIEW [dbo].[vwHardware] AS SELECT dbo.Hardware.HardwareId, dbo.Hardware.HardwareGroupId, dbo.Hardware.HardwareName, dbo.Hardware.HardwareSerialNumber, dbo.Hardware.HardwareType, dbo.Hardware.ProtocolType, dbo.Hardware.Address,dbo.Hardware.HardwareCode, dbo.Hardware.IsActive, dbo.Hardware.IsScheduled, dbo.Hardware.GetIoImagesState, dbo.Hardware.GetIoImagesInIdle, dbo.Hardware.InOutState, dbo.Hardware.IsCheckRepeatCount,dbo.Hardware.CheckRepeatCountValue, dbo.HardwareGroup.HardwareGroupName, dbo.Hardware.LoginPassword FROM dbo.Hardware INNER JOIN dbo.HardwareGroup ON dbo.Hardware.HardwareGroupId = dbo.HardwareGroup.HardwareGroupId;" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }


            // Converts PersonCode to BIGINT once; the guard skips the block once DATA_TYPE is
            // bigint. Values are trimmed first so ' 123 ' converts to 123, and any value that is
            // not a whole number makes ALTER COLUMN fail, with the error discarded. The default is
            // dropped before the type change because SQL Server will not alter a column a default
            // depends on, and it is re-added afterwards under the same name.
            sql.Length = 0;
            try
            {
                sql.Append(@"If not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'PersonItems' And Column_Name = 'PersonCode' and DATA_TYPE = 'bigint') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"UPDATE PersonItems SET PersonCode = LTRIM(RTRIM(PersonCode))" + Environment.NewLine);
                //Drop Default Constraint
                sql.Append(@"ALTER TABLE[dbo].[PersonItems] DROP CONSTRAINT[DF_PersonItems_PersonCode];" + Environment.NewLine);
                //Alter PersonCode type
                sql.Append(@"ALTER TABLE[dbo].[PersonItems] ALTER COLUMN[PersonCode] BIGINT NOT NULL;" + Environment.NewLine);
                //Add Primary Key
                sql.Append(@"ALTER TABLE[dbo].[PersonItems] ADD CONSTRAINT[PK_PersonItems] PRIMARY KEY CLUSTERED([Id] ASC);" + Environment.NewLine);
                //Create Index
                sql.Append(@"CREATE NONCLUSTERED INDEX[IX_PersonItems] ON[dbo].[PersonItems] ([PersonCode] ASC);" + Environment.NewLine);
                //Add  Constraint [DF_PersonItems_PersonCode]
                sql.Append(@"ALTER TABLE[dbo].[PersonItems] ADD CONSTRAINT[DF_PersonItems_PersonCode] DEFAULT((0)) FOR[PersonCode];" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // SpNeedsUpdate is a bit on WinKart, 0 for existing rows; later steps set it back to 0
            // in the runs where they create the people-filter table or add certain columns.
            sql.Length = 0;
            try
            {
                sql.Append(@"If not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'WinKart' And Column_Name = 'SpNeedsUpdate' and DATA_TYPE = 'Bit') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [WinKart] Add [SpNeedsUpdate] [Bit] NOT NULL default 0;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // IsForHardware defaults to 1, so existing hardware groups start with it set.
            sql.Length = 0;
            try
            {
                sql.Append(@"If not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'HardwareGroup' And Column_Name = 'IsForHardware' and DATA_TYPE = 'Bit') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [HardwareGroup] Add [IsForHardware] [Bit] NOT NULL default 1;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // SendValidCardClockGroup pairs a ClockGroupId with a HardwareId and a
            // GrouplessPeopleAllow bit; the defaults are added in the same Begin block, so they
            // exist only when the table was created here.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'SendValidCardClockGroup') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@" CREATE TABLE [dbo].[SendValidCardClockGroup]([Id] [bigint] IDENTITY(1,1) NOT NULL,[ClockGroupId] [int] NOT NULL,[HardwareId] [int] NOT NULL, [GrouplessPeopleAllow] [bit] NOT NULL " + Environment.NewLine);
                sql.Append(@" CONSTRAINT [PK_SendValidCardClockGroup] PRIMARY KEY CLUSTERED ( [Id] ASC )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY] ) ON [PRIMARY]  " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[SendValidCardClockGroup] ADD  CONSTRAINT [DF_Table_1_PeopleGroupId]  DEFAULT ((0)) FOR [ClockGroupId] " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[SendValidCardClockGroup] ADD  CONSTRAINT [DF_Table_1_PersonCode]  DEFAULT ((0)) FOR [HardwareId] " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[SendValidCardClockGroup] ADD  CONSTRAINT [DF_SendValidCardClockGroup_GrouplessPeopleAllow]  DEFAULT ((0)) FOR [GrouplessPeopleAllow] " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Adds GrouplessPeopleAllow for a table created before that column was part of the
            // CREATE above; for a table just created the guard finds the column and does nothing.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'SendValidCardClockGroup' And Column_Name = 'GrouplessPeopleAllow' and DATA_TYPE = 'Bit') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [SendValidCardClockGroup] Add [GrouplessPeopleAllow] [Bit] NOT NULL default 0;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Drops SendValidCardPeopleGroup before the next step creates
            // SendValidCardPeopleFilter, whose constraints carry SendValidCardPeopleGroup names.
            // Object names must be unique in a schema, so constraints of a surviving older table
            // with those names would make that creation fail.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'SendValidCardPeopleGroup') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@" Drop TABLE [dbo].[SendValidCardPeopleGroup] " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // SendValidCardPeopleFilter stores an org-chart filter as varchar(4000) and a gender
            // filter as int; the defaults given as ((0)) store '0' in the varchar column. The
            // WinKart reset at the end runs only in the call that creates the table.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'SendValidCardPeopleFilter') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@" CREATE TABLE [dbo].[SendValidCardPeopleFilter](	[Id] [bigint] IDENTITY(1,1) NOT NULL, [PeopleGroupId] [int] NOT NULL, [FilterOrgChart] [varchar](4000) NOT NULL, [FilterGender] [int] NOT NULL, [IsForEts] [bit] NOT NULL " + Environment.NewLine);
                sql.Append(@" CONSTRAINT [PK_SendValidCardPeopleGroup] PRIMARY KEY CLUSTERED  ( [Id] ASC )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON [PRIMARY] " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[SendValidCardPeopleFilter] ADD  CONSTRAINT [DF_SendValidCardPeopleGroup_PeopleGroupId]  DEFAULT ((0)) FOR [PeopleGroupId] " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[SendValidCardPeopleFilter] ADD  CONSTRAINT [DF_SendValidCardPeopleGroup_PersonId]  DEFAULT ((0)) FOR [FilterOrgChart] " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[SendValidCardPeopleFilter] ADD  CONSTRAINT [DF_SendValidCardPeopleGroup_FilterOrgChart1]  DEFAULT ((0)) FOR [FilterGender] " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[SendValidCardPeopleFilter] ADD  CONSTRAINT [DF_SendValidCardPeopleFilter_IsForEts]  DEFAULT ((1)) FOR [IsForEts] " + Environment.NewLine);
                sql.Append(@" Update [WinKart] Set [SpNeedsUpdate] = 0;" + Environment.NewLine);

                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Adds IsForEts for a table created without it and resets WinKart.SpNeedsUpdate in the
            // same run; a table created by the step above already has it, so nothing happens.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'SendValidCardPeopleFilter' And Column_Name = 'IsForEts' and DATA_TYPE = 'Bit') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [SendValidCardPeopleFilter] Add [IsForEts] [Bit] NOT NULL default 1;" + Environment.NewLine);
                sql.Append(@"Update [WinKart] Set [SpNeedsUpdate] = 0;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            //SendValidCardSendingSchedule

            sql.Length = 0;
            // SendValidCardSendingSchedule holds a SendingGroupId, a weekday value as int and a
            // sending time as 5-character text; the defaults given as ((0)) store 0, or the text
            // '0' for SendingTime.
            try
            {
                sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'SendValidCardSendingSchedule') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@" CREATE TABLE [dbo].[SendValidCardSendingSchedule]([Id] [int] IDENTITY(1,1) NOT NULL,[SendingGroupId] [int] NOT NULL,[SendingWeekDays] [int] NOT NULL,[SendingTime] [varchar](5) NOT NULL, " + Environment.NewLine);
                sql.Append(@" CONSTRAINT [PK_SendValidCardSendingSchedule] PRIMARY KEY CLUSTERED ([Id] ASC )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON [PRIMARY] " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[SendValidCardSendingSchedule] ADD  CONSTRAINT [DF_SendValidCardSendingSchedule_SendingGroupId]  DEFAULT ((0)) FOR [SendingGroupId] " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[SendValidCardSendingSchedule] ADD  CONSTRAINT [DF_SendValidCardSendingSchedule_SendingGroupId1]  DEFAULT ((0)) FOR [SendingWeekDays] " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[SendValidCardSendingSchedule] ADD  CONSTRAINT [DF_SendValidCardSendingSchedule_SendingWeekDays1]  DEFAULT ((0)) FOR [SendingTime] " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // LastSentDateTime is a nullable datetime, NULL for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'SendValidCardSendingSchedule' And Column_Name = 'LastSentDateTime' and DATA_TYPE = 'DateTime') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [SendValidCardSendingSchedule] Add [LastSentDateTime] [DateTime] NULL;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // SentStatus is a bit, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'SendValidCardSendingSchedule' And Column_Name = 'SentStatus' and DATA_TYPE = 'Bit') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [SendValidCardSendingSchedule] Add [SentStatus] [Bit] NOT NULL default 0;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            //SendingTime2  SendingTime3

            sql.Length = 0;
            // Both columns are added under the SendingTime2 guard; as varchar(5) with default 0,
            // existing rows get the text '0'.
            try
            {
                sql.Append(@"If not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'SendValidCardSendingSchedule' And Column_Name = 'SendingTime2' and DATA_TYPE = 'varchar') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [SendValidCardSendingSchedule] Add [SendingTime2] [varchar](5) NOT NULL default 0;" + Environment.NewLine);
                sql.Append(@"Alter Table [SendValidCardSendingSchedule] Add [SendingTime3] [varchar](5) NOT NULL default 0;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // ShowAllServicesManager defaults to 1.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'ShowAllServicesManager') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Settings] Add [ShowAllServicesManager] Bit NOT NULL default 1;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // IsServiceX64 defaults to 0.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'IsServiceX64') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Settings] Add [IsServiceX64] Bit NOT NULL default 0;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Added with an unnamed getdate() default, so existing ClockRecord rows get the time
            // of this upgrade, not their record time.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord' And Column_Name = 'PersistOnDateTime') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [ClockRecord] Add [PersistOnDateTime] datetime NOT NULL DEFAULT (getdate()); " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Same column on the monitoring table.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord4Monitoring' And Column_Name = 'PersistOnDateTime') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [ClockRecord4Monitoring] Add [PersistOnDateTime] datetime NOT NULL DEFAULT (getdate()); " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Same column on the unsuccessful table, plus the WinKart reset in the run that adds
            // it.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecordForUnsuccessful' And Column_Name = 'PersistOnDateTime') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [ClockRecordForUnsuccessful] Add [PersistOnDateTime] datetime NOT NULL DEFAULT (getdate());" + Environment.NewLine);
                sql.Append(@" Update [WinKart] Set [SpNeedsUpdate] = 0;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Runs whenever the column exists: restates PersistOnDateTime as datetime NOT NULL; if
            // any row held NULL, ALTER COLUMN fails and the error is discarded.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord' And Column_Name = 'PersistOnDateTime') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecord] ALTER COLUMN PersistOnDateTime datetime NOT NULL;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Same restatement for the monitoring table.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord4Monitoring' And Column_Name = 'PersistOnDateTime') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecord4Monitoring] ALTER COLUMN PersistOnDateTime datetime NOT NULL;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            

            // A column can carry only one default constraint. Where PersistOnDateTime was added by
            // the steps above it already has a system-named default, so this ADD CONSTRAINT fails
            // and is discarded; it takes effect only where the column exists without a default.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord' And Column_Name = 'PersistOnDateTime') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecord] ADD  CONSTRAINT [DF_ClockRecord_PersistOnDateTime]  DEFAULT (getdate())  FOR [PersistOnDateTime];" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Same named default for the monitoring table, under the same one-default rule.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord4Monitoring' And Column_Name = 'PersistOnDateTime') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClockRecord4Monitoring] ADD  CONSTRAINT [DF_ClockRecord4Monitoring_PersistOnDateTime]  DEFAULT (getdate()) FOR [PersistOnDateTime];" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // char(15) with default ''; a later step widens it to char(18).
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Connection' And Column_Name = 'G4Device_IpAdress') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[Connection] ADD [G4Device_IpAdress] [char](15) NOT NULL Default '' " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }
            
            // G4Device_Port is an int, 1001 for existing Connection rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Connection' And Column_Name = 'G4Device_Port') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[Connection] ADD [G4Device_Port] [Int] NOT NULL Default 1001 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // G4Device_Channel is varchar(40) with default ''; the next step converts the column
            // where it exists as int.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Connection' And Column_Name = 'G4Device_Channel') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[Connection] ADD [G4Device_Channel] [varchar](40) NOT NULL Default '' " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Converts G4Device_Channel from int to varchar(40) where it exists with the int type.
            // The default constraint's name is looked up in sys.default_constraints by the
            // column's column_id, since it may be system-generated, and DROP CONSTRAINT needs a
            // literal name, so the statement is built and run with EXEC. A fixed-name '' default
            // is attached afterwards.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Connection' And Column_Name = 'G4Device_Channel' AND DATA_TYPE = 'int') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@" DECLARE @ConstraintName NVARCHAR(128) SELECT @ConstraintName = name FROM sys.default_constraints WHERE parent_object_id = OBJECT_ID('dbo.Connection') AND parent_column_id = ( SELECT column_id     FROM sys.columns     WHERE object_id = OBJECT_ID('dbo.Connection') AND name = 'G4Device_Channel') ; DECLARE @Sql NVARCHAR(MAX) SET @Sql = 'ALTER TABLE dbo.Connection DROP CONSTRAINT ' + QUOTENAME(@ConstraintName) EXEC(@Sql); ALTER TABLE dbo.Connection ALTER COLUMN G4Device_Channel VARCHAR(40) not null; ALTER TABLE dbo.Connection ADD CONSTRAINT DF_G4Device_Channel_Status DEFAULT '' FOR G4Device_Channel; " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // Removes G4Device_Timeout whenever it exists; its default constraint is found and
            // dropped the same way first, because a column that a default belongs to cannot be
            // dropped.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Connection' And Column_Name = 'G4Device_Timeout') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"DECLARE @ConstraintName NVARCHAR(128) SELECT @ConstraintName = name FROM sys.default_constraints WHERE parent_object_id = OBJECT_ID('dbo.Connection') AND parent_column_id = (SELECT column_id FROM sys.columns WHERE object_id = OBJECT_ID('dbo.Connection') AND name = 'G4Device_Timeout' ) DECLARE @Sql NVARCHAR(MAX) SET @Sql = 'ALTER TABLE dbo.Connection DROP CONSTRAINT ' + QUOTENAME(@ConstraintName) EXEC(@Sql) ALTER TABLE[dbo].[Connection] Drop Column G4Device_Timeout" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // HasG4Device is added only when neither it nor RelayType exists; on a database that
            // has neither, this step adds it and the next renames it, so only RelayType remains.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'HasG4Device') And Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'RelayType') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[Hardware] ADD [HasG4Device] [Bit] NOT NULL Default 0 " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // When RelayType is missing, HasG4Device is renamed to RelayType, its default is found
            // by table and column name and dropped, the column becomes int NOT NULL, and a
            // fixed-name default 0 is attached. Stored bit values 0 and 1 stay 0 and 1 after the
            // type change.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'RelayType') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"EXEC sp_rename 'Hardware.HasG4Device', 'RelayType','column' " + Environment.NewLine);
                sql.Append(@"DECLARE @constraintName AS VARCHAR(100) SET @constraintName=(SELECT obj.name FROM sys.default_constraints obj INNER JOIN sys.tables tbl ON tbl.object_id = obj.parent_object_id INNER JOIN sys.schemas sch ON sch.schema_id = tbl.schema_id     WHERE OBJECT_NAME(obj.parent_object_id) = 'Hardware' AND COL_NAME(obj.parent_object_id, obj.parent_column_id) = 'RelayType'); " + Environment.NewLine);
                sql.Append(@"DECLARE @sql AS NVARCHAR(MAX) SET @sql = 'ALTER TABLE dbo.Hardware DROP CONSTRAINT ' + @constraintName; EXEC sp_executesql @sql;  " + Environment.NewLine);
                sql.Append(@"Alter table dbo.Hardware alter column [RelayType] int NOT NULL; " + Environment.NewLine);
                sql.Append(@"ALTER TABLE dbo.Hardware ADD CONSTRAINT DF__Hardware__RelayType__6AC8252B DEFAULT 0 FOR RelayType; " + Environment.NewLine);

                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            // ManagerLastVersion is nvarchar(15) on User, '' for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'User' And Column_Name = 'ManagerLastVersion') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [User] Add [ManagerLastVersion] [nvarchar](15) Not NULL default '';" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // AddedStatusCode is an int, -1 for existing job rows.
            sql.Length = 0;
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'SendValidCardsJobs' And Column_Name = 'AddedStatusCode') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);            
            sql.Append(@"ALTER TABLE [dbo].[SendValidCardsJobs] ADD [AddedStatusCode] [Int] Not NULL DEFAULT ((-1))" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            // Runs whenever the column exists: sets G4Device_IpAdress to char(18); char pads
            // stored values with trailing spaces to the full width.
            sql.Length = 0;
            sql.Append(@"If Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Connection' And Column_Name = 'G4Device_IpAdress') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);            
            sql.Append(@"Alter Table [Connection] Alter Column [G4Device_IpAdress] [char](18)" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);

            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            // EClockDumpingTemp holds raw records as read from a device, keyed by a bigint
            // identity, with defaults added in the same Begin block; later steps add RecordImage
            // and DumpingRangeFlag.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'EClockDumpingTemp')" + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"CREATE TABLE [dbo].[EClockDumpingTemp](" + Environment.NewLine);
                sql.Append(@"[Id] [bigint] IDENTITY(1,1) NOT NULL," + Environment.NewLine);
                sql.Append(@"[RecordId] [bigint] NULL," + Environment.NewLine);
                sql.Append(@"[DateTime] [datetime] NULL," + Environment.NewLine);
                sql.Append(@"[VerifyMode] [int] NULL," + Environment.NewLine);
                sql.Append(@"[Event] [int] NULL," + Environment.NewLine);
                sql.Append(@"[IoType] [int] NULL," + Environment.NewLine);
                sql.Append(@"[HardwareSerial] [varchar](50) NULL," + Environment.NewLine);
                sql.Append(@"[Deliverd] [bit] NULL " + Environment.NewLine);
                sql.Append(@"CONSTRAINT [PK_EClockDumpingTemp] PRIMARY KEY CLUSTERED ( 	[Id] ASC )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY] ) ON [PRIMARY] " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[EClockDumpingTemp] ADD  CONSTRAINT [DF_EClockDumpingTemp_RecordId]  DEFAULT ((0)) FOR [RecordId] " + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[EClockDumpingTemp] ADD  CONSTRAINT [DF_EClockDumpingTemp_VerifyMode]  DEFAULT ((0)) FOR [VerifyMode]" + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[EClockDumpingTemp] ADD  CONSTRAINT [DF_EClockDumpingTemp_Event]  DEFAULT ((0)) FOR [Event]" + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[EClockDumpingTemp] ADD  CONSTRAINT [DF_EClockDumpingTemp_IoType]  DEFAULT ((0)) FOR [IoType]" + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[EClockDumpingTemp] ADD  CONSTRAINT [DF_EClockDumpingTemp_HardwareSerial]  DEFAULT ('') FOR [HardwareSerial]" + Environment.NewLine);
                sql.Append(@" ALTER TABLE [dbo].[EClockDumpingTemp] ADD  CONSTRAINT [DF_EClockDumpingTemp_Deliverd]  DEFAULT ((0)) FOR [Deliverd]" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            // RecordImage is a nullable varbinary(MAX), NULL for existing rows.
            sql.Length = 0;
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'EClockDumpingTemp' And Column_Name = 'RecordImage') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [EClockDumpingTemp] Add [RecordImage] [varbinary](MAX) NULL;" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);
            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // DumpingRangeFlag is a bit, 0 for existing rows.
            sql.Length = 0;
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'EClockDumpingTemp' And Column_Name = 'DumpingRangeFlag') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [EClockDumpingTemp] Add [DumpingRangeFlag] [bit] NOT NULL Default 0;" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);
            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // ExportSource is an int, 15 for existing Hardware rows.
            sql.Length = 0;
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'ExportSource') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [Hardware] Add [ExportSource] [Int] NOT NULL Default 15;" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);
            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Runs whenever the column exists: finds the current default on Hardware.ExportSource,
            // drops it if there is one, and adds a new unnamed default of 15. Because the new
            // default is system-named, each run leaves a differently named constraint holding the
            // same value.
            sql.Length = 0;
            sql.Append(@"If Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'ExportSource') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"DECLARE @ConstraintName NVARCHAR(200); SELECT @ConstraintName = Name FROM SYS.DEFAULT_CONSTRAINTS WHERE PARENT_OBJECT_ID = OBJECT_ID('Hardware') AND PARENT_COLUMN_ID = (SELECT column_id FROM sys.columns WHERE NAME = N'ExportSource' AND object_id = OBJECT_ID(N'Hardware')); IF @ConstraintName IS NOT NULL EXEC('ALTER TABLE Hardware DROP CONSTRAINT ' + @ConstraintName); ALTER TABLE[Hardware] ADD DEFAULT 15 FOR[ExportSource];" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);
            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            

            // IsServiceValidIp is a bit on MultiServiceSetting, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'MultiServiceSetting' And Column_Name = 'IsServiceValidIp') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [MultiServiceSetting] Add [IsServiceValidIp] [Bit] Not NULL DEFAULT 0;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // TblHardwareInAction is a bit on Settings, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'TblHardwareInAction') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Settings] Add [TblHardwareInAction] [Bit] Not NULL DEFAULT 0;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // LockItems is nvarchar(MAX), '' for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'LockItems') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Settings] Add [LockItems] [Nvarchar](MAX) Not NULL DEFAULT ((''));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // SendValidCardsJobsTitle on Settings is nvarchar(255) with default ''; the
            // HardwareCommand table created later holds a column of the same name and type.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'SendValidCardsJobsTitle') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Settings] Add [SendValidCardsJobsTitle] [Nvarchar](255) Not NULL DEFAULT ((''));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // SetAutoAdjustDateTime stores the text '-1' by default; HardwareCommand later uses
            // the same column name with the same default.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'SetAutoAdjustDateTime') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Settings] Add [SetAutoAdjustDateTime] [varchar](50) Not NULL DEFAULT (('-1'));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // The column is named DateTime, so it is bracketed like the type; nullable, so
            // existing rows get NULL.
            sql.Length = 0;
            sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'DateTime') " + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"Alter Table [Hardware] Add [DateTime] [DateTime] NULL;" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);
            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // FirmwareVersion is varchar(50) text, '' by default; the final vwHardware strips 'Ver
            // ' and dots from it.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'FirmwareVersion') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [FirmwareVersion] [varchar](50) Not NULL DEFAULT ((''));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Model is varchar(50), '' for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'Model') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [Model] [varchar](50) Not NULL DEFAULT ((''));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
            
            // LastDumpDateTime is stored as varchar(50) text, '' by default, not as a datetime.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'LastDumpDateTime') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [LastDumpDateTime] [varchar](50) Not NULL DEFAULT ((''));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // GetDateTimeAction is a bit, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'GetDateTimeAction') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [GetDateTimeAction] [Bit] Not NULL DEFAULT 0;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // SetDateTimeAction is a nullable datetime.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'SetDateTimeAction') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [SetDateTimeAction] [DateTime] NULL;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // ChangeHardwarePasswordAction stores the text '-1' by default.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'ChangeHardwarePasswordAction') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [ChangeHardwarePasswordAction] [Nvarchar](255) Not NULL DEFAULT (('-1'));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // DaylighSavingStatusAction also stores the text '-1' by default.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'DaylighSavingStatusAction') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [DaylighSavingStatusAction] [Nvarchar](255) Not NULL DEFAULT (('-1'));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // RangeDumpingValueAction is varchar(100), '' for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'RangeDumpingValueAction') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [RangeDumpingValueAction] [varchar](100) Not NULL DEFAULT ((''));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // DisableHardwareAction is a bit, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'DisableHardwareAction') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [DisableHardwareAction] [Bit] Not NULL DEFAULT 0;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Hardware.Status is nvarchar(255) text, '' for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'Status') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [Status] [Nvarchar](255) Not NULL DEFAULT ((''));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // IsConnected is a bit, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'IsConnected') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [IsConnected] [Bit] Not NULL DEFAULT 0;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // ThreadStarted is a bit, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'ThreadStarted') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [ThreadStarted] [Bit] Not NULL DEFAULT 0;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // SetAutoRecorveryAction stores the text '0' by default.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'SetAutoRecorveryAction') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [SetAutoRecorveryAction] [Nvarchar](255) Not NULL DEFAULT (('0'));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // LastError is nvarchar(255), '' for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'LastError') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [LastError] [Nvarchar](255) Not NULL DEFAULT ((''));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // PersistInsert is NOT NULL with a getdate() default, so existing Hardware rows are
            // stamped with the upgrade time.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'PersistInsert') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [PersistInsert] [Datetime] Not NULL DEFAULT (getdate());" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // The Connection update shares this guard, so it runs only in the call that adds
            // PersistUpdate: every Connection row gets ReadTimeout 3000, WriteTimeout 2000,
            // WaitBeforRead 0 and WaitForReadHardware 2000 once, and later edits are kept.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'PersistUpdate') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [PersistUpdate] [Datetime] NULL;" + Environment.NewLine);
                sql.Append(@"update Connection set ReadTimeout = 3000, WriteTimeout = 2000, WaitBeforRead = 0, WaitForReadHardware = 2000;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Runs unconditionally: a Hardware row whose name is empty or only spaces is renamed
            // 'NoName' followed by its id, so HardwareId 12 becomes 'NoName12'. LTRIM on the int
            // id turns it into text for the concatenation.
            sql.Length = 0;
            try
            {
                sql.Append(@"UPDATE Hardware SET HardwareName = 'NoName' + LTRIM(HardwareId) WHERE(LEN(LTRIM(RTRIM(HardwareName))) = 0); " + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Runs unconditionally: names that occur more than once after trimming get the row's
            // id appended, so ' Gate' with id 3 and 'Gate' with id 5 become 'Gate3' and 'Gate5'.
            // The step above runs first, so blank names are already distinct and are not caught
            // here.
            sql.Length = 0;
            try
            {
                sql.Append(@"UPDATE Hardware SET HardwareName = LTRIM(RTRIM(HardwareName)) + LTRIM(HardwareId) WHERE(LTRIM(RTRIM(HardwareName)) IN (SELECT LTRIM(RTRIM(HardwareName)) AS HardwareName FROM Hardware AS Hardware_1 GROUP BY LTRIM(RTRIM(HardwareName)) HAVING(COUNT(*) > 1)));" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Removes UserHardware rows whose HardwareId has no Hardware row; the LEFT OUTER JOIN
            // leaves Hardware.HardwareId NULL for exactly those. This T-SQL form with a second
            // FROM deletes only from the table named first.
            sql.Length = 0;
            try
            {
                sql.Append(@"DELETE FROM UserHardware FROM UserHardware LEFT OUTER JOIN Hardware ON UserHardware.HardwareId = Hardware.HardwareId WHERE(Hardware.HardwareId IS NULL);" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // WebApiConfig holds per-group token and data URLs, credentials, scope, grant type and
            // an active flag; the defaults are added in the same Begin block, with
            // 'client_credentials' as the GrantType default.
            sql.Length = 0;
            sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'WebApiConfig')" + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"CREATE TABLE [dbo].[WebApiConfig](" + Environment.NewLine);
            sql.Append(@"[Id] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine);
            sql.Append(@"[HardwareGroupId] [int] NOT NULL," + Environment.NewLine);
            sql.Append(@"[TokenUrl] [varchar](max) NOT NULL," + Environment.NewLine);
            sql.Append(@"[RefreshTokenUrl] [varchar](max) NOT NULL," + Environment.NewLine);
            sql.Append(@"[PostDataApiUrl] [varchar](max) NOT NULL," + Environment.NewLine);
            sql.Append(@"[UserName] [nvarchar](50) NOT NULL, " + Environment.NewLine);
            sql.Append(@"[Password] [nvarchar](255) NOT NULL, " + Environment.NewLine);
            sql.Append(@"[Scope] [varchar](50) NOT NULL, " + Environment.NewLine);
            sql.Append(@"[GrantType] [varchar](50) NOT NULL, " + Environment.NewLine);
            sql.Append(@"[IsActive] [bit] NOT NULL," + Environment.NewLine);
            sql.Append(@"CONSTRAINT [PK_WebApiConfig] PRIMARY KEY CLUSTERED ( [Id] ASC )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY] ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[WebApiConfig] ADD  CONSTRAINT [DF_WebApiConfig_HardwareGroupId]  DEFAULT ((1)) FOR [HardwareGroupId] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[WebApiConfig] ADD  CONSTRAINT [DF_WebApiConfig_TokenUrl]  DEFAULT ('') FOR [TokenUrl] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[WebApiConfig] ADD  CONSTRAINT [DF_Table_1_TokenUrl1]  DEFAULT ('') FOR [RefreshTokenUrl] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[WebApiConfig] ADD  CONSTRAINT [DF_Table_1_RefreshTokenUrl1]  DEFAULT ('') FOR [PostDataApiUrl] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[WebApiConfig] ADD  CONSTRAINT [DF_WebApiConfig_UserName]  DEFAULT ('') FOR [UserName] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[WebApiConfig] ADD  CONSTRAINT [DF_WebApiConfig_Password]  DEFAULT ('') FOR [Password] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[WebApiConfig] ADD  CONSTRAINT [DF_WebApiConfig_Scope]  DEFAULT ('DidgahPublicApi') FOR [Scope] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[WebApiConfig] ADD  CONSTRAINT [DF_WebApiConfig_GrantType]  DEFAULT ('client_credentials') FOR [GrantType] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[WebApiConfig] ADD  CONSTRAINT [DF_WebApiConfig_IsActive]  DEFAULT ((0)) FOR [IsActive] " + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);
            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            // Same orphan cleanup as above, but outside any try: if it throws, the exception
            // leaves the method here, so CommandTimeout stays at 9600 and the checked flag stays
            // false.
            sql.Length = 0;
            sql.Append(@"DELETE FROM UserHardware FROM UserHardware LEFT OUTER JOIN Hardware ON UserHardware.HardwareId = Hardware.HardwareId WHERE(Hardware.HardwareId IS NULL);" + Environment.NewLine);
            ExecuteCommand(sql.ToString());

            // PersistUpdate on MultiServiceSetting is a nullable datetime; a step below fills
            // NULLs with the current time.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'MultiServiceSetting' And Column_Name = 'PersistUpdate') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [MultiServiceSetting] Add [PersistUpdate] [Datetime] NULL;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Status on MultiServiceSetting is varchar(20) text with default 'Stopped'.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'MultiServiceSetting' And Column_Name = 'Status') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [MultiServiceSetting] Add [Status] [varchar](20) NOT NULL DEFAULT (('Stopped'));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // AssemblyModifyDateTime is a nullable datetime on Settings.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Settings' And Column_Name = 'AssemblyModifyDateTime') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Settings] Add [AssemblyModifyDateTime] [DateTime] NULL;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // HardwareCommand carries one row per service: a title, the auto-adjust text and a
            // MultiServiceSettingId, with defaults '', '-1' and 0 added in the same Begin block.
            sql.Length = 0;
            sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'HardwareCommand')" + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"CREATE TABLE [dbo].[HardwareCommand](" + Environment.NewLine);
            sql.Append(@"[Id] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine);
            sql.Append(@"[SendValidCardsJobsTitle] [nvarchar](255) NOT NULL," + Environment.NewLine);
            sql.Append(@"[SetAutoAdjustDateTime] [varchar](50) NOT NULL," + Environment.NewLine);
            sql.Append(@"[MultiServiceSettingId] [int] NOT NULL," + Environment.NewLine);
            sql.Append(@"[PersistUpdate] [datetime] NULL," + Environment.NewLine);
            sql.Append(@"CONSTRAINT [PK_HardwareCommand] PRIMARY KEY CLUSTERED  ( [Id] ASC ) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY] ) ON [PRIMARY] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[HardwareCommand] ADD  CONSTRAINT [DF_HardwareCommand_SendValidCardsJobsTitle]  DEFAULT ('') FOR [SendValidCardsJobsTitle] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[HardwareCommand] ADD  CONSTRAINT [DF_HardwareCommand_SetAutoAdjustDateTime]  DEFAULT ('-1') FOR [SetAutoAdjustDateTime] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[HardwareCommand] ADD  CONSTRAINT [DF_HardwareCommand_MultiServiceSettingId]  DEFAULT ((0)) FOR [MultiServiceSettingId] " + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);
            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }


            // While HardwareCommand is empty, inserts one row per MultiServiceSetting row, copying
            // its Id and stamping GetDate(); with services 1 and 2 it creates two rows. Once any
            // row exists it inserts nothing, so services added later get no row from this step.
            sql.Length = 0;
            try
            {
                sql.Append(@"if not exists(select Id from HardwareCommand) " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"INSERT INTO HardwareCommand (SendValidCardsJobsTitle, SetAutoAdjustDateTime, MultiServiceSettingId, PersistUpdate) SELECT '' , '-1', Id, GetDate() FROM MultiServiceSetting; " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Runs whenever the table exists: service rows with a NULL PersistUpdate get the
            // current time.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'MultiServiceSetting')" + Environment.NewLine);
                sql.Append(@"BEGIN " + Environment.NewLine);
                sql.Append(@"UPDATE [MultiServiceSetting] SET PersistUpdate = GETDATE() WHERE PersistUpdate IS NULL;" + Environment.NewLine);
                sql.Append(@"END" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // MultiServiceSettingId on HardwareUpdateSetting is NOT NULL with default 1, the id of
            // the seeded service row.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'HardwareUpdateSetting' And Column_Name = 'MultiServiceSettingId') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [HardwareUpdateSetting] Add [MultiServiceSettingId] Int NOT NULL DEFAULT ((1));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // SmsConfig holds input and output titles, a maximum send delay in minutes defaulting
            // to 60, and two active flags defaulting to 0.
            sql.Length = 0;
            sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'SmsConfig')" + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"CREATE TABLE [dbo].[SmsConfig](" + Environment.NewLine);
            sql.Append(@"[Id] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine);
            sql.Append(@"[TitleInput] [nvarchar](255) NOT NULL," + Environment.NewLine);
            sql.Append(@"[TitleOutput] [nvarchar](255) NOT NULL," + Environment.NewLine);
            sql.Append(@"[SendMaxDelay_Min] [int] NOT NULL," + Environment.NewLine);
            sql.Append(@"[IsActiveInput] [bit] NOT NULL," + Environment.NewLine);
            sql.Append(@"[IsActiveOutput] [bit] NOT NULL," + Environment.NewLine);
            sql.Append(@"CONSTRAINT [PK_SmsConfig] PRIMARY KEY CLUSTERED ( [Id] ASC )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY] ) ON [PRIMARY] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[SmsConfig] ADD  CONSTRAINT [DF_SmsConfig_Title]  DEFAULT ('') FOR [TitleInput] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[SmsConfig] ADD  CONSTRAINT [DF_SmsConfig_TitleInput1]  DEFAULT ('') FOR [TitleOutput] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[SmsConfig] ADD  CONSTRAINT [DF_SmsConfig_SendMaxDelay_Min]  DEFAULT ((60)) FOR [SendMaxDelay_Min] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[SmsConfig] ADD  CONSTRAINT [DF_SmsConfig_IsActive]  DEFAULT ((0)) FOR [IsActiveInput] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[SmsConfig] ADD  CONSTRAINT [DF_SmsConfig_IsActiveInput1]  DEFAULT ((0)) FOR [IsActiveOutput] " + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);
            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            // Five PersonItems columns added together under the SmsPermission guard: SmsPermission
            // defaults to 1, the three mobile columns to '' and HasOutputToOtherSystems to 0.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'PersonItems' And Column_Name = 'SmsPermission') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [PersonItems] Add [SmsPermission] Bit NOT NULL DEFAULT ((1));" + Environment.NewLine);
                sql.Append(@"Alter Table [PersonItems] Add [ParentMobile1] [varchar](11) NOT NULL DEFAULT ((''));" + Environment.NewLine);
                sql.Append(@"Alter Table [PersonItems] Add [ParentMobile2] [varchar](11) NOT NULL DEFAULT ((''));" + Environment.NewLine);
                sql.Append(@"Alter Table [PersonItems] Add [ParentMobile3] [varchar](11) NOT NULL DEFAULT ((''));" + Environment.NewLine);
                sql.Append(@"Alter Table [PersonItems] Add [HasOutputToOtherSystems] [Bit] NOT NULL DEFAULT ((0));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // HasRelayPermission is a bit, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'PersonItems' And Column_Name = 'HasRelayPermission') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [PersonItems] Add [HasRelayPermission] Bit NOT NULL DEFAULT ((0));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Adds HasOutputToOtherSystems on its own for a table that had SmsPermission but not
            // this column; when the block above ran, the guard finds the column and nothing
            // happens.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'PersonItems' And Column_Name = 'HasOutputToOtherSystems') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [PersonItems] Add [HasOutputToOtherSystems] [Bit] NOT NULL DEFAULT ((0));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Section is nvarchar(150), '' for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'PersonItems' And Column_Name = 'Section') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [PersonItems] Add [Section] [Nvarchar](150) NOT NULL DEFAULT ((''));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }



            // SendSmsHistory records one row per send with a bigint PersonCode, a count, status
            // and mode text, and PersisDateTime defaulting to getdate().
            sql.Length = 0;
            sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'SendSmsHistory')" + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"CREATE TABLE [dbo].[SendSmsHistory](" + Environment.NewLine);
            sql.Append(@"[Id] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine);
            sql.Append(@"[PersonCode] [BigInt] NOT NULL," + Environment.NewLine);
            sql.Append(@"[SendingTime] [DateTime] NULL," + Environment.NewLine);
            sql.Append(@"[SendingCount] [Int] NOT NULL," + Environment.NewLine);
            sql.Append(@"[Status] [nvarchar](10) NOT NULL," + Environment.NewLine);
            sql.Append(@"[Mode] [nvarchar](5) NOT NULL," + Environment.NewLine);
            sql.Append(@"[PersisDateTime] [DateTime] NOT NULL," + Environment.NewLine);
            sql.Append(@"[RecordDateTime] [DateTime] NULL," + Environment.NewLine);
            sql.Append(@"CONSTRAINT [PK_SendSmsHistory] PRIMARY KEY CLUSTERED ( [Id] ASC )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON [PRIMARY] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[SendSmsHistory] ADD  CONSTRAINT [DF_SendSmsHistory_PersonCode]  DEFAULT ((0)) FOR [PersonCode] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[SendSmsHistory] ADD  CONSTRAINT [DF_SendSmsHistory_Mode]  DEFAULT (('')) FOR [Mode] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[SendSmsHistory] ADD  CONSTRAINT [DF_SendSmsHistory_SendingCount]  DEFAULT ((0)) FOR [SendingCount] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[SendSmsHistory] ADD  CONSTRAINT [DF_SendSmsHistory_Status]  DEFAULT ('') FOR [Status] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[SendSmsHistory] ADD  CONSTRAINT [DF_SendSmsHistory_PersisDateTime]  DEFAULT (getdate()) FOR [PersisDateTime] " + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);
            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }


            // NeedFirmwareUpdate is a bit, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'NeedFirmwareUpdate') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [NeedFirmwareUpdate] [Bit] NOT NULL DEFAULT ((0));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // PersistDateTimeUpdate is NOT NULL with a getdate() default, so existing rows are
            // stamped with the upgrade time.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'PersistDateTimeUpdate') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [PersistDateTimeUpdate] [Datetime] NOT NULL DEFAULT (getdate());" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Each HardwareUpdatePlatform row gives a serial range from StartRangeOfSerial to
            // EndRangeOfSerial and an UpdateSign; the function below reads the sign for the range
            // a serial falls in.
            sql.Length = 0;
            sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'HardwareUpdatePlatform')" + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"CREATE TABLE [dbo].[HardwareUpdatePlatform](" + Environment.NewLine);
            sql.Append(@"[Id] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine);
            sql.Append(@"[DevicePlatform] [varchar](50) NOT NULL," + Environment.NewLine);
            sql.Append(@"[UpdateFileBytes] [varbinary](max) NULL," + Environment.NewLine);
            sql.Append(@"[UpdateSign] [varchar](10) NOT NULL," + Environment.NewLine);
            sql.Append(@"[StartRangeOfSerial] [bigint] NOT NULL," + Environment.NewLine);
            sql.Append(@"[EndRangeOfSerial] [bigint] NOT NULL," + Environment.NewLine);
            sql.Append(@"[PersisDateTimeUpdate] [datetime] NOT NULL," + Environment.NewLine);
            sql.Append(@"CONSTRAINT [PK_HardwareUpdatePlatform] PRIMARY KEY CLUSTERED ( [Id] ASC) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[HardwareUpdatePlatform] ADD  CONSTRAINT [DF_Table_1_PlatForm]  DEFAULT ('') FOR [DevicePlatform] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[HardwareUpdatePlatform] ADD  CONSTRAINT [DF_HardwareUpdatePlatform_LastVersion]  DEFAULT ('') FOR [UpdateSign] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[HardwareUpdatePlatform] ADD  CONSTRAINT [DF_HardwareUpdatePlatform_PersisDateTimeUpdate]  DEFAULT (getdate()) FOR [PersisDateTimeUpdate] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[HardwareUpdatePlatform] ADD  CONSTRAINT [DF_HardwareUpdatePlatform_StartRangeOfSerial]  DEFAULT ((0)) FOR [StartRangeOfSerial] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[HardwareUpdatePlatform] ADD  CONSTRAINT [DF_HardwareUpdatePlatform_EndRangeOfSerial]  DEFAULT ((0)) FOR [EndRangeOfSerial] " + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);
            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            // CREATE FUNCTION fails, and the error is discarded, once the function exists, so an
            // existing function keeps its first definition. It must exist before the final
            // vwHardware, which calls it for every row.
            sql.Length = 0;
            try
            {
                sql.Append(@"CREATE FUNCTION [dbo].[GetLastFirmwareVersion](@Serial VARCHAR(20)) ");
                sql.Append(@"RETURNS VARCHAR(10) AS BEGIN ");
                sql.Append(@"DECLARE @UpdateSign VARCHAR(10) ");
                sql.Append(@"DECLARE @nSerial BIGINT ");
                // A NULL, blank or non-numeric serial becomes 0, so it matches only a range that
                // includes 0; otherwise the trimmed text is cast to BIGINT, so ' 1234 ' becomes
                // 1234.
                sql.Append(@"IF  LTRIM(RTRIM(@Serial)) = '' OR @Serial IS NULL OR ISNUMERIC(@Serial) = 0 " + Environment.NewLine);
                sql.Append(@"SET @nSerial = 0;  " + Environment.NewLine);
                sql.Append(@"ELSE SET @nSerial = CAST(LTRIM(RTRIM(@Serial)) AS BIGINT) " + Environment.NewLine);
                // With a row covering 1000 to 2000, serial 1234 returns that row's UpdateSign. TOP
                // (1) has no ORDER BY, so if ranges overlap which matching row supplies the sign
                // is not fixed.
                sql.Append(@"SELECT TOP (1) @UpdateSign = UpdateSign FROM HardwareUpdatePlatform WHERE @nSerial BETWEEN StartRangeOfSerial AND EndRangeOfSerial " + Environment.NewLine);
                // No matching range leaves @UpdateSign NULL, and ISNULL turns that into '0'.
                sql.Append(@"RETURN ISNULL(@UpdateSign, '0'); END " + Environment.NewLine);
                ExecuteCommand(sql.ToString());

            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Final vwHardware, dropped and created in two batches because CREATE VIEW must start
            // its batch. It needs the IsVirtual, FirmwareVersion, MultiServiceSettingId and
            // LoginPassword columns and the function above, so it must stay after them.
            sql.Length = 0;
            try
            {
                sql.Append(@" IF EXISTS (SELECT * FROM sys.views WHERE name = 'vwHardware' AND type = 'V') DROP VIEW dbo.vwHardware " + Environment.NewLine);
                ExecuteCommand(sql.ToString());
                sql.Length = 0;
                sql.Append(@"Create VIEW [dbo].[vwHardware] AS ");
                sql.Append(@"SELECT dbo.Hardware.HardwareId, dbo.Hardware.HardwareGroupId, dbo.Hardware.HardwareName, dbo.Hardware.HardwareSerialNumber, dbo.Hardware.HardwareType, dbo.Hardware.ProtocolType, dbo.Hardware.Address, " + Environment.NewLine);
                sql.Append(@"dbo.Hardware.HardwareCode, dbo.Hardware.IsActive, dbo.Hardware.IsScheduled, dbo.Hardware.GetIoImagesState, dbo.Hardware.GetIoImagesInIdle, dbo.Hardware.InOutState, dbo.Hardware.IsCheckRepeatCount,  " + Environment.NewLine);
                // Firmware text is reduced to digits and other characters by removing 'Ver ' and
                // every dot, so 'Ver 1.2.3' becomes '123'.
                sql.Append(@"dbo.Hardware.CheckRepeatCountValue, dbo.HardwareGroup.HardwareGroupName, REPLACE(REPLACE(dbo.Hardware.FirmwareVersion, 'Ver ', ''), '.', '') AS FirmwareVersion, dbo.Hardware.LoginPassword,  " + Environment.NewLine);
                sql.Append(@"dbo.Hardware.MultiServiceSettingId, dbo.GetLastFirmwareVersion(dbo.Hardware.HardwareSerialNumber) AS UpdateSign " + Environment.NewLine);
                // Only rows with IsVirtual = 0 are shown, and the INNER JOIN also drops devices
                // whose group row is missing.
                sql.Append(@"FROM dbo.Hardware INNER JOIN dbo.HardwareGroup ON dbo.Hardware.HardwareGroupId = dbo.HardwareGroup.HardwareGroupId WHERE (dbo.Hardware.IsVirtual = 0) " + Environment.NewLine);
                ExecuteCommand(sql.ToString());

            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // The serial list table has a single varchar(100) column, no key and a '' default.
            sql.Length = 0;
            sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'InvalidZKSerialsForUpdate')" + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"CREATE TABLE [dbo].[InvalidZKSerialsForUpdate](" + Environment.NewLine);
            sql.Append(@"[Serials] [varchar](100) NOT NULL ) ON [PRIMARY] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[InvalidZKSerialsForUpdate] ADD  CONSTRAINT [DF_InvalidZKSerialsForUpdate_Serials]  DEFAULT ('') FOR [Serials]" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);
            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }

            
            
            // The primary key is the combination UserId, HardwareRecord and HardwareId, so each
            // user can hold a given record for a given device only once; the defaults are added in
            // the same Begin block.
            sql.Length = 0;
            sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'UserHardwareDumpRecords')" + Environment.NewLine);
            sql.Append(@"Begin " + Environment.NewLine);
            sql.Append(@"CREATE TABLE [dbo].[UserHardwareDumpRecords]( " + Environment.NewLine);
            sql.Append(@"[Id] [bigint] IDENTITY(1,1) NOT NULL, " + Environment.NewLine);
            sql.Append(@"[UserId] [int] NOT NULL, " + Environment.NewLine);
            sql.Append(@"[HardwareRecord] [varchar](100) NOT NULL, " + Environment.NewLine);
            sql.Append(@"[HardwareId] [int] NOT NULL, " + Environment.NewLine);
            sql.Append(@"[Sent] [bit] NOT NULL, " + Environment.NewLine);
            sql.Append(@"[PersistDateTime] [datetime] NOT NULL, " + Environment.NewLine);
            sql.Append(@"CONSTRAINT [PK_UserHardwareDumpRecords_1] PRIMARY KEY CLUSTERED ([UserId] ASC, [HardwareRecord] ASC, [HardwareId] ASC ) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON [PRIMARY]" + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[UserHardwareDumpRecords] ADD  CONSTRAINT [DF_UserHardwareDumpRecords_UserId]  DEFAULT ((0)) FOR [UserId] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[UserHardwareDumpRecords] ADD  CONSTRAINT [DF_UserHardwareDumpRecords_HardwareRecord]  DEFAULT ('') FOR [HardwareRecord] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[UserHardwareDumpRecords] ADD  CONSTRAINT [DF_UserHardwareDumpRecords_HardwareId]  DEFAULT ((0)) FOR [HardwareId] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[UserHardwareDumpRecords] ADD  CONSTRAINT [DF_UserHardwareDumpRecords_Sent]  DEFAULT ((0)) FOR [Sent] " + Environment.NewLine);
            sql.Append(@"ALTER TABLE [dbo].[UserHardwareDumpRecords] ADD  CONSTRAINT [DF_UserHardwareDumpRecords_PersistDateTime]  DEFAULT (getdate()) FOR [PersistDateTime]" + Environment.NewLine);
            sql.Append(@"End" + Environment.NewLine);
            try
            {
                ExecuteCommand(sql.ToString());
            }
            catch
            {
            }


            // UpdateFileName and UpdateFileMd5 are both added under the UpdateFileName guard, ''
            // for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'HardwareUpdatePlatform' And Column_Name = 'UpdateFileName') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [HardwareUpdatePlatform] Add [UpdateFileName] [varchar](255) NOT NULL DEFAULT ((''));" + Environment.NewLine);
                sql.Append(@"Alter Table [HardwareUpdatePlatform] Add [UpdateFileMd5] [varchar](255) NOT NULL DEFAULT ((''));" + Environment.NewLine);               
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Because the column is nullable and WITH VALUES is not given, existing Hardware rows
            // get NULL; only rows inserted later get the '' default.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'Hardware' And Column_Name = 'SendCardForClientele') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [Hardware] Add [SendCardForClientele] [varchar](100) NULL DEFAULT ((''));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
            
            // ClienteleSetting holds one configuration per hardware group: card value range, card
            // count limit, provider address and a resend interval in hours, with defaults 1, 10,
            // 10, 5000 and 24 added in the same Begin block.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'ClienteleSetting')" + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"CREATE TABLE [dbo].[ClienteleSetting](" + Environment.NewLine);
                sql.Append(@"    [Id] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine);
                sql.Append(@"    [HardwareGroupId] [int] NOT NULL," + Environment.NewLine);
                sql.Append(@"    [MinValidCreatedCardValue] [bigint] NOT NULL," + Environment.NewLine);
                sql.Append(@"    [MaxValidCreatedCardValue] [bigint] NOT NULL," + Environment.NewLine);
                sql.Append(@"    [CreatedCardCountLimit] [int] NOT NULL," + Environment.NewLine);
                sql.Append(@"    [ProviderAddress] [varchar](max) NOT NULL," + Environment.NewLine);
                sql.Append(@"    [SendToDeviceEveryHours] [int] NOT NULL," + Environment.NewLine);
                sql.Append(@" CONSTRAINT [PK_ClienteleSetting] PRIMARY KEY CLUSTERED " + Environment.NewLine);
                sql.Append(@"(" + Environment.NewLine);
                sql.Append(@"    [Id] ASC" + Environment.NewLine);
                sql.Append(@")WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]" + Environment.NewLine);
                sql.Append(@") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY];" + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClienteleSetting] ADD  CONSTRAINT [DF_ClienteleSetting_HardwareGroupId]  DEFAULT ((1)) FOR [HardwareGroupId];" + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClienteleSetting] ADD  CONSTRAINT [DF_ClienteleSetting_ValidCreatedCardMaxLenght]  DEFAULT ((10)) FOR [MinValidCreatedCardValue];" + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClienteleSetting] ADD  CONSTRAINT [DF_Table_1_ValidCreatedCardMaxLenght1]  DEFAULT ((10)) FOR [MaxValidCreatedCardValue];" + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClienteleSetting] ADD  CONSTRAINT [DF_ClienteleSetting_ValidCreatedCardBaseLenght1]  DEFAULT ((5000)) FOR [CreatedCardCountLimit];" + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClienteleSetting] ADD  CONSTRAINT [DF_ClienteleSetting_SendToDeviceEveryHours]  DEFAULT ((24)) FOR [SendToDeviceEveryHours];" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
            
            // ClienteleSentCardsHistory logs each sent batch per device with manual and result
            // flags, all defaulting to 0.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'ClienteleSentCardsHistory')" + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"CREATE TABLE [dbo].[ClienteleSentCardsHistory](" + Environment.NewLine);
                sql.Append(@"    [Id] [bigint] IDENTITY(1,1) NOT NULL," + Environment.NewLine);
                sql.Append(@"    [HardwareId] [int] NOT NULL," + Environment.NewLine);
                sql.Append(@"    [BatchNumber] [int] NOT NULL," + Environment.NewLine);
                sql.Append(@"    [SentDateTime] [datetime] NULL," + Environment.NewLine);
                sql.Append(@"    [IsSentManual] [bit] NOT NULL," + Environment.NewLine);
                sql.Append(@"    [SentToDeviceResult] [bit] NOT NULL," + Environment.NewLine);
                sql.Append(@"    [SentToApiResult] [bit] NOT NULL," + Environment.NewLine);
                sql.Append(@" CONSTRAINT [PK_ClienteleSentCardsHistory] PRIMARY KEY CLUSTERED " + Environment.NewLine);
                sql.Append(@"(" + Environment.NewLine);
                sql.Append(@"    [Id] ASC" + Environment.NewLine);
                sql.Append(@")WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]" + Environment.NewLine);
                sql.Append(@") ON [PRIMARY];" + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClienteleSentCardsHistory] ADD CONSTRAINT [DF_ClienteleSentCardsHistory_HardwareId] DEFAULT ((0)) FOR [HardwareId];" + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClienteleSentCardsHistory] ADD CONSTRAINT [DF_ClienteleSentCardsHistory_BatchNumber] DEFAULT ((0)) FOR [BatchNumber];" + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClienteleSentCardsHistory] ADD CONSTRAINT [DF_ClienteleSentCardsHistory_IsSentManual] DEFAULT ((0)) FOR [IsSentManual];" + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClienteleSentCardsHistory] ADD  CONSTRAINT [DF_ClienteleSentCardsHistory_SentToDeviceResult]  DEFAULT ((0)) FOR [SentToDeviceResult];" + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClienteleSentCardsHistory] ADD  CONSTRAINT [DF_ClienteleSentCardsHistory_SentToDeviceResult1]  DEFAULT ((0)) FOR [SentToApiResult];" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);           
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Adds the two result columns for a history table created before they were part of its
            // CREATE; a table just created already has them and nothing happens.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClienteleSentCardsHistory' And Column_Name = 'SentToDeviceResult') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [ClienteleSentCardsHistory] Add [SentToDeviceResult] [Bit] Not NULL DEFAULT ((0));" + Environment.NewLine);
                sql.Append(@"Alter Table [ClienteleSentCardsHistory] Add [SentToApiResult] [Bit] Not NULL DEFAULT ((0));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
            
            // Checks sys.objects for a user table of that name instead of INFORMATION_SCHEMA; the
            // key is PersonId plus Card, so the same person and card pair can be stored only once
            // whatever its BatchNumber.
            sql.Length = 0;
            try
            {
                sql.Append(@"IF NOT EXISTS (SELECT 1 FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[ClienteleSentCards]') AND type = N'U')" + Environment.NewLine);
                sql.Append(@"BEGIN" + Environment.NewLine);
                sql.Append(@"CREATE TABLE [dbo].[ClienteleSentCards]( [Id] [bigint] IDENTITY(1,1) NOT NULL, [PersonId] [varchar](15) NOT NULL, [Card] [varchar](15) NOT NULL, [BatchNumber] [int] NOT NULL, [PersisInsert] [datetime] NULL, CONSTRAINT [PK_ClienteleSentCards_1] PRIMARY KEY CLUSTERED  ( [PersonId] ASC, [Card] ASC ) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON [PRIMARY] " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClienteleSentCards] ADD  CONSTRAINT [DF_ClienteleSentCards_Card]  DEFAULT ('') FOR [PersonId] ; " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClienteleSentCards] ADD  CONSTRAINT [DF_ClienteleSentCards_Card_1]  DEFAULT ('') FOR [Card] " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClienteleSentCards] ADD  CONSTRAINT [DF_ClienteleSentCards_BatchNumber]  DEFAULT ((0)) FOR [BatchNumber]; " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClienteleSentCards] ADD  CONSTRAINT [DF_ClienteleSentCards_PersisInsert]  DEFAULT (getdate()) FOR [PersisInsert];" + Environment.NewLine);
                sql.Append(@"END" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
            // ClienteleRecievedBurntCards stores received card values with an optional receive
            // time, keyed by a bigint identity.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select * From INFORMATION_SCHEMA.TABLES where TABLE_NAME = 'ClienteleRecievedBurntCards')" + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"CREATE TABLE [dbo].[ClienteleRecievedBurntCards]( [Id] [bigint] IDENTITY(1,1) NOT NULL, [Card] [varchar](15) NOT NULL,  [RecievedDateTime] [datetime] NULL, CONSTRAINT [PK_ClienteleRecievedBurntCards]  PRIMARY KEY CLUSTERED ( [Id] ASC ) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY] ) ON [PRIMARY]  " + Environment.NewLine);
                sql.Append(@"ALTER TABLE [dbo].[ClienteleRecievedBurntCards] ADD CONSTRAINT [DF_ClienteleRecievedBurntCards_Card] DEFAULT ('') FOR [Card] " + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            // Nullable with default '21:00', so existing rows get NULL and only new rows get
            // '21:00'.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClienteleSetting' And Column_Name = 'SendToDeviceFromTime') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [ClienteleSetting] Add [SendToDeviceFromTime] [varchar](5) NULL DEFAULT (('21:00'));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            
            // IsActive on ClienteleSetting is a bit, 0 for existing rows.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClienteleSetting' And Column_Name = 'IsActive') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [ClienteleSetting] Add [IsActive] [Bit] Not NULL DEFAULT ((0));" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            
            // StatusForClientele is a nullable nvarchar(255) with no default.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'UserHardwareDumpRecords' And Column_Name = 'StatusForClientele') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [UserHardwareDumpRecords] Add [StatusForClientele] [Nvarchar](255) NULL;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
            
            // Adds the column to ClockRecord and ClockRecord4Monitoring together, under a guard
            // that checks ClockRecord only.
            sql.Length = 0;
            try
            {
                sql.Append(@"If Not Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord' And Column_Name = 'StatusForClientele') " + Environment.NewLine);
                sql.Append(@"Begin " + Environment.NewLine);
                sql.Append(@"Alter Table [ClockRecord] Add [StatusForClientele] [Nvarchar](255) NULL;" + Environment.NewLine);
                sql.Append(@"Alter Table [ClockRecord4Monitoring] Add [StatusForClientele] [Nvarchar](255) NULL;" + Environment.NewLine);
                sql.Append(@"End" + Environment.NewLine);
                ExecuteCommand(sql.ToString());
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }

            
            // OBJECT_ID with type 'V' finds the view only if it exists as a view; the drop and the
            // create go in separate batches, as CREATE VIEW requires.
            sql.Length = 0;
            try
            {
                sql.Append(@" IF OBJECT_ID(N'[dbo].[vwClienteleDevices]', 'V') IS NOT NULL DROP VIEW dbo.vwClienteleDevices; " + Environment.NewLine);
                ExecuteCommand(sql.ToString());

                sql.Length = 0;
                // In the verbatim C# string '''' is the SQL literal for a one-apostrophe string,
                // so SentDateTimeSh and StatusMessage are constant one-character columns and
                // Connected is a constant 0. Rows come from every device in each group that has a
                // ClienteleSetting row.
                sql.Append(@"CREATE VIEW [dbo].[vwClienteleDevices] AS SELECT '''' AS SentDateTimeSh, HardwareGroup.HardwareGroupName, HardwareGroup.HardwareGroupId, Hardware.HardwareName, Hardware.HardwareId, 0 AS Connected,'''' AS StatusMessage FROM ClienteleSetting INNER JOIN HardwareGroup ON ClienteleSetting.HardwareGroupId = HardwareGroup.HardwareGroupId INNER JOIN Hardware ON HardwareGroup.HardwareGroupId = Hardware.HardwareGroupId; " + Environment.NewLine);
                ExecuteCommand(sql.ToString());

            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

            sql.Length = 0;
            // Runs after the method has returned, on a connection of its own: the caller may dispose
            // this context meanwhile. _databaseStructureChecked is therefore set before this backfill finishes.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    // Copies each record's own RecordDateTime into PersistOnDateTime where it is
                    // NULL, in both ClockRecord and ClockRecord4Monitoring; the guard checks only
                    // ClockRecord.
                    sql.Append(@"If Exists (Select Column_Name From INFORMATION_SCHEMA.columns Where Table_Name = 'ClockRecord' And Column_Name = 'PersistOnDateTime') " + Environment.NewLine);
                    sql.Append(@"Begin " + Environment.NewLine);
                    sql.Append(@"Update [ClockRecord] Set [PersistOnDateTime] = [RecordDateTime] Where [PersistOnDateTime] is null; " + Environment.NewLine);
                    sql.Append(@"Update [ClockRecord4Monitoring] Set [PersistOnDateTime] = [RecordDateTime] Where [PersistOnDateTime] is null;" + Environment.NewLine);
                    sql.Append(@"End" + Environment.NewLine);
                    // A separate EOSDB is built from the connection string captured at the top and
                    // disposed by the using block after its one command, so the backfill does not
                    // depend on this context staying open.
                    using (var db = new EOSDB(connectionString, false))
                        db.ExecuteCommand(sql.ToString());
                }
                catch (Exception ex)
                {
                    string message = ex.Message;
                }

                sql.Length = 0;

            });
            sql.Length = 0;
        

            // Restores the timeout saved at the start and then marks the check as done; both lines
            // are reached only if no unwrapped call above threw.
            CommandTimeout = defaultTimeOut;
            _databaseStructureChecked = true;
        }

        

    }
}
