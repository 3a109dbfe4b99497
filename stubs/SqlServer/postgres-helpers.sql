-- Stand-in for Microsoft SQL Server: the SQL Server functions, operators and system procedures the
-- project's T-SQL uses, written for PostgreSQL. scripts/database runs this file (idempotent) in the
-- databases template1 and postgres, so every database the stand-in creates has them.

SET client_min_messages = warning;
CREATE EXTENSION IF NOT EXISTS citext;

-- GETDATE()
CREATE OR REPLACE FUNCTION getdate() RETURNS timestamp LANGUAGE sql VOLATILE AS
$$ SELECT clock_timestamp()::timestamp(3) $$;

-- YEAR(x), MONTH(x), DAY(x)
CREATE OR REPLACE FUNCTION year(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS
$$ SELECT extract(year FROM $1)::integer $$;
CREATE OR REPLACE FUNCTION month(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS
$$ SELECT extract(month FROM $1)::integer $$;
CREATE OR REPLACE FUNCTION day(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS
$$ SELECT extract(day FROM $1)::integer $$;

-- DATEPART(part, x): the translator passes the part as a string
CREATE OR REPLACE FUNCTION datepart(text, timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS
$$ SELECT CASE lower($1)
	WHEN 'yy' THEN extract(year FROM $2) WHEN 'yyyy' THEN extract(year FROM $2) WHEN 'year' THEN extract(year FROM $2)
	WHEN 'qq' THEN extract(quarter FROM $2) WHEN 'q' THEN extract(quarter FROM $2) WHEN 'quarter' THEN extract(quarter FROM $2)
	WHEN 'mm' THEN extract(month FROM $2) WHEN 'm' THEN extract(month FROM $2) WHEN 'month' THEN extract(month FROM $2)
	WHEN 'dy' THEN extract(doy FROM $2) WHEN 'y' THEN extract(doy FROM $2) WHEN 'dayofyear' THEN extract(doy FROM $2)
	WHEN 'dd' THEN extract(day FROM $2) WHEN 'd' THEN extract(day FROM $2) WHEN 'day' THEN extract(day FROM $2)
	WHEN 'wk' THEN extract(week FROM $2) WHEN 'ww' THEN extract(week FROM $2) WHEN 'week' THEN extract(week FROM $2)
	WHEN 'dw' THEN extract(dow FROM $2) + 1 WHEN 'weekday' THEN extract(dow FROM $2) + 1
	WHEN 'hh' THEN extract(hour FROM $2) WHEN 'hour' THEN extract(hour FROM $2)
	WHEN 'mi' THEN extract(minute FROM $2) WHEN 'n' THEN extract(minute FROM $2) WHEN 'minute' THEN extract(minute FROM $2)
	WHEN 'ss' THEN floor(extract(second FROM $2)) WHEN 's' THEN floor(extract(second FROM $2)) WHEN 'second' THEN floor(extract(second FROM $2))
	WHEN 'ms' THEN floor(extract(milliseconds FROM $2))::integer % 1000 WHEN 'millisecond' THEN floor(extract(milliseconds FROM $2))::integer % 1000
	END::integer $$;

-- DATENAME(part, x): the weekday's name (English, as SQL Server's us_english), else the part's number as text
CREATE OR REPLACE FUNCTION datename(text, timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS
$$ SELECT CASE lower($1)
	WHEN 'dw' THEN to_char($2, 'FMDay') WHEN 'weekday' THEN to_char($2, 'FMDay')
	ELSE datepart($1, $2)::text
	END $$;

-- DATEADD(part, n, x)
CREATE OR REPLACE FUNCTION dateadd(text, double precision, timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS
$$ SELECT CASE lower($1)
	WHEN 'yy' THEN $3 + trunc($2)::integer * interval '1 year' WHEN 'yyyy' THEN $3 + trunc($2)::integer * interval '1 year' WHEN 'year' THEN $3 + trunc($2)::integer * interval '1 year'
	WHEN 'qq' THEN $3 + trunc($2)::integer * interval '3 months' WHEN 'q' THEN $3 + trunc($2)::integer * interval '3 months' WHEN 'quarter' THEN $3 + trunc($2)::integer * interval '3 months'
	WHEN 'mm' THEN $3 + trunc($2)::integer * interval '1 month' WHEN 'm' THEN $3 + trunc($2)::integer * interval '1 month' WHEN 'month' THEN $3 + trunc($2)::integer * interval '1 month'
	WHEN 'wk' THEN $3 + trunc($2) * interval '1 week' WHEN 'ww' THEN $3 + trunc($2) * interval '1 week' WHEN 'week' THEN $3 + trunc($2) * interval '1 week'
	WHEN 'hh' THEN $3 + trunc($2) * interval '1 hour' WHEN 'hour' THEN $3 + trunc($2) * interval '1 hour'
	WHEN 'mi' THEN $3 + trunc($2) * interval '1 minute' WHEN 'n' THEN $3 + trunc($2) * interval '1 minute' WHEN 'minute' THEN $3 + trunc($2) * interval '1 minute'
	WHEN 'ss' THEN $3 + trunc($2) * interval '1 second' WHEN 's' THEN $3 + trunc($2) * interval '1 second' WHEN 'second' THEN $3 + trunc($2) * interval '1 second'
	WHEN 'ms' THEN $3 + trunc($2) * interval '1 millisecond' WHEN 'millisecond' THEN $3 + trunc($2) * interval '1 millisecond'
	ELSE $3 + trunc($2) * interval '1 day'
	END $$;

-- DATEDIFF(part, a, b): the number of part boundaries crossed from a to b
CREATE OR REPLACE FUNCTION datediff(text, timestamp, timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS
$$ SELECT CASE lower($1)
	WHEN 'yy' THEN extract(year FROM $3) - extract(year FROM $2) WHEN 'yyyy' THEN extract(year FROM $3) - extract(year FROM $2) WHEN 'year' THEN extract(year FROM $3) - extract(year FROM $2)
	WHEN 'mm' THEN (extract(year FROM $3) - extract(year FROM $2)) * 12 + extract(month FROM $3) - extract(month FROM $2)
	WHEN 'm' THEN (extract(year FROM $3) - extract(year FROM $2)) * 12 + extract(month FROM $3) - extract(month FROM $2)
	WHEN 'month' THEN (extract(year FROM $3) - extract(year FROM $2)) * 12 + extract(month FROM $3) - extract(month FROM $2)
	WHEN 'hh' THEN extract(epoch FROM date_trunc('hour', $3) - date_trunc('hour', $2)) / 3600 WHEN 'hour' THEN extract(epoch FROM date_trunc('hour', $3) - date_trunc('hour', $2)) / 3600
	WHEN 'mi' THEN extract(epoch FROM date_trunc('minute', $3) - date_trunc('minute', $2)) / 60 WHEN 'n' THEN extract(epoch FROM date_trunc('minute', $3) - date_trunc('minute', $2)) / 60
	WHEN 'minute' THEN extract(epoch FROM date_trunc('minute', $3) - date_trunc('minute', $2)) / 60
	WHEN 'ss' THEN extract(epoch FROM date_trunc('second', $3) - date_trunc('second', $2)) WHEN 's' THEN extract(epoch FROM date_trunc('second', $3) - date_trunc('second', $2))
	WHEN 'second' THEN extract(epoch FROM date_trunc('second', $3) - date_trunc('second', $2))
	WHEN 'wk' THEN (date_trunc('day', $3)::date - extract(dow FROM $3)::integer - (date_trunc('day', $2)::date - extract(dow FROM $2)::integer)) / 7
	WHEN 'ww' THEN (date_trunc('day', $3)::date - extract(dow FROM $3)::integer - (date_trunc('day', $2)::date - extract(dow FROM $2)::integer)) / 7
	ELSE $3::date - $2::date
	END::integer $$;

-- DB_ID(name)
CREATE OR REPLACE FUNCTION db_id(text) RETURNS integer LANGUAGE sql STABLE AS
$$ SELECT oid::integer FROM pg_database WHERE lower(datname) = lower(CASE lower($1) WHEN 'master' THEN 'postgres' ELSE $1 END) $$;

-- master..sysdatabases / sys.databases
CREATE OR REPLACE VIEW mssql_sysdatabases AS
	SELECT (CASE datname WHEN 'postgres' THEN 'master' ELSE datname END)::citext AS name, oid::integer AS dbid, oid::integer AS database_id
	FROM pg_database WHERE NOT datistemplate;
GRANT SELECT ON mssql_sysdatabases TO PUBLIC;

-- string + string
CREATE OR REPLACE FUNCTION mssql_concat(text, text) RETURNS citext LANGUAGE sql IMMUTABLE STRICT AS
$$ SELECT ($1 || $2)::citext $$;
DROP OPERATOR IF EXISTS + (text, text);
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = mssql_concat);

-- bit columns (boolean here) compared with and assigned 0/1
CREATE OR REPLACE FUNCTION mssql_booleq(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE STRICT AS
$$ SELECT $1 = ($2 <> 0) $$;
CREATE OR REPLACE FUNCTION mssql_boolne(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE STRICT AS
$$ SELECT $1 <> ($2 <> 0) $$;
CREATE OR REPLACE FUNCTION mssql_intbooleq(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE STRICT AS
$$ SELECT $2 = ($1 <> 0) $$;
CREATE OR REPLACE FUNCTION mssql_intboolne(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE STRICT AS
$$ SELECT $2 <> ($1 <> 0) $$;
DROP OPERATOR IF EXISTS = (boolean, integer);
DROP OPERATOR IF EXISTS <> (boolean, integer);
DROP OPERATOR IF EXISTS = (integer, boolean);
DROP OPERATOR IF EXISTS <> (integer, boolean);
CREATE OPERATOR = (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = mssql_booleq);
CREATE OPERATOR <> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = mssql_boolne);
CREATE OPERATOR = (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = mssql_intbooleq);
CREATE OPERATOR <> (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = mssql_intboolne);
UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype;

-- logins and database users (SQL Server logins are PostgreSQL roles)
CREATE OR REPLACE PROCEDURE sp_addlogin(loginame text, passwd text DEFAULT NULL, defdb text DEFAULT 'master', deflanguage text DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
	EXECUTE format('CREATE ROLE %I LOGIN PASSWORD %L', loginame, coalesce(passwd, ''));
END $$;

CREATE OR REPLACE PROCEDURE sp_grantlogin(loginame text)
LANGUAGE plpgsql AS $$
BEGIN
	-- a Windows login: no Windows authentication here, so the role cannot log in
	IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = loginame) THEN
		EXECUTE format('CREATE ROLE %I', loginame);
	END IF;
END $$;

CREATE OR REPLACE PROCEDURE sp_defaultdb(loginame text, defdb text)
LANGUAGE plpgsql AS $$
BEGIN
	IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = loginame) THEN
		RAISE EXCEPTION '''%'' is not a valid login or you do not have permission.', loginame;
	END IF;
	IF db_id(defdb) IS NULL THEN
		RAISE EXCEPTION 'Database ''%'' does not exist.', defdb;
	END IF;
END $$;

CREATE OR REPLACE PROCEDURE sp_grantdbaccess(loginame text, name_in_db text DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
	IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = loginame) THEN
		RAISE EXCEPTION '''%'' is not a valid login or you do not have permission.', loginame;
	END IF;
	EXECUTE format('GRANT CONNECT ON DATABASE %I TO %I', current_database(), loginame);
	EXECUTE format('GRANT USAGE ON SCHEMA public TO %I', loginame);
END $$;

CREATE OR REPLACE PROCEDURE sp_addrolemember(rolename text, membername text)
LANGUAGE plpgsql AS $$
BEGIN
	IF lower(rolename) IN ('db_owner', 'db_datareader') THEN
		EXECUTE format('GRANT SELECT ON ALL TABLES IN SCHEMA public TO %I', membername);
		EXECUTE format('ALTER DEFAULT PRIVILEGES IN SCHEMA public GRANT SELECT ON TABLES TO %I', membername);
	END IF;
	IF lower(rolename) IN ('db_owner', 'db_datawriter') THEN
		EXECUTE format('GRANT INSERT, UPDATE, DELETE ON ALL TABLES IN SCHEMA public TO %I', membername);
		EXECUTE format('GRANT USAGE, SELECT, UPDATE ON ALL SEQUENCES IN SCHEMA public TO %I', membername);
		EXECUTE format('ALTER DEFAULT PRIVILEGES IN SCHEMA public GRANT INSERT, UPDATE, DELETE ON TABLES TO %I', membername);
		EXECUTE format('ALTER DEFAULT PRIVILEGES IN SCHEMA public GRANT USAGE, SELECT, UPDATE ON SEQUENCES TO %I', membername);
	END IF;
	IF lower(rolename) = 'db_owner' THEN
		EXECUTE format('GRANT ALL ON ALL TABLES IN SCHEMA public TO %I', membername);
		EXECUTE format('GRANT CREATE ON SCHEMA public TO %I', membername);
	END IF;
	IF lower(rolename) NOT IN ('db_owner', 'db_datareader', 'db_datawriter') THEN
		EXECUTE format('GRANT %I TO %I', rolename, membername);
	END IF;
END $$;

CREATE OR REPLACE PROCEDURE sp_droplogin(loginame text)
LANGUAGE plpgsql AS $$
BEGIN
	EXECUTE format('DROP ROLE %I', loginame);
END $$;

-- tinyint (results of tinyint columns are told apart by this domain)
DO $$ BEGIN
	IF NOT EXISTS (SELECT 1 FROM pg_type WHERE typname = 'tinyint' AND typnamespace = 'public'::regnamespace) THEN
		CREATE DOMAIN tinyint AS smallint CHECK (VALUE BETWEEN 0 AND 255);
	END IF;
END $$;
