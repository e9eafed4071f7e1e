// Stand-in for SQL Server: one client connection. Answers the TDS requests and runs the T-SQL in them on
// PostgreSQL, one PostgreSQL database per SQL Server database.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;
using NpgsqlTypes;

namespace SqlServer
{
    sealed class SqlError : Exception
    {
        public readonly int Number;
        public SqlError(int number, string message) : base(message) { Number = number; }
    }

    sealed class ProcedureReturn : Exception { }

    sealed class Var
    {
        public string Type;   // T-SQL type, e.g. "int", "nvarchar(128)"
        public object Value;
    }

    sealed partial class Session
    {
        public static string PgBase = "Host=127.0.0.1;Port=5432;Username=sqlstandin;Password=sqlstandin";
        static readonly HashSet<string> setUp = new();
        static readonly string setupSql = new StreamReader(typeof(Session).Assembly.GetManifestResourceStream("SqlServer.Setup.sql")).ReadToEnd();
        static int txCounter;

        readonly TdsConnection tds;
        string loginDb = "master", db = "master";
        readonly Dictionary<string, NpgsqlConnection> conns = new(StringComparer.OrdinalIgnoreCase);
        NpgsqlTransaction tx;
        byte[] txId = new byte[8];
        Dictionary<string, Var> vars = new(StringComparer.OrdinalIgnoreCase);
        object lastIdentity;
        long lastRows;
        bool noCount, fmtOnly, inRpc, browse;
        TdsWriter w;
        (string table, string db) pendingBulk;

        readonly string prefix;   // PostgreSQL database names of this instance begin with it (several stand-in instances)

        public Session(NetworkStream stream, string prefix = "") { tds = new TdsConnection(stream); this.prefix = prefix; }

        public void Run()
        {
            try
            {
                while (true)
                {
                    var (type, data) = tds.ReadMessage();
                    if (data == null) break;
                    if ((tds.LastStatus & 0x18) != 0) Reset();
                    w = new TdsWriter();
                    switch (type)
                    {
                        case PacketType.PreLogin: PreLogin(); break;
                        case PacketType.Login7: if (!Login(data)) { tds.Send(w.ToArray()); return; } break;
                        case PacketType.SqlBatch: Batch(data); break;
                        case PacketType.Rpc: Rpc(data); break;
                        case PacketType.TransactionManager: Transaction(data); break;
                        case PacketType.BulkLoad: BulkLoad(data); break;
                        case PacketType.Attention: w.Done(0xFD, 0x20, 0, 0); break;
                        default: throw new SqlError(50000, "Unknown TDS packet type " + type);
                    }
                    tds.Send(w.ToArray());
                }
            }
            catch (IOException) { }
            catch (Exception e) { Console.Error.WriteLine("session: " + e); }
            finally
            {
                try { tx?.Rollback(); } catch { }
                foreach (var c in conns.Values) c.Dispose();
            }
        }

        // sp_reset_connection, as the client's pool asks for it.
        void Reset()
        {
            // Only the transaction, current database, variables, NOCOUNT, FMTONLY, browse mode and
            // last identity are reset here; temporary tables on the PostgreSQL connections stay,
            // whereas SQL Server's sp_reset_connection drops them.
            if (tx != null) { try { tx.Rollback(); } catch { } tx = null; }
            db = loginDb;
            vars.Clear();
            noCount = fmtOnly = browse = false;
            lastIdentity = null;
        }

