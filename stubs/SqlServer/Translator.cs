// Stand-in for SQL Server: writes PostgreSQL SQL for one T-SQL statement parsed by ScriptDom. Only the forms the
// suite sends are known; anything else is refused with a message naming the construct.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServer
{
    // One PostgreSQL command of a translated statement.
    sealed class PgStep
    {
        public string Sql;
        public bool Query;                       // returns rows to the client
        public bool ReturnsIdentity;             // INSERT ... RETURNING the identity column
        public Dictionary<int, string> Hints;    // result column -> T-SQL type (from CAST/CONVERT)
        public string Relation;                  // for FMTONLY/identity metadata
    }

    sealed class Translator
    {
        readonly Catalog cat;
        readonly Func<string, bool> isVariable;
        public bool PlpgsqlVariables;            // inside a function body: @x is the variable "@x"
        public readonly HashSet<string> UsedVariables = new(StringComparer.OrdinalIgnoreCase);
        public readonly List<string> Types = new();          // T-SQL types whose domains must exist
        public bool Ddl;
        readonly Dictionary<string, Relation> aliases = new(StringComparer.OrdinalIgnoreCase);
        readonly HashSet<string> derived = new(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, QueryDerivedTable> derivedNodes = new(StringComparer.OrdinalIgnoreCase);
        readonly List<Relation> scope = new();

        readonly Func<string, Relation> temp;

        public Translator(Catalog cat, Func<string, bool> isVariable, Func<string, Relation> temp = null) { this.cat = cat; this.isVariable = isVariable; this.temp = temp; }

        static bool IsTemp(string name) => name.StartsWith("#");
        public string Database;                                   // the SQL Server database the statement runs in
        public Func<string, (Catalog, string)> Foreign;           // another database: its catalog and local schema

        public static string Q(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";
        static NotSupportedException No(TSqlFragment f) => new NotSupportedException("The SQL Server stand-in does not support " + f.GetType().Name + ": " + Text(f));
        public static string FullText(TSqlFragment f) =>
            string.Concat(Enumerable.Range(f.FirstTokenIndex, f.LastTokenIndex - f.FirstTokenIndex + 1).Select(i => f.ScriptTokenStream[i].Text));

        public static string Text(TSqlFragment f)
        {
            if (f?.ScriptTokenStream == null || f.FirstTokenIndex < 0) return "";
            var s = string.Concat(Enumerable.Range(f.FirstTokenIndex, f.LastTokenIndex - f.FirstTokenIndex + 1).Select(i => f.ScriptTokenStream[i].Text));
            return s.Length > 200 ? s.Substring(0, 200) + "..." : s;
        }

        // Collects the tables and aliases a statement names, for column names and qualifiers.
        sealed class ScopeVisitor : TSqlFragmentVisitor
        {
            readonly Translator t;
            public ScopeVisitor(Translator t) { this.t = t; }
            public override void Visit(NamedTableReference node)
            {
                var rel = t.Resolve(node.SchemaObject);
                if (rel != null) t.scope.Add(rel);
                if (node.Alias != null) t.aliases[node.Alias.Value] = rel;
            }
            public override void Visit(QueryDerivedTable node) { if (node.Alias != null) { t.derived.Add(node.Alias.Value); t.derivedNodes[node.Alias.Value] = node; } }
        }

        public void Scope(TSqlFragment f) => f.Accept(new ScopeVisitor(this));

        public Relation Resolve(SchemaObjectName o)
        {
            if (IsTemp(o.BaseIdentifier.Value)) return temp?.Invoke(o.BaseIdentifier.Value);
            var dbName = o.DatabaseIdentifier?.Value;
            if (!string.IsNullOrEmpty(dbName) && Foreign != null && !dbName.Equals(Database, StringComparison.OrdinalIgnoreCase) && !dbName.Equals("tempdb", StringComparison.OrdinalIgnoreCase))
            {
                var (other, schemaName) = Foreign(dbName);
                // A table in another database is always looked up under dbo, and any schema
                // written in the four-part name is ignored. SQL Server resolves the schema the
                // name gives.
                var found = other.Find("dbo", o.BaseIdentifier.Value);
                return found == null ? null : found.In(schemaName);
            }
            var schema = o.SchemaIdentifier?.Value;
            if (schema != null && (schema.Equals("sys", StringComparison.OrdinalIgnoreCase) || schema.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)))
                return cat.Find("tsql", (schema.Equals("sys", StringComparison.OrdinalIgnoreCase) ? "sys_" : "is_") + o.BaseIdentifier.Value.ToLowerInvariant());
            return cat.Find("dbo", o.BaseIdentifier.Value)
                ?? (o.BaseIdentifier.Value.StartsWith("sys", StringComparison.OrdinalIgnoreCase)   // sysdatabases, sysobjects
                    ? cat.Find("tsql", "sys_" + o.BaseIdentifier.Value.ToLowerInvariant()) ?? cat.Find("tsql", "sys_" + o.BaseIdentifier.Value.Substring(3).ToLowerInvariant()) : null);
        }

        public string Table(SchemaObjectName o)
        {
            var rel = Resolve(o);
            if (rel != null) return rel.Quoted;
            if (IsTemp(o.BaseIdentifier.Value)) return "pg_temp." + Q(o.BaseIdentifier.Value.ToLowerInvariant());
            var schema = o.SchemaIdentifier?.Value;
            if (schema != null && schema.Equals("sys", StringComparison.OrdinalIgnoreCase)) return "tsql.sys_" + o.BaseIdentifier.Value.ToLowerInvariant();
            if (schema != null && schema.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)) return "tsql.is_" + o.BaseIdentifier.Value.ToLowerInvariant();
            return "dbo." + Q(o.BaseIdentifier.Value);
        }

        // A column name as the table has it.
        string Column(string name, Relation rel = null)
        {
            if (rel != null) return Q(rel.Columns.TryGetValue(name, out var c) ? c.name : name);
            foreach (var r in scope) if (r.Columns.TryGetValue(name, out var c) && c.name == name) return Q(name);
            foreach (var r in scope) if (r.Columns.TryGetValue(name, out var c)) return Q(c.name);
            return Q(name);
        }

        string ColumnType(ColumnReferenceExpression c)
        {
            var ids = c.MultiPartIdentifier?.Identifiers;
            if (ids == null || ids.Count == 0) return null;
            string name = ids[ids.Count - 1].Value;
            if (ids.Count > 1 && aliases.TryGetValue(ids[ids.Count - 2].Value, out var ar) && ar != null)
                return ar.Columns.TryGetValue(name, out var ac) ? ac.type : null;
            foreach (var r in scope) if (r.Columns.TryGetValue(name, out var col)) return col.type;
            return null;
        }

        // ---------------------------------------------------------------- statements

        public List<PgStep> Statement(TSqlStatement s)
        {
            Scope(s);
            var steps = new List<PgStep>();
            switch (s)
            {
                case SelectStatement sel:
                    {
                        if (sel.Into != null)
                        {
                            Ddl = true;
                            // The target always lands in dbo or pg_temp, whatever schema the
                            // statement names. PostgreSQL's CREATE TABLE AS also does not carry an
                            // IDENTITY property over. SQL Server's SELECT INTO creates the table
                            // in the named schema, and in the plain single-table case the new
                            // column inherits IDENTITY.
                            var into = IsTemp(sel.Into.BaseIdentifier.Value) ? "pg_temp." + Q(sel.Into.BaseIdentifier.Value.ToLowerInvariant()) : "dbo." + Q(sel.Into.BaseIdentifier.Value);
                            steps.Add(new PgStep { Sql = "CREATE TABLE " + into + " AS " + Query(sel.QueryExpression, null) });
                            break;
                        }
                        var step = new PgStep { Query = true, Hints = new Dictionary<int, string>() };
                        step.Sql = (sel.WithCtesAndXmlNamespaces != null ? Ctes(sel.WithCtesAndXmlNamespaces) : "") + Query(sel.QueryExpression, step.Hints);
                        if (sel.QueryExpression is QuerySpecification qs && qs.FromClause?.TableReferences.Count == 1 && qs.FromClause.TableReferences[0] is NamedTableReference nt)
                            step.Relation = Table(nt.SchemaObject);
                        steps.Add(step);
                        break;
                    }
                case InsertStatement ins: steps.Add(Insert(ins.InsertSpecification, ins.WithCtesAndXmlNamespaces)); break;
                case UpdateStatement upd: steps.Add(new PgStep { Sql = Update(upd.UpdateSpecification) }); break;
                case DeleteStatement del: steps.Add(new PgStep { Sql = Delete(del.DeleteSpecification) }); break;
                case CreateTableStatement ct: Ddl = true; CreateTable(ct, steps); break;
                case AlterTableAddTableElementStatement add: Ddl = true; AlterAdd(add, steps); break;
                case AlterTableAlterColumnStatement alt:
                    {
                        Ddl = true;
                        var rel = Resolve(alt.SchemaObjectName);
                        steps.Add(new PgStep { Sql = $"SELECT tsql.alter_column({Lit(Table(alt.SchemaObjectName))}::regclass, {Lit(Column(alt.ColumnIdentifier.Value, rel).Trim('"'))}, {Lit(Type(alt.DataType))}, {(alt.AlterTableAlterColumnOption == AlterTableAlterColumnOption.NotNull ? "true" : "false")})" });
                        break;
                    }
                case AlterTableDropTableElementStatement drop:
                    {
                        Ddl = true;
                        var rel = Resolve(drop.SchemaObjectName);
                        foreach (var e in drop.AlterTableDropTableElements)
                        {
                            if (e.TableElementType == TableElementType.Column)
                                steps.Add(new PgStep { Sql = $"SELECT tsql.drop_column({Lit(Table(drop.SchemaObjectName))}::regclass, {Lit(Column(e.Name.Value, rel).Trim('"'))})" });
                            else
                                steps.Add(new PgStep { Sql = $"SELECT tsql.drop_constraint({Lit(Table(drop.SchemaObjectName))}::regclass, {Lit(e.Name.Value)})" });
                        }
                        break;
                    }
                // NOCHECK CONSTRAINT arrives here too and does nothing, so the constraint stays
                // enforced. SQL Server stops checking a constraint after NOCHECK.
                case AlterTableConstraintModificationStatement: break;   // CHECK CONSTRAINT: PostgreSQL always checks
                case DropTableStatement dt:
                    Ddl = true;
                    foreach (var o in dt.Objects) steps.Add(new PgStep { Sql = "DROP TABLE " + (dt.IsIfExists ? "IF EXISTS " : "") + Table(o) });
                    break;
                case DropViewStatement dv:
                    Ddl = true;
                    foreach (var o in dv.Objects) steps.Add(new PgStep { Sql = "DROP VIEW " + (dv.IsIfExists ? "IF EXISTS " : "") + Table(o) });
                    break;
                case DropFunctionStatement df:
                    Ddl = true;
                    foreach (var o in df.Objects) steps.Add(new PgStep { Sql = "DROP FUNCTION " + (df.IsIfExists ? "IF EXISTS " : "") + "dbo." + Q(cat.Functions.TryGetValue(o.BaseIdentifier.Value, out var fn) ? fn : o.BaseIdentifier.Value) });
                    break;
                case CreateViewStatement cv:
                    Ddl = true;
                    // The view is always created in dbo, whatever schema cv.SchemaObjectName
                    // gives. SQL Server creates it in the named schema. The same holds for ALTER
                    // VIEW below and for CREATE TABLE.
                    steps.Add(new PgStep { Sql = "CREATE VIEW dbo." + Q(cv.SchemaObjectName.BaseIdentifier.Value) + ViewColumns(cv.Columns) + " AS " + Query(cv.SelectStatement.QueryExpression, null) });
                    break;
                case AlterViewStatement av:
                    Ddl = true;
                    steps.Add(new PgStep { Sql = "DROP VIEW " + Table(av.SchemaObjectName) });
                    steps.Add(new PgStep { Sql = "CREATE VIEW dbo." + Q(av.SchemaObjectName.BaseIdentifier.Value) + ViewColumns(av.Columns) + " AS " + Query(av.SelectStatement.QueryExpression, null) });
                    break;
                case CreateIndexStatement ci:
                    {
                        Ddl = true;
                        var rel = Resolve(ci.OnName);
                        var cols = string.Join(", ", ci.Columns.Select(c => ColumnName(c.Column, rel) + (c.SortOrder == SortOrder.Descending ? " DESC" : "")));
                        steps.Add(new PgStep { Sql = "CREATE " + (ci.Unique ? "UNIQUE " : "") + "INDEX " + Q(ci.Name.Value) + " ON " + Table(ci.OnName) + " (" + cols + ")" + (ci.FilterPredicate != null ? " WHERE " + Bool(ci.FilterPredicate) : "") });
                        break;
                    }
                case DropIndexStatement di:
                    Ddl = true;
                    foreach (var c in di.DropIndexClauses.OfType<DropIndexClause>()) steps.Add(new PgStep { Sql = "DROP INDEX " + (di.IsIfExists ? "IF EXISTS " : "") + "dbo." + Q(c.Index.Value) });
                    break;
                case TruncateTableStatement tt: steps.Add(new PgStep { Sql = "TRUNCATE TABLE " + Table(tt.TableName) + " RESTART IDENTITY" }); break;
                case CreateFunctionStatement cf: Ddl = true; steps.Add(new PgStep { Sql = Function(cf) }); break;
                default: throw No(s);
            }
            foreach (var t in Types.Distinct().Reverse()) steps.Insert(0, new PgStep { Sql = "SELECT tsql.ensure_type(" + Lit(t) + ")" });
            return steps;
        }

        string Ctes(WithCtesAndXmlNamespaces w) =>
            "WITH " + string.Join(", ", w.CommonTableExpressions.Select(c => Q(c.ExpressionName.Value) + (c.Columns.Count > 0 ? " (" + string.Join(", ", c.Columns.Select(i => Q(i.Value))) + ")" : "") + " AS (" + Query(c.QueryExpression, null) + ")")) + " ";

        string ViewColumns(IList<Identifier> cols) => cols == null || cols.Count == 0 ? "" : " (" + string.Join(", ", cols.Select(c => Q(c.Value))) + ")";

        PgStep Insert(InsertSpecification ins, WithCtesAndXmlNamespaces ctes)
        {
            if (ins.OutputClause != null || ins.OutputIntoClause != null) throw No(ins);
            var target = (NamedTableReference)ins.Target;
            var rel = Resolve(target.SchemaObject);
            var sql = "INSERT INTO " + Table(target.SchemaObject);
            if (ins.Columns.Count > 0) sql += " (" + string.Join(", ", ins.Columns.Select(c => ColumnName(c, rel))) + ")";
            switch (ins.InsertSource)
            {
                case ValuesInsertSource v when v.IsDefaultValues: sql += " DEFAULT VALUES"; break;
                case ValuesInsertSource v:
                    sql += " VALUES " + string.Join(", ", v.RowValues.Select(r => "(" + string.Join(", ", r.ColumnValues.Select((x, i) =>
                        Assign(x, rel != null && i < ins.Columns.Count && rel.Columns.TryGetValue(ins.Columns[i].MultiPartIdentifier.Identifiers.Last().Value, out var c) ? c.type : null))) + ")"));
                    break;
                case SelectInsertSource s: sql += " " + Query(s.Select, null); break;
                default: throw No(ins.InsertSource);
            }
            if (ctes != null) sql = Ctes(ctes) + sql;
            var step = new PgStep { Sql = sql };
            if (rel?.Identity != null) { step.Sql += " RETURNING " + Q(rel.Identity); step.ReturnsIdentity = true; }
            return step;
        }

        // UPDATE/DELETE with a FROM clause: the target row is found again by its ctid among the joined rows.
        string TargetRef(TableReference target, FromClause from, out SchemaObjectName table)
        {
            var nt = (NamedTableReference)target;
            table = nt.SchemaObject;
            string name = nt.SchemaObject.BaseIdentifier.Value;
            if (nt.SchemaObject.SchemaIdentifier == null && aliases.TryGetValue(name, out var aliased))
            {
                var named = FindNamed(from, name);
                if (named != null) { table = named.SchemaObject; return Q(name.ToLowerInvariant()); }
            }
            var t = Table(table);
            var same = FindNamed(from, null, Resolve(table));
            return same?.Alias != null ? Q(same.Alias.Value.ToLowerInvariant()) : t;
        }

        // UPDATE T ... FROM T: the FROM names nothing but the target itself.
        bool OnlyTarget(TableReference target, FromClause from) =>
            from.TableReferences.Count == 1 && from.TableReferences[0] is NamedTableReference n && n.Alias == null && target is NamedTableReference t &&
            Resolve(n.SchemaObject) is Relation r && r == Resolve(t.SchemaObject);

        NamedTableReference FindNamed(FromClause from, string alias, Relation rel = null)
        {
            NamedTableReference found = null;
            from?.Accept(new NamedFinder(n =>
            {
                if (found != null) return;
                if (alias != null && n.Alias != null && n.Alias.Value.Equals(alias, StringComparison.OrdinalIgnoreCase)) found = n;
                else if (alias == null && rel != null && Resolve(n.SchemaObject) == rel) found = n;
            }));
            return found;
        }

        sealed class NamedFinder : TSqlFragmentVisitor
        {
            readonly Action<NamedTableReference> f;
            public NamedFinder(Action<NamedTableReference> f) { this.f = f; }
            public override void Visit(NamedTableReference node) => f(node);
        }

        string Update(UpdateSpecification u)
        {
            if (u.OutputClause != null || u.TopRowFilter != null) throw No(u);
            if (u.FromClause == null || OnlyTarget(u.Target, u.FromClause))
            {
                var nt = (NamedTableReference)u.Target;
                var rel = Resolve(nt.SchemaObject);
                return "UPDATE " + Table(nt.SchemaObject) + " SET " + Sets(u.SetClauses, rel) + Where(u.WhereClause);
            }
            var reference = TargetRef(u.Target, u.FromClause, out var table);
            var r2 = Resolve(table);
            return "UPDATE " + Table(table) + " AS \"__target\" SET " + Sets(u.SetClauses, r2) + " FROM " + From(u.FromClause) +
                " WHERE \"__target\".ctid = " + reference + ".ctid" + (u.WhereClause != null ? " AND (" + Bool(u.WhereClause.SearchCondition) + ")" : "");
        }

        string Sets(IList<SetClause> sets, Relation rel) => string.Join(", ", sets.Select(s =>
        {
            var a = s as AssignmentSetClause ?? throw No(s);
            if (a.Variable != null || a.AssignmentKind != AssignmentKind.Equals) throw No(s);
            var ids = a.Column.MultiPartIdentifier.Identifiers;
            return Column(ids[ids.Count - 1].Value, rel) + " = " + Assign(a.NewValue, rel != null && rel.Columns.TryGetValue(ids[ids.Count - 1].Value, out var c) ? c.type : null);
        }));

        string Delete(DeleteSpecification d)
        {
            if (d.OutputClause != null || d.TopRowFilter != null) throw No(d);
            if (d.FromClause == null || OnlyTarget(d.Target, d.FromClause))
            {
                var nt = (NamedTableReference)d.Target;
                return "DELETE FROM " + Table(nt.SchemaObject) + Where(d.WhereClause);
            }
            var reference = TargetRef(d.Target, d.FromClause, out var table);
            return "DELETE FROM " + Table(table) + " AS \"__target\" USING " + From(d.FromClause) +
                " WHERE \"__target\".ctid = " + reference + ".ctid" + (d.WhereClause != null ? " AND (" + Bool(d.WhereClause.SearchCondition) + ")" : "");
        }

        string Where(WhereClause w) => w == null ? "" : w.Cursor != null ? throw No(w) : " WHERE " + Bool(w.SearchCondition);

        // ---------------------------------------------------------------- DDL

        void CreateTable(CreateTableStatement ct, List<PgStep> steps)
        {
            var baseName = ct.SchemaObjectName.BaseIdentifier.Value;
            var name = IsTemp(baseName) ? "pg_temp." + Q(baseName.ToLowerInvariant()) : "dbo." + Q(baseName);
            var parts = new List<string>();
            var defaults = new List<(string constraint, string column)>();
            foreach (var c in ct.Definition.ColumnDefinitions)
            {
                parts.Add(ColumnDef(c, defaults, true));
                // "[c] bit NULL CONSTRAINT PK PRIMARY KEY ([Id])" (no comma): SQL Server takes it as a table constraint
                foreach (var k in c.Constraints.OfType<UniqueConstraintDefinition>().Where(k => k.Columns.Count > 0)) parts.Add(Constraint(k, null));
            }
            foreach (var k in ct.Definition.TableConstraints) parts.Add(Constraint(k, null));
            steps.Add(new PgStep { Sql = "CREATE TABLE " + name + " (" + string.Join(", ", parts) + ")" });
            foreach (var d in defaults) steps.Add(new PgStep { Sql = $"SELECT tsql.add_default({(d.constraint == null ? "NULL" : Lit(d.constraint))}, {Lit(name)}::regclass, {Lit(d.column)})" });
        }

        string ColumnDef(ColumnDefinition c, List<(string, string)> defaults, bool create, bool withValues = true)
        {
            if (c.ComputedColumnExpression != null) throw No(c);
            var sb = Q(c.ColumnIdentifier.Value) + " " + Type(c.DataType);
            if (c.IdentityOptions != null)
                sb += " GENERATED BY DEFAULT AS IDENTITY (START WITH " + (c.IdentityOptions.IdentitySeed != null ? Expr(c.IdentityOptions.IdentitySeed) : "1") +
                      " INCREMENT BY " + (c.IdentityOptions.IdentityIncrement != null ? Expr(c.IdentityOptions.IdentityIncrement) : "1") + ")";
            bool notNull = false;
            foreach (var k in c.Constraints)
            {
                switch (k)
                {
                    case NullableConstraintDefinition n: notNull = !n.Nullable; if (notNull) sb += " NOT NULL"; break;
                    case UniqueConstraintDefinition u when u.Columns.Count > 0: break;
                    case UniqueConstraintDefinition u: sb += (u.ConstraintIdentifier != null ? " CONSTRAINT " + Q(u.ConstraintIdentifier.Value) : "") + (u.IsPrimaryKey ? " PRIMARY KEY" : " UNIQUE"); break;
                    case DefaultConstraintDefinition d: sb += " DEFAULT " + Expr(d.Expression); defaults.Add((d.ConstraintIdentifier?.Value, c.ColumnIdentifier.Value)); break;
                    case ForeignKeyConstraintDefinition: case CheckConstraintDefinition: sb += " " + Constraint(k, c.ColumnIdentifier.Value); break;
                    default: throw No(k);
                }
            }
            if (c.DefaultConstraint != null)
            {
                // SQL Server fills existing rows from the default only for NOT NULL columns or WITH VALUES.
                if (create || notNull || c.DefaultConstraint.WithValues || withValues) sb += " DEFAULT " + Expr(c.DefaultConstraint.Expression);
                defaults.Add((c.DefaultConstraint.ConstraintIdentifier?.Value, c.ColumnIdentifier.Value));
            }
            return sb;
        }

        string Constraint(ConstraintDefinition k, string column)
        {
            var name = k.ConstraintIdentifier != null ? "CONSTRAINT " + Q(k.ConstraintIdentifier.Value) + " " : "";
            switch (k)
            {
                case UniqueConstraintDefinition u:
                    return name + (u.IsPrimaryKey ? "PRIMARY KEY" : "UNIQUE") + " (" + string.Join(", ", u.Columns.Select(c => ColumnName(c.Column, null))) + ")";
                case ForeignKeyConstraintDefinition f:
                    {
                        var rel = cat.Find("dbo", f.ReferenceTableName.BaseIdentifier.Value);
                        return name + (column == null ? "FOREIGN KEY (" + string.Join(", ", f.Columns.Select(c => Column(c.Value))) + ") " : "") + "REFERENCES " + Table(f.ReferenceTableName) +
                            (f.ReferencedTableColumns.Count > 0 ? " (" + string.Join(", ", f.ReferencedTableColumns.Select(c => Column(c.Value, rel))) + ")" : "") +
                            (f.DeleteAction == DeleteUpdateAction.Cascade ? " ON DELETE CASCADE" : "") + (f.UpdateAction == DeleteUpdateAction.Cascade ? " ON UPDATE CASCADE" : "");
                    }
                case CheckConstraintDefinition ch: return name + "CHECK (" + Bool(ch.CheckCondition) + ")";
            }
            throw No(k);
        }

        void AlterAdd(AlterTableAddTableElementStatement add, List<PgStep> steps)
        {
            var table = Table(add.SchemaObjectName);
            var rel = Resolve(add.SchemaObjectName);
            var defaults = new List<(string constraint, string column)>();
            foreach (var c in add.Definition.ColumnDefinitions)
            {
                bool nullable = !c.Constraints.OfType<NullableConstraintDefinition>().Any(n => !n.Nullable);
                bool values = !nullable || c.DefaultConstraint == null || c.DefaultConstraint.WithValues;
                steps.Add(new PgStep { Sql = "ALTER TABLE " + table + " ADD COLUMN " + ColumnDef(c, defaults, false, values) });
                if (!values) steps.Add(new PgStep { Sql = "ALTER TABLE " + table + " ALTER COLUMN " + Q(c.ColumnIdentifier.Value) + " SET DEFAULT " + Expr(c.DefaultConstraint.Expression) });
            }
            foreach (var k in add.Definition.TableConstraints)
            {
                if (k is DefaultConstraintDefinition d)
                {
                    var col = Column(d.Column.Value, rel);
                    steps.Add(new PgStep { Sql = $"SELECT tsql.add_default({(d.ConstraintIdentifier == null ? "NULL" : Lit(d.ConstraintIdentifier.Value))}, {Lit(table)}::regclass, {Lit(col.Trim('"'))})" });
                    steps.Add(new PgStep { Sql = "ALTER TABLE " + table + " ALTER COLUMN " + col + " SET DEFAULT " + Expr(d.Expression) });
                }
                else steps.Add(new PgStep { Sql = "ALTER TABLE " + table + " ADD " + Constraint(k, null) });
            }
            foreach (var d in defaults) steps.Add(new PgStep { Sql = $"SELECT tsql.add_default({(d.constraint == null ? "NULL" : Lit(d.constraint))}, {Lit(table)}::regclass, {Lit(d.column)})" });
        }

        string ColumnName(ColumnReferenceExpression c, Relation rel)
        {
            var ids = c.MultiPartIdentifier.Identifiers;
            var name = ids[ids.Count - 1].Value;
            return rel != null ? Column(name, rel) : Column(name);
        }

        // CREATE FUNCTION (scalar) -> PL/pgSQL.
        string Function(CreateFunctionStatement f)
        {
            if (f.ReturnType is not ScalarFunctionReturnType rt) throw No(f);
            PlpgsqlVariables = true;
            var decls = new List<string>();
            var body = Block(f.StatementList.Statements, decls);
            var pars = string.Join(", ", f.Parameters.Select(p => Q(p.VariableName.Value) + " " + Type(p.DataType)));
            return "CREATE FUNCTION dbo." + Q(f.Name.BaseIdentifier.Value) + "(" + pars + ") RETURNS " + Type(rt.DataType) +
                " LANGUAGE plpgsql SET search_path = dbo, tsql, public AS $fn$ " + (decls.Count > 0 ? "DECLARE " + string.Concat(decls.Select(d => d + "; ")) : "") +
                "BEGIN " + body + " END $fn$";
        }

        string Block(IEnumerable<TSqlStatement> statements, List<string> decls) => string.Concat(statements.Select(s => PlStatement(s, decls) + " "));

        string PlStatement(TSqlStatement s, List<string> decls)
        {
            switch (s)
            {
                case DeclareVariableStatement d:
                    foreach (var e in d.Declarations) decls.Add(Q(e.VariableName.Value) + " " + Type(e.DataType) + (e.Value != null ? " := " + Expr(e.Value) : ""));
                    return "";
                case SetVariableStatement sv: return Q(sv.Variable.Name) + " := " + Expr(sv.Expression) + ";";
                case IfStatement i: return "IF " + Bool(i.Predicate) + " THEN " + PlStatement(i.ThenStatement, decls) + (i.ElseStatement != null ? " ELSE " + PlStatement(i.ElseStatement, decls) : "") + " END IF;";
                case BeginEndBlockStatement b: return Block(b.StatementList.Statements, decls);
                case ReturnStatement r: return "RETURN " + Expr(r.Expression) + ";";
                case SelectStatement sel when sel.QueryExpression is QuerySpecification q && q.SelectElements.All(e => e is SelectSetVariable):
                    {
                        var vars = q.SelectElements.Cast<SelectSetVariable>().ToList();
                        var sql = Query(q, null, vars.Select(v => v.Expression).ToList());
                        var into = " INTO " + string.Join(", ", vars.Select(v => Q(v.Variable.Name)));
                        var from = sql.IndexOf(" FROM ", StringComparison.Ordinal);
                        return (from < 0 ? sql + into : sql.Insert(from, into)) + ";";
                    }
            }
            throw No(s);
        }

        // ---------------------------------------------------------------- types

        public static string TsqlTypeName(DataTypeReference t)
        {
            var name = t.Name.BaseIdentifier.Value.ToLowerInvariant();
            if (t is SqlDataTypeReference st && st.Parameters.Count > 0)
                name += "(" + string.Join(",", st.Parameters.Select(p => p is MaxLiteral ? "max" : p.Value)) + ")";
            return name;
        }

        public string Type(DataTypeReference t) => TypeFromName(TsqlTypeName(t)) ?? throw No(t);

        // The PostgreSQL type of a T-SQL type name ("int", "nvarchar(50)", "decimal(18,2)").
        public string TypeFromName(string name)
        {
            var baseName = name.Split('(')[0];
            switch (baseName)
            {
                case "int": case "integer": return "integer";
                case "bigint": return "bigint";
                case "smallint": return "smallint";
                // Only the base name is matched, so float(24) and smaller also become double
                // precision here. SQL Server stores float(1) through float(24) as real.
                case "float": return "double precision";
                case "real": return "real";
                case "decimal": case "numeric": return "numeric" + (name.Contains('(') ? name.Substring(baseName.Length) : "(18,0)");
                case "money": return "numeric(19,4)";
                case "smallmoney": return "numeric(10,4)";
                // All three types become millisecond timestamps. SQL Server's datetime2 keeps up
                // to seven fractional digits, and smalldatetime rounds to the minute.
                case "datetime": case "datetime2": case "smalldatetime": return "timestamp(3)";
                case "datetimeoffset": return "timestamptz";
                case "date": return "date";
                case "time": return "time";
                case "uniqueidentifier": return "uuid";
                case "bit": case "tinyint": Types.Add(baseName); return "tsql." + baseName;
                case "char": case "nchar": case "varchar": case "nvarchar": case "text": case "ntext": case "sysname": case "xml":
                case "binary": case "varbinary": case "image":
                    if (baseName == "sysname") name = "nvarchar(128)";
                    if ((baseName == "varchar" || baseName == "nvarchar" || baseName == "char" || baseName == "nchar" || baseName == "varbinary" || baseName == "binary") && !name.Contains('('))
                        name += "(1)";
                    Types.Add(name);
                    return "tsql." + Q(name);
            }
            return null;
        }

        // A type for CAST/CONVERT; strings and binaries without their length.
        string CastType(DataTypeReference t, out string hint)
        {
            var name = TsqlTypeName(t);
            var baseName = name.Split('(')[0];
            hint = baseName == "bit" || baseName == "tinyint" || baseName == "smallint" ? baseName : null;
            switch (baseName)
            {
                // The length is dropped, so CAST('abcdef' AS varchar(3)) keeps all six characters
                // here. SQL Server truncates to the given length, and to 30 characters when CAST
                // names varchar with no length.
                case "char": case "nchar": case "varchar": case "nvarchar": case "text": case "ntext": case "sysname": case "xml": return "public.citext";
                case "binary": case "varbinary": case "image": return "bytea";
            }
            return Type(t);
        }

        // ---------------------------------------------------------------- queries

        public string Query(QueryExpression q, Dictionary<int, string> hints, List<ScalarExpression> replaceSelect = null)
        {
            string sql;
            switch (q)
            {
                case QuerySpecification s: sql = Spec(s, hints, replaceSelect); break;
                case BinaryQueryExpression b:
                    sql = "(" + Query(b.FirstQueryExpression, hints) + ") " + b.BinaryQueryExpressionType.ToString().ToUpperInvariant() + (b.All ? " ALL" : "") + " (" + Query(b.SecondQueryExpression, null) + ")";
                    break;
                case QueryParenthesisExpression p: sql = "(" + Query(p.QueryExpression, hints) + ")"; break;
                default: throw No(q);
            }
            if (q.OrderByClause != null) sql += " ORDER BY " + string.Join(", ", q.OrderByClause.OrderByElements.Select(o => Expr(o.Expression) + (o.SortOrder == SortOrder.Descending ? " DESC" : "")));
            if (q is QuerySpecification qs && qs.TopRowFilter != null && !(qs.TopRowFilter.Percent && Unwrap(qs.TopRowFilter.Expression) is IntegerLiteral { Value: "100" }))
            {
                if (qs.TopRowFilter.Percent || qs.TopRowFilter.WithTies) throw No(qs.TopRowFilter);
                sql += " LIMIT " + Expr(qs.TopRowFilter.Expression);
            }
            if (q.OffsetClause != null) sql += (q.OffsetClause.FetchExpression != null ? " LIMIT " + Expr(q.OffsetClause.FetchExpression) : "") + " OFFSET " + Expr(q.OffsetClause.OffsetExpression);
            if (q.ForClause != null) throw No(q.ForClause);
            return sql;
        }

        string Spec(QuerySpecification s, Dictionary<int, string> hints, List<ScalarExpression> replaceSelect)
        {
            var sql = "SELECT " + (s.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "");
            if (replaceSelect != null) sql += string.Join(", ", replaceSelect.Select(Expr));
            else
            {
                var items = new List<string>();
                for (int i = 0; i < s.SelectElements.Count; i++)
                {
                    switch (s.SelectElements[i])
                    {
                        case SelectScalarExpression e:
                            {
                                var x = Expr(e.Expression);
                                if (hints != null && StaticType(e.Expression, 0) is string hint) hints[i] = hint;
                                var alias = e.ColumnName?.Value;
                                items.Add(alias != null ? x + " AS " + Q(alias) : x);
                                break;
                            }
                        case SelectStarExpression st:
                            items.Add(st.Qualifier != null ? Qualifier(st.Qualifier.Identifiers, st.Qualifier.Identifiers.Count) + ".*" : "*");
                            break;
                        default: throw No(s.SelectElements[i]);
                    }
                }
                sql += string.Join(", ", items);
            }
            if (s.FromClause != null) sql += " FROM " + From(s.FromClause);
            if (s.WhereClause != null) sql += Where(s.WhereClause);
            if (s.GroupByClause != null)
                sql += " GROUP BY " + string.Join(", ", s.GroupByClause.GroupingSpecifications.Select(g => g is ExpressionGroupingSpecification eg ? Expr(eg.Expression) : throw No(g)));
            if (s.HavingClause != null) sql += " HAVING " + Bool(s.HavingClause.SearchCondition);
            return sql;
        }

        // bit and tinyint, which PostgreSQL holds as smallint: the T-SQL type of a result column where the SQL shows it.
        string StaticType(ScalarExpression e, int depth)
        {
            if (depth > 8) return null;
            switch (Unwrap(e))
            {
                case CastCall c: { CastType(c.DataType, out var h); return h; }
                case ConvertCall c: { CastType(c.DataType, out var h); return h; }
                case SearchedCaseExpression sc: return sc.WhenClauses.Select(w => StaticType(w.ThenExpression, depth + 1)).FirstOrDefault(t => t != null) ?? (sc.ElseExpression != null ? StaticType(sc.ElseExpression, depth + 1) : null);
                case SimpleCaseExpression sc: return sc.WhenClauses.Select(w => StaticType(w.ThenExpression, depth + 1)).FirstOrDefault(t => t != null) ?? (sc.ElseExpression != null ? StaticType(sc.ElseExpression, depth + 1) : null);
                case CoalesceExpression co: return StaticType(co.Expressions[0], depth + 1);
                case ColumnReferenceExpression c when c.ColumnType == Microsoft.SqlServer.TransactSql.ScriptDom.ColumnType.Regular:
                    {
                        var ids = c.MultiPartIdentifier.Identifiers;
                        if (ids.Count == 2 && derivedNodes.TryGetValue(ids[0].Value, out var d) && d.QueryExpression is QuerySpecification q)
                        {
                            var item = q.SelectElements.OfType<SelectScalarExpression>().FirstOrDefault(x =>
                                (x.ColumnName?.Value ?? (Unwrap(x.Expression) as ColumnReferenceExpression)?.MultiPartIdentifier.Identifiers.Last().Value)?.Equals(ids[1].Value, StringComparison.OrdinalIgnoreCase) == true);
                            return item == null ? null : StaticType(item.Expression, depth + 1);
                        }
                        var t = ColumnType(c);
                        return t == "bit" || t == "tinyint" ? t : null;
                    }
            }
            return null;
        }

        static ScalarExpression Unwrap(ScalarExpression e) { while (e is ParenthesisExpression p) e = p.Expression; return e; }

        string From(FromClause f) => string.Join(", ", f.TableReferences.Select(TableRef));

        string TableRef(TableReference t)
        {
            switch (t)
            {
                case NamedTableReference n:
                    return Table(n.SchemaObject) + (n.Alias != null ? " AS " + Q(n.Alias.Value.ToLowerInvariant()) : "");
                case QualifiedJoin j:
                    {
                        var kind = j.QualifiedJoinType switch { QualifiedJoinType.Inner => "INNER JOIN", QualifiedJoinType.LeftOuter => "LEFT JOIN", QualifiedJoinType.RightOuter => "RIGHT JOIN", _ => "FULL JOIN" };
                        var second = TableRef(j.SecondTableReference);
                        if (j.SecondTableReference is JoinTableReference) second = "(" + second + ")";
                        return TableRef(j.FirstTableReference) + " " + kind + " " + second + " ON " + Bool(j.SearchCondition);
                    }
                case UnqualifiedJoin u:
                    {
                        var second = TableRef(u.SecondTableReference);
                        return u.UnqualifiedJoinType switch
                        {
                            UnqualifiedJoinType.CrossJoin => TableRef(u.FirstTableReference) + " CROSS JOIN " + second,
                            UnqualifiedJoinType.CrossApply => TableRef(u.FirstTableReference) + " CROSS JOIN LATERAL " + second,
                            UnqualifiedJoinType.OuterApply => TableRef(u.FirstTableReference) + " LEFT JOIN LATERAL " + second + " ON true",
                            _ => throw No(u)
                        };
                    }
                case JoinParenthesisTableReference p: return "(" + TableRef(p.Join) + ")";
                case QueryDerivedTable d:
                    return "(" + Query(d.QueryExpression, null) + ") AS " + Q(d.Alias.Value.ToLowerInvariant()) + (d.Columns.Count > 0 ? " (" + string.Join(", ", d.Columns.Select(c => Q(c.Value))) + ")" : "");
            }
            throw No(t);
        }

        // ---------------------------------------------------------------- expressions

        string Qualifier(IList<Identifier> ids, int count)
        {
            // [db.][schema.]table or alias
            var last = ids[count - 1].Value;
            if (count == 1 && (aliases.ContainsKey(last) || derived.Contains(last) || IsTemp(last))) return Q(last.ToLowerInvariant());
            var schema = count >= 2 ? ids[count - 2].Value : null;
            if (schema != null && schema.Equals("sys", StringComparison.OrdinalIgnoreCase)) return "tsql.sys_" + last.ToLowerInvariant();
            var rel = cat.Find("dbo", last);
            return rel != null ? Q(rel.Name) : Q(last);
        }

        public string Expr(ScalarExpression e)
        {
            switch (e)
            {
                case null: return "NULL";
                case ColumnReferenceExpression c:
                    {
                        if (c.ColumnType == Microsoft.SqlServer.TransactSql.ScriptDom.ColumnType.Wildcard) return "*";
                        if (c.ColumnType != Microsoft.SqlServer.TransactSql.ScriptDom.ColumnType.Regular) throw No(c);
                        var ids = c.MultiPartIdentifier.Identifiers;
                        var name = ids[ids.Count - 1].Value;
                        if (ids.Count == 1) return Column(name);
                        var q = ids[ids.Count - 2].Value;
                        Relation rel = null;
                        if (ids.Count == 2 && aliases.TryGetValue(q, out var ar)) rel = ar;
                        else if (!derived.Contains(q)) rel = cat.Find("dbo", q);
                        return Qualifier(ids, ids.Count - 1) + "." + (rel != null ? Column(name, rel) : Q(name));
                    }
                case IntegerLiteral i: return i.Value;
                case NumericLiteral n: return n.Value;
                case RealLiteral r: return r.Value;
                case MoneyLiteral m: return m.Value;
                case StringLiteral s: return Lit(s.Value);
                case NullLiteral: return "NULL";
                case DefaultLiteral: return "DEFAULT";
                case BinaryLiteral b: return "'\\x" + b.Value.Substring(2) + "'::bytea";
                case VariableReference v: return Var(v.Name);
                case GlobalVariableExpression g:
                    switch (g.Name.ToUpperInvariant())
                    {
                        // @@IDENTITY and SCOPE_IDENTITY below read the same variable, so the stub
                        // does not tell them apart. In SQL Server, @@IDENTITY also sees identity
                        // values made by triggers.
                        case "@@IDENTITY": return Var("@__identity");
                        case "@@ROWCOUNT": return Var("@__rowcount");
                        case "@@TRANCOUNT": return Var("@__trancount");
                        // This is always 0. SQL Server gives the error number of the last
                        // statement, which is 0 only when that statement succeeded.
                        case "@@ERROR": return "0";
                        case "@@VERSION": return "'Microsoft SQL Server 2022 (stand-in over ' || version() || ')'";
                        case "@@SPID": return "pg_backend_pid()";
                        // This is a fixed text on every host. SQL Server gives the name of the
                        // server instance.
                        case "@@SERVERNAME": return "'127.0.0.1'";
                    }
                    throw No(g);
                case ParenthesisExpression p: return "(" + Expr(p.Expression) + ")";
                case UnaryExpression u: return (u.UnaryExpressionType == UnaryExpressionType.Negative ? "-" : u.UnaryExpressionType == UnaryExpressionType.BitwiseNot ? "~" : "+") + Expr(u.Expression);
                case BinaryExpression b:
                    {
                        var op = b.BinaryExpressionType switch
                        {
                            BinaryExpressionType.Add => "+", BinaryExpressionType.Subtract => "-", BinaryExpressionType.Multiply => "*", BinaryExpressionType.Divide => "/",
                            BinaryExpressionType.Modulo => "%", BinaryExpressionType.BitwiseAnd => "&", BinaryExpressionType.BitwiseOr => "|", BinaryExpressionType.BitwiseXor => "#", _ => throw No(b)
                        };
                        return Expr(b.FirstExpression) + " " + op + " " + Expr(b.SecondExpression);
                    }
                case CastCall cc: return "CAST(" + Expr(cc.Parameter) + " AS " + CastType(cc.DataType, out _) + ")";
                case ConvertCall cv:
                    {
                        var target = CastType(cv.DataType, out _);
                        // CONVERT(char, date, style): the date styles the code uses
                        if (target == "public.citext" && cv.Style is IntegerLiteral style && DateStyles.TryGetValue(style.Value, out var format))
                            return Ci("to_char(CAST(" + Expr(cv.Parameter) + " AS timestamp), '" + format + "')");
                        // Styles not in DateStyles, and any style on a non-string target, are
                        // ignored and the value is plainly cast. SQL Server formats or parses by
                        // the style.
                        return "CAST(" + Expr(cv.Parameter) + " AS " + target + ")";
                    }
                // TRY_CAST becomes a plain CAST, so a failed conversion raises an error here. SQL
                // Server's TRY_CAST gives NULL instead.
                case TryCastCall tc: return "CAST(" + Expr(tc.Parameter) + " AS " + CastType(tc.DataType, out _) + ")";
                case SearchedCaseExpression sc:
                    return "CASE " + string.Concat(sc.WhenClauses.Select(w => "WHEN " + Bool(w.WhenExpression) + " THEN " + Expr(w.ThenExpression) + " ")) + (sc.ElseExpression != null ? "ELSE " + Expr(sc.ElseExpression) + " " : "") + "END";
                case SimpleCaseExpression sc:
                    return "CASE " + Expr(sc.InputExpression) + " " + string.Concat(sc.WhenClauses.Select(w => "WHEN " + Expr(w.WhenExpression) + " THEN " + Expr(w.ThenExpression) + " ")) + (sc.ElseExpression != null ? "ELSE " + Expr(sc.ElseExpression) + " " : "") + "END";
                case CoalesceExpression co: return "coalesce(" + string.Join(", ", co.Expressions.Select(Expr)) + ")";
                case NullIfExpression ni: return "nullif(" + Expr(ni.FirstExpression) + ", " + Expr(ni.SecondExpression) + ")";
                case IIfCall iif: return "CASE WHEN " + Bool(iif.Predicate) + " THEN " + Expr(iif.ThenExpression) + " ELSE " + Expr(iif.ElseExpression) + " END";
                case ScalarSubquery sq: return "(" + Query(sq.QueryExpression, null) + ")";
                case LeftFunctionCall l: return Ci("left(CAST(" + Expr(l.Parameters[0]) + " AS text), " + Expr(l.Parameters[1]) + ")");
                case RightFunctionCall r: return Ci("right(CAST(" + Expr(r.Parameters[0]) + " AS text), " + Expr(r.Parameters[1]) + ")");
                case ParameterlessCall pc when pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp: return "tsql.datetime_grid(clock_timestamp()::timestamp)";
                case FunctionCall f: return Call(f);
            }
            throw No(e);
        }

        string Var(string name)
        {
            if (PlpgsqlVariables) return Q(name);
            UsedVariables.Add(name);
            return name;
        }

        static readonly Dictionary<string, string> DateStyles = new()
        {
            ["8"] = "HH24:MI:SS", ["108"] = "HH24:MI:SS", ["14"] = "HH24:MI:SS:MS", ["114"] = "HH24:MI:SS:MS",
            ["20"] = "YYYY-MM-DD HH24:MI:SS", ["120"] = "YYYY-MM-DD HH24:MI:SS", ["21"] = "YYYY-MM-DD HH24:MI:SS.MS", ["121"] = "YYYY-MM-DD HH24:MI:SS.MS",
            ["23"] = "YYYY-MM-DD", ["101"] = "MM/DD/YYYY", ["103"] = "DD/MM/YYYY", ["111"] = "YYYY/MM/DD", ["112"] = "YYYYMMDD", ["126"] = "YYYY-MM-DD\"T\"HH24:MI:SS.MS"
        };

        public static string Lit(string s) => "'" + s.Replace("'", "''") + "'";

        string Txt(ScalarExpression e) => "CAST(" + Expr(e) + " AS text)";
        static string Ci(string text) => "CAST(" + text + " AS public.citext)";

        string Call(FunctionCall f)
        {
            var name = f.FunctionName.Value.ToUpperInvariant();
            var p = f.Parameters;
            string Arg(int i) => Expr(p[i]);
            string Part(int i) => Lit(p[i] is ColumnReferenceExpression c ? c.MultiPartIdentifier.Identifiers[0].Value : p[i] is StringLiteral s ? s.Value : Text(p[i]).Trim());
            if (f.CallTarget != null)
            {
                if (f.CallTarget is not MultiPartIdentifierCallTarget) throw No(f);
                var fn = f.FunctionName.Value;
                return "dbo." + Q(cat.Functions.TryGetValue(fn, out var real) ? real : fn) + "(" + string.Join(", ", p.Select(Expr)) + ")";
            }
            if (f.OverClause != null)
            {
                var over = " OVER (" + (f.OverClause.Partitions.Count > 0 ? "PARTITION BY " + string.Join(", ", f.OverClause.Partitions.Select(Expr)) + " " : "") +
                    (f.OverClause.OrderByClause != null ? "ORDER BY " + string.Join(", ", f.OverClause.OrderByClause.OrderByElements.Select(o => Expr(o.Expression) + (o.SortOrder == SortOrder.Descending ? " DESC" : ""))) : "") + ")";
                return name.ToLowerInvariant() + "(" + string.Join(", ", p.Select(Expr)) + ")" + over;
            }
            var distinct = f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
            switch (name)
            {
                case "GETDATE": case "SYSDATETIME": return "tsql.datetime_grid(clock_timestamp()::timestamp)";
                case "GETUTCDATE": case "SYSUTCDATETIME": return "tsql.datetime_grid((clock_timestamp() AT TIME ZONE 'UTC')::timestamp)";
                case "ISNULL": return "coalesce(" + Arg(0) + ", " + Arg(1) + ")";
                case "LEN": return "length(rtrim(" + Txt(p[0]) + "))";
                case "DATALENGTH": return "octet_length(" + Arg(0) + ")";
                case "LTRIM": case "RTRIM": case "UPPER": case "LOWER": case "REVERSE": return Ci(name.ToLowerInvariant() + "(" + Txt(p[0]) + ")");
                case "TRIM": return Ci("btrim(" + Txt(p[0]) + ")");
                case "SUBSTRING": return Ci("substr(" + Txt(p[0]) + ", " + Arg(1) + ", " + Arg(2) + ")");
                case "REPLACE": return Ci("replace(" + Txt(p[0]) + ", " + Txt(p[1]) + ", " + Txt(p[2]) + ")");
                case "CHARINDEX": return "tsql.charindex(" + Txt(p[0]) + ", " + Txt(p[1]) + (p.Count > 2 ? ", " + Arg(2) : "") + ")";
                case "PATINDEX": throw No(f);
                case "REPLICATE": return Ci("repeat(" + Txt(p[0]) + ", " + Arg(1) + ")");
                case "SPACE": return "repeat(' ', " + Arg(0) + ")";
                case "CHAR": case "NCHAR": return "chr(" + Arg(0) + ")";
                case "ASCII": case "UNICODE": return "ascii(" + Txt(p[0]) + ")";
                // The length and decimal arguments are ignored and the number is simply cast to
                // text. SQL Server's STR right-justifies to 10 characters by default and rounds to
                // 0 decimals.
                case "STR": return Ci("CAST(" + Arg(0) + " AS text)");
                case "CONCAT": return Ci("concat(" + string.Join(", ", p.Select(Expr)) + ")");
                case "DATEADD": return "tsql.dateadd(" + Part(0) + ", " + Arg(1) + ", " + Arg(2) + ")";
                case "DATEDIFF": return "tsql.datediff(" + Part(0) + ", " + Arg(1) + ", " + Arg(2) + ")";
                case "DATEPART": return "tsql.datepart(" + Part(0) + ", " + Arg(1) + ")";
                case "YEAR": case "MONTH": case "DAY": return "CAST(extract(" + name.ToLowerInvariant() + " FROM " + Arg(0) + ") AS integer)";
                // PostgreSQL's one-argument log is base 10, while SQL Server's LOG(x) is the
                // natural log. PostgreSQL's log(a, b) takes a as the base, but SQL Server's LOG(x,
                // base) takes the second argument as the base. Passing arguments through unchanged
                // therefore gives other results for LOG.
                case "ABS": case "FLOOR": case "SIGN": case "SQRT": case "POWER": case "EXP": case "LOG": return name.ToLowerInvariant() + "(" + string.Join(", ", p.Select(Expr)) + ")";
                case "CEILING": return "ceil(" + Arg(0) + ")";
                // A third argument is ignored. SQL Server's ROUND truncates instead of rounding
                // when the third argument is nonzero.
                case "ROUND": return "round(CAST(" + Arg(0) + " AS numeric), " + Arg(1) + ")";
                case "COUNT": return "CAST(count(" + distinct + Arg(0) + ") AS integer)";
                case "COUNT_BIG": return "count(" + distinct + Arg(0) + ")";
                case "SUM": case "AVG":
                    {
                        var t = Unwrap(p[0]) is ColumnReferenceExpression col ? ColumnType(col) : null;
                        var agg = name == "AVG" && (t == "int" || t == "smallint" || t == "tinyint" || t == "bigint") ? "trunc(avg(" + distinct + Arg(0) + "))" : name.ToLowerInvariant() + "(" + distinct + Arg(0) + ")";
                        return t == "int" || t == "smallint" || t == "tinyint" ? "CAST(" + agg + " AS integer)" : t == "bigint" ? "CAST(" + agg + " AS bigint)" : agg;
                    }
                case "MIN": case "MAX": return name.ToLowerInvariant() + "(" + distinct + Arg(0) + ")";
                case "SCOPE_IDENTITY": return Var("@__identity");
                case "NEWID": return "gen_random_uuid()";
                case "ISNUMERIC": return "tsql.isnumeric(" + Txt(p[0]) + ")";
                case "QUOTENAME": return "tsql.quotename(" + Txt(p[0]) + (p.Count > 1 ? ", " + Txt(p[1]) : "") + ")";
                case "OBJECT_ID": return "tsql.object_id(" + Txt(p[0]) + (p.Count > 1 ? ", " + Txt(p[1]) : "") + ")";
                case "OBJECT_NAME": return "tsql.object_name(" + Arg(0) + ")";
                case "COL_NAME": return "tsql.col_name(" + Arg(0) + ", " + Arg(1) + ")";
                case "DB_ID": return "tsql.db_id(" + (p.Count > 0 ? Txt(p[0]) : "") + ")";
                // Any database id argument is ignored. SQL Server's DB_NAME(id) names the database
                // with that id.
                case "DB_NAME": return "tsql.db_name()";
                // Every schema id gives 'dbo'. SQL Server's SCHEMA_NAME returns the name of the
                // schema with the given id, or the caller's default schema when there is no
                // argument.
                case "SCHEMA_NAME": return "'dbo'";
                // Any schema name argument is ignored. SQL Server's SCHEMA_ID looks up the schema
                // it is given.
                case "SCHEMA_ID": return "(SELECT schema_id FROM tsql.sys_schemas)";
                // Every property gives NULL. SQL Server returns the value of the named property
                // and gives NULL only for an unknown name.
                case "SERVERPROPERTY": return "NULL";
            }
            throw No(f);
        }

        // ---------------------------------------------------------------- predicates

        public string Bool(BooleanExpression b)
        {
            switch (b)
            {
                case BooleanParenthesisExpression p: return "(" + Bool(p.Expression) + ")";
                case BooleanBinaryExpression bb: return Bool(bb.FirstExpression) + (bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + Bool(bb.SecondExpression);
                case BooleanNotExpression n: return "NOT (" + Bool(n.Expression) + ")";
                case BooleanIsNullExpression isn: return Expr(isn.Expression) + (isn.IsNot ? " IS NOT NULL" : " IS NULL");
                case BooleanComparisonExpression c:
                    {
                        var op = c.ComparisonType switch
                        {
                            BooleanComparisonType.Equals => "=", BooleanComparisonType.GreaterThan => ">", BooleanComparisonType.LessThan => "<",
                            BooleanComparisonType.GreaterThanOrEqualTo => ">=", BooleanComparisonType.LessThanOrEqualTo => "<=",
                            BooleanComparisonType.NotEqualToBrackets => "<>", BooleanComparisonType.NotEqualToExclamation => "<>",
                            BooleanComparisonType.NotLessThan => ">=", BooleanComparisonType.NotGreaterThan => "<=", _ => throw No(c)
                        };
                        return Operand(c.FirstExpression, c.SecondExpression) + " " + op + " " + Operand(c.SecondExpression, c.FirstExpression);
                    }
                case LikePredicate l:
                    // ILIKE always matches case-insensitively. In SQL Server, case sensitivity
                    // follows the collation of the operands.
                    return Txt(l.FirstExpression) + (l.NotDefined ? " NOT ILIKE " : " ILIKE ") + Expr(l.SecondExpression) + " ESCAPE " + (l.EscapeExpression != null ? Expr(l.EscapeExpression) : "''");
                case InPredicate i:
                    return Expr(i.Expression) + (i.NotDefined ? " NOT IN (" : " IN (") + (i.Subquery != null ? Query(i.Subquery.QueryExpression, null) : string.Join(", ", i.Values.Select(v => Operand(v, i.Expression)))) + ")";
                case ExistsPredicate ex: return "EXISTS (" + Query(ex.Subquery.QueryExpression, null) + ")";
                case BooleanTernaryExpression t:
                    return Expr(t.FirstExpression) + (t.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ") + Expr(t.SecondExpression) + " AND " + Expr(t.ThirdExpression);
            }
            throw No(b);
        }

        // A string literal compared with or stored in a number column is converted as SQL Server converts it ('' is 0).
        string Operand(ScalarExpression e, ScalarExpression other) =>
            Unwrap(other) is ColumnReferenceExpression c ? Coerce(e, ColumnType(c)) : Expr(e);

        // A value stored in a column is converted to the column's type, as SQL Server converts it on assignment.
        string Assign(ScalarExpression e, string type)
        {
            var u = Unwrap(e);
            if (type == null || u is Literal) return Coerce(e, type);
            var pg = TypeFromName(type);
            return pg == null ? Expr(e) : "CAST(" + Expr(e) + " AS " + pg + ")";
        }

        string Coerce(ScalarExpression e, string type)
        {
            if (Unwrap(e) is StringLiteral s && type != null && (type == "int" || type == "bigint" || type == "smallint" || type == "tinyint" || type == "bit" || type.StartsWith("decimal") || type == "float" || type == "real"))
            {
                var v = s.Value.Trim();
                return v == "" ? "0" : decimal.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out _) ? v : Lit(s.Value);
            }
            return Expr(e);
        }
    }
}
