-- Stand-in for SQL Server: what every PostgreSQL database behind it holds besides the user's tables.
-- Schema dbo holds the user's objects; schema tsql holds the T-SQL types (domains), the INFORMATION_SCHEMA and
-- sys.* views, the T-SQL functions and the register of named DEFAULT constraints. Run on first use of a database.
CREATE EXTENSION IF NOT EXISTS citext SCHEMA public;
CREATE SCHEMA IF NOT EXISTS dbo;
CREATE SCHEMA IF NOT EXISTS tsql;

-- DEFAULT constraints are named objects in SQL Server, not in PostgreSQL.
CREATE TABLE IF NOT EXISTS tsql.default_constraints (id serial PRIMARY KEY, name citext NOT NULL, relid oid NOT NULL, attnum int2 NOT NULL);
-- Stored procedures are kept as their T-SQL text and run by the stand-in itself.
CREATE TABLE IF NOT EXISTS tsql.procedures (id serial PRIMARY KEY, name citext NOT NULL UNIQUE, definition text NOT NULL);

-- T-SQL types that PostgreSQL lacks become domains named by their T-SQL spelling, e.g. tsql."nvarchar(50)".
-- Character types compare case-insensitively (citext), as under Arabic_CI_AS.
CREATE OR REPLACE FUNCTION tsql.ensure_type(t text) RETURNS void LANGUAGE plpgsql AS $$
DECLARE n text := split_part(t, '(', 1); len text := nullif(rtrim(split_part(t, '(', 2), ')'), '');
BEGIN
  IF EXISTS (SELECT 1 FROM pg_type ty JOIN pg_namespace ns ON ns.oid = ty.typnamespace WHERE ns.nspname = 'tsql' AND ty.typname = t) THEN RETURN; END IF;
  IF n IN ('char', 'nchar', 'varchar', 'nvarchar', 'text', 'ntext', 'sysname', 'xml') THEN
    EXECUTE format('CREATE DOMAIN tsql.%I AS public.citext', t) || CASE WHEN len IS NOT NULL AND len <> 'max' THEN format(' CHECK (length(VALUE) <= %s)', len) ELSE '' END;
  ELSIF n IN ('binary', 'varbinary', 'image', 'timestamp', 'rowversion') THEN
    EXECUTE format('CREATE DOMAIN tsql.%I AS bytea', t) || CASE WHEN len IS NOT NULL AND len <> 'max' THEN format(' CHECK (octet_length(VALUE) <= %s)', len) ELSE '' END;
  ELSIF n = 'bit' THEN CREATE DOMAIN tsql.bit AS smallint CHECK (VALUE IN (0, 1));
  ELSIF n = 'tinyint' THEN CREATE DOMAIN tsql.tinyint AS smallint CHECK (VALUE BETWEEN 0 AND 255);
  END IF;
EXCEPTION WHEN duplicate_object OR unique_violation THEN NULL;
END $$;

-- The T-SQL name of a column type.
CREATE OR REPLACE FUNCTION tsql.typename(t oid, m int) RETURNS text LANGUAGE sql STABLE AS $$
  SELECT CASE WHEN n.nspname = 'tsql' THEN ty.typname
    ELSE CASE ty.typname WHEN 'int4' THEN 'int' WHEN 'int8' THEN 'bigint' WHEN 'int2' THEN 'smallint' WHEN 'float8' THEN 'float'
      WHEN 'float4' THEN 'real' WHEN 'timestamp' THEN 'datetime' WHEN 'timestamptz' THEN 'datetimeoffset' WHEN 'uuid' THEN 'uniqueidentifier'
      WHEN 'numeric' THEN replace(format_type(t, m), 'numeric', 'decimal') WHEN 'bool' THEN 'bit' WHEN 'bytea' THEN 'varbinary(max)'
      WHEN 'text' THEN 'nvarchar(max)' WHEN 'citext' THEN 'nvarchar(max)' ELSE ty.typname END END
  FROM pg_type ty JOIN pg_namespace n ON n.oid = ty.typnamespace WHERE ty.oid = t $$;