        void PreLogin()
        {
            // VERSION, ENCRYPTION (2 = not supported: no TLS), INSTOPT, THREADID, MARS
            var options = new (byte token, byte[] value)[] {
                (0, new byte[] { 16, 0, 0x10, 0x00, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[4]), (4, new byte[] { 0 }) };
            int offset = options.Length * 5 + 1;
            var head = new List<byte>();
            var body = new List<byte>();
            foreach (var (token, value) in options)
            {
                head.Add(token); head.Add((byte)(offset >> 8)); head.Add((byte)offset); head.Add(0); head.Add((byte)value.Length);
                body.AddRange(value); offset += value.Length;
            }
            head.Add(0xFF);
            foreach (var b in head.Concat(body)) w.Byte(b);
        }

        bool Login(byte[] data)
        {
            var r = new TdsReader(data);
            int packetSize = BitConverter.ToInt32(data, 8);
            if (packetSize >= 512 && packetSize <= 32767) tds.PacketSize = packetSize;
            // The login's user name and password are never read, so any login to an existing
            // database succeeds, unlike SQL Server, which checks them.
            int dbOffset = BitConverter.ToUInt16(data, 68), dbLength = BitConverter.ToUInt16(data, 70);
            r.Pos = dbOffset;
            var requested = dbLength > 0 ? r.Unicode(dbLength) : "master";
            try { Conn(requested); }
            catch (SqlError)
            {
                w.Message(true, 4060, 1, 11, $"Cannot open database \"{requested}\" requested by the login. The login failed.", "127.0.0.1", 1);
                w.Done(0xFD, 0x02, 0, 0);
                return false;
            }
            loginDb = db = requested;
            w.EnvChange(1, db, "master");
            w.EnvChangeBytes(7, TdsConnection.Collation, Array.Empty<byte>());
            w.EnvChange(2, "us_english", "");
            w.EnvChange(4, tds.PacketSize.ToString(), tds.PacketSize.ToString());
            w.LoginAck();
            w.Done(0xFD, 0, 0, 0);
            return true;
        }

        // ------------------------------------------------------------ PostgreSQL connections

        string PgName(string name) => prefix + name.ToLowerInvariant();
        string PgOptions => prefix == "" ? "" : ";Options=-c tsql.prefix=" + prefix;

        NpgsqlConnection Conn(string name)
        {
            if (conns.TryGetValue(name, out var c))
            {
                if (c.FullState == System.Data.ConnectionState.Open) return c;
                conns.Remove(name);   // broken, e.g. its database was dropped by another session
                if (tx?.Connection == c) tx = null;
                c.Dispose();
            }
            var pgName = PgName(name);
            if (name.ToLowerInvariant() != "master")
            {
                using var admin = new NpgsqlConnection(PgBase + ";Database=postgres");
                admin.Open();
                using var check = new NpgsqlCommand("SELECT 1 FROM pg_database WHERE datname = @n", admin);
                check.Parameters.AddWithValue("n", pgName);
                if (check.ExecuteScalar() == null) throw new SqlError(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
            }
            else EnsureMaster(pgName);
            c = new NpgsqlConnection(PgBase + ";Database=" + pgName + ";Search Path=dbo,tsql,public;Include Error Detail=true" + PgOptions);
            c.Open();
            lock (setUp)
            {
                if (!setUp.Contains(pgName))
                {
                    using var cmd = new NpgsqlCommand(setupSql, c);
                    cmd.ExecuteNonQuery();
                    c.ReloadTypes();
                    setUp.Add(pgName);
                }
            }
            conns[name] = c;
            return c;
        }

        static void EnsureMaster(string pgName)
        {
            using var admin = new NpgsqlConnection(PgBase + ";Database=postgres");
            admin.Open();
            using var check = new NpgsqlCommand("SELECT 1 FROM pg_database WHERE datname = '" + pgName + "'", admin);
            if (check.ExecuteScalar() != null) return;
            try { using var create = new NpgsqlCommand("CREATE DATABASE " + Translator.Q(pgName), admin); create.ExecuteNonQuery(); }
            catch (PostgresException e) when (e.SqlState == "42P04" || e.SqlState == "23505") { }
        }

        /// <summary>
        /// A transaction belongs to the connection of the database where it began, so statements
        /// run in another database after USE fall outside it; a SQL Server transaction spans every
        /// database it touches.
        /// </summary>
        NpgsqlTransaction TxFor(NpgsqlConnection c) => tx != null && tx.Connection == c ? tx : null;

        // ------------------------------------------------------------ requests

        void Batch(byte[] data)
        {
            var r = new TdsReader(data);
            r.SkipAllHeaders();
            var sql = r.Unicode((data.Length - r.Pos) / 2);
            inRpc = false;
            bool ok = Guard(() => RunBatch(sql));
            w.Done(0xFD, ok ? 0 : 0x02, 0, 0);
        }

        void Rpc(byte[] data)
        {
            var r = new TdsReader(data);
            r.SkipAllHeaders();
            inRpc = true;
            while (r.More)
            {
                string proc;
                int nameLength = r.UShort();
                if (nameLength == 0xFFFF)
                {
                    int id = r.UShort();
                    // Only the sp_executesql id is known here; SQL Server also accepts the ids of
                    // its other system procedures, such as sp_prepare and sp_execute.
                    proc = id switch { 10 => "sp_executesql", _ => throw new SqlError(50000, "RPC procedure id " + id + " is not supported by the stand-in") };
                }
                else proc = r.Unicode(nameLength);
                r.UShort(); // option flags
                var args = new List<(string name, Var value)>();
                while (r.More && data[r.Pos] != 0x80 && data[r.Pos] != 0xFF && data[r.Pos] != 0xFE)
                {
                    var name = r.BVarChar();
                    r.Byte(); // status flags
                    var type = r.TypeInfo();
                    args.Add((name, new Var { Type = TypeName(type), Value = r.Value(type) }));
                }
                bool ok = Guard(() => Procedure(proc, args));
                // The return status is 0 on success and -6 on error, whatever the procedure
                // returned, and no output parameter values are sent; SQL Server sends the
                // procedure's RETURN value and its OUTPUT parameters.
                w.ReturnStatus(ok ? 0 : -6);
                w.Done(0xFE, ok ? 0 : 0x02, 0, 0xE0);
                if (r.More) r.Byte();
            }
        }

        static string TypeName(TdsType t) => t.Token switch
        {
            0x30 => "tinyint", 0x34 => "smallint", 0x38 => "int", 0x7F => "bigint", 0x32 => "bit", 0x68 => "bit", 0x3B => "real", 0x3E => "float",
            0x26 => t.Length switch { 1 => "tinyint", 2 => "smallint", 4 => "int", _ => "bigint" },
            0x6D => t.Length == 4 ? "real" : "float",
            0x6A or 0x6C => $"decimal({t.Precision},{t.Scale})",
            0x3C or 0x7A or 0x6E => "money",
            0x3D or 0x3A or 0x6F or 0x2A => "datetime",
            0x2B => "datetimeoffset", 0x28 => "date", 0x29 => "time", 0x24 => "uniqueidentifier",
            0xA5 or 0xAD or 0x22 => "varbinary(max)",
            _ => "nvarchar(max)"
        };

        void Transaction(byte[] data)
        {
            var r = new TdsReader(data);
            r.SkipAllHeaders();
            int request = r.UShort();
            bool ok = Guard(() =>
            {
                switch (request)
                {
                    case 5: Begin(); break;
                    case 7: { r.Byte(); r.BVarChar(); bool again = r.More && (r.Byte() & 1) != 0; Commit(); if (again) Begin(); break; }
                    case 8: { r.BVarChar(); bool again = r.More && (r.Byte() & 1) != 0; Rollback(); if (again) Begin(); break; }
                    case 9: tx?.Save(r.BVarChar()); break;
                    // Only begin, commit, rollback and save requests are handled; SQL Server also
                    // answers the distributed-transaction requests that end here in error 50000.
                    default: throw new SqlError(50000, "Transaction request " + request + " is not supported by the stand-in");
                }
            });
            w.Done(0xFD, ok ? 0 : 0x02, 0, 0);
        }

        void Begin()
        {
            // A nested BEGIN does nothing, so the first COMMIT ends the whole transaction and
            // @@TRANCOUNT is never above 1; SQL Server counts nesting levels and commits only at
            // the outermost COMMIT.
            if (tx != null) return;
            tx = Conn(db).BeginTransaction();
            txId = BitConverter.GetBytes((long)System.Threading.Interlocked.Increment(ref txCounter));
            w.EnvChangeBytes(8, txId, Array.Empty<byte>());
        }

        void Commit()
        {
            if (tx == null) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            tx.Commit(); tx = null;
            w.EnvChangeBytes(9, Array.Empty<byte>(), txId);
        }

        void Rollback()
        {
            if (tx == null) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            tx.Rollback(); tx = null;
            w.EnvChangeBytes(10, Array.Empty<byte>(), txId);
        }

        // Runs an action; an error becomes an ERROR token.
        bool Guard(Action a)
        {
            try { a(); return true; }
            catch (Exception e)
            {
                var (number, message) = Describe(e);
                Console.WriteLine($"error {number}: {message}");   // an answer to the client, not a fault of the stand-in
                // Every error is sent with state 1 and severity 16, where SQL Server sends each
                // error's own severity and state.
                w.Message(true, number, 1, 16, message, "127.0.0.1", 1);
                return false;
            }
        }

        static (int, string) Describe(Exception e)
        {
            switch (e)
            {
                case SqlError s: return (s.Number, s.Message);
                case PostgresException p:
                    // Only a few SQLSTATEs map to SQL Server error numbers and the rest become
                    // 50000; the message is PostgreSQL's text plus its detail, not SQL Server's
                    // wording.
                    int n = p.SqlState switch
                    {
                        "42P01" => 208, "42703" => 207, "42P07" => 2714, "42710" => 2714, "42701" => 2705, "23505" => 2627, "23503" => 547,
                        "23502" => 515, "23514" => 8152, "22001" => 8152, "22P02" => 245, "22003" => 8115, "42883" => 195, "42601" => 102,
                        "3D000" => 911, "42P04" => 1801, "TS781" => 1781, "TS728" => 3728, "TS074" => 5074, "2BP01" => 3729, _ => 50000
                    };
                    return (n, p.MessageText + (p.Detail != null ? " " + p.Detail : ""));
                case NotSupportedException ns: return (50000, ns.Message);
                case InvalidCastException ic: return (245, ic.Message);
                case FormatException fe: return (245, fe.Message);
            }
            return (50000, e.GetType().Name + ": " + e.Message);
        }

        // ------------------------------------------------------------ T-SQL

        static readonly TSql160Parser parser = new TSql160Parser(true);

        void RunBatch(string sql)
        {
            // SqlBulkCopy's column list: INSERT BULK is answered here and the rows follow as a bulk load message.
            var bulk = System.Text.RegularExpressions.Regex.Match(sql, @"^\s*insert\s+bulk\s+(\S+)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (bulk.Success) { pendingBulk = (bulk.Groups[1].Value, db); return; }
            TSqlFragment script;
            IList<ParseError> errors;
            lock (parser) script = parser.Parse(new StringReader(sql), out errors);
            if (errors.Count > 0) throw new SqlError(102, errors[0].Message + " (line " + errors[0].Line + ")");
            foreach (var batch in ((TSqlScript)script).Batches)
                foreach (var s in batch.Statements) Statement(s);
        }

        void Statement(TSqlStatement s)
        {
            switch (s)
            {
                case IfStatement i:
                    if (Condition(i.Predicate)) Statement(i.ThenStatement);
                    else if (i.ElseStatement != null) Statement(i.ElseStatement);
                    return;
                case BeginEndBlockStatement b:
                    foreach (var x in b.StatementList.Statements) Statement(x);
                    return;
                case DeclareVariableStatement d:
                    foreach (var e in d.Declarations)
                        vars[e.VariableName.Value] = new Var { Type = Translator.TsqlTypeName(e.DataType), Value = e.Value != null ? Scalar(e.Value) : null };
                    return;
                case SetVariableStatement sv:
                    if (!vars.TryGetValue(sv.Variable.Name, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{sv.Variable.Name}\".");
                    // SET @v += 1 and the other compound assignments end in error 50000 here,
                    // where SQL Server accepts them.
                    if (sv.AssignmentKind != AssignmentKind.Equals || sv.Expression == null) throw new SqlError(50000, "The stand-in supports SET @v = expression only");
                    v.Value = Scalar(sv.Expression);
                    return;
                case PredicateSetStatement ps:
                    if ((ps.Options & SetOptions.NoCount) != 0) noCount = ps.IsOn;
                    if ((ps.Options & SetOptions.FmtOnly) != 0) fmtOnly = ps.IsOn;
                    if ((ps.Options & SetOptions.NoBrowsetable) != 0) browse = ps.IsOn;
                    return;
                // These SET statements are accepted and change nothing: for example, SET ROWCOUNT
                // does not limit rows and the isolation level stays as it was, unlike SQL Server.
                case SetTransactionIsolationLevelStatement: case SetIdentityInsertStatement: case SetRowCountStatement: case SetCommandStatement:
                    return;
                case UseStatement u:
                    Conn(u.DatabaseName.Value);
                    db = u.DatabaseName.Value;
                    w.EnvChange(1, db, db);
                    return;
                case CreateDatabaseStatement cd: CreateDatabase(cd.DatabaseName.Value); return;
                case DropDatabaseStatement dd: foreach (var n in dd.Databases) DropDatabase(n.Value, dd.IsIfExists); return;
                case ExecuteStatement ex: Execute(ex); return;
                case CreateProcedureStatement cp: SaveProcedure(cp.ProcedureReference.Name.BaseIdentifier.Value, Translator.FullText(cp), false); return;
                case CreateOrAlterProcedureStatement cap: SaveProcedure(cap.ProcedureReference.Name.BaseIdentifier.Value, Translator.FullText(cap), true); return;
                case AlterProcedureStatement ap: SaveProcedure(ap.ProcedureReference.Name.BaseIdentifier.Value, Translator.FullText(ap), true); return;
                case DropProcedureStatement dp: foreach (var o in dp.Objects) DropProcedure(o.BaseIdentifier.Value, dp.IsIfExists); return;
                case ReturnStatement when vars.ContainsKey("@__procedure"): throw new ProcedureReturn();
                case BeginTransactionStatement: Begin(); return;
                case CommitTransactionStatement: Commit(); return;
                case RollbackTransactionStatement: Rollback(); return;
                case SelectStatement sel when sel.QueryExpression is QuerySpecification q && q.SelectElements.Any(e => e is SelectSetVariable):
                    AssignSelect(sel, q);
                    return;
            }
            var target = StatementDb(s);
            var conn = Conn(target);
            var t = NewTranslator(target, conn);
            var steps = t.Statement(s);
            string saved = null;
            if (TxFor(conn) is NpgsqlTransaction inTx) { saved = "s" + Environment.TickCount64; inTx.Save(saved); }
            try
            {
                long rows = 0;
                foreach (var step in steps)
                {
                    using var cmd = Command(step.Sql, t, conn);
                    if (step.Query) { SendRows(cmd, step, target); continue; }
                    if (step.ReturnsIdentity)
                    {
                        using var r = cmd.ExecuteReader();
                        long n = 0;
                        while (r.Read()) { n++; lastIdentity = Convert.ToDecimal(r.GetValue(0)); }
                        rows += n;
                    }
                    else { var n = cmd.ExecuteNonQuery(); if (n > 0) rows += n; }
                }
                if (saved != null) TxFor(conn)?.Release(saved);
                if (s is InsertStatement || s is UpdateStatement || s is DeleteStatement)
                {
                    lastRows = rows;
                    int cur = s is InsertStatement ? 0xC3 : s is UpdateStatement ? 0xC5 : 0xC4;
                    w.Done(inRpc ? (byte)0xFF : (byte)0xFD, 0x01 | (noCount ? 0 : 0x10), rows, cur);
                }
            }
            catch
            {
                if (saved != null) try { TxFor(conn)?.Rollback(saved); } catch { }
                throw;
            }
            finally
            {
                if (t.Ddl) Catalog.Forget(PgName(target));
            }
        }

        bool IsVar(string name) => vars.ContainsKey(name);

        // A table of the current database by its T-SQL name ("[dbo].[X]", "#temp").
        Relation FindTable(string db, string name, NpgsqlConnection conn)
        {
            var parts = name.Replace("[", "").Replace("]", "").Split('.');
            var last = parts[parts.Length - 1];
            return last.StartsWith("#") ? Catalog.Temp(conn, TxFor(conn), last) : Catalog.Get(PgName(db), conn, TxFor(conn)).Find("dbo", last);
        }

        // The database a statement works in: the current one, or the other one that all its tables name
        // (BRIRARIAPics..SrvIOPics). Tables of other databases beside the current one's are reached through
        // postgres_fdw (see Foreign).
        string StatementDb(TSqlStatement s)
        {
            var names = new List<string>();
            s.Accept(new DbVisitor(names));
            var other = names.Where(n => !string.IsNullOrEmpty(n) && !n.Equals(db, StringComparison.OrdinalIgnoreCase) && !n.Equals("tempdb", StringComparison.OrdinalIgnoreCase))
                .Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            return other.Count == 1 && names.All(n => other[0].Equals(n, StringComparison.OrdinalIgnoreCase)) ? other[0] : db;
        }

        sealed class DbVisitor : TSqlFragmentVisitor
        {
            readonly List<string> names;
            public DbVisitor(List<string> names) { this.names = names; }
            public override void Visit(NamedTableReference node) => names.Add(node.SchemaObject.DatabaseIdentifier?.Value);
        }

        static readonly Dictionary<(string, string), Catalog> imported = new();

        // The tables of database `other` as foreign tables in schema fdw_<other> of the current database.
        (Catalog, string) Foreign(string current, NpgsqlConnection conn, string other)
        {
            var otherConn = Conn(other);
            var otherCat = Catalog.Get(PgName(other), otherConn, TxFor(otherConn));
            var schema = "fdw_" + PgName(other);
            lock (imported)
            {
                if (imported.TryGetValue((PgName(current), PgName(other)), out var seen) && seen == otherCat) return (otherCat, schema);
                var pg = new NpgsqlConnectionStringBuilder(PgBase);
                var types = new List<string>();
                using (var cmd = new NpgsqlCommand("SELECT t.typname FROM pg_type t JOIN pg_namespace n ON n.oid = t.typnamespace WHERE n.nspname = 'tsql' AND t.typtype = 'd'", otherConn, TxFor(otherConn)))
                using (var r = cmd.ExecuteReader()) while (r.Read()) types.Add(r.GetString(0));
                var sql = "CREATE EXTENSION IF NOT EXISTS postgres_fdw; " +
                    $"DO $$ BEGIN CREATE SERVER {Translator.Q(schema)} FOREIGN DATA WRAPPER postgres_fdw OPTIONS (host {Translator.Lit(pg.Host)}, port '{pg.Port}', dbname {Translator.Lit(PgName(other))}); EXCEPTION WHEN duplicate_object THEN NULL; END $$; " +
                    $"DO $$ BEGIN CREATE USER MAPPING FOR CURRENT_USER SERVER {Translator.Q(schema)} OPTIONS (user {Translator.Lit(pg.Username)}, password {Translator.Lit(pg.Password)}); EXCEPTION WHEN duplicate_object THEN NULL; END $$; " +
                    $"DROP SCHEMA IF EXISTS {Translator.Q(schema)} CASCADE; CREATE SCHEMA {Translator.Q(schema)}; " +
                    string.Concat(types.Select(t => "SELECT tsql.ensure_type(" + Translator.Lit(t) + "); ")) +
                    $"IMPORT FOREIGN SCHEMA dbo FROM SERVER {Translator.Q(schema)} INTO {Translator.Q(schema)};";
                using (var cmd = new NpgsqlCommand(sql, conn, TxFor(conn))) cmd.ExecuteNonQuery();
                imported[(PgName(current), PgName(other))] = otherCat;
                return (otherCat, schema);
            }
        }

        NpgsqlCommand Command(string sql, Translator t, NpgsqlConnection conn)
        {
            var cmd = new NpgsqlCommand(sql, conn, TxFor(conn)) { CommandTimeout = 0 };
            foreach (var name in t.UsedVariables)
            {
                Var v;
                if (name == "@__identity") v = new Var { Type = "decimal(38,0)", Value = lastIdentity };
                else if (name == "@__rowcount") v = new Var { Type = "int", Value = (int)lastRows };
                else if (name == "@__trancount") v = new Var { Type = "int", Value = tx != null ? 1 : 0 };
                else if (!vars.TryGetValue(name, out v)) throw new SqlError(137, $"Must declare the scalar variable \"{name}\".");
                cmd.Parameters.Add(Parameter(name.Substring(1), v));
            }
            return cmd;
        }

        static NpgsqlParameter Parameter(string name, Var v)
        {
            var baseType = v.Type.Split('(')[0];
            var p = new NpgsqlParameter { ParameterName = name };
            object value = v.Value;
            switch (baseType)
            {
                case "int": p.NpgsqlDbType = NpgsqlDbType.Integer; if (value != null) value = Convert.ToInt32(value); break;
                case "bigint": p.NpgsqlDbType = NpgsqlDbType.Bigint; if (value != null) value = Convert.ToInt64(value); break;
                case "smallint": case "tinyint": p.NpgsqlDbType = NpgsqlDbType.Smallint; if (value != null) value = Convert.ToInt16(value); break;
                case "bit": p.NpgsqlDbType = NpgsqlDbType.Smallint; if (value != null) value = (short)(Convert.ToBoolean(value is string s ? (object)(s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase)) : value) ? 1 : 0); break;
                case "decimal": case "numeric": case "money": p.NpgsqlDbType = NpgsqlDbType.Numeric; if (value != null) value = Convert.ToDecimal(value); break;
                case "float": p.NpgsqlDbType = NpgsqlDbType.Double; if (value != null) value = Convert.ToDouble(value); break;
                case "real": p.NpgsqlDbType = NpgsqlDbType.Real; if (value != null) value = Convert.ToSingle(value); break;
                case "datetime": case "datetime2": case "smalldatetime": case "datetimeoffset": p.NpgsqlDbType = NpgsqlDbType.Timestamp; if (value != null) value = DateTime.SpecifyKind(Convert.ToDateTime(value), DateTimeKind.Unspecified); break;
                case "date": p.NpgsqlDbType = NpgsqlDbType.Date; break;
                case "time": p.NpgsqlDbType = NpgsqlDbType.Time; break;
                case "uniqueidentifier": p.NpgsqlDbType = NpgsqlDbType.Uuid; break;
                case "varbinary": case "binary": case "image": p.NpgsqlDbType = NpgsqlDbType.Bytea; break;
                default: p.NpgsqlDbType = NpgsqlDbType.Citext; if (value != null && value is not string) value = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture); break;
            }
            p.Value = value ?? DBNull.Value;
            return p;
        }

        // Runs a query and sends its rows (or, under FMTONLY, only its columns).
        void SendRows(NpgsqlCommand cmd, PgStep step, string target)
        {
            // Under FMTONLY the query still runs, wrapped with LIMIT 0, whereas SQL Server returns
            // only the result's metadata without executing it.
            if (fmtOnly) cmd.CommandText = "SELECT * FROM (" + cmd.CommandText + ") AS q LIMIT 0";
            var cols = new List<TdsColumn>();
            var rows = new List<object[]>();
            var tables = new List<string>();
            var info = new List<(int, int, string)>();
            using (var r = cmd.ExecuteReader(browse ? System.Data.CommandBehavior.KeyInfo : System.Data.CommandBehavior.Default))
            {
                var schema = r.GetColumnSchema();
                while (r.Read())
                {
                    var row = new object[r.FieldCount];
                    for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                    rows.Add(row);
                }
                var cat = Catalog.Get(PgName(target), cmd.Connection, cmd.Transaction);
                for (int i = 0; i < schema.Count; i++)
                {
                    string type = null;
                    bool identity = false;
                    if (step.Hints != null && step.Hints.TryGetValue(i, out var hint)) type = hint;
                    else if (schema[i].TableOID is uint oid && oid != 0 && cat.ByOid.TryGetValue(oid, out var rel))
                    {
                        var col = rel.Columns.Values.FirstOrDefault(c => c.num == schema[i].ColumnAttributeNumber);
                        if (col.name != null) { type = col.type; identity = rel.Identity == col.name; }
                    }
                    var c = Column(schema[i].ColumnName, type, r.GetFieldType(i), r.GetDataTypeName(i), rows, i);
                    c.Identity = identity;
                    cols.Add(c);
                    if (browse)
                    {
                        int table = 0, status = 0x04;
                        if (schema[i].TableOID is uint toid && toid != 0 && cat.ByOid.TryGetValue(toid, out var trel))
                        {
                            if (!tables.Contains(trel.Name)) tables.Add(trel.Name);
                            table = tables.IndexOf(trel.Name) + 1;
                            status = (schema[i].IsKey == true ? 0x08 : 0) | (schema[i].BaseColumnName != schema[i].ColumnName ? 0x20 : 0);
                        }
                        info.Add((table, status, schema[i].BaseColumnName));
                    }
                }
            }
            w.ColMetadata(cols);
            if (browse) w.BrowseInfo(tables, info);
            foreach (var row in rows) w.Row(cols, row);
            lastRows = rows.Count;
            w.Done(inRpc ? (byte)0xFF : (byte)0xFD, 0x01 | (noCount ? 0 : 0x10), rows.Count, 0xC1);
        }

        static TdsColumn Column(string name, string tsqlType, Type clr, string pgType, List<object[]> rows, int i)
        {
            if (name == "?column?") name = "";
            if (tsqlType != null)
            {
                var baseType = tsqlType.Split('(')[0];
                int len = -1;
                var m = System.Text.RegularExpressions.Regex.Match(tsqlType, @"\((\d+)\)");
                if (m.Success) len = int.Parse(m.Groups[1].Value);
                switch (baseType)
                {
                    case "int": return TdsColumn.Int(name, 4);
                    case "bigint": return TdsColumn.Int(name, 8);
                    case "smallint": return TdsColumn.Int(name, 2);
                    case "tinyint": return TdsColumn.Int(name, 1);
                    case "bit": return TdsColumn.Bit(name);
                    case "float": return TdsColumn.Float(name, 8);
                    case "real": return TdsColumn.Float(name, 4);
                    case "datetime": return TdsColumn.DateTime(name);
                    case "date": return TdsColumn.Date(name);
                    case "uniqueidentifier": return TdsColumn.Guid(name);
                    // char and varchar columns are sent as nvarchar, whereas SQL Server describes
                    // char and varchar columns with their own non-Unicode types.
                    case "char": case "nchar": case "varchar": case "nvarchar": return TdsColumn.NVarChar(name, len);
                    case "binary": case "varbinary": return TdsColumn.VarBinary(name, len);
                    case "image": return TdsColumn.VarBinary(name, -1);
                    case "decimal": break;
                    default: if (clr == typeof(string)) return TdsColumn.NVarChar(name, -1); break;
                }
            }
            if (clr == typeof(int)) return TdsColumn.Int(name, 4);
            if (clr == typeof(long)) return TdsColumn.Int(name, 8);
            if (clr == typeof(short)) return TdsColumn.Int(name, 2);
            if (clr == typeof(bool)) return TdsColumn.Bit(name);
            if (clr == typeof(double)) return TdsColumn.Float(name, 8);
            if (clr == typeof(float)) return TdsColumn.Float(name, 4);
            if (clr == typeof(DateTime)) return pgType == "date" ? TdsColumn.Date(name) : TdsColumn.DateTime(name);
            if (clr == typeof(Guid)) return TdsColumn.Guid(name);
            if (clr == typeof(byte[])) return TdsColumn.VarBinary(name, -1);
            // Decimal columns get precision 38 and the largest scale found among the returned
            // rows, capped at 18, instead of the declared precision and scale that SQL Server
            // sends; for example, values 1.5 and 2.25 give decimal(38,2).
            if (clr == typeof(decimal))
            {
                int scale = 0;
                foreach (var row in rows) if (row[i] is decimal d) scale = Math.Max(scale, (decimal.GetBits(d)[3] >> 16) & 0xFF);
                return TdsColumn.Decimal(name, 38, (byte)Math.Min(scale, 18));
            }
            return TdsColumn.NVarChar(name, -1);
        }

        // ------------------------------------------------------------ control flow and variables

        bool Condition(BooleanExpression b)
        {
            var (conn, t) = Translate(b);
            var sql = "SELECT CASE WHEN " + t.Bool(b) + " THEN 1 ELSE 0 END";
            using var cmd = Command(sql, t, conn);
            return Convert.ToInt32(cmd.ExecuteScalar()) == 1;
        }

        object Scalar(ScalarExpression e)
        {
            var (conn, t) = Translate(e);
            using var cmd = Command("SELECT " + t.Expr(e), t, conn);
            var v = cmd.ExecuteScalar();
            return v is DBNull ? null : v;
        }

        (NpgsqlConnection, Translator) Translate(TSqlFragment f)
        {
            var conn = Conn(db);
            var t = NewTranslator(db, conn);
            t.Scope(f);
            return (conn, t);
        }

        Translator NewTranslator(string target, NpgsqlConnection conn) =>
            new Translator(Catalog.Get(PgName(target), conn, TxFor(conn)), IsVar, n => Catalog.Temp(conn, TxFor(conn), n))
            {
                Database = target,
                Foreign = other => Foreign(target, conn, other)
            };

        // SELECT @a = x, @b = y FROM ...: the last row's values are kept.
        void AssignSelect(SelectStatement sel, QuerySpecification q)
        {
            var targets = q.SelectElements.Select(e => e as SelectSetVariable ?? throw new SqlError(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.")).ToList();
            var (conn, t) = Translate(sel);
            var sql = t.Query(sel.QueryExpression, null, targets.Select(x => x.Expression).ToList());
            using var cmd = Command(sql, t, conn);
            using var r = cmd.ExecuteReader();
            while (r.Read())
                for (int i = 0; i < targets.Count; i++)
                {
                    if (!vars.TryGetValue(targets[i].Variable.Name, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{targets[i].Variable.Name}\".");
                    v.Value = r.IsDBNull(i) ? null : r.GetValue(i);
                }
        }
    }
}
