-- PELVIVEL for PostgreSQL: companies, locations, org units, devices and their MAC addresses with their procedures

CREATE TABLE dbo.Companies (
    KorRBR integer, ID integer, Name varchar, Address varchar, AddressPostal varchar, PostalCode varchar,
    Cyty varchar, IsActive boolean, Companies_desc varchar, UserName_cr varchar, UserName_ch varchar,
    Companies_dat_cr timestamp, Companies_TS timestamp, TraderID varchar, Companies_dat_ch timestamp,
    PRIMARY KEY (ID)
);

CREATE TABLE dbo.Locations (
    KorRBR integer, KorLokRBR integer, ID integer, CompaniesID integer, Name varchar, IsActive boolean,
    LokationCode varchar, Locations_desc varchar, UserName_cr varchar, UserName_ch varchar,
    Locations_dat_cr timestamp, Locations_dat_ch timestamp, Locations_TS timestamp,
    PRIMARY KEY (ID)
);

CREATE TABLE dbo.OrgUnits (
    KorRBR integer, KorLokID integer, KorLokRBR integer, ID integer, LocationsID integer, CompaniesID integer,
    Name varchar, IsActive boolean, KorLokRBBR_1 integer, OrgUnitCode varchar, OrgUnits_desc varchar,
    KorLoz varchar, KorLoz_1 varchar, Location varchar, SqlServer varchar, SqlDatabase varchar,
    SqlDatabase2 varchar, SqlUser varchar, SqlPassword varchar, UserName_cr varchar, UserName_ch varchar,
    OrgUnits_dat_cr timestamp, OrgUnits_dat_ch timestamp, OrgUnits_TS timestamp,
    PRIMARY KEY (ID)
);

CREATE TABLE dbo.Devices (
    ID integer, CompaniesID integer, LocationsID integer, KorRBR integer, KorLokRBR integer, IsActive boolean,
    UserName varchar, Password varchar, Devices_desc varchar, UserName_cr varchar, UserName_ch varchar,
    Devices_TS timestamp, Devices_dat_cr timestamp, Devices_dat_ch timestamp,
    PRIMARY KEY (ID)
);

CREATE TABLE dbo.DevicesMacAddress (
    ID integer, DevicesID integer, CompaniesID integer, LocationsID integer, KorRBR integer, KorLokRBR integer,
    MacPhysAddrNo integer, MacPhysAddr varchar, IsActive boolean, TranspName varchar,
    DevicesMacAddress_desc varchar, UserName_cr varchar, UserName_ch varchar,
    DevicesMacAddress_dat_cr timestamp, DevicesMacAddress_dat_ch timestamp, DevicesMacAddress_TS timestamp,
    PRIMARY KEY (ID)
);

CREATE FUNCTION dbo.spInsUpdCompanies(
    KorRBR integer DEFAULT NULL, ID integer DEFAULT NULL, Name varchar DEFAULT NULL,
    Address varchar DEFAULT NULL, AddressPostal varchar DEFAULT NULL, PostalCode varchar DEFAULT NULL,
    Cyty varchar DEFAULT NULL, IsActive boolean DEFAULT NULL, Companies_desc varchar DEFAULT NULL,
    UserName_cr varchar DEFAULT NULL, UserName_ch varchar DEFAULT NULL,
    Companies_dat_cr timestamp DEFAULT NULL, Companies_TS timestamp DEFAULT NULL
) RETURNS void LANGUAGE sql AS $$
DELETE FROM dbo.Companies t WHERE t.ID = spInsUpdCompanies.ID;
INSERT INTO dbo.Companies VALUES (
    KorRBR, ID, Name, Address, AddressPostal, PostalCode, Cyty, IsActive, Companies_desc, UserName_cr,
    UserName_ch, Companies_dat_cr, Companies_TS, NULL, localtimestamp
);
$$;