-- INFORMATION_SCHEMA
CREATE OR REPLACE VIEW tsql.is_tables AS
  SELECT current_database()::citext AS "TABLE_CATALOG", n.nspname::citext AS "TABLE_SCHEMA", c.relname::citext AS "TABLE_NAME",
    (CASE c.relkind WHEN 'v' THEN 'VIEW' ELSE 'BASE TABLE' END)::citext AS "TABLE_TYPE"
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = 'dbo' AND c.relkind IN ('r', 'v', 'p');
CREATE OR REPLACE VIEW tsql.is_views AS
  SELECT "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME" FROM tsql.is_tables WHERE "TABLE_TYPE" = 'VIEW';
CREATE OR REPLACE VIEW tsql.is_columns AS
  SELECT current_database()::citext AS "TABLE_CATALOG", n.nspname::citext AS "TABLE_SCHEMA", c.relname::citext AS "TABLE_NAME",
    a.attname::citext AS "COLUMN_NAME", a.attnum::int AS "ORDINAL_POSITION", pg_get_expr(d.adbin, d.adrelid)::citext AS "COLUMN_DEFAULT",
    (CASE WHEN a.attnotnull THEN 'NO' ELSE 'YES' END)::citext AS "IS_NULLABLE",
    split_part(tsql.typename(a.atttypid, a.atttypmod), '(', 1)::citext AS "DATA_TYPE",
    (CASE WHEN tsql.typename(a.atttypid, a.atttypmod) LIKE '%(max)' THEN -1
          WHEN tsql.typename(a.atttypid, a.atttypmod) ~ '^(n?(var)?char|(var)?binary)\(\d+\)$' THEN split_part(rtrim(tsql.typename(a.atttypid, a.atttypmod), ')'), '(', 2)::int END) AS "CHARACTER_MAXIMUM_LENGTH"
  FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace n ON n.oid = c.relnamespace
  LEFT JOIN pg_attrdef d ON d.adrelid = a.attrelid AND d.adnum = a.attnum
  WHERE n.nspname = 'dbo' AND c.relkind IN ('r', 'v', 'p') AND a.attnum > 0 AND NOT a.attisdropped;
CREATE OR REPLACE VIEW tsql.is_routines AS
  SELECT current_database()::citext AS "ROUTINE_CATALOG", 'dbo'::citext AS "ROUTINE_SCHEMA", p.proname::citext AS "ROUTINE_NAME",
    (CASE p.prokind WHEN 'p' THEN 'PROCEDURE' ELSE 'FUNCTION' END)::citext AS "ROUTINE_TYPE"
  FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace WHERE n.nspname = 'dbo'
  UNION ALL SELECT current_database()::citext, 'dbo'::citext, name, 'PROCEDURE'::citext FROM tsql.procedures;

-- sys.*
CREATE OR REPLACE VIEW tsql.sys_schemas AS SELECT n.oid::int AS schema_id, n.nspname::citext AS name FROM pg_namespace n WHERE n.nspname = 'dbo';
CREATE OR REPLACE VIEW tsql.sys_default_constraints AS
  SELECT (d.id + 1000000000)::int AS object_id, d.name, d.relid::int AS parent_object_id, d.attnum::int AS parent_column_id,
    'D'::citext AS type, c.relnamespace::int AS schema_id, pg_get_expr(ad.adbin, ad.adrelid)::citext AS definition
  FROM tsql.default_constraints d JOIN pg_class c ON c.oid = d.relid
  JOIN pg_attribute a ON a.attrelid = d.relid AND a.attnum = d.attnum AND NOT a.attisdropped
  LEFT JOIN pg_attrdef ad ON ad.adrelid = d.relid AND ad.adnum = d.attnum;
