// Stand-in for SQL Server: the names of the tables, views, columns and functions of one PostgreSQL database, so that
// T-SQL names, which SQL Server compares case-insensitively, find the objects as they were created.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Npgsql;

namespace SqlServer
{
    sealed class Relation
    {
        public uint Oid;
        public string Schema, Name, Identity;
        public readonly Dictionary<string, (string name, string type, short num)> Columns = new(StringComparer.OrdinalIgnoreCase);
        public string Quoted => (Schema == "dbo" || Schema == "tsql" || Schema == "pg_temp" ? Schema : Translator.Q(Schema)) + "." + Translator.Q(Name);

        // The same table under another schema (a foreign table of another database).
        public Relation In(string schema)
        {
            var r = new Relation { Oid = 0, Schema = schema, Name = Name, Identity = Identity };
            foreach (var c in Columns) r.Columns[c.Key] = c.Value;
            return r;
        }
    }

    sealed class Catalog
    {
        /// <summary>
        /// The names of a database are read once and kept until Forget is called for it, so a table
        /// or column created or altered without a Forget is not seen here; SQL Server sees such
        /// changes at once.
        /// </summary>
        static readonly ConcurrentDictionary<string, Catalog> cache = new();
        public readonly Dictionary<string, Relation> Relations = new(StringComparer.OrdinalIgnoreCase);   // "dbo.name"
        public readonly Dictionary<uint, Relation> ByOid = new();
        public readonly Dictionary<string, string> Functions = new(StringComparer.OrdinalIgnoreCase);

        public static void Forget(string db) => cache.TryRemove(db, out _);

        public static Catalog Get(string db, NpgsqlConnection conn, NpgsqlTransaction tx)
        {
            if (cache.TryGetValue(db, out var c)) return c;
            c = new Catalog();
            // Only tables, views and partitioned tables of the dbo and tsql schemas are read,
            // where SQL Server finds objects in any schema.
            using (var cmd = new NpgsqlCommand(@"SELECT c.oid, n.nspname, c.relname, a.attname, a.attnum, a.attidentity::text, tsql.typename(a.atttypid, a.atttypmod)
                FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
                LEFT JOIN pg_attribute a ON a.attrelid = c.oid AND a.attnum > 0 AND NOT a.attisdropped
                WHERE n.nspname IN ('dbo', 'tsql') AND c.relkind IN ('r', 'v', 'p') ORDER BY c.oid, a.attnum", conn, tx))
            using (var r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    uint oid = (uint)r.GetValue(0);
                    if (!c.ByOid.TryGetValue(oid, out var rel))
                    {
                        rel = new Relation { Oid = oid, Schema = r.GetString(1), Name = r.GetString(2) };
                        c.ByOid[oid] = rel;
                        c.Relations[rel.Schema + "." + rel.Name] = rel;
                    }
                    if (r.IsDBNull(3)) continue;
                    var col = r.GetString(3);
                    rel.Columns[col] = (col, r.GetString(6), r.GetInt16(4));
                    if (r.GetString(5) != "") rel.Identity = col;
                }
            }
            using (var cmd = new NpgsqlCommand("SELECT p.proname FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace WHERE n.nspname = 'dbo'", conn, tx))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) c.Functions[r.GetString(0)] = r.GetString(0);
            cache[db] = c;
            return c;
        }

        // A temporary table (#name) of this session; SQL Server compares its name case-insensitively.
        public static Relation Temp(NpgsqlConnection conn, NpgsqlTransaction tx, string name)
        {
            var rel = new Relation { Schema = "pg_temp", Name = name.ToLowerInvariant() };
            using var cmd = new NpgsqlCommand(@"SELECT c.oid, a.attname, a.attnum, a.attidentity::text, tsql.typename(a.atttypid, a.atttypmod)
                FROM pg_class c JOIN pg_attribute a ON a.attrelid = c.oid AND a.attnum > 0 AND NOT a.attisdropped
                WHERE c.relnamespace = pg_my_temp_schema() AND c.relname = @n ORDER BY a.attnum", conn, tx);
            cmd.Parameters.AddWithValue("n", rel.Name);
            using var r = cmd.ExecuteReader();
            while (r.Read())
            {
                rel.Oid = (uint)r.GetValue(0);
                rel.Columns[r.GetString(1)] = (r.GetString(1), r.GetString(4), r.GetInt16(2));
                if (r.GetString(3) != "") rel.Identity = r.GetString(1);
            }
            return rel.Oid == 0 ? null : rel;
        }

        public Relation Find(string schema, string name) =>
            Relations.TryGetValue((schema ?? "dbo") + "." + name, out var r) ? r : null;
    }
}