CREATE FUNCTION dbo.spInsUpdLocations(
    KorRBR integer DEFAULT NULL, KorLokRBR integer DEFAULT NULL, ID integer DEFAULT NULL,
    CompaniesID integer DEFAULT NULL, Name varchar DEFAULT NULL, IsActive boolean DEFAULT NULL,
    LokationCode varchar DEFAULT NULL, Locations_desc varchar DEFAULT NULL, UserName_cr varchar DEFAULT NULL,
    UserName_ch varchar DEFAULT NULL, Locations_dat_cr timestamp DEFAULT NULL,
    Locations_dat_ch timestamp DEFAULT NULL, Locations_TS timestamp DEFAULT NULL
) RETURNS void LANGUAGE sql AS $$
DELETE FROM dbo.Locations t WHERE t.ID = spInsUpdLocations.ID;
INSERT INTO dbo.Locations VALUES (
    KorRBR, KorLokRBR, ID, CompaniesID, Name, IsActive, LokationCode, Locations_desc, UserName_cr, UserName_ch,
    Locations_dat_cr, Locations_dat_ch, Locations_TS
);
$$;

CREATE FUNCTION dbo.spInsUpdOrgUnits(
    KorRBR integer DEFAULT NULL, KorLokID integer DEFAULT NULL, KorLokRBR integer DEFAULT NULL,
    ID integer DEFAULT NULL, LocationsID integer DEFAULT NULL, CompaniesID integer DEFAULT NULL,
    Name varchar DEFAULT NULL, IsActive boolean DEFAULT NULL, KorLokRBBR_1 integer DEFAULT NULL,
    OrgUnitCode varchar DEFAULT NULL, OrgUnits_desc varchar DEFAULT NULL, KorLoz varchar DEFAULT NULL,
    KorLoz_1 varchar DEFAULT NULL, Location varchar DEFAULT NULL, SqlServer varchar DEFAULT NULL,
    SqlDatabase varchar DEFAULT NULL, SqlDatabase2 varchar DEFAULT NULL, SqlUser varchar DEFAULT NULL,
    SqlPassword varchar DEFAULT NULL, UserName_cr varchar DEFAULT NULL, UserName_ch varchar DEFAULT NULL,
    OrgUnits_dat_cr timestamp DEFAULT NULL, OrgUnits_dat_ch timestamp DEFAULT NULL,
    OrgUnits_TS timestamp DEFAULT NULL
) RETURNS void LANGUAGE sql AS $$
DELETE FROM dbo.OrgUnits t WHERE t.ID = spInsUpdOrgUnits.ID;
INSERT INTO dbo.OrgUnits VALUES (
    KorRBR, KorLokID, KorLokRBR, ID, LocationsID, CompaniesID, Name, IsActive, KorLokRBBR_1, OrgUnitCode,
    OrgUnits_desc, KorLoz, KorLoz_1, Location, SqlServer, SqlDatabase, SqlDatabase2, SqlUser, SqlPassword,
    UserName_cr, UserName_ch, OrgUnits_dat_cr, OrgUnits_dat_ch, OrgUnits_TS
);
$$;

CREATE FUNCTION dbo.spInsUpdDevices(
    ID integer DEFAULT NULL, CompaniesID integer DEFAULT NULL, LocationsID integer DEFAULT NULL,
    KorRBR integer DEFAULT NULL, KorLokRBR integer DEFAULT NULL, IsActive boolean DEFAULT NULL,
    UserName varchar DEFAULT NULL, Password varchar DEFAULT NULL, Devices_desc varchar DEFAULT NULL,
    UserName_cr varchar DEFAULT NULL, UserName_ch varchar DEFAULT NULL, Devices_TS timestamp DEFAULT NULL,
    Devices_dat_cr timestamp DEFAULT NULL, Devices_dat_ch timestamp DEFAULT NULL
) RETURNS void LANGUAGE sql AS $$
DELETE FROM dbo.Devices t WHERE t.ID = spInsUpdDevices.ID;
INSERT INTO dbo.Devices VALUES (
    ID, CompaniesID, LocationsID, KorRBR, KorLokRBR, IsActive, UserName, Password, Devices_desc, UserName_cr,
    UserName_ch, Devices_TS, Devices_dat_cr, Devices_dat_ch
);
$$;