CREATE OR REPLACE VIEW tsql.sys_objects AS
  SELECT c.oid::int AS object_id, c.relname::citext AS name, (CASE c.relkind WHEN 'v' THEN 'V' ELSE 'U' END)::citext AS type,
    0 AS parent_object_id, c.relnamespace::int AS schema_id
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = 'dbo' AND c.relkind IN ('r', 'v', 'p')
  UNION ALL SELECT p.oid::int, p.proname::citext, 'FN'::citext, 0, p.pronamespace::int FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace WHERE n.nspname = 'dbo'
  UNION ALL SELECT k.oid::int, k.conname::citext, (CASE k.contype WHEN 'p' THEN 'PK' WHEN 'f' THEN 'F' WHEN 'u' THEN 'UQ' ELSE 'C' END)::citext, k.conrelid::int, k.connamespace::int
    FROM pg_constraint k JOIN pg_namespace n ON n.oid = k.connamespace WHERE n.nspname = 'dbo'
  UNION ALL SELECT object_id, name, type, parent_object_id, schema_id FROM tsql.sys_default_constraints
  UNION ALL SELECT c.oid::int, c.relname::citext, 'U'::citext, 0, c.relnamespace::int FROM pg_class c WHERE c.relnamespace = pg_my_temp_schema() AND c.relkind = 'r'
  UNION ALL SELECT (p.id + 1500000000)::int, p.name, 'P'::citext, 0, (SELECT oid::int FROM pg_namespace WHERE nspname = 'dbo') FROM tsql.procedures p;
CREATE OR REPLACE VIEW tsql.sys_tables AS SELECT object_id, name, type, schema_id FROM tsql.sys_objects WHERE type = 'U';
CREATE OR REPLACE VIEW tsql.sys_views AS SELECT object_id, name, type, schema_id FROM tsql.sys_objects WHERE type = 'V';
CREATE OR REPLACE VIEW tsql.sys_procedures AS SELECT object_id, name, type, schema_id FROM tsql.sys_objects WHERE type = 'P';
CREATE OR REPLACE VIEW tsql.sys_columns AS
  SELECT a.attrelid::int AS object_id, a.attname::citext AS name, a.attnum::int AS column_id, (NOT a.attnotnull)::int AS is_nullable,
    (a.attidentity <> '')::int AS is_identity
  FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace n ON n.oid = c.relnamespace
  WHERE n.nspname = 'dbo' AND a.attnum > 0 AND NOT a.attisdropped;
CREATE OR REPLACE VIEW tsql.sys_indexes AS
  SELECT i.indrelid::int AS object_id, ic.relname::citext AS name, ic.oid::int AS index_id, i.indisprimary::int AS is_primary_key, i.indisunique::int AS is_unique
  FROM pg_index i JOIN pg_class ic ON ic.oid = i.indexrelid JOIN pg_namespace n ON n.oid = ic.relnamespace WHERE n.nspname = 'dbo';

-- Functions
CREATE OR REPLACE FUNCTION tsql.object_id(obj text, kind text DEFAULT NULL) RETURNS int LANGUAGE sql STABLE AS $$
  WITH p AS (SELECT regexp_replace(replace(replace(obj, '[', ''), ']', ''), '^.*\.', '') AS n)
  SELECT CASE WHEN left(p.n, 1) = '#' THEN (SELECT c.oid::int FROM pg_class c WHERE c.relnamespace = pg_my_temp_schema() AND c.relname = lower(p.n))
    ELSE (SELECT o.object_id FROM tsql.sys_objects o WHERE lower(o.name) = lower(p.n) AND (kind IS NULL OR o.type = kind) LIMIT 1) END FROM p $$;
CREATE OR REPLACE FUNCTION tsql.object_name(id int) RETURNS citext LANGUAGE sql STABLE AS $$ SELECT name FROM tsql.sys_objects WHERE object_id = id LIMIT 1 $$;
CREATE OR REPLACE FUNCTION tsql.col_name(id int, col int) RETURNS citext LANGUAGE sql STABLE AS $$ SELECT attname::citext FROM pg_attribute WHERE attrelid = id::oid AND attnum = col $$;
CREATE OR REPLACE FUNCTION tsql.db_id(name text DEFAULT NULL) RETURNS int LANGUAGE sql STABLE AS $$ 
  SELECT oid::int FROM pg_database WHERE datname = CASE WHEN name IS NULL THEN current_database() ELSE coalesce(current_setting('tsql.prefix', true), '') || lower(name) END $$;
