// Stand-in for SQL Server: EXEC and RPC calls (sp_executesql, sp_rename, sp_addextendedproperty,
// sp_tablecollations_100, user procedures), CREATE/DROP DATABASE and SqlBulkCopy's bulk load.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Npgsql;

namespace SqlServer
{
    sealed partial class Session
    {
        void Execute(ExecuteStatement ex)
        {
            var spec = ex.ExecuteSpecification;
            switch (spec.ExecutableEntity)
            {
                case ExecutableStringList list:
                    Nested(string.Concat(list.Strings.Select(s => Convert.ToString(Scalar(s)))), new List<(string, Var)>());
                    return;
                case ExecutableProcedureReference pr:
                    {
                        var name = pr.ProcedureReference.ProcedureReference?.Name.BaseIdentifier.Value
                            ?? Convert.ToString(vars[pr.ProcedureReference.ProcedureVariable.Name].Value);
                        var args = pr.Parameters.Select(p => (p.Variable?.Name, new Var
                        {
                            Type = p.ParameterValue is VariableReference vr && vars.TryGetValue(vr.Name, out var v) ? v.Type : "nvarchar(max)",
                            Value = Scalar(p.ParameterValue)
                        })).ToList();
                        Procedure(name, args);
                        return;
                    }
            }
            throw new SqlError(50000, "The stand-in does not support this EXEC form");
        }

        // Runs a batch in a scope of its own (sp_executesql, EXEC(string)).
        void Nested(string sql, List<(string name, Var value)> parameters)
        {
            var saved = vars;
            vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            foreach (var (name, value) in parameters) vars[name] = value;
            try { RunBatch(sql); }
            finally { vars = saved; }
        }

        void Procedure(string name, List<(string name, Var value)> args)
        {
            string Arg(int i) => i < args.Count ? Convert.ToString(args[i].value.Value) : null;
            switch (name.ToLowerInvariant())
            {
                case "sp_executesql":
                    {
                        var declared = ParseDeclarations(Arg(1));
                        var pars = new List<(string, Var)>();
                        for (int i = 2; i < args.Count; i++)
                        {
                            var pname = args[i].name ?? (i - 2 < declared.Count ? declared[i - 2].name : null);
                            var v = args[i].value;
                            var decl = declared.FirstOrDefault(d => d.name.Equals(pname, StringComparison.OrdinalIgnoreCase));
                            if (decl.type != null) v.Type = decl.type;
                            pars.Add((pname, v));
                        }
                        // A declared parameter that no argument supplies runs as NULL here,
                        // whereas SQL Server stops with an error saying the parameter was not
                        // supplied.
                        foreach (var d in declared) if (!pars.Any(p => p.Item1.Equals(d.name, StringComparison.OrdinalIgnoreCase))) pars.Add((d.name, new Var { Type = d.type }));
                        Nested(Arg(0), pars);
                        return;
                    }
                case "sp_rename": Rename(Arg(0), Arg(1), Arg(2)); return;
                // These procedures store and check nothing and always succeed; SQL Server keeps
                // the property and raises an error when it already exists or is missing.
                case "sp_addextendedproperty": case "sp_updateextendedproperty": case "sp_dropextendedproperty": return; // descriptions only
                case "sp_tablecollations_100": case "sp_tablecollations_90": TableCollations(Arg(0)); return;
            }
            name = name.Replace("[", "").Replace("]", "").Split('.').Last();
            var conn = Conn(db);
            var definition = ProcedureText(name, conn);
            if (definition != null) { RunProcedure(definition, args); return; }
            var cat = Catalog.Get(PgName(db), conn, TxFor(conn));
            if (!cat.Functions.TryGetValue(name, out var real)) throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
            var t = new Translator(cat, IsVar);
            var saved = vars;
            vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            // Arguments reach the function by position in the order given and their @names are
            // ignored; SQL Server matches named arguments to parameters by name.
            for (int i = 0; i < args.Count; i++) { vars["@a" + i] = args[i].value; t.UsedVariables.Add("@a" + i); }
            try
            {
                using var cmd = Command("SELECT * FROM dbo." + Translator.Q(real) + "(" + string.Join(", ", args.Select((a, i) => "@a" + i)) + ")", t, conn);
                SendRows(cmd, new PgStep { Query = true }, db);
            }
            finally { vars = saved; }
        }

