-- PELVIVEL for PostgreSQL: schema dbo, configuration tables with their seed rows, scalar functions
CREATE SCHEMA dbo;
DO $$ BEGIN EXECUTE format('ALTER DATABASE %I SET search_path = dbo, public', current_database()); END $$;

CREATE TABLE dbo.SQLscriptVer_DB (ID integer PRIMARY KEY, ScriptVer varchar NOT NULL);
INSERT INTO dbo.SQLscriptVer_DB VALUES (1, '1.0.0.1');

CREATE TABLE dbo.TimeRequestResolve (ID integer PRIMARY KEY, TimeOutMs integer NOT NULL);
INSERT INTO dbo.TimeRequestResolve VALUES (1, 60000);

CREATE TABLE dbo.WS_System (ID_MetodCall integer PRIMARY KEY, WS_Type varchar(1) NOT NULL, PackageNumber integer NOT NULL);
INSERT INTO dbo.WS_System VALUES (5, 'I', 1), (25, 'I', 1);

CREATE TABLE dbo.WS_Package (
    PackageNo integer PRIMARY KEY, PackageNumber integer NOT NULL, PackageDesc varchar, WS_Type varchar(1) NOT NULL,
    WS_Url varchar NOT NULL, PackageName varchar, UNIQUE (WS_Type, PackageNumber)
);
INSERT INTO dbo.WS_Package VALUES (1, 1, 'TARIC calculation', 'I', 'http://127.0.0.1:18080/calc');

CREATE TABLE dbo.WS_Package_Func (FuncNo integer PRIMARY KEY, PackageNumber integer NOT NULL, FuncNumber integer NOT NULL, FuncName varchar);

CREATE TABLE dbo.WS_MetodCall (
    WS_MetodCall_ID integer PRIMARY KEY, KorLokID integer, KorRBR integer, KorLokRBR integer, KorLiceRBR integer,
    WS_Type varchar(1), PackageNumber integer, FuncNumber integer, TimeOfCall timestamp, WS_MetodCall_TS timestamp
);

CREATE FUNCTION dbo.VratiSQLscriptVer_DB(ID integer) RETURNS varchar LANGUAGE sql STABLE AS $$
SELECT ScriptVer FROM dbo.SQLscriptVer_DB t WHERE t.ID = VratiSQLscriptVer_DB.ID;
$$;

CREATE FUNCTION dbo.VratiTimeRequestResolve(ID integer) RETURNS integer LANGUAGE sql STABLE AS $$
SELECT TimeOutMs FROM dbo.TimeRequestResolve t WHERE t.ID = VratiTimeRequestResolve.ID;
$$;

CREATE FUNCTION dbo.Tool_fnVratiDatetime2Varchar(DateValue timestamp) RETURNS varchar LANGUAGE sql IMMUTABLE AS $$
SELECT to_char(DateValue, 'YYYY-MM-DD HH24:MI:SS.MS');
$$;

CREATE FUNCTION dbo.VratiWS_Type_WS_System(ID_MetodCall varchar) RETURNS varchar LANGUAGE sql STABLE AS $$
SELECT WS_Type FROM dbo.WS_System t WHERE t.ID_MetodCall = VratiWS_Type_WS_System.ID_MetodCall::integer;
$$;

CREATE FUNCTION dbo.VratiPackageNumber_WS_System(ID_MetodCall varchar) RETURNS integer LANGUAGE sql STABLE AS $$
SELECT PackageNumber FROM dbo.WS_System t WHERE t.ID_MetodCall = VratiPackageNumber_WS_System.ID_MetodCall::integer;
$$;

CREATE FUNCTION dbo.VratiWS_Url_WS_Package_Url(WS_Type varchar, PackageNumber integer) RETURNS varchar LANGUAGE sql STABLE AS $$
SELECT WS_Url FROM dbo.WS_Package t
WHERE t.WS_Type = VratiWS_Url_WS_Package_Url.WS_Type AND t.PackageNumber = VratiWS_Url_WS_Package_Url.PackageNumber;
$$;