CREATE OR REPLACE FUNCTION tsql.db_name() RETURNS citext LANGUAGE sql STABLE AS $$
  SELECT coalesce(shobj_description(d.oid, 'pg_database'), substr(d.datname, length(coalesce(current_setting('tsql.prefix', true), '')) + 1))::citext
  FROM pg_database d WHERE d.datname = current_database() $$;
CREATE OR REPLACE FUNCTION tsql.isnumeric(v text) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT CASE WHEN v ~ '^\s*[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?\s*$' THEN 1 ELSE 0 END $$;
CREATE OR REPLACE FUNCTION tsql.quotename(v text, q text DEFAULT '[') RETURNS citext LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE WHEN q = '[' OR q = ']' THEN '[' || replace(v, ']', ']]') || ']' ELSE q || replace(v, q, q || q) || q END $$;
CREATE OR REPLACE FUNCTION tsql.charindex(needle text, hay text, start int DEFAULT 1) RETURNS int LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE WHEN strpos(lower(substr(hay, greatest(start, 1))), lower(needle)) = 0 THEN 0 ELSE strpos(lower(substr(hay, greatest(start, 1))), lower(needle)) + greatest(start, 1) - 1 END $$;
CREATE OR REPLACE FUNCTION tsql.unit(part text) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE lower(part) WHEN 'yy' THEN 'year' WHEN 'yyyy' THEN 'year' WHEN 'year' THEN 'year' WHEN 'qq' THEN 'quarter' WHEN 'q' THEN 'quarter' WHEN 'quarter' THEN 'quarter'
    WHEN 'mm' THEN 'month' WHEN 'm' THEN 'month' WHEN 'month' THEN 'month' WHEN 'dd' THEN 'day' WHEN 'd' THEN 'day' WHEN 'day' THEN 'day' WHEN 'dy' THEN 'doy' WHEN 'y' THEN 'doy' WHEN 'dayofyear' THEN 'doy'
    WHEN 'wk' THEN 'week' WHEN 'ww' THEN 'week' WHEN 'week' THEN 'week' WHEN 'dw' THEN 'dow' WHEN 'weekday' THEN 'dow' WHEN 'hh' THEN 'hour' WHEN 'hour' THEN 'hour'
    WHEN 'mi' THEN 'minute' WHEN 'n' THEN 'minute' WHEN 'minute' THEN 'minute' WHEN 'ss' THEN 'second' WHEN 's' THEN 'second' WHEN 'second' THEN 'second'
    WHEN 'ms' THEN 'millisecond' WHEN 'millisecond' THEN 'millisecond' ELSE lower(part) END $$;
