/*
 * Pages stored clock records out of the ClockRecord table for one export application session.
 * ReloadData fills an in-memory queue with up to 1000 rows whose ClockRecordId is above a cursor.
 * GetRecord hands those rows out one at a time and moves the cursor to the last one handed out.
 * The start and end time setters narrow the query and clear the queue. Because GetRecord never
 * queries the database itself, Initialize or ReloadData must run again after each empty GetRecord
 * or setter call.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using BrirariaClocks;

namespace BRIRARIA.Utils.Service
{
    /// <summary>
    /// One clock record handed to an export application.
    /// </summary>
    public class ClockRecordData
    {
        public long Id { get; set; }
        public int HardwareAddress { get; set; }
        public int HardwareCode { get; set; }
        public DateTime DateTime { get; set; }
        public string RawData { get; set; }

        /// <summary>
        /// Primary key of the row, used only as the paging cursor and not exposed through a public
        /// property.
        /// </summary>
        internal int ClockRecordId { get; set; }
    }

    /// <summary>
    /// An export application logged in to the service over the socket. It reads the stored clock
    /// records (table ClockRecord) in order, within its optional start and end times, and hands
    /// each out once per login.
    /// </summary>
    public class ServiceExportApplication : IDisposable
    {
        private const int BatchSize = 1000;
        private readonly string _connectionString;
        private readonly Queue<ClockRecordData> _records = new Queue<ClockRecordData>();
        /// <summary>
        /// Cursor holding the ClockRecordId of the last record GetRecord handed out. It is 0 before
        /// the first record, so the next ReloadData starts after this id.
        /// </summary>
        private int _lastClockRecordId;
        private bool _endDateTimeIsActive;
        private DateTime _endDateTime;

        public int ApplicationId { get; private set; }
        public string ApplicationName { get; set; }
        public DateType DateType { get; set; }
        public bool StartDateTimeIsActive { get; set; }
        public DateTime StartDateTime { get; set; }
        public string RemoteEndPoint { get; set; }

        public ServiceExportApplication(int applicationId, string connectionString)
        {
            ApplicationId = applicationId;
            _connectionString = connectionString;
        }

        public void Initialize()
        {
            _lastClockRecordId = 0;
            ReloadData();
        }

        /// <summary>
        /// Loads the next batch of records after the last one handed out.
        /// </summary>
        public void ReloadData()
        {
            // Rows still queued but not yet taken are dropped here; they are read again because
            // the cursor only moves in GetRecord.
            _records.Clear();
            using (var connection = new SqlConnection(_connectionString))
            using (var command = connection.CreateCommand())
            {
                // Keyset paging: with the cursor at 1000 and rows ordered by ClockRecordId, this
                // returns the next rows above 1000, at most 1000 of them, leaving out any row
                // outside the active time window.
                command.CommandText = "SELECT TOP (@BatchSize) ClockRecordId, RecordId, HardwareAddress, HardwareCode, RecordDateTime, RecordRawData " +
                                      "FROM ClockRecord WHERE ClockRecordId > @LastId " +
                                      (StartDateTimeIsActive ? "AND RecordDateTime >= @StartDateTime " : string.Empty) +
                                      (_endDateTimeIsActive ? "AND RecordDateTime <= @EndDateTime " : string.Empty) +
                                      "ORDER BY ClockRecordId";
                command.Parameters.AddWithValue("@BatchSize", BatchSize);
                command.Parameters.AddWithValue("@LastId", _lastClockRecordId);
                // Each time parameter is added only when its condition was appended to the query
                // text, which keeps the two in step.
                if (StartDateTimeIsActive) command.Parameters.AddWithValue("@StartDateTime", StartDateTime);
                if (_endDateTimeIsActive) command.Parameters.AddWithValue("@EndDateTime", _endDateTime);
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A NULL RecordRawData becomes an empty string, because DBNull is not a
                        // string and the as-cast yields null.
                        _records.Enqueue(new ClockRecordData
                        {
                            ClockRecordId = Convert.ToInt32(reader["ClockRecordId"]),
                            Id = Convert.ToInt64(reader["RecordId"]),
                            HardwareAddress = Convert.ToInt32(reader["HardwareAddress"]),
                            HardwareCode = Convert.ToInt32(reader["HardwareCode"]),
                            DateTime = Convert.ToDateTime(reader["RecordDateTime"]),
                            RawData = reader["RecordRawData"] as string ?? string.Empty
                        });
                    }
                }
            }
        }

        public bool GetRecord(out ClockRecordData clockRecordData)
        {
            // Returns false on an empty queue without touching the database.
            clockRecordData = _records.Count > 0 ? _records.Dequeue() : null;
            if (clockRecordData == null)
                return false;
            _lastClockRecordId = clockRecordData.ClockRecordId;
            return true;
        }

        /// <summary>
        /// A new start time restarts the reading from the first record.
        /// </summary>
        public void SetStartDateTime(bool isActive, DateTime dateTime)
        {
            StartDateTimeIsActive = isActive;
            StartDateTime = dateTime;
            // Resetting the cursor makes the next ReloadData scan from the first row again, so
            // records already handed out can be handed out again under the new window.
            _lastClockRecordId = 0;
            _records.Clear();
        }

        public void SetEndDateTime(bool isActive, DateTime dateTime)
        {
            _endDateTimeIsActive = isActive;
            _endDateTime = dateTime;
            // The cursor is kept here, so a new end time only affects rows after the last one
            // handed out.
            _records.Clear();
        }

        public void Dispose()
        {
            _records.Clear();
        }
    }
}
