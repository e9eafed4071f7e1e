using System;
using System.Data.Common;
using BrirariaClocks;

namespace BRIRARIA.Utils
{
    public interface IHasChanges
    {
        bool HasChanges { get; set; }
    }

    public enum DBExportFieldsType
    {
        InOutTime,
        InOutDate,
        InOutType,
        InOutState,
        CardNumber,
        ClockNumber,
        ConstantString,
        SpecialData,
        HardwareSerial,
        IPAddress,
        DatabaseScript
    }

    /// <summary>
    /// Normal24 is "HHmm", or "HH:mm" with a colon.
    /// </summary>
    public enum DBExportTimeFormat
    {
        Normal24,
        HH,
        MM,
        Minute
    }

    public enum DBExportDateFormat
    {
        yyyymmdd,
        yymmdd,
        Custom
    }

    public enum DBExportSpecialDataType
    {
        RecordRawData,
        MVClockKey,
        IsFingerprint,
        HardwareCode,
        IoImage
    }

    /// <summary>
    /// Kind of export target. The manager's screens name some kinds differently from the export
    /// manager (SqlServer, MySql, OtherDatabases through OLE DB, FileExport, Webservice); those
    /// names share the value.
    /// </summary>
    public enum ConnectionType
    {
        SQLServer,
        OLE,
        Access,
        MySQL,
        Oracle,
        WebService,
        File,
        XML,
        ExcelFile,
        SqlServer = SQLServer,
        OtherDatabases = OLE,
        MySql = MySQL,
        Webservice = WebService,
        FileExport = File
    }

    /// <summary>
    /// One exported column: how its value is made from a clock record, and how its settings are
    /// saved as text (ToString) and read back (ParsData).
    /// </summary>
    public abstract class DBExportField : IHasChanges
    {
        protected bool _hasChanges;

        protected DBExportField(DBField dbField)
        {
            DbField = dbField;
        }

        public DBField DbField { get; private set; }

        public abstract DBExportFieldsType DBExportFieldType { get; }

        public bool HasChanges
        {
            get { return _hasChanges; }
            set { _hasChanges = value; }
        }

        /// <summary>The value is joined with the other compound fields into one column.</summary>
        public bool IsCompound { get; set; }

        /// <summary>Separator written before this field's value in a compound column.</summary>
        public string DeliminatedBy { get; set; }

        public bool IsUniqueID { get; set; }

        /// <summary>The WinKart result code of the record being exported.</summary>
        public string WinkarOutputResult { get; set; }

        protected void SetDbFieldSize(int size)
        {
            DbField.Size = size;
        }

        public abstract void ParsData(string data);

        public abstract object GetValue(int hardwareId, int hardwareCode, ClockRecord clockRecord);
    }

    /// <summary>
    /// Exports the same text for every record; its setting is the text itself.
    /// </summary>
    public class DBExportFieldConstantString : DBExportField
    {
        private string _value = string.Empty;

        public DBExportFieldConstantString(DBField dbField) : base(dbField)
        {
            SetDbFieldSize(_value.Length);
            _hasChanges = true;
        }

        public override DBExportFieldsType DBExportFieldType
        {
            get { return DBExportFieldsType.ConstantString; }
        }

        public string Value
        {
            get { return _value; }
            set
            {
                _value = value ?? string.Empty;
                SetDbFieldSize(_value.Length);
                _hasChanges = true;
            }
        }

        public override string ToString()
        {
            return _value;
        }

        public override void ParsData(string data)
        {
            Value = data;
        }

        public override object GetValue(int hardwareId, int hardwareCode, ClockRecord clockRecord)
        {
            return _value;
        }
    }