-- datetime holds time in steps of 1/300 s: GETDATE() is taken to that grid, as the values a client sends are, so
-- a stored time equals itself after a round trip (LINQ to SQL's update checks compare it).
CREATE OR REPLACE FUNCTION tsql.datetime_grid(t timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$
  SELECT date_trunc('second', t) + round(round(extract(microseconds FROM t)::numeric % 1000000 / 1000 * 0.3) / 0.3) * interval '1 millisecond' $$;
CREATE OR REPLACE FUNCTION tsql.dateadd(part text, n numeric, d timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE tsql.unit(part) WHEN 'quarter' THEN d + make_interval(months => 3 * n::int) WHEN 'doy' THEN d + make_interval(days => n::int)
    WHEN 'week' THEN d + make_interval(weeks => n::int) WHEN 'millisecond' THEN d + n * interval '1 millisecond'
    ELSE d + n::int * ('1 ' || tsql.unit(part))::interval END $$;
CREATE OR REPLACE FUNCTION tsql.datepart(part text, d timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE tsql.unit(part) WHEN 'dow' THEN extract(dow FROM d)::int + 1 WHEN 'millisecond' THEN (extract(milliseconds FROM d)::int % 1000) ELSE date_part(tsql.unit(part), d)::int END $$;
CREATE OR REPLACE FUNCTION tsql.datediff(part text, a timestamp, b timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE tsql.unit(part)
    WHEN 'year' THEN extract(year FROM b)::int - extract(year FROM a)::int
    WHEN 'quarter' THEN (extract(year FROM b)::int * 4 + extract(quarter FROM b)::int) - (extract(year FROM a)::int * 4 + extract(quarter FROM a)::int)
    WHEN 'month' THEN (extract(year FROM b)::int * 12 + extract(month FROM b)::int) - (extract(year FROM a)::int * 12 + extract(month FROM a)::int)
    WHEN 'day' THEN b::date - a::date WHEN 'doy' THEN b::date - a::date
    WHEN 'week' THEN ((b::date - extract(dow FROM b)::int) - (a::date - extract(dow FROM a)::int)) / 7
    WHEN 'hour' THEN floor(extract(epoch FROM date_trunc('hour', b) - date_trunc('hour', a)) / 3600)::int
    WHEN 'minute' THEN floor(extract(epoch FROM date_trunc('minute', b) - date_trunc('minute', a)) / 60)::int
    WHEN 'second' THEN floor(extract(epoch FROM date_trunc('second', b) - date_trunc('second', a)))::int
    ELSE floor(extract(epoch FROM b - a) * 1000)::int END $$;

-- T-SQL's + on strings; on case-insensitive strings it gives one.
CREATE OR REPLACE FUNCTION tsql.citextcat(a public.citext, b public.citext) RETURNS public.citext LANGUAGE sql IMMUTABLE AS $$ SELECT (a::text || b::text)::public.citext $$;
DO $$ BEGIN
  CREATE OPERATOR tsql.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;
DO $$ BEGIN
  CREATE OPERATOR tsql.+ (LEFTARG = public.citext, RIGHTARG = public.citext, FUNCTION = tsql.citextcat);
EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;

-- ALTER TABLE ... ADD [CONSTRAINT name] DEFAULT x FOR col: registers the name (SQL Server errors 2714 and 1781).
CREATE OR REPLACE FUNCTION tsql.add_default(cname text, rel regclass, col text) RETURNS void LANGUAGE plpgsql AS $$
DECLARE num int2;
BEGIN
  DELETE FROM tsql.default_constraints d WHERE NOT EXISTS (SELECT 1 FROM pg_attribute a WHERE a.attrelid = d.relid AND a.attnum = d.attnum AND NOT a.attisdropped);
  SELECT attnum INTO num FROM pg_attribute WHERE attrelid = rel AND attname = col AND NOT attisdropped;
  IF num IS NULL THEN RAISE EXCEPTION 'Invalid column name ''%''.', col USING ERRCODE = '42703'; END IF;
  IF EXISTS (SELECT 1 FROM tsql.default_constraints WHERE relid = rel AND attnum = num) THEN
    RAISE EXCEPTION 'Column already has a DEFAULT bound to it.' USING ERRCODE = 'TS781';
  END IF;
  IF cname IS NULL THEN
    cname := 'DF__' || left((SELECT relname FROM pg_class WHERE oid = rel), 9) || '__' || left(col, 5) || '__' || upper(substr(md5(random()::text), 1, 8));
  END IF;
  IF EXISTS (SELECT 1 FROM tsql.sys_objects WHERE lower(name) = lower(cname)) THEN
    RAISE EXCEPTION 'There is already an object named ''%'' in the database.', cname USING ERRCODE = '42P07';
  END IF;
  INSERT INTO tsql.default_constraints (name, relid, attnum) VALUES (cname, rel, num);
END $$;

-- ALTER TABLE ... DROP CONSTRAINT name: a DEFAULT constraint, else a real one.
CREATE OR REPLACE FUNCTION tsql.drop_constraint(rel regclass, cname text) RETURNS void LANGUAGE plpgsql AS $$
DECLARE r record;
BEGIN
  SELECT d.id, a.attname INTO r FROM tsql.default_constraints d JOIN pg_attribute a ON a.attrelid = d.relid AND a.attnum = d.attnum
    WHERE d.relid = rel AND lower(d.name) = lower(cname);
  IF r.id IS NOT NULL THEN
    EXECUTE format('ALTER TABLE %s ALTER COLUMN %I DROP DEFAULT', rel, r.attname);
    DELETE FROM tsql.default_constraints WHERE id = r.id;
  ELSE
    SELECT conname INTO r FROM pg_constraint WHERE conrelid = rel AND lower(conname) = lower(cname);
    IF r.conname IS NULL THEN
      RAISE EXCEPTION '''%'' is not a constraint.', cname USING ERRCODE = 'TS728';
    END IF;
    EXECUTE format('ALTER TABLE %s DROP CONSTRAINT %I', rel, r.conname);
  END IF;
END $$;

-- ALTER TABLE ... DROP COLUMN: refused while a DEFAULT constraint depends on the column (error 5074).
CREATE OR REPLACE FUNCTION tsql.drop_column(rel regclass, col text) RETURNS void LANGUAGE plpgsql AS $$
DECLARE dep text;
BEGIN
  SELECT d.name INTO dep FROM tsql.default_constraints d JOIN pg_attribute a ON a.attrelid = d.relid AND a.attnum = d.attnum
    WHERE d.relid = rel AND a.attname = col;
  IF dep IS NOT NULL THEN
    RAISE EXCEPTION 'The object ''%'' is dependent on column ''%''.', dep, col USING ERRCODE = 'TS074';
  END IF;
  EXECUTE format('ALTER TABLE %s DROP COLUMN %I', rel, col);
END $$;

-- ALTER TABLE ... ALTER COLUMN: views that use the column are dropped and made again around the change, as SQL
-- Server does not bind views to their columns.
CREATE OR REPLACE FUNCTION tsql.alter_column(rel regclass, col text, newtype text, not_null bool) RETURNS void LANGUAGE plpgsql AS $$
DECLARE v record; defs text[] := '{}'; def text; old text;
BEGIN
  FOR v IN SELECT DISTINCT dv.oid, dv.relname, dn.nspname FROM pg_depend d JOIN pg_rewrite r ON r.oid = d.objid
      JOIN pg_class dv ON dv.oid = r.ev_class JOIN pg_namespace dn ON dn.oid = dv.relnamespace
      WHERE d.refobjid = rel AND dv.oid <> rel
        AND d.refobjsubid = (SELECT attnum FROM pg_attribute WHERE attrelid = rel AND attname = col) LOOP
    defs := defs || format('CREATE VIEW %I.%I AS %s', v.nspname, v.relname, pg_get_viewdef(v.oid));
    EXECUTE format('DROP VIEW %I.%I', v.nspname, v.relname);
  END LOOP;
  SELECT format_type(atttypid, atttypmod) INTO old FROM pg_attribute WHERE attrelid = rel AND attname = col;
  IF old <> newtype THEN
    EXECUTE format('ALTER TABLE %s ALTER COLUMN %I TYPE %s USING %I::text::%s', rel, col, newtype, col, newtype);
  END IF;
  EXECUTE format('ALTER TABLE %s ALTER COLUMN %I %s NOT NULL', rel, col, CASE WHEN not_null THEN 'SET' ELSE 'DROP' END);
  FOREACH def IN ARRAY defs LOOP EXECUTE def; END LOOP;
END $$;

-- The server's databases (SqlConnection.GetSchema("Databases") reads sysdatabases); the name as created is kept as
-- the PostgreSQL database's comment.
CREATE OR REPLACE VIEW tsql.sys_databases AS
  SELECT coalesce(shobj_description(d.oid, 'pg_database'), substr(d.datname, length(coalesce(current_setting('tsql.prefix', true), '')) + 1))::citext AS name,
    d.oid::int AS database_id, NULL::timestamp AS create_date
  FROM pg_database d
  WHERE d.datname LIKE coalesce(current_setting('tsql.prefix', true), '') || '%' AND d.datname NOT IN ('postgres', 'template0', 'template1')
    AND (coalesce(current_setting('tsql.prefix', true), '') <> '' OR d.datname NOT LIKE 'test\_%');
CREATE OR REPLACE VIEW tsql.sys_sysdatabases AS SELECT name, database_id AS dbid, create_date AS crdate FROM tsql.sys_databases;
