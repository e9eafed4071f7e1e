/*
 * Stores and runs an export configuration that sends clock records from one hardware group to a
 * destination: a SQL Server, OLE DB, Access, MySQL (via ODBC) or Oracle table, a delimited file,
 * or a web service method. Load reads the settings and the ordered field list for HardwareGroupsId
 * from the configuration database, keeping a main and a virtual copy of connection string, table
 * and fields, and IsVirtual chooses which copy the public accessors and Save use. Before records
 * flow, InitializeForSaveRecord makes the destination table fit the fields and builds the INSERT
 * text that SaveRecord reuses, optionally over one connection opened by BeginSavingRecords and
 * closed by EndSavingRecords. The virtual side runs the other way: IsEmptyVirtual,
 * GetRecordVirtual and NextRecordVirtual page rows out of a source table into a buffer and keep
 * the last id read in the Settings table. Edits are tracked through HasChanges, so Save writes
 * only when something differs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace BRIRARIA.Utils
{
    /// <summary>
    /// One instance holds one hardware group's main and virtual export settings at a time; setting
    /// HardwareGroupsId wipes both before another Load.
    /// </summary>
    public class DBExportManager : IHasChanges
    {
        #region Fields & Properties
        /// <summary>
        /// Set by every configuration setter and cleared by Load and ClearDbExportManager; edits
        /// made inside a field are tracked on the field itself and folded in by HasChanges.
        /// </summary>
        private bool _hasChanges;
        /// <summary>
        /// Ordered field list of the main export; its order fixes the column order of the INSERT,
        /// the parts of a file line and the web service arguments.
        /// </summary>
        private readonly List<DBExportField> _fields = new List<DBExportField>();
        /// <summary>
        /// Chooses which half of the paired settings the public accessors read and write; Load,
        /// InitializeForSaveRecord and IsEmptyVirtual also set it as a side effect.
        /// </summary>
        private bool _isVirtual;
        /// <summary>
        /// Virtual-side field list, used when IsVirtual is true and by IsEmptyVirtual to find which
        /// source column plays which role.
        /// </summary>
        private readonly List<DBExportField> _fieldsVirtual = new List<DBExportField>();

        private string _connectionString;
        private string _connectionStringVirtual;
        /// <summary>
        /// Connection string of the configuration database that holds the export rows and Settings;
        /// Load sets it, and it is handed to the hardware serial, IP address and database script
        /// fields and used for the virtual last-id bookkeeping.
        /// </summary>
        private string _connectionStringMain;
        private string _tableName;
        private string _tableNameVirtual;
        private bool _useNewTable;
        private bool _isActive;
        /// <summary>
        /// True only after Load has read a stored export row; Save uses it to choose between
        /// inserting a new row and updating the existing one, and the record methods return early
        /// without it.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// Set once InitializeForSaveRecord has prepared the table and _saveRecordCommandText;
        /// SaveRecord calls InitializeForSaveRecord again while it is false.
        /// </summary>
        private bool _initialized;
        private bool _initializedVirtual;
        /// <summary>
        /// Position of the next record to hand out from _virtualRecords; once it reaches the
        /// buffer's Count, IsEmptyVirtual refills the buffer.
        /// </summary>
        private int _currentRecordIndex;
        /// <summary>
        /// Highest source id read so far on the virtual side; IsEmptyVirtual reloads it from
        /// Settings before each refill and NextRecordVirtual writes it back.
        /// </summary>
        private long _lastDumpedRecordId;
        /// <summary>
        /// Separator placed between values in a file export line; Save stores it only for the File
        /// connection type.
        /// </summary>
        private string _delimited;
        /// <summary>
        /// Non-empty once Load read a File export; GetConnection, InitializeForSaveRecord and
        /// SaveRecord treat a set path as writing to file on the main side.
        /// </summary>
        private string _filePath;
        /// <summary>
        /// -1 means no group chosen yet; Save throws in that state, and Load treats any value of 0
        /// or less as a request to pick a group itself.
        /// </summary>
        private int _hardwareGroupsId = -1;
        /// <summary>
        /// Buffer of records read from the virtual source table by IsEmptyVirtual, consumed through
        /// _currentRecordIndex.
        /// </summary>
        private readonly List<BrirariaClocks.ClockRecord> _virtualRecords = new List<BrirariaClocks.ClockRecord>();
        /// <summary>
        /// INSERT statement with provider-specific placeholders, built by InitializeForSaveRecord
        /// and reused by every SaveRecordToDb call.
        /// </summary>
        private string _saveRecordCommandText;
        /// <summary>
        /// Open connection shared across SaveRecord calls between BeginSavingRecords and
        /// EndSavingRecords; null outside that window, in which case each record opens its own.
        /// </summary>
        private DbConnection _connection;

        /// <summary>
        /// Copied from Load's argument; GetReadFromExcelFileSetting does nothing unless it is true.
        /// </summary>
        private bool _hasReadFromExcelFile;

        /// <summary>
        /// Filled as an out argument by every CallWebService and CallWebServiceObject call and read
        /// by GetFieldsForWebService, so it always reflects the most recent call.
        /// </summary>
        public ParameterInfo[] WebserviceParameters;
        public string[] MethodesName;

        public string WebserviceAddress;
        /// <summary>
        /// Main-side provider; several methods consult it even while working on the virtual side,
        /// for example GetConnection and IsEmptyVirtual.
        /// </summary>
        public ConnectionType ConnectionType { get; set; }
        public ConnectionType ConnectionTypeVirtual { get; set; }
        /// <summary>
        /// When false, SaveRecord returns an empty string for web service targets instead of
        /// calling the service.
        /// </summary>
        public bool HasWebServiceOutput { get; set; }
        
        /// <summary>
        /// Applied as CommandTimeout, in seconds, to the commands built here; Load sets it to at
        /// least 10.
        /// </summary>
        public int ConnectionTimeout { get; set; }

        /// <summary>
        /// When false, SaveRecordToWebservice returns "1" without checking the range list or
        /// calling the service.
        /// </summary>
        public bool IsValidPersonMethodType { get; set; }

        public int HardwareGroupsId
        {
            get { return _hardwareGroupsId; }
            set
            {
                _hardwareGroupsId = value;
                // Changing the group resets all loaded configuration, including IsVirtual, so it
                // has to be set before Load rather than after.
                ClearDbExportManager();
            }
        }

        public bool IsVirtual { get { return _isVirtual; }
            set { _isVirtual = value; }
        }

        /// <summary>
        /// Static, so every instance shares one list of valid ranges; EtsValidPersonListMain
        /// creates it on first read instead of returning null.
        /// </summary>
        private static List<Common.ValidEmployeeRange> _etsValidPersonList = null;
        private static readonly object _etsValidPersonListLock = new object();
        /// <summary>
        /// SaveRecordToWebservice waits on this list and checks record times against its ranges.
        /// </summary>
        public List<Common.ValidEmployeeRange> EtsValidPersonListMain
        {
            get { return _etsValidPersonList ?? (_etsValidPersonList = new List<Common.ValidEmployeeRange>()); }
        }

        /// <summary>
        /// Returns the configuration to its unloaded state. Delimited, the connection type
        /// properties, the virtual record buffer and its index, LastDumpedRecordId and any open
        /// shared connection keep their values.
        /// </summary>
        private void ClearDbExportManager()
        {
            _hasChanges = false;
            _connectionString = string.Empty;
            _connectionStringVirtual = string.Empty;
            _connectionStringMain = string.Empty;
            _tableName = string.Empty;
            _tableNameVirtual = string.Empty;
            _useNewTable = false;
            _fields.Clear();
            _fieldsVirtual.Clear();
            _isActive = false;
            _isVirtual = false;
            _loaded = false;
            _initialized = false;
            _saveRecordCommandText = string.Empty;
            _filePath = string.Empty;
        }

        /// <summary>
        /// True when a configuration setter ran since the last Load or reset, or when any field of
        /// the list chosen by IsVirtual has its own change flag set; changes in the other list are
        /// not counted.
        /// </summary>
        public bool HasChanges
        {
            get
            {
                if (_hasChanges) { return true; }
                if (!IsVirtual) { return _fields.Any(t => t.HasChanges); }
                return _fieldsVirtual.Any(t => t.HasChanges);
            }
            // Only the manager's own flag is written; setting false leaves the fields' flags
            // alone, so HasChanges can still read true afterwards.
            set
            {
                _hasChanges = value;
            }
        }

        /// <summary>
        /// Routes to the main or virtual connection string by IsVirtual; for a File export the main
        /// string holds the file path as stored.
        /// </summary>
        public string ConnectionString
        {
            get { return IsVirtual ? _connectionStringVirtual : _connectionString; }
            set
            {
                if (IsVirtual) { _connectionStringVirtual = value; }
                else { _connectionString = value; }
                _hasChanges = true;
            }
        }

        /// <summary>
        /// Always targets the virtual string, whatever IsVirtual is.
        /// </summary>
        public string ConnectionStringVirtual
        {
            get { return _connectionStringVirtual; }
            set
            {
                _connectionStringVirtual = value;
                _hasChanges = true;
            }
        }

        /// <summary>
        /// Same IsVirtual routing as ConnectionString; the name is inserted directly into the SQL
        /// text built by the table methods.
        /// </summary>
        public string TableName
        {
            get { return IsVirtual ? _tableNameVirtual : _tableName; }
            set
            {
                if (IsVirtual) { _tableNameVirtual = value; }
                else { _tableName = value; }
                _hasChanges = true;
            }
        }

        /// <summary>
        /// Shared by both sides; Save stores true for File exports regardless of this value.
        /// </summary>
        public bool UseNewTable
        {
            get { return _useNewTable; }
            set
            {
                _useNewTable = value;
                _hasChanges = true;
            }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                _isActive = value;
                _hasChanges = true;
            }
        }

        public string Delimited
        {
            get { return _delimited; }
            set
            {
                _delimited = value;
                _hasChanges = true;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates, without opening, a provider-specific connection for the main or virtual string.
        /// A File or WebService main type returns null even for the virtual side, and the main side
        /// also returns null once a file path is loaded. OLE and Access share OleDb, MySQL goes
        /// through ODBC, and any unlisted type falls back to SqlClient.
        /// </summary>
        private DbConnection GetConnection(bool isVirtual = false)
        {
            if ((ConnectionType == ConnectionType.WebService) || (ConnectionType == ConnectionType.File)) { return null; }
            if (!isVirtual && !string.IsNullOrEmpty(_filePath)) { return null; }
            ConnectionType connT = ConnectionType;
            if (isVirtual)
            { connT = ConnectionTypeVirtual; }
            switch (connT)
            {
                case ConnectionType.SQLServer:
                    return new System.Data.SqlClient.SqlConnection(isVirtual ? _connectionStringVirtual : _connectionString);
                case ConnectionType.OLE:
                case ConnectionType.Access:
                    return new System.Data.OleDb.OleDbConnection(isVirtual ? _connectionStringVirtual : _connectionString);
                case ConnectionType.MySQL:
                    return new System.Data.Odbc.OdbcConnection(isVirtual ? _connectionStringVirtual : _connectionString);
                case ConnectionType.Oracle:
                    return new System.Data.OracleClient.OracleConnection(isVirtual ? _connectionStringVirtual : _connectionString);
                default:
                    return new System.Data.SqlClient.SqlConnection(isVirtual ? _connectionStringVirtual : _connectionString);
            }
        }

        /// <summary>
        /// Same provider mapping as GetConnection, but for an explicit string and type, independent
        /// of the stored settings and of any loaded file path.
        /// </summary>
        private DbConnection GetConnectionForDbScript(string connectionstring, ConnectionType  connectionType)
        {
            if ((connectionType == ConnectionType.WebService) || (connectionType == ConnectionType.File)) { return null; }
            switch (connectionType)
            {
                case ConnectionType.SQLServer:
                    return new System.Data.SqlClient.SqlConnection(connectionstring);
                case ConnectionType.OLE:
                case ConnectionType.Access:
                    return new System.Data.OleDb.OleDbConnection(connectionstring);
                case ConnectionType.MySQL:
                    return new System.Data.Odbc.OdbcConnection(connectionstring);
                case ConnectionType.Oracle:
                    return new System.Data.OracleClient.OracleConnection(connectionstring);
                default:
                    return new System.Data.SqlClient.SqlConnection(connectionstring);
            }
        }

        /// <summary>
        /// Invokes a method of an .asmx service through WebserviceHelper.WsHelper and returns its
        /// result as a string, refreshing MethodesName and WebserviceParameters. Any failure,
        /// including a refused address, is rethrown as a plain Exception carrying only the original
        /// message.
        /// </summary>
        public string CallWebService(string methodName = "", Object[] args = null)
        {
            try
            {
                // The address is kept once set, so a later change to ConnectionString no longer
                // affects it.
                if (string.IsNullOrEmpty(WebserviceAddress)) { WebserviceAddress = ConnectionString; }
                // The address must contain ".asmx" in any letter case, for example "Service.ASMX"
                // passes.
                if (string.IsNullOrEmpty(WebserviceAddress) || !WebserviceAddress.ToLower().Contains(".asmx"))
                {
                    throw new Exception("WebServiceCommnunicationError\r\n\"Webservice connection faild with address : " + WebserviceAddress + " - MethodName: " + methodName + "\"");
                }
                return WebserviceHelper.WsHelper.CallWebService(WebserviceAddress.Trim(), methodName, args, out MethodesName, out WebserviceParameters);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Like CallWebService but returns the raw result object. The url argument applies only
        /// when ConnectionString is empty; otherwise an existing WebserviceAddress, or else
        /// ConnectionString, is used and url is ignored.
        /// </summary>
        public object CallWebServiceObject(string url, string methodName, Object[] args = null)
        {
            try
            {
                if (string.IsNullOrEmpty(ConnectionString)) { WebserviceAddress = url; } else
                if (string.IsNullOrEmpty(WebserviceAddress)) { WebserviceAddress = ConnectionString; }
                if ((string.IsNullOrEmpty(WebserviceAddress)) || (!WebserviceAddress.ToLower().Contains(".asmx")))
                {
                    throw new Exception("WebServiceCommnunicationError\r\n\"Webservice connection faild with address : " + WebserviceAddress + " - MethodName: " + methodName + "\"");
                }
                return WebserviceHelper.WsHelper.CallWebServiceObject(WebserviceAddress.Trim(), methodName, args, out MethodesName, out WebserviceParameters);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Opens and closes a connection for the side chosen by IsVirtual. Returns false when no
        /// database connection applies (File, WebService or a loaded file path); open failures come
        /// back as an Exception with the original message rather than as false.
        /// </summary>
        public bool TestConnection()
        {
            try
            {
                using (DbConnection dbConn = GetConnection(IsVirtual))
                {
                    if (dbConn == null) return false;
                    dbConn?.Open();
                    dbConn?.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Like TestConnection for an explicit side, but hands the created connection back through
        /// dbConnection after closing it; it is not disposed here, so the caller owns it.
        /// dbConnection is null whenever false is returned.
        /// </summary>
        public bool GetConnection(bool isVirtual, out DbConnection dbConnection)
        {
            dbConnection = null;
            try
            {
                dbConnection = GetConnection(isVirtual);
                if (dbConnection == null) return false;
                dbConnection?.Open();
                dbConnection?.Close();
                return true;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }

        /// <summary>
        /// Connection test for an explicit string and type, with the same null-means-false and
        /// rethrow behaviour as TestConnection.
        /// </summary>
        public bool TestConnectionForDbScript(string connectionstring, ConnectionType connectionType)
        {
            try
            {
                using (DbConnection dbConn = GetConnectionForDbScript(connectionstring, connectionType))
                {
                    if (dbConn == null) return false;
                    dbConn?.Open();
                    dbConn?.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }

        /// <summary>
        /// Lists table names for the chosen side. Returns null when IsVirtual is false and the
        /// export is inactive, when no connection applies, or for types other than Access, MySQL,
        /// SQL Server and Oracle. The schema is read into a DataTable first, so the returned
        /// sequence stays usable after the connection is disposed.
        /// </summary>
        public IEnumerable<string> GetTables(bool isVirtual = false)
        {
            if (!IsVirtual && !_isActive) { return null; }
            using (DbConnection dbConn = GetConnection(isVirtual))
            {
                try
                {
                    if (dbConn == null) return null;
                    dbConn.Open();
                }
                catch (Exception ex)
                { throw ex; }
                DataTable dtTables = dbConn.GetSchema("Tables");
                // The column layout is chosen by the main ConnectionType even when the virtual
                // side is being listed.
                if (ConnectionType == ConnectionType.Access || ConnectionType == ConnectionType.MySQL || ConnectionType == ConnectionType.SQLServer)
                {
                    // The ODBC schema reports the owner in TABLE_SCHEM while the others use
                    // TABLE_SCHEMA; a non-empty owner is prefixed, so owner "dbo" and table "Log"
                    // give "dbo.Log". Results are sorted by bare table name and names starting
                    // with MSys are dropped.
                    string chemaName = ConnectionType == ConnectionType.MySQL ? "TABLE_SCHEM" : "TABLE_SCHEMA";
                    return dtTables.AsEnumerable().OrderBy(result => result.Field<String>("TABLE_NAME")).Select(result => !String.IsNullOrEmpty(result.Field<String>(chemaName)) ? result.Field<String>(chemaName) + "." + result.Field<String>("TABLE_NAME") : result.Field<String>("TABLE_NAME")).Where(m => !m.StartsWith("MSys")); ;
                }
                // Oracle names come back unsorted and without owner.
                if (ConnectionType == ConnectionType.Oracle)
                {
                    return dtTables.Rows.Cast<DataRow>().Select(row => (string)row["TABLE_NAME"]).AsEnumerable();
                }
                dbConn?.Close();
                dbConn?.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Same listing as GetTables for an explicit connection string and type, still gated on
        /// this manager's IsVirtual and IsActive.
        /// </summary>
        public IEnumerable<string> GetTablesDbScript(string connectionstring, ConnectionType connectionType)
        {
            if (!IsVirtual && !_isActive) { return null; }
            using (DbConnection dbConn = GetConnectionForDbScript(connectionstring, connectionType))
            {
                try
                {
                    if (dbConn == null) return null;
                    dbConn.Open();
                }
                catch (Exception ex)
                { throw ex; }
                DataTable dtTables = dbConn.GetSchema("Tables");
                if (connectionType == ConnectionType.Access || connectionType == ConnectionType.MySQL || connectionType == ConnectionType.SQLServer)
                {
                    string chemaName = connectionType == ConnectionType.MySQL ? "TABLE_SCHEM" : "TABLE_SCHEMA";
                    return dtTables.AsEnumerable().OrderBy(result => result.Field<String>("TABLE_NAME")).Select(result => !String.IsNullOrEmpty(result.Field<String>(chemaName)) ? result.Field<String>(chemaName) + "." + result.Field<String>("TABLE_NAME") : result.Field<String>("TABLE_NAME")).Where(m => !m.StartsWith("MSys")); ;
                }
                if (connectionType == ConnectionType.Oracle)
                {
                    return dtTables.Rows.Cast<DataRow>().Select(row => (string)row["TABLE_NAME"]).AsEnumerable();
                }
                dbConn?.Close();
                dbConn?.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Empties both field lists without marking HasChanges.
        /// </summary>
        public void ClearFiels()
        {
            _fields?.Clear();
            _fieldsVirtual?.Clear();
        }

        /// <summary>
        /// Describes the destination table's columns. As an iterator it does nothing until
        /// enumerated; then it opens a connection and runs a SELECT whose WHERE 1=0 returns no
        /// rows, only the schema, with KeyInfo so IsKey is filled. Yields nothing when the chosen
        /// side lacks a connection string or table name.
        /// </summary>
        public IEnumerable<DBField> GetFields(bool isVirtual = false)
        {
            if ((!isVirtual && (string.IsNullOrEmpty(_connectionString) || string.IsNullOrEmpty(_tableName))) || (isVirtual && (string.IsNullOrEmpty(_connectionStringVirtual) || string.IsNullOrEmpty(_tableNameVirtual)))) { yield break; }
            using (DbConnection dbConn = GetConnection(isVirtual))
            {
                dbConn.Open();
                DbCommand dbCommand = dbConn.CreateCommand();
                dbCommand.CommandTimeout = ConnectionTimeout;
                dbCommand.CommandText = "SELECT * FROM " + (!isVirtual ? _tableName : _tableNameVirtual) + " Where 1=0";
                using (DbDataReader reader = dbCommand.ExecuteReader(CommandBehavior.KeyInfo))
                {
                    DataTable schema = reader.GetSchemaTable();
                    if (schema != null)
                    {
                        foreach (DataRow row in schema.Rows)
                        {
                            bool isReadOnly;
                            // Some providers omit IsReadOnly from the schema table; their columns
                            // are treated as writable.
                            if (schema.Columns.IndexOf("IsReadOnly") < 0)
                                isReadOnly = false;
                            else
                                isReadOnly = (bool)row["IsReadOnly"];

                            DBField dbField = new DBField((string)row["ColumnName"], (Type)row["DataType"], (int)row["ColumnSize"], isReadOnly, (bool)row["IsKey"]);
                            yield return dbField;
                        }
                    }
                }
                dbConn?.Close();
                dbConn?.Dispose();
            }
        }

        /// <summary>
        /// Turns the parameters recorded by the last web service call into DBField entries, so a
        /// call has to run first; yields nothing before that or for a method without parameters.
        /// </summary>
        public IEnumerable<DBField> GetFieldsForWebService()
        {
            if (WebserviceParameters == null || WebserviceParameters.Length == 0) { yield break; }
            foreach (var prminfo in WebserviceParameters)
            {
                DBField dbField = new DBField(prminfo.Name, prminfo.ParameterType, GetSize(prminfo.ParameterType), false);
                yield return dbField;
            }
        }

        /// <summary>
        /// Estimates a column size from a parameter type: 255 for string, 10 for DateTime,
        /// otherwise the unmanaged size from Marshal.SizeOf, for example 4 for Int32. Types that
        /// Marshal.SizeOf rejects fall through to 1.
        /// </summary>
        private int GetSize(Type parameterType)
        {
            try
            {
                if (parameterType.Name.Equals(typeof(string).Name)) { return 255; }
                if (parameterType.Name.Equals(typeof(DateTime).Name)) { return 10; }
                return Marshal.SizeOf(parameterType);
            }
            catch { }
            return 1;
        }

        /// <summary>
        /// Returns the first of "Field0", "Field1", and so on that is not taken in the active list;
        /// with Field0 and Field2 present it returns "Field1". It compares against DbField.Name,
        /// which includes any compound suffix added by Load.
        /// </summary>
        public string GetNewFieldName()
        {
            int i = 0;
            while (true)
            {
                string fieldName = "Field" + i;
                if (
                    (!IsVirtual && !_fields.Any(t => t.DbField.Name == fieldName)) ||
                    (IsVirtual && !_fieldsVirtual.Any(t => t.DbField.Name == fieldName))
                    ) { return fieldName; }
                i++;
            }
        }

        public int FieldsCount
        {
            get
            {
                return !IsVirtual ? _fields.Count : _fieldsVirtual.Count;
            }
        }

        public long LastDumpedRecordId
        {
            get { return _lastDumpedRecordId; }
            set { _lastDumpedRecordId = value; }
        }
        /// <summary>
        /// Appends to the list chosen by IsVirtual; the position becomes the column and argument
        /// order.
        /// </summary>
        public void AddField(DBExportField field)
        {
            if (IsVirtual) { _fieldsVirtual.Add(field); }
            else { _fields.Add(field); }
            _hasChanges = true;
        }

        /// <summary>
        /// Removes by position in the list chosen by IsVirtual; an out-of-range index throws from
        /// List.RemoveAt.
        /// </summary>
        public void RemoveField(int fieldIndex)
        {
            if (IsVirtual) { _fieldsVirtual.RemoveAt(fieldIndex); }
            else { _fields.RemoveAt(fieldIndex); }
            _hasChanges = true;
        }

        /// <summary>
        /// Chooses the list by the argument rather than by IsVirtual, unlike the add and remove
        /// methods.
        /// </summary>
        public DBExportField GetField(int fieldIndex, bool isVirtual = false)
        {
            return !isVirtual ? _fields[fieldIndex] : _fieldsVirtual[fieldIndex];
        }

        /// <summary>
        /// Maps a field kind to its concrete DBExportField class, passing the configuration
        /// connection string to the hardware serial, IP address and database script kinds. An
        /// unlisted kind returns null.
        /// </summary>
        public DBExportField CreateField(string fieldName, DBExportFieldsType type, DBField dbField)
        {
            DBExportField field = null;
            switch (type)
            {
                case DBExportFieldsType.InOutTime:
                    field = new DBExportFieldInOutTime(dbField);
                    break;
                case DBExportFieldsType.InOutDate:
                    field = new DBExportFieldInOutDate(dbField);
                    break;
                case DBExportFieldsType.InOutType:
                    field = new DBExportFieldInOutType(dbField);
                    break;
                case DBExportFieldsType.InOutState:
                    field = new DBExportFieldInOutState(dbField);
                    break;
                case DBExportFieldsType.CardNumber:
                    field = new DBExportFieldCardNumber(dbField);
                    break;
                case DBExportFieldsType.ClockNumber:
                    field = new DBExportFieldClockNumber(dbField);
                    break;
                case DBExportFieldsType.ConstantString:
                    field = new DBExportFieldConstantString(dbField);
                    break;
                case DBExportFieldsType.SpecialData:
                    field = new DBExportFieldSpecialData(dbField);
                    break;
                case DBExportFieldsType.HardwareSerial:
                    field = new DBExportFieldHardwareSerial(dbField, _connectionStringMain);
                    break;
                case DBExportFieldsType.IPAddress:
                    field = new DBExportFieldIpAddress(dbField, _connectionStringMain);
                    break;
                case DBExportFieldsType.DatabaseScript:
                    field = new DBExportFieldDbScript(dbField, _connectionStringMain);
                    break;

            }
            return field;
        }

        /// <summary>
        /// Builds a column description of size 10 that is neither read-only nor a key, then
        /// delegates to the other overload.
        /// </summary>
        public DBExportField CreateField(string fieldName, Type dataType, DBExportFieldsType type)
        {
            DBField dbField = new DBField(fieldName, dataType, 10, false, false);
            return CreateField(fieldName, type, dbField);
        }

        /// <summary>
        /// Replaces a field with a new instance of another kind at the same position, carrying over
        /// its name, type, compound flag and delimiter. Other kind-specific settings are not
        /// copied, and the new column gets size 10 from the overload used.
        /// </summary>
        public void ChangeFieldType(DBExportField field, DBExportFieldsType newType)
        {
            var newField = CreateField(field.DbField.Name, field.DbField.DataType, newType);
            var fldIndex = IsVirtual ? _fieldsVirtual.IndexOf(field) : _fields.IndexOf(field);
            if (fldIndex >= 0)
            {
                if (IsVirtual) { _fieldsVirtual.RemoveAt(fldIndex); }
                else { _fields.RemoveAt(fldIndex); }
            }
            newField.IsCompound = field.IsCompound;
            newField.DeliminatedBy = field.DeliminatedBy;
            // After the removal the list is one shorter; replacing the last of three fields leaves
            // Count 2 at index 2, so the Add branch puts it back in the same last place. A field
            // that was not in the list is appended.
            if (fldIndex >= 0 && fldIndex < (IsVirtual ? _fieldsVirtual.Count : _fields.Count))
            {
                if (IsVirtual) { _fieldsVirtual.Insert(fldIndex, newField); }
                else { _fields.Insert(fldIndex, newField); }
            }
            else
            {
                if (IsVirtual) { _fieldsVirtual.Add(newField); }
                else { _fields.Add(newField); }
            }
            _hasChanges = true;
        }

        /// <summary>
        /// Swaps a field with the one before it in the active list; index 0 is ignored and an index
        /// at or past Count throws.
        /// </summary>
        public void MoveFieldUp(int fieldIndex)
        {
            if (fieldIndex < 1) { return; }
            var fld = IsVirtual ? _fieldsVirtual[fieldIndex - 1] : _fields[fieldIndex - 1];
            if (IsVirtual) { _fieldsVirtual[fieldIndex - 1] = _fieldsVirtual[fieldIndex]; }
            else { _fields[fieldIndex - 1] = _fields[fieldIndex]; }
            if (IsVirtual) { _fieldsVirtual[fieldIndex] = fld; }
            else { _fields[fieldIndex] = fld; }
            _hasChanges = true;
        }

        /// <summary>
        /// Swaps a field with the one after it; an index of Count - 1 or more is ignored, so with 3
        /// fields only indices 0 and 1 move.
        /// </summary>
        public void MoveFieldDown(int fieldIndex)
        {
            if (fieldIndex > (IsVirtual ? _fieldsVirtual.Count : _fields.Count) - 2) { return; }
            var fld = IsVirtual ? _fieldsVirtual[fieldIndex + 1] : _fields[fieldIndex + 1];
            // After these two identical writes and the write to fieldIndex below, the two entries
            // have traded places.
            if (IsVirtual) { _fieldsVirtual[fieldIndex + 1] = _fieldsVirtual[fieldIndex]; }
            else { _fields[fieldIndex + 1] = _fields[fieldIndex]; }
            if (IsVirtual) { _fieldsVirtual[fieldIndex + 1] = _fieldsVirtual[fieldIndex]; }
            else { _fields[fieldIndex + 1] = _fields[fieldIndex]; }
            if (IsVirtual) { _fieldsVirtual[fieldIndex] = fld; }
            else { _fields[fieldIndex] = fld; }
            _hasChanges = true;
        }

        /// <summary>
        /// Reads the export for HardwareGroupsId and the requested side from the configuration
        /// database. A true isVirtual switches the manager to the virtual side; false leaves
        /// IsVirtual as it was. Returns true when a row was read and false when none exists or
        /// reading failed; errors are swallowed.
        /// </summary>
        public bool Load(string connectionString, bool hasReadFromExcelFile, bool isVirtual = false)
        {
            if (isVirtual) { _isVirtual = true; }
            _loaded = false;
            HasChanges = false;
            _hasReadFromExcelFile = hasReadFromExcelFile;
            using (BRIRARIA.DataAccessLayer.Hardware.EOSDB context = new BRIRARIA.DataAccessLayer.Hardware.EOSDB(connectionString, false))
            {
                // Spreadsheet import settings are optional here; a failure reading them does not
                // stop the export from loading.
                try { GetReadFromExcelFileSetting(context); }
                catch (Exception ex) { string msg = ex.Message; }
                // With no group chosen, the first active non-virtual export of connection type 5
                // supplies the group and its decrypted connection string. Fields are not read and
                // _loaded stays false, so Load has to run again to read the full configuration.
                if (_hardwareGroupsId <= 0)
                {
                    var firstDbExport = context.DBExports.FirstOrDefault(dbex => dbex.ConnectionType == 5 && dbex.IsActive == true && dbex.IsVirtual == false);
                    if (firstDbExport != null)
                    {
                        _hardwareGroupsId = firstDbExport.HardwareGroupId;
                        _connectionString = Common.DecryptConnectionString(firstDbExport.ConnectionString);
                        return true;
                    }
                    return false;
                }
                try
                {
                    var dbExport = context.DBExports.FirstOrDefault(dbex => dbex.HardwareGroupId == _hardwareGroupsId && dbex.IsVirtual == _isVirtual);
                    if (dbExport != null)
                    {
                        if (_isVirtual) { ConnectionTypeVirtual = (ConnectionType)(dbExport.ConnectionType); }
                        else
                        {   ConnectionType = (ConnectionType)(dbExport.ConnectionType); }
                        // The main ConnectionType decides file handling here even while the
                        // virtual side loads; for a File export the stored string is the path and
                        // is kept unencrypted.
                        if (ConnectionType == ConnectionType.File) { _filePath = dbExport.ConnectionString; }
                        if (IsVirtual) { _connectionStringVirtual = Common.DecryptConnectionString(dbExport.ConnectionString); }
                        else
                        {
                            if (ConnectionType != ConnectionType.File)
                            {  _connectionString = Common.DecryptConnectionString(dbExport.ConnectionString); }
                            else
                                _connectionString = dbExport.ConnectionString;
                        }
                        _connectionStringMain = connectionString;
                        // Timeouts below 10 are raised to 10, so a stored 0 still gives a
                        // 10-second command timeout.
                        ConnectionTimeout = dbExport.ConnectionTimeout < 10 ? 10 : dbExport.ConnectionTimeout;
                        if (IsVirtual) { _tableNameVirtual = dbExport.TableName; }
                        else
                        { _tableName = dbExport.TableName; }
                        _useNewTable = dbExport.UseNewTable;
                        _isActive = dbExport.IsActive;
                        if (_isVirtual) { _fieldsVirtual.Clear(); }
                        else { _fields.Clear(); }
                        // Only the main side carries a delimiter.
                        if (!_isVirtual) { _delimited = dbExport.Delimited; }
                        foreach (DataAccessLayer.Hardware.DBExportField dbExportField in dbExport.Fields)
                        {
                            // The stored data type name is resolved with Type.GetType, which
                            // yields null for a name it cannot find.
                            DBField dbField = new DBField(dbExportField.DBFieldName, Type.GetType(dbExportField.DBFieldDataType), dbExportField.DBFieldSize, dbExportField.DBFieldIsReadOnly, dbExportField.DBFieldIsKey);
                            DBExportFieldsType exportFieldsType = (DBExportFieldsType)dbExportField.FieldType;
                            DBExportField exportField = CreateField(dbField.NameValue, exportFieldsType, dbField);
                            // ParsData restores the kind-specific settings from the text Save
                            // stored through ToString, and the change flag is then cleared so
                            // loading does not count as an edit.
                            exportField.ParsData(dbExportField.Data);
                            exportField.HasChanges = false;
                            exportField.IsCompound = dbExportField.IsCompound == 1;
                            exportField.DeliminatedBy = dbExportField.Delimited;
                            exportField.IsUniqueID = dbExportField.IsUniqueId == 1;
                            // Compound fields get a suffix on Name; Save writes DbField.NameValue
                            // rather than this suffixed Name.
                            exportField.DbField.Name += dbExportField.IsCompound == 1 ? "-("+DaldeTixResource.CompoundStr+")" : string.Empty;
                            if (_isVirtual) { _fieldsVirtual.Add(exportField); }
                            else { _fields.Add(exportField); }
                        }
                        HasChanges = false;
                        _loaded = true;
                        return true;
                    }
                }
                catch (Exception ex) { string msg = ex.Message; }
                return false;
            }
        }

        /// <summary>
        /// Copies the spreadsheet import options from the Settings row with the lowest SetId into
        /// static Common fields. Skipped unless Load was asked to read them, and Common stays
        /// unchanged when Settings is empty.
        /// </summary>
        private void GetReadFromExcelFileSetting(BRIRARIA.DataAccessLayer.Hardware.EOSDB brirariaDb)
        {
            if (!_hasReadFromExcelFile) { return; }
            DataAccessLayer.Hardware.Record.LightSetting settings = brirariaDb.DBSettings.Select(s => new BRIRARIA.DataAccessLayer.Hardware.Record.LightSetting
            {
                SetId = s.SetId,
                ReadfromExcelFile_ExcelFullName = s.ReadfromExcelFile_ExcelFullName,
                ReadfromExcelFile_ExcelSheetName = s.ReadfromExcelFile_ExcelSheetName,
                ReadfromExcelFile_ImagePath = s.ReadfromExcelFile_ImagePath,
                ReadfromExcelFile_ContinueAutomatically = s.ReadfromExcelFile_ContinueAutomatically
            }).OrderBy(n => n.SetId).FirstOrDefault();
            if (settings != null)
            {
                Common.ReadfromExcelFile_ExcelFullName = settings.ReadfromExcelFile_ExcelFullName;
                Common.ReadfromExcelFile_ImagePath = settings.ReadfromExcelFile_ImagePath;
                Common.ReadfromExcelFile_ContinueAutomatically = settings.ReadfromExcelFile_ContinueAutomatically;
                Common.ReadfromExcelFile_ExcelSheetName = settings.ReadfromExcelFile_ExcelSheetName;
            }
        }

        /// <summary>
        /// Writes the configuration of the side chosen by IsVirtual. Throws when no group was
        /// chosen and returns true without writing when nothing changed. The export row and its
        /// field rows go out in two SubmitChanges calls, and the field rows are replaced as a whole
        /// rather than updated.
        /// </summary>
        public bool Save(string connectionString)
        {
            if (_hardwareGroupsId == -1) { throw new ArgumentException("Please Set HardwareGroupsId"); }
            if (!HasChanges) { return true; }
            using (BRIRARIA.DataAccessLayer.Hardware.EOSDB context = new BRIRARIA.DataAccessLayer.Hardware.EOSDB(connectionString, false))
            {
                // A loaded manager updates the existing row for its group and side, and First
                // throws if that row no longer exists; otherwise a new row is built and inserted.
                var dbExport = !_loaded
                                   ? new BRIRARIA.DataAccessLayer.Hardware.DBExport { HardwareGroupId = _hardwareGroupsId }
                                   : context.DBExports.First(dbex => dbex.HardwareGroupId == _hardwareGroupsId && dbex.IsVirtual == _isVirtual);
                ConnectionType connT = (_isVirtual ? ConnectionTypeVirtual : ConnectionType);
                dbExport.ConnectionType = (int)connT;
                // Every connection type except value 4 has its string encrypted before storage.
                if (dbExport.ConnectionType != 4)
                {
                    dbExport.ConnectionString = Common.EncryptConnectionString(ConnectionString);
                }
                else
                {
                    dbExport.ConnectionString = ConnectionString;
                }
                dbExport.ConnectionTimeout = ConnectionTimeout;
                dbExport.TableName = TableName;
                dbExport.UseNewTable = ((ConnectionType == ConnectionType.File) || UseNewTable);
                dbExport.IsActive = IsActive;
                dbExport.Delimited = ConnectionType == ConnectionType.File ? Delimited : string.Empty;
                dbExport.IsVirtual = IsVirtual;
                if (!_loaded) { context.DBExports.InsertOnSubmit(dbExport); }
                // A failure of this first submit is only followed by a one-second pause; the
                // method goes on to the field rows.
                try { context.SubmitChanges(); }
                catch (Exception ex) { Thread.Sleep(1000); }
                // Old field rows are deleted so the stored list matches the in-memory list and its
                // order.
                if (_loaded)
                {
                    foreach (var dbExportField in dbExport.Fields)
                    {
                        context.DBExportFields.DeleteOnSubmit(dbExportField);
                    }
                    dbExport.Fields.Clear();
                }
                foreach (DBExportField field in (IsVirtual ? _fieldsVirtual : _fields))
                {
                    // Each new row is linked to the export through DBExport, which is how the
                    // following SubmitChanges picks it up; Data holds the field's ToString text
                    // that Load feeds back into ParsData.
                    DataAccessLayer.Hardware.DBExportField dbExportField = new BRIRARIA.DataAccessLayer.Hardware.DBExportField()
                                                                  {
                                                                      DBFieldName = field.DbField.NameValue,
                                                                      DBFieldDataType = field.DbField.DataType.ToString(),
                                                                      DBFieldSize = field.DbField.Size,
                                                                      DBFieldIsReadOnly = field.DbField.IsReadOnly,
                                                                      DBFieldIsKey = field.DbField.IsKey,
                                                                      FieldType = (int)field.DBExportFieldType,
                                                                      Data = field.ToString(),
                                                                      DBExport = dbExport

                                                                  };
                    dbExportField.IsCompound = field.IsCompound ? 1 : 0;
                    dbExportField.Delimited = field.DeliminatedBy;
                    dbExportField.IsUniqueId = field.IsUniqueID ? 1 : 0;
                }
                // A failure of the field submit is reported as false rather than thrown.
                try { context.SubmitChanges(); }
                catch (Exception ex) { return false; }
                return true;
            }
        }

        /// <summary>
        /// Prepares the main-side table for inserts and builds _saveRecordCommandText. Returns
        /// without work when nothing is loaded, the export is inactive or has no fields, the target
        /// is a web service or file, or isVirtual is true. Existing columns are widened or added to
        /// fit the fields; if reading the table fails, the table is created. Any failure clears
        /// _initialized and is rethrown with the server and database names taken from
        /// connectionString.
        /// </summary>
        public void InitializeForSaveRecord(string connectionString, bool isVirtual = false)
        {
            if (!_loaded || !IsActive || _fields.Count == 0 || ConnectionType == ConnectionType.WebService || isVirtual || !string.IsNullOrEmpty(_filePath)) { return; }
            try
            {
                StringBuilder sbCreatClause = new StringBuilder();
                StringBuilder sbCommandText2 = new StringBuilder();
                using (DbConnection dbConn = GetConnection(isVirtual))
                {
                    dbConn.Open();
                    DbCommand dbCommand = dbConn.CreateCommand();
                    dbCommand.CommandTimeout = ConnectionTimeout;
                    // Set only when the column-matching loop fails, so the outer handler can tell
                    // a failed ALTER from an unreadable table and rethrow instead of creating the
                    // table.
                    bool tableExistsCanNotAlterOrCreate = false;
                    try
                    {
                        // ToList forces the lazy GetFields query here, so a missing table throws
                        // inside this try and lands in the create-table branch.
                        var existFields = GetFields(isVirtual).ToList();
                        try
                        {
                            foreach (DBExportField field in _fields)
                            {
                                bool fieldExists = false;
                                foreach (DBField existField in existFields.Where(dbField => field.DbField.Name == dbField.Name))
                                {
                                    // Only string columns are widened, and only when the field
                                    // wants more characters than the column holds, for example
                                    // Char(20) wanted against a 10-character column.
                                    if (field.DbField.DataType.Equals(typeof(string)) && existField.DataType.Equals(typeof(string)) && field.DbField.Size > existField.Size)
                                    {
                                        dbCommand.CommandText = $"Alter Table {TableName} Alter Column {field.DbField.Name} Char({field.DbField.Size})";
                                        try
                                        {
                                            dbCommand.ExecuteNonQuery();
                                        }
                                        catch (Exception ex)
                                        {
                                            // An error saying other objects access the column
                                            // keeps it at its current size and counts it as
                                            // existing.
                                            if (ex.Message.ToUpper().Contains("BECAUSE ONE OR MORE OBJECTS ACCESS THIS COLUMN"))
                                            { fieldExists = true; continue; }
                                        }
                                    }
                                    fieldExists = true;
                                    break;
                                }
                                if (!fieldExists)
                                {
                                    // The argument is false on this path, so this makes TableName
                                    // resolve to the main table.
                                    _isVirtual = isVirtual;
                                    dbCommand.CommandText = $"Alter Table {TableName} Add {field.DbField.Name} Char({field.DbField.Size})";
                                    dbCommand.ExecuteNonQuery();
                                    // Added columns are character columns, so the field's type is
                                    // switched to string and flagged changed for the Save call
                                    // below to persist.
                                    field.DbField.DataType = typeof(string);
                                    field.HasChanges = true;
                                }
                            }
                        }
                        catch
                        {
                            tableExistsCanNotAlterOrCreate = true;
                            throw;
                        }
                    }
                    catch
                    {
                        // An ALTER failure propagates; only a failure to read the table reaches
                        // table creation.
                        if (tableExistsCanNotAlterOrCreate)
                            throw;
                        _isVirtual = isVirtual;

                        sbCreatClause.Append($"Create Table {TableName}(");
                        for (int i = 0; i < _fields.Count; i++)
                        {
                            // An IoImage special-data field gets an image column and every other
                            // field becomes Char(size); fields Card of size 10 and Photo as
                            // IoImage give "Create Table T(Card Char(10),Photo image)".
                            if (_fields[i].DBExportFieldType == DBExportFieldsType.SpecialData && ((DBExportFieldSpecialData)_fields[i]).SpecialDataType == DBExportSpecialDataType.IoImage)
                            {
                                sbCreatClause.Append(
                                $"{_fields[i].DbField.Name} image");
                            }
                            else
                            {
                                sbCreatClause.Append(
                                $"{_fields[i].DbField.Name} Char({_fields[i].DbField.Size})");
                            }
                            if (i < _fields.Count - 1)
                            {
                                sbCreatClause.Append(",");
                            }
                            // All fields are marked as string afterwards, the image column
                            // included.
                            _fields[i].DbField.DataType = typeof(string);
                            _fields[i].HasChanges = true;
                        }
                        sbCreatClause.Append(")");
                        dbCommand.CommandText = sbCreatClause.ToString();

                        dbCommand.ExecuteNonQuery();
                    }
                    try
                    {

                        // Persists the type changes made above; errors here do not stop
                        // initialization.
                        Save(connectionString);
                    }
                    catch
                    {
                    }
                    sbCreatClause.Length = 0;
                    sbCommandText2.Length = 0;
                    _isVirtual = isVirtual;
                    // Builds the INSERT with placeholders the provider understands: SQL Server
                    // uses @name, OLE, MySQL and Access a bare ?, any other type :name. With
                    // fields A and B on SQL Server the text is "Insert Into T(A,B) Values(@A,@B)".
                    sbCreatClause.Append($"Insert Into {TableName}(");
                    sbCommandText2.Append(") Values(");
                    for (int i = 0; i < _fields.Count; i++)
                    {
                        sbCreatClause.Append(_fields[i].DbField.Name);
                        switch (ConnectionType)
                        {
                            case ConnectionType.SQLServer:
                                sbCommandText2.Append("@");
                                sbCommandText2.Append(_fields[i].DbField.Name);
                                break;
                            case ConnectionType.OLE:
                            case ConnectionType.MySQL:
                            case ConnectionType.Access:
                                sbCommandText2.Append("?");
                                break;
                            default:
                                sbCommandText2.Append(":");
                                sbCommandText2.Append(_fields[i].DbField.Name);
                                break;
                        }
                        if (i < _fields.Count - 1)
                        {
                            sbCreatClause.Append(",");
                            sbCommandText2.Append(",");
                        }
                    }
                    sbCommandText2.Append(")");
                    _saveRecordCommandText = sbCreatClause + sbCommandText2?.ToString();
                    _initialized = true;
                    dbConn?.Close();
                    dbConn?.Dispose();
                }
            }
            catch (Exception ex)
            {
                _initialized = false;
                var server = Common.ExtractTokenData(connectionString, "Data Source");
                var databse = Common.ExtractTokenData(connectionString, "Initial Catalog");
                throw new Exception($" InitializeForSaveRecord  = {ex.Message} , Cnn = server : {server}---database: {databse}");
            }
        }

        /// <summary>
        /// Tells whether the virtual source has records to hand out, refilling the buffer once it
        /// has been consumed. Returns true at once when not loaded, inactive, without virtual
        /// fields or when the main type is WebService. A refill reads up to dumpRecordCount rows
        /// with ids above the last id stored in Settings.
        /// </summary>
        public bool IsEmptyVirtual(int dumpRecordCount)
        {
            if (!_loaded || !IsActive || _fieldsVirtual.Count == 0 || ConnectionType == ConnectionType.WebService) { return true; }
            // Unread buffered records answer the question without a query.
            if (_currentRecordIndex < _virtualRecords?.Count) { return (_virtualRecords.Count == 0); }
            try
            {
                LastDumpedRecordId = GetLastDumpIdVirtual();
                _currentRecordIndex = 0;
                _virtualRecords?.Clear();
                using (DbConnection dbConn = GetConnection(true))
                {
                    dbConn.Open();
                    DbCommand dbCommand = dbConn.CreateCommand();
                    dbCommand.CommandTimeout = ConnectionTimeout;
                    var vacIdFDName = string.Empty;
                    var vacCardNumberFDName = string.Empty;
                    var vacInOutDateFDName = string.Empty;
                    var vacSpecialDataFDName = string.Empty;
                    var vacUniqueIdFDType = string.Empty;
                    var vacCardNumberFDType = string.Empty;
                    var vacInOutDateFDType = string.Empty;
                    var vacSpecialDataFDType = string.Empty;

                    // Each virtual field supplies the source column for one role; a field marked
                    // IsUniqueID serves only as the id even if it is also a card number or date
                    // field, and with several fields of one role the last one wins.
                    foreach (DBExportField field in _fieldsVirtual)
                    {
                        if (field.IsUniqueID)
                        {
                            vacIdFDName = field.DbField.Name;
                            vacUniqueIdFDType = field.DbField.DataType.ToString();
                        }
                        else if (field.DBExportFieldType == DBExportFieldsType.CardNumber)
                        {
                            vacCardNumberFDName = field.DbField.Name;
                            vacCardNumberFDType = field.DbField.DataType.ToString();
                        }
                        else if (field.DBExportFieldType == DBExportFieldsType.InOutDate)
                        {
                            vacInOutDateFDName = field.DbField.Name;
                            vacInOutDateFDType = field.DbField.DataType.ToString();
                        }
                        else if (field.DBExportFieldType == DBExportFieldsType.SpecialData)
                        {
                            vacSpecialDataFDName = field.DbField.Name;
                            vacSpecialDataFDType = field.DbField.DataType.ToString();
                        }
                    }
                    // Switching to the virtual side makes TableName resolve to the virtual table,
                    // and it stays switched after the method returns.
                    _isVirtual = true;
                    // Column order in the SELECT fixes the reader positions used below: 0 id, 1
                    // card number, 2 date, 3 special data. With dumpRecordCount 50 and a last id
                    // of 120 it reads at most 50 rows with ids above 120, in id order.
                    var cmdtext = $"Select Top({dumpRecordCount}) " +
                                vacIdFDName + "," +
                                vacCardNumberFDName + "," +
                                vacInOutDateFDName + "," +
                                vacSpecialDataFDName +
                                " From " + TableName + " " + $"Where {vacIdFDName} > {LastDumpedRecordId} Order by {vacIdFDName}";
                    dbCommand.CommandText = cmdtext;
                    using (DbDataReader reader = dbCommand.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                // Each value is read according to its field's stored data type,
                                // then converted; the card number becomes the record ID and the
                                // special data the user name.
                                string fieldUniqueId = GetFieldWithType(0, reader, vacUniqueIdFDType);
                                string fieldCardNumber = GetFieldWithType(1, reader, vacCardNumberFDType);
                                string fieldInOutdate = GetFieldWithType(2, reader, vacInOutDateFDType);
                                string fieldSpecialdata = GetFieldWithType(3, reader, vacSpecialDataFDType);
                                // Every virtual record is stored as a fingerprint entry of type
                                // In, with the leave and mission flags off.
                                var virtualRecord = new BrirariaClocks.FaceIdRecord
                                {
                                    ID = Convert.ToInt64(fieldCardNumber),
                                    DateTime = Convert.ToDateTime(fieldInOutdate),
                                    IOType = BrirariaClocks.IOType.In,
                                    IsLeaveOfAbsence = false,
                                    IsMission = false,
                                    FingerPrint = true,
                                    Card = false,
                                    AbsenceType = 0,
                                    UserName = fieldSpecialdata
                                };
                                // Rows arrive in id order, so this ends at the highest id of the
                                // batch and the next refill continues after it.
                                LastDumpedRecordId = Convert.ToInt64(fieldUniqueId);
                                virtualRecord.UpdateRecTypesAndRawData(false);
                                _virtualRecords.Add(virtualRecord);
                            }
                            _initializedVirtual = true;
                        }
                    }
                    dbConn?.Close();
                    dbConn?.Dispose();
                }
            }
            catch (Exception ex)
            {
                _initializedVirtual = false;
                throw new Exception($" IsEmptyVirtual error  = {ex.Message} ");
            }
            return (_virtualRecords.Count == 0);
        }

        /// <summary>
        /// Returns the current buffered record, refilling first when needed, and throws
        /// HardwareIsEmptyException when the source has nothing new. NextRecordVirtual moves on to
        /// the next one.
        /// </summary>
        public BrirariaClocks.Record GetRecordVirtual(int dumpVirtualRecordCount)
        {
            if (IsEmptyVirtual(dumpVirtualRecordCount)) { throw new BrirariaClocks.HardwareIsEmptyException(); }
            return _virtualRecords[_currentRecordIndex];
        }

        /// <summary>
        /// Advances past the current virtual record. On the last record of the buffer the last id
        /// is first written to Settings, so a later refill starts after it; an id of 0 or less is
        /// not written.
        /// </summary>
        public void NextRecordVirtual()
        {
            if (_virtualRecords.Count == 0) { return; }
            if (_currentRecordIndex == _virtualRecords?.Count - 1 && LastDumpedRecordId > 0)
            {
                SaveLastDumpIdVirtual();
            }
            _currentRecordIndex++;
        }

        /// <summary>
        /// Writes LastDumpedRecordId to the Settings row with the lowest SetId in the configuration
        /// database, always through SqlClient whatever the configured types. Failures are rethrown
        /// with the method name prefixed.
        /// </summary>
        private void SaveLastDumpIdVirtual()
        {
            try
            {
                using (var dbConn = new System.Data.SqlClient.SqlConnection(_connectionStringMain))
                {
                    dbConn.Open();
                    string cmdText2 = "UPDATE Settings "
                                      + "SET LastDumpedVirtualId = @LastDumpedVirtualId "
                                      + "WHERE SetId = (SELECT TOP 1 SetId FROM Settings ORDER BY SetId)";

                    using (SqlCommand dbCommand2 = new SqlCommand(cmdText2, dbConn))
                    {
                        dbCommand2.Parameters.AddWithValue("@LastDumpedVirtualId", LastDumpedRecordId);
                        dbCommand2.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception($" SaveLastDumpIdVirtual  = {ex.Message}");
            }
        }

        /// <summary>
        /// Reads LastDumpedVirtualId from the Settings row with the lowest SetId; 0 when Settings
        /// is empty, so reading starts from ids above 0.
        /// </summary>
        private long GetLastDumpIdVirtual()
        {
            using (BRIRARIA.DataAccessLayer.Hardware.EOSDB context = new BRIRARIA.DataAccessLayer.Hardware.EOSDB(_connectionStringMain, false))
            {
                DataAccessLayer.Hardware.Record.LightSetting settings = context.DBSettings.Select(s => new BRIRARIA.DataAccessLayer.Hardware.Record.LightSetting
                {
                    SetId = s.SetId,
                    LastDumpedVirtualId = s.LastDumpedVirtualId
                }).OrderBy(n => n.SetId).FirstOrDefault();
                if (settings != null)
                {
                    return settings.LastDumpedVirtualId;
                }
            }
            return 0;
        }

        /// <summary>
        /// Reads a column as text according to a type name such as "System.Int32". A string read
        /// that throws gives "1"; a DateTime is written year/month/day with a 24-hour time in the
        /// invariant culture, month unpadded and day padded to two digits; any other type name
        /// gives an empty string.
        /// </summary>
        private string GetFieldWithType(int index, DbDataReader reader, string uniqueIdType)
        {
            string value = string.Empty;
            switch (uniqueIdType)
            {
                case "System.Int64":
                    value = reader.GetInt64(index).ToString();
                    break;
                case "System.Int32":
                    value = reader.GetInt32(index).ToString();
                    break;
                case "System.String":
                    try
                    {
                        value = reader.GetString(index);
                    }
                    catch
                    {
                        value = "1";
                    }
                    break;
                case "System.DateTime":
                    value = reader.GetDateTime(index).ToString("yyyy/M/dd HH:mm:ss", CultureInfo.InvariantCulture);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Opens one main-side connection for a batch of SaveRecord calls; for File or WebService
        /// targets no connection is created. EndSavingRecords closes and drops it.
        /// </summary>
        public void BeginSavingRecords()
        {
            _connection = GetConnection(false);
            _connection?.Open();
        }

        public void EndSavingRecords()
        {
            _connection?.Close();
            _connection?.Dispose();
            _connection = null;
        }

        /// <summary>
        /// Sends one clock record to the main destination and returns a status string. File targets
        /// return "1" after writing. Web service targets return "0" while more records follow, "1"
        /// when checking is off, an empty string without output, else the service result. Database
        /// targets initialize on first use and return "1" both after inserting and when the export
        /// is unloaded or inactive.
        /// </summary>
        public string SaveRecord(int hardwareId, int hardwareCode, BrirariaClocks.ClockRecord clockRecord, string winkarOutputResult, bool checkWithWebService = true, bool hasNextRecord = false)
        {
            // A loaded file path sends records to the file even when ConnectionType names another
            // target.
            if (ConnectionType == ConnectionType.File || !string.IsNullOrEmpty(_filePath))
            {
                SaveRecordToFile(hardwareId, hardwareCode, clockRecord);
                return "1";
            }
            if (ConnectionType == ConnectionType.WebService)
            {
                if (hasNextRecord) { return "0"; }
                if (!checkWithWebService) { return "1"; }
                if (!HasWebServiceOutput) { return string.Empty; }
                return SaveRecordToWebservice(hardwareId, hardwareCode, clockRecord);
            }
            if (!_initialized)
            {
                try { InitializeForSaveRecord(ConnectionString); }
                catch (Exception ex) { throw new Exception($" InitializeForSaveRecord  = {ex.Message}"); }
            }
            // Initialization returns quietly for an unloaded or inactive export, and this check
            // turns that into a "1" result with nothing written.
            if (!_loaded || !_initialized || !IsActive) { return "1"; }
            // Without a batch connection from BeginSavingRecords, each record opens and closes a
            // connection of its own.
            if (_connection == null)
            {
                using (DbConnection dbConn = GetConnection())
                {
                    dbConn.Open();
                    SaveRecordToDb(dbConn, hardwareId, hardwareCode, clockRecord, winkarOutputResult);
                    dbConn?.Close();
                    dbConn?.Dispose();
                }
            }
            else { SaveRecordToDb(_connection, hardwareId, hardwareCode, clockRecord, winkarOutputResult); }
            return "1";
        }

        /// <summary>
        /// Inserts one record inside its own transaction. Values are bound in field order, which
        /// matches the INSERT column list and, for the positional ? placeholders, is what ties each
        /// value to its column. On failure it waits a second after a deadlock message, reruns
        /// initialization and retries the command once before rolling back and rethrowing the first
        /// error.
        /// </summary>
        private void SaveRecordToDb(DbConnection connection, int hardwareId, int hardwareCode, BrirariaClocks.ClockRecord clockRecord, string winkarOutputResult)
        {
            DbTransaction curTransaction = connection.BeginTransaction();
            DbCommand dbCommand = connection.CreateCommand();
            dbCommand.CommandTimeout = ConnectionTimeout;
            dbCommand.CommandText = _saveRecordCommandText;
            dbCommand.Transaction = curTransaction;
            foreach (DBExportField field in _fields)
            {
                field.WinkarOutputResult = winkarOutputResult;
                switch (ConnectionType)
                {
                    case ConnectionType.SQLServer:
                        ((System.Data.SqlClient.SqlCommand)dbCommand).Parameters.AddWithValue("@" + field.DbField.Name, field.GetValue(hardwareId, hardwareCode, clockRecord));
                        break;
                    case ConnectionType.OLE:
                    case ConnectionType.Access:
                        ((System.Data.OleDb.OleDbCommand)dbCommand).Parameters.AddWithValue("@" + field.DbField.Name, field.GetValue(hardwareId, hardwareCode, clockRecord));
                        break;
                    case ConnectionType.MySQL:
                        ((System.Data.Odbc.OdbcCommand)dbCommand).Parameters.AddWithValue("?" + field.DbField.Name, field.GetValue(hardwareId, hardwareCode, clockRecord));
                        break;
                    case ConnectionType.Oracle:
                        // Mono's OracleParameterCollection lacks AddWithValue; a method that names it does not even compile there, whatever the target.
                        ((System.Data.OracleClient.OracleCommand)dbCommand).Parameters.Add(new System.Data.OracleClient.OracleParameter(field.DbField.Name, field.GetValue(hardwareId, hardwareCode, clockRecord)));
                        break;
                }
            }
            try
            {
                // ExecuteNonQuery runs the insert a second time whenever the first call reports an
                // affected-row count of 0, within the same transaction, before committing.
                if (dbCommand.ExecuteNonQuery() == 0) { dbCommand.ExecuteNonQuery(); }
                curTransaction.Commit();
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("deadlocked on lock")) { Thread.Sleep(1000); }
                // Initialization may rebuild _saveRecordCommandText and the table, but the retry
                // below reuses this command with its earlier text and parameters.
                try { InitializeForSaveRecord(ConnectionString); } catch { }
                try
                {
                    dbCommand.ExecuteNonQuery();
                    curTransaction.Commit();
                }
                catch
                {
                    try { curTransaction.Rollback(); } catch { }
                    curTransaction.Dispose();
                    throw new Exception(ex.Message, ex?.InnerException);
                }
            }
        }

        /// <summary>
        /// Writes one line to the export file: each field's value in order, joined by Delimited, so
        /// values 12 and 0800 with "," give "12,0800". Does nothing when inactive and throws when
        /// there are no fields, a value is empty, or WriteToFile.Write reports false.
        /// </summary>
        public void SaveRecordToFile(int hardwareId, int hardwareCode, BrirariaClocks.ClockRecord crec)
        {
            if (!_isActive) { return; }
            string idvalue = string.Empty;
            int ii = 0;
            if (_fields.Count == 0) { throw new Exception("Can not write file export record , the fields is null or empty!"); }
            foreach (DBExportField field in _fields)
            { 
                string value = field.GetValue(hardwareId, hardwareCode, crec).ToString();
                if (string.IsNullOrEmpty(value)) { throw new Exception("Can not write file export record, record value is null or empty!"); }
                idvalue = (++ii) < _fields.Count ? $"{idvalue}{value}{Delimited}" : $"{idvalue}{value}";
            }
            try
            {
                if (!WriteToFile.Write(_filePath, idvalue)) { throw new Exception("Can not write file export record, write to file error!"); }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Produces the validation or service result for one record. An inactive export gives an
        /// empty string, and "1" is returned while IsValidPersonMethodType is off. When
        /// Common.EtsValidPerson_Method is 1 the answer comes from the shared range list without
        /// any call; otherwise field values become the arguments of the method named by TableName.
        /// </summary>
        public string SaveRecordToWebservice(int hardwareId, int hardwareCode, BrirariaClocks.ClockRecord crec)
        {
            if (!_isActive) { return string.Empty; }
            if (!IsValidPersonMethodType) { return "1"; }
            if (Common.EtsValidPerson_Method == 1)
            {// return 1 if the record lies in a valid range of the list, else 0
                lock (Common.EtsValidPersonListLock)
                {
                    WaitForListValue(5);
                    if (EtsValidPersonListMain != null && EtsValidPersonListMain.Count > 0)
                    {
                        // A record matches when its ID equals the range's key number and its time
                        // lies within the range widened by the tolerance on both sides; with a
                        // tolerance of 5 minutes, a range of 08:00 to 09:00 accepts 07:55 to
                        // 09:05.
                        int teloranceBegin = (Common.EtsValidPerson_Telorance_Min * -1);
                        int teloranceEnd = Common.EtsValidPerson_Telorance_Min;                        
                        return EtsValidPersonListMain.Any(n => crec.ID == n.KeyNumber && crec.DateTime >= n.BeginInterval.AddMinutes(teloranceBegin) && crec.DateTime <= n.EndInterval.AddMinutes(teloranceEnd)) ? "1" : "0";
                    }
                    // An empty list after the wait is logged and answered as not valid.
                    Common.Log($"Method = 1, Telorance_Min:{Common.EtsValidPerson_Telorance_Min} - crec.ID : {crec.ID} - " + $"crec.DateTime:{crec.DateTime:yyyy/MM/dd-HH:mm:ss} - result : -1 - EtsValidPersonListMain.Count : {EtsValidPersonListMain.Count}\r\n", "SaveRecordToWebservice");
                    return "0";
                }
            }        
            try
            {
                var finalResult = string.Empty;
                if (_fields.Count == 0) { throw new Exception("WebServiceCommnunicationError - \"NoFieldsError\""); }
                int count = _fields.Count;
                int comCount = _fields.Count(n => n.IsCompound);
                // Consecutive compound fields collapse into one argument, so the array holds Count
                // minus the compound fields plus one; 5 fields with 2 compound give 4 arguments.
                object[] args = new object[count - (comCount > 0 ? comCount - 1 : comCount)];
                int j = -1;
                var cmpValue = string.Empty;
                foreach (DBExportField field in _fields)
                {
                    string value = field.GetValue(hardwareId, hardwareCode, crec).ToString();
                    if (field.IsCompound)
                    {
                        // Compound values are joined with each field's DeliminatedBy, the first
                        // without a leading one, so "A" and "B" with "-" give "A-B"; the joined
                        // value is placed before the next non-compound field, or last.
                        cmpValue = $"{cmpValue}{(!String.IsNullOrEmpty(cmpValue) ? field.DeliminatedBy : string.Empty)}{value}";
                        continue;
                    }
                    if (!String.IsNullOrEmpty(cmpValue))
                    {
                        args[++j] = cmpValue;
                        cmpValue = string.Empty;
                    }
                    // For the ISVALIDPERSON method, a non-empty constant-string argument other
                    // than "6" becomes "8" or "9" depending on IsValidPersonMethodType.
                    if (TableName.ToUpper().Equals("ISVALIDPERSON") && field.DBExportFieldType == DBExportFieldsType.ConstantString && (!String.IsNullOrEmpty(value) && value != "6"))
                        value = IsValidPersonMethodType ? "8" : "9";
                    if (value == null) { throw new Exception("WebServiceCommnunicationError - \"FieldsValueError\""); }
                    args[++j] = value;
                }
                if (!String.IsNullOrEmpty(cmpValue))
                {
                    args[++j] = cmpValue;
                    cmpValue = string.Empty;
                }
                finalResult = CallWebService(TableName, args);
                args = null;
                return finalResult;
            }
            catch (Exception ex)
            {
                throw new Exception("SaveRecordToWebservice() -> error : " + ex.Message);
            }
        }

        /// <summary>
        /// Returns as soon as the list has entries, or after nTh waits of up to one second each;
        /// the caller checks the count itself.
        /// </summary>
        private void WaitForListValue(int nTh)
        {
            // Waits up to nTh seconds for the list. The caller holds EtsValidPersonListLock, which
            // Monitor.Wait gives up while waiting, so the service's fill can take it.
            while (EtsValidPersonListMain.Count == 0 && nTh-- > 0)
            {
                Monitor.Wait(Common.EtsValidPersonListLock, 1000);
            }
        }

        /// <summary>
        /// Attaches an image to a row already written by updating its IoImage special-data column,
        /// matching the row on card number, time and date. Returns silently when not loaded, not
        /// initialized or inactive, or when any of the four fields is missing. The card number
        /// field always comes from the main list; the others follow IsVirtual.
        /// </summary>
        public void SeveIoPic(long recordId, DateTime recordDateTime, MemoryStream imageData)
        {
            if (!_loaded || !_initialized || !IsActive) { return; }
            bool hasCardNumberField = false;
            DBExportField cardNumberField = null;

            foreach (DBExportField field in _fields.Where(field => field.DBExportFieldType == DBExportFieldsType.CardNumber))
            {
                hasCardNumberField = true;
                cardNumberField = field;
                break;
            }
            if (!hasCardNumberField) { return; }
            bool hasInOutTimeField = false;
            DBExportField inOutTimeField = null;
            foreach (DBExportField field in IsVirtual ? _fieldsVirtual.Where(field => field.DBExportFieldType == DBExportFieldsType.InOutTime) : _fields.Where(field => field.DBExportFieldType == DBExportFieldsType.InOutTime))
            {
                hasInOutTimeField = true;
                inOutTimeField = field;
                break;
            }
            if (!hasInOutTimeField) { return; }
            bool hasInOutDateField = false;
            DBExportField inOutDateField = null;
            foreach (DBExportField field in IsVirtual ? _fieldsVirtual.Where(field => field.DBExportFieldType == DBExportFieldsType.InOutDate) : _fields.Where(field => field.DBExportFieldType == DBExportFieldsType.InOutDate))
            {
                hasInOutDateField = true;
                inOutDateField = field;
                break;
            }
            if (!hasInOutDateField) { return; }
            bool hasSpecialDataField = false;
            DBExportField specialDataField = null;
            foreach (DBExportField field in IsVirtual ? _fieldsVirtual.Where(field => field.DBExportFieldType == DBExportFieldsType.SpecialData && ((DBExportFieldSpecialData)field).SpecialDataType == DBExportSpecialDataType.IoImage) : _fields.Where(field => field.DBExportFieldType == DBExportFieldsType.SpecialData && ((DBExportFieldSpecialData)field).SpecialDataType == DBExportSpecialDataType.IoImage))
            {
                hasSpecialDataField = true;
                specialDataField = field;
                break;
            }
            if (!hasSpecialDataField) { return; }
            string commandText = string.Empty;
            // An unlisted connection type leaves the command text empty.
            switch (ConnectionType)
            {
                case ConnectionType.SQLServer:
                    commandText = $"Update {TableName} Set {specialDataField.DbField.Name}=@{specialDataField.DbField.Name} Where {cardNumberField.DbField.Name}=@{cardNumberField.DbField.Name} And {inOutTimeField.DbField.Name}=@{inOutTimeField.DbField.Name} And {inOutDateField.DbField.Name}=@{inOutDateField.DbField.Name}";
                    break;
                case ConnectionType.OLE:
                case ConnectionType.MySQL:
                case ConnectionType.Access:
                    commandText = $"Update {TableName} Set {specialDataField.DbField.Name}=? Where {cardNumberField.DbField.Name}=? And {inOutTimeField.DbField.Name}=? And {inOutDateField.DbField.Name}=?";
                    break;
                case ConnectionType.Oracle:
                    commandText = $"Update {TableName} Set {specialDataField.DbField.Name}=:{specialDataField.DbField.Name} Where {cardNumberField.DbField.Name}=:{cardNumberField.DbField.Name} And {inOutTimeField.DbField.Name}=:{inOutTimeField.DbField.Name} And {inOutDateField.DbField.Name}=:{inOutDateField.DbField.Name}";
                    break;
            }
            // A record carrying only the id, time and image feeds each field's GetValue, the same
            // path SaveRecord uses, with -1 for hardware id and code.
            var crec = new BrirariaClocks.ClockRecord
            {
                ID = recordId,
                DateTime = recordDateTime,
                ImageData = imageData
            };
            using (DbConnection dbConn = GetConnection(false))
            {
                dbConn.Open();
                DbCommand dbCommand = dbConn.CreateCommand();
                dbCommand.CommandTimeout = ConnectionTimeout;
                dbCommand.CommandText = commandText;
                // Parameters are added in the order of the SET and WHERE placeholders, image,
                // card, time, date, which positional ? binding relies on.
                switch (ConnectionType)
                {
                    case ConnectionType.SQLServer:
                        ((System.Data.SqlClient.SqlCommand)dbCommand).Parameters.AddWithValue("@" + specialDataField.DbField.Name, specialDataField.GetValue(-1, -1, crec));
                        ((System.Data.SqlClient.SqlCommand)dbCommand).Parameters.AddWithValue("@" + cardNumberField.DbField.Name, cardNumberField.GetValue(-1, -1, crec));
                        ((System.Data.SqlClient.SqlCommand)dbCommand).Parameters.AddWithValue("@" + inOutTimeField.DbField.Name, inOutTimeField.GetValue(-1, -1, crec));
                        ((System.Data.SqlClient.SqlCommand)dbCommand).Parameters.AddWithValue("@" + inOutDateField.DbField.Name, inOutDateField.GetValue(-1, -1, crec));
                        break;
                    case ConnectionType.OLE:
                    case ConnectionType.Access:
                        ((System.Data.OleDb.OleDbCommand)dbCommand).Parameters.AddWithValue("@" + specialDataField.DbField.Name, specialDataField.GetValue(-1, -1, crec));
                        ((System.Data.OleDb.OleDbCommand)dbCommand).Parameters.AddWithValue("@" + cardNumberField.DbField.Name, cardNumberField.GetValue(-1, -1, crec));
                        ((System.Data.OleDb.OleDbCommand)dbCommand).Parameters.AddWithValue("@" + inOutTimeField.DbField.Name, inOutTimeField.GetValue(-1, -1, crec));
                        ((System.Data.OleDb.OleDbCommand)dbCommand).Parameters.AddWithValue("@" + inOutDateField.DbField.Name, inOutDateField.GetValue(-1, -1, crec));
                        break;
                    case ConnectionType.MySQL:
                        ((System.Data.Odbc.OdbcCommand)dbCommand).Parameters.AddWithValue("?" + specialDataField.DbField.Name, specialDataField.GetValue(-1, -1, crec));
                        ((System.Data.Odbc.OdbcCommand)dbCommand).Parameters.AddWithValue("?" + cardNumberField.DbField.Name, cardNumberField.GetValue(-1, -1, crec));
                        ((System.Data.Odbc.OdbcCommand)dbCommand).Parameters.AddWithValue("?" + inOutTimeField.DbField.Name, inOutTimeField.GetValue(-1, -1, crec));
                        ((System.Data.Odbc.OdbcCommand)dbCommand).Parameters.AddWithValue("?" + inOutDateField.DbField.Name, inOutDateField.GetValue(-1, -1, crec));
                        break;
                    case ConnectionType.Oracle:
                        ((System.Data.OracleClient.OracleCommand)dbCommand).Parameters.AddWithValue(specialDataField.DbField.Name, specialDataField.GetValue(-1, -1, crec));
                        ((System.Data.OracleClient.OracleCommand)dbCommand).Parameters.AddWithValue(cardNumberField.DbField.Name, cardNumberField.GetValue(-1, -1, crec));
                        ((System.Data.OracleClient.OracleCommand)dbCommand).Parameters.AddWithValue(inOutTimeField.DbField.Name, inOutTimeField.GetValue(-1, -1, crec));
                        ((System.Data.OracleClient.OracleCommand)dbCommand).Parameters.AddWithValue(inOutDateField.DbField.Name, inOutDateField.GetValue(-1, -1, crec));
                        break;
                }
                dbCommand.ExecuteNonQuery();
                dbConn?.Close();
                dbConn?.Dispose();
            }
        }
        #endregion
    }
}