        // ---- stored procedures: their T-SQL text is kept in tsql.procedures and run here

        string ProcedureText(string name, NpgsqlConnection conn)
        {
            using var cmd = new NpgsqlCommand("SELECT definition FROM tsql.procedures WHERE name = @n", conn, TxFor(conn));
            cmd.Parameters.AddWithValue("n", NpgsqlTypes.NpgsqlDbType.Citext, name);
            return cmd.ExecuteScalar() as string;
        }

        void SaveProcedure(string name, string definition, bool replace)
        {
            var conn = Conn(db);
            using var cmd = new NpgsqlCommand("INSERT INTO tsql.procedures (name, definition) VALUES (@n, @d)" + (replace ? " ON CONFLICT (name) DO UPDATE SET definition = EXCLUDED.definition" : ""), conn, TxFor(conn));
            cmd.Parameters.AddWithValue("n", NpgsqlTypes.NpgsqlDbType.Citext, name);
            cmd.Parameters.AddWithValue("d", definition);
            try { cmd.ExecuteNonQuery(); }
            catch (PostgresException e) when (e.SqlState == "23505") { throw new SqlError(2714, $"There is already an object named '{name}' in the database."); }
        }

        void DropProcedure(string name, bool ifExists)
        {
            var conn = Conn(db);
            using var cmd = new NpgsqlCommand("DELETE FROM tsql.procedures WHERE name = @n", conn, TxFor(conn));
            cmd.Parameters.AddWithValue("n", NpgsqlTypes.NpgsqlDbType.Citext, name);
            if (cmd.ExecuteNonQuery() == 0 && !ifExists)
                throw new SqlError(3701, $"Cannot drop the procedure '{name}', because it does not exist or you do not have permission.");
        }

        void RunProcedure(string definition, List<(string name, Var value)> args)
        {
            TSqlFragment script;
            lock (parser) script = parser.Parse(new System.IO.StringReader(definition), out _);
            var body = ((TSqlScript)script).Batches[0].Statements[0] as ProcedureStatementBody ?? throw new SqlError(50000, "Stored procedure text cannot be read");
            var pars = new List<(string, Var)>();
            for (int i = 0; i < body.Parameters.Count; i++)
            {
                var p = body.Parameters[i];
                var given = args.FirstOrDefault(a => a.name != null && a.name.Equals(p.VariableName.Value, StringComparison.OrdinalIgnoreCase));
                if (given.value == null && i < args.Count && args[i].name == null) given = args[i];
                if (given.value == null && p.Value == null)
                    throw new SqlError(201, $"Procedure or function '{body.ProcedureReference.Name.BaseIdentifier.Value}' expects parameter '{p.VariableName.Value}', which was not supplied.");
                pars.Add((p.VariableName.Value, new Var { Type = Translator.TsqlTypeName(p.DataType), Value = given.value != null ? given.value.Value : Scalar(p.Value) }));
            }
            var saved = vars;
            vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            foreach (var (n, v) in pars) vars[n] = v;
            vars["@__procedure"] = new Var { Type = "int" };
            // A RETURN value is dropped, since ProcedureReturn carries none, and the parameters
            // are fresh Var objects, so OUTPUT values never reach the caller; SQL Server returns
            // both.
            try { foreach (var s in body.StatementList.Statements) Statement(s); }
            catch (ProcedureReturn) { }
            finally { vars = saved; }
        }

