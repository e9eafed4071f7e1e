/*
 * Holds, as a private string, a SQL Server script that switches to database EOSDB, turns on
 * ANSI_NULLS and QUOTED_IDENTIFIER, and creates dbo.ClockRecord4Monitoring with an identity
 * clustered primary key and all-NOT NULL columns. It then gives ReadPointer a default of -1, which
 * applies only to inserts that leave that column out. The GO lines are batch separators read by
 * SQL Server tools, not T-SQL, so the text has to be split on them before each part is sent as its
 * own command. CREATE TABLE has no existence check, so running the script where the table already
 * exists fails at that batch.
 */
namespace BRIRARIA.DataAccessLayer.Hardware
{
    internal class DbUpdateCommands
    {
        private string _updateString = @"USE [EOSDB]
                                        GO                                        
                                        SET ANSI_NULLS ON
                                        GO
                                        SET QUOTED_IDENTIFIER ON
                                        GO
                                        CREATE TABLE [dbo].[ClockRecord4Monitoring](
	                                        [ClockRecordId] [int] IDENTITY(1,1) NOT NULL,
	                                        [HardwareGroupId] [int] NOT NULL,
	                                        [HardwareId] [int] NOT NULL,
	                                        [HardwareAddress] [int] NOT NULL,
	                                        [HardwareCode] [int] NOT NULL,
	                                        [RecordId] [bigint] NOT NULL,
	                                        [RecordDateTime] [datetime] NOT NULL,
	                                        [RecordRawData] [nvarchar](100) NOT NULL,
	                                        [WinKartIISP1] [int] NOT NULL,
	                                        [WinKartIISP2] [int] NOT NULL,
	                                        [ReadPointer] [int] NOT NULL,
                                        PRIMARY KEY CLUSTERED 
                                        (
	                                        [ClockRecordId] ASC
                                        )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, 
                                        ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
                                        ) ON [PRIMARY]
                                        GO
                                        ALTER TABLE [dbo].[ClockRecord4Monitoring] ADD  DEFAULT ((-1)) FOR [ReadPointer]
                                        GO";

    }
}