    /// <summary>
    /// Exports the first value that a user's SQL script returns from another database. The script
    /// gets the record as the parameters that the manager's script creator offers: @CardNo,
    /// @DeviceSerial, @DeviceCode, @DateTimeGregorian, @DateTimeSolar, @DateSolar and @Time.
    /// Its settings are saved as "type\x01isActive\x01connectionString\x01timeout\x01script"; the
    /// connection string is kept encrypted (Common.EncryptConnectionString) and the timeout is in
    /// seconds. An inactive script exports an empty text.
    /// </summary>
    public class DBExportFieldDbScript : DBExportField
    {
        private readonly DBExportFieldHardwareSerial _hardwareSerial;

        /// <summary>connectionString is the main database's, where the clock's serial is read.</summary>
        public DBExportFieldDbScript(DBField dbField, string connectionString) : base(dbField)
        {
            // The serial field's lookup, on a DBField of its own: its constructor sets its field's size.
            _hardwareSerial = new DBExportFieldHardwareSerial(new DBField(dbField.Name, typeof(string), 0, true), connectionString);
            // What a script returns is free text, sized as the special data's raw data is.
            SetDbFieldSize(50);
            DbScriptItems = new DatabaseScriptItems();
            _hasChanges = true;
        }

        public override DBExportFieldsType DBExportFieldType
        {
            get { return DBExportFieldsType.DatabaseScript; }
        }

        public DatabaseScriptItems DbScriptItems { get; set; }

        public override string ToString()
        {
            return string.Join("\x01", DbScriptItems.ConnectionType, DbScriptItems.IsActive,
                Common.EncryptConnectionString(DbScriptItems.ConnectionString), DbScriptItems.ConnectionTimeout, DbScriptItems.SqlScript);
        }

        public override void ParsData(string data)
        {
            var items = data.Split('\x01');
            try
            {
                DbScriptItems = new DatabaseScriptItems
                {
                    ConnectionType = int.Parse(items[0]),
                    IsActive = bool.Parse(items[1]),
                    ConnectionString = Common.DecryptConnectionString(items[2]),
                    ConnectionTimeout = int.Parse(items[3]),
                    SqlScript = items[4]
                };
                _hasChanges = true;
            }
            catch { }
        }

        public override object GetValue(int hardwareId, int hardwareCode, ClockRecord clockRecord)
        {
            if (!DbScriptItems.IsActive || string.IsNullOrEmpty(DbScriptItems.SqlScript))
                return string.Empty;
            using (var connection = CreateConnection())
            {
                connection.ConnectionString = DbScriptItems.ConnectionString;
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = DbScriptItems.SqlScript;
                    command.CommandTimeout = DbScriptItems.ConnectionTimeout;
                    // As in DBExportFieldInOutDate, a year below 2000 holds Persian year, month and day.
                    var dateTime = clockRecord.DateTime;
                    if (dateTime.Year < 2000)
                        dateTime = new System.Globalization.PersianCalendar().ToDateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, 0);
                    AddParameter(command, "@CardNo", clockRecord.ID);
                    AddParameter(command, "@DeviceSerial", _hardwareSerial.GetHardwareSerialNumber(hardwareId));
                    AddParameter(command, "@DeviceCode", hardwareCode);
                    AddParameter(command, "@DateTimeGregorian", dateTime);
                    AddParameter(command, "@DateTimeSolar", Common.GetShamsiDate(dateTime));
                    AddParameter(command, "@DateSolar", Common.GetShamsiDate(dateTime, false));
                    AddParameter(command, "@Time", dateTime.ToString("HH:mm"));
                    var result = command.ExecuteScalar();
                    return result == null || result is DBNull ? string.Empty : result;
                }
            }
        }

        private DbConnection CreateConnection()
        {
            switch ((ConnectionType)DbScriptItems.ConnectionType)
            {
                case ConnectionType.OLE:
                case ConnectionType.Access:
                    return new System.Data.OleDb.OleDbConnection();
                case ConnectionType.MySQL:
                    return new System.Data.Odbc.OdbcConnection();
                case ConnectionType.Oracle:
                    return new System.Data.OracleClient.OracleConnection();
                default:
                    return new System.Data.SqlClient.SqlConnection();
            }
        }

        private static void AddParameter(DbCommand command, string name, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}