        static List<(string name, string type)> ParseDeclarations(string text)
        {
            var list = new List<(string, string)>();
            if (string.IsNullOrWhiteSpace(text)) return list;
            int depth = 0, start = 0;
            var parts = new List<string>();
            for (int i = 0; i <= text.Length; i++)
            {
                if (i == text.Length || (text[i] == ',' && depth == 0)) { parts.Add(text.Substring(start, i - start)); start = i + 1; continue; }
                if (text[i] == '(') depth++; else if (text[i] == ')') depth--;
            }
            foreach (var p in parts)
            {
                var words = p.Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length < 2) continue;
                var type = words[1].Replace(" ", "").ToLowerInvariant();
                foreach (var suffix in new[] { "output", "out" }) if (type.EndsWith(suffix)) type = type.Substring(0, type.Length - suffix.Length);
                list.Add((words[0], type));
            }
            return list;
        }

        // sp_rename 'Table.Column', 'New', 'COLUMN' and sp_rename 'Table', 'New'.
        void Rename(string obj, string newName, string kind)
        {
            var conn = Conn(db);
            var cat = Catalog.Get(PgName(db), conn, TxFor(conn));
            var parts = obj.Replace("[", "").Replace("]", "").Split('.');
            string sql;
            if ("column".Equals(kind, StringComparison.OrdinalIgnoreCase))
            {
                // Only the last two name parts are used and the table is always looked up in dbo,
                // where SQL Server honours a schema given in @objname.
                var rel = cat.Find("dbo", parts[parts.Length - 2]) ?? throw new SqlError(15248, "Either the parameter @objname is ambiguous or the claimed @objtype (COLUMN) is wrong.");
                if (!rel.Columns.TryGetValue(parts[parts.Length - 1], out var col)) throw new SqlError(15248, "Either the parameter @objname is ambiguous or the claimed @objtype (COLUMN) is wrong.");
                sql = "ALTER TABLE " + rel.Quoted + " RENAME COLUMN " + Translator.Q(col.name) + " TO " + Translator.Q(newName);
            }
            else
            {
                // Any kind other than COLUMN, INDEX included, is taken as a table or view rename
                // here.
                var rel = cat.Find("dbo", parts[parts.Length - 1]) ?? throw new SqlError(15248, "Either the parameter @objname is ambiguous or the claimed @objtype is wrong.");
                sql = "ALTER " + (IsView(conn, rel) ? "VIEW " : "TABLE ") + rel.Quoted + " RENAME TO " + Translator.Q(newName);
            }
            using (var cmd = new NpgsqlCommand(sql, conn, TxFor(conn))) cmd.ExecuteNonQuery();
            Catalog.Forget(PgName(db));
            w.Message(false, 15477, 1, 10, "Caution: Changing any part of an object name could break scripts and stored procedures.", "127.0.0.1", 1);
        }

        bool IsView(NpgsqlConnection conn, Relation rel)
        {
            using var cmd = new NpgsqlCommand("SELECT relkind::text FROM pg_class WHERE oid = " + rel.Oid, conn, TxFor(conn));
            return (string)cmd.ExecuteScalar() == "v";
        }

        // SqlBulkCopy asks for the collations of the target table's columns.
        void TableCollations(string table)
        {
            var conn = Conn(db);
            var rel = FindTable(db, table, conn) ?? throw new SqlError(208, $"Invalid object name '{table}'.");
            var cols = new List<TdsColumn> { TdsColumn.Int("colid", 4), TdsColumn.NVarChar("name", 128), TdsColumn.VarBinary("tds_collation", 5), TdsColumn.NVarChar("collation", 128) };
            w.ColMetadata(cols);
            foreach (var c in rel.Columns.Values.OrderBy(c => c.num))
            {
                bool text = c.type.Contains("char") || c.type.Contains("text");
                // Every text column reports the fixed collation Arabic_CI_AS and other columns
                // report NULL, where SQL Server gives each column its own collation.
                w.Row(cols, new object[] { (int)c.num, c.name, text ? TdsConnection.Collation : null, text ? "Arabic_CI_AS" : null });
            }
            w.Done(inRpc ? (byte)0xFF : (byte)0xFD, 0x11, rel.Columns.Count, 0xC1);
        }