CREATE FUNCTION dbo.spInsUpdDevicesMacAddress(
    ID integer DEFAULT NULL, DevicesID integer DEFAULT NULL, CompaniesID integer DEFAULT NULL,
    LocationsID integer DEFAULT NULL, KorRBR integer DEFAULT NULL, KorLokRBR integer DEFAULT NULL,
    MacPhysAddrNo integer DEFAULT NULL, MacPhysAddr varchar DEFAULT NULL, IsActive boolean DEFAULT NULL,
    TranspName varchar DEFAULT NULL, DevicesMacAddress_desc varchar DEFAULT NULL,
    UserName_cr varchar DEFAULT NULL, UserName_ch varchar DEFAULT NULL,
    DevicesMacAddress_dat_cr timestamp DEFAULT NULL, DevicesMacAddress_dat_ch timestamp DEFAULT NULL,
    DevicesMacAddress_TS timestamp DEFAULT NULL
) RETURNS void LANGUAGE sql AS $$
DELETE FROM dbo.DevicesMacAddress t WHERE t.ID = spInsUpdDevicesMacAddress.ID;
INSERT INTO dbo.DevicesMacAddress VALUES (
    ID, DevicesID, CompaniesID, LocationsID, KorRBR, KorLokRBR, MacPhysAddrNo, MacPhysAddr, IsActive,
    TranspName, DevicesMacAddress_desc, UserName_cr, UserName_ch, DevicesMacAddress_dat_cr,
    DevicesMacAddress_dat_ch, DevicesMacAddress_TS
);
$$;

CREATE FUNCTION dbo.spSubmitCompanies(
    ID integer DEFAULT NULL, KorRBR integer DEFAULT NULL
) RETURNS SETOF dbo.Companies LANGUAGE sql STABLE AS $$
SELECT * FROM dbo.Companies t
WHERE t.ID = coalesce(spSubmitCompanies.ID, t.ID)
  AND t.KorRBR = coalesce(spSubmitCompanies.KorRBR, t.KorRBR);
$$;

CREATE FUNCTION dbo.spSubmitLocations(
    ID integer DEFAULT NULL, CompaniesID integer DEFAULT NULL, KorRBR integer DEFAULT NULL,
    KorLokRBR integer DEFAULT NULL
) RETURNS SETOF dbo.Locations LANGUAGE sql STABLE AS $$
SELECT * FROM dbo.Locations t
WHERE t.ID = coalesce(spSubmitLocations.ID, t.ID)
  AND t.CompaniesID = coalesce(spSubmitLocations.CompaniesID, t.CompaniesID)
  AND t.KorRBR = coalesce(spSubmitLocations.KorRBR, t.KorRBR)
  AND t.KorLokRBR = coalesce(spSubmitLocations.KorLokRBR, t.KorLokRBR);
$$;

CREATE FUNCTION dbo.spSubmitOrgUnits(
    ID integer DEFAULT NULL, CompaniesID integer DEFAULT NULL, LocationsID integer DEFAULT NULL,
    KorRBR integer DEFAULT NULL, KorLokRBR integer DEFAULT NULL, KorLokID integer DEFAULT NULL
) RETURNS SETOF dbo.OrgUnits LANGUAGE sql STABLE AS $$
SELECT * FROM dbo.OrgUnits t
WHERE t.ID = coalesce(spSubmitOrgUnits.ID, t.ID)
  AND t.CompaniesID = coalesce(spSubmitOrgUnits.CompaniesID, t.CompaniesID)
  AND t.LocationsID = coalesce(spSubmitOrgUnits.LocationsID, t.LocationsID)
  AND t.KorRBR = coalesce(spSubmitOrgUnits.KorRBR, t.KorRBR)
  AND t.KorLokRBR = coalesce(spSubmitOrgUnits.KorLokRBR, t.KorLokRBR)
  AND t.KorLokID = coalesce(spSubmitOrgUnits.KorLokID, t.KorLokID);
$$;

CREATE FUNCTION dbo.spSubmitDevices() RETURNS SETOF dbo.Devices LANGUAGE sql STABLE AS $$
SELECT * FROM dbo.Devices;
$$;