        void CreateDatabase(string name)
        {
            using var admin = new NpgsqlConnection(PgBase + ";Database=postgres");
            admin.Open();
            using var cmd = new NpgsqlCommand("CREATE DATABASE " + Translator.Q(PgName(name)), admin);
            try { cmd.ExecuteNonQuery(); }
            catch (PostgresException e) when (e.SqlState == "42P04") { throw new SqlError(1801, $"Database '{name}' already exists. Choose a different database name."); }
            using var comment = new NpgsqlCommand("COMMENT ON DATABASE " + Translator.Q(PgName(name)) + " IS " + Translator.Lit(name), admin);
            comment.ExecuteNonQuery();
        }

        void DropDatabase(string name, bool ifExists)
        {
            if (name.Equals(db, StringComparison.OrdinalIgnoreCase)) throw new SqlError(3702, $"Cannot drop database \"{name}\" because it is currently in use.");
            if (conns.Remove(name, out var mine)) mine.Dispose();
            NpgsqlConnection.ClearAllPools();
            using var admin = new NpgsqlConnection(PgBase + ";Database=postgres");
            admin.Open();
            // WITH (FORCE) ends other sessions' connections to the database and drops it; SQL
            // Server refuses with error 3702 while any connection uses it.
            using var cmd = new NpgsqlCommand("DROP DATABASE " + (ifExists ? "IF EXISTS " : "") + Translator.Q(PgName(name)) + " WITH (FORCE)", admin);
            try { cmd.ExecuteNonQuery(); }
            catch (PostgresException e) when (e.SqlState == "3D000") { throw new SqlError(3701, $"Cannot drop the database '{name}', because it does not exist or you do not have permission."); }
            lock (setUp) setUp.Remove(PgName(name));
            Catalog.Forget(PgName(name));
        }

        // The rows of SqlBulkCopy.WriteToServer: COLMETADATA, ROW tokens, DONE.
        void BulkLoad(byte[] data)
        {
            bool ok = Guard(() =>
            {
                if (pendingBulk.table == null) throw new SqlError(4804, "While reading current row from host, a premature end-of-message was encountered.");
                var r = new TdsReader(data);
                if (r.Byte() != 0x81) throw new SqlError(4804, "Bulk load data has no column metadata");
                int count = r.UShort();
                var names = new List<string>();
                var types = new List<TdsType>();
                for (int i = 0; i < count; i++)
                {
                    r.Int(); r.UShort();
                    var t = r.TypeInfo();
                    if (t.Text) { int parts = r.Byte(); for (int p = 0; p < parts; p++) r.USVarChar(); }
                    types.Add(t);
                    names.Add(r.BVarChar());
                }
                var conn = Conn(pendingBulk.db);
                var rel = FindTable(pendingBulk.db, pendingBulk.table, conn) ?? throw new SqlError(208, $"Invalid object name '{pendingBulk.table}'.");
                var cols = names.Select(n => rel.Columns.TryGetValue(n, out var c) ? c : throw new SqlError(207, $"Invalid column name '{n}'.")).ToList();
                var sql = "INSERT INTO " + rel.Quoted + " (" + string.Join(", ", cols.Select(c => Translator.Q(c.name))) + ") VALUES (" + string.Join(", ", cols.Select((c, i) => "@b" + i)) + ")";
                long rows = 0;
                var local = TxFor(conn) == null ? conn.BeginTransaction() : null;
                try
                {
                    while (r.More && r.Byte() == 0xD1)
                    {
                        using var cmd = new NpgsqlCommand(sql, conn, TxFor(conn) ?? local);
                        for (int i = 0; i < count; i++)
                            cmd.Parameters.Add(Parameter("b" + i, new Var { Type = cols[i].type, Value = r.Value(types[i]) }));
                        cmd.ExecuteNonQuery();
                        rows++;
                    }
                    local?.Commit();
                }
                finally { local?.Dispose(); }
                pendingBulk = default;
                w.Done(0xFD, 0x10, rows, 0xF0);
            });
            if (!ok) { pendingBulk = default; w.Done(0xFD, 0x02, 0, 0); }
        }
    }
}
