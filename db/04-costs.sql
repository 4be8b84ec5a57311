-- PELVIVEL for PostgreSQL: costs (TrosociHead, TrosociItem) and cost items (TblStavSIF) with their procedures

CREATE TABLE dbo.TrosociHead (
    ID bigint, DeclarationID bigint, LogsID bigint, TrosociHeadDateIns timestamp, CompaniesID integer,
    LocationsID integer, OrgUnitsID integer, UsersID integer, KorLokID integer, KorRBR integer,
    KorLokRBR integer, KorLiceRBR integer, FakturaRB integer, DatPresm timestamp, LRN varchar, MRN varchar,
    RefBr varchar, Dekla1 varchar, Dekla2 varchar, Dekla3 varchar, KomRB varchar, Komintent varchar,
    KomintentAdr varchar, KomintentMesto varchar, Komintent4Red varchar, KomintentDB varchar,
    StrFirmaRBr integer, IsprIzvSN varchar, IsprIzvAdr varchar, IsprIzv3Red varchar, IsprIzv4Red varchar,
    PrijCarS varchar, CarOESN_PrijCarS varchar, IzlCarS varchar, CarOESN_IzlCarS varchar, PretDokAWB varchar,
    Naimenovanie varchar, FinBanZak integer, FinBanZakD timestamp, TranspGS varchar, PsredN varchar,
    PrevSredRegP varchar, PrevSredZemjaP varchar, ParitetS varchar, ParitetN varchar, ParitetMesto varchar,
    ParitetMestoS varchar, VredValS varchar, ValutaNaziv varchar, VaziZa smallint, KursVal double precision,
    NetoVk double precision, TrosFakVk double precision, FaktVredVK double precision, KoletiBr integer,
    BrutoTezVk double precision, VkNaimen integer, NTRS varchar, NPlakNTPN varchar, ZemjaNamS varchar,
    ZemjaIzvS varchar, ZemjaPotN varchar, ZemjaNapS varchar, ZemjaTrgS varchar, RegBrS varchar, RegBr varchar,
    RegBrD timestamp, UtvBrS varchar, UtvBr varchar, UtvBrD timestamp, ResBr1 varchar, ResBr1D timestamp,
    ResBr1N varchar, ResBr2 varchar, ResBr2D timestamp, ResBr2N varchar, ResBr3 varchar, ResBr3D timestamp,
    ResBr3N varchar, Utvrdeno boolean, PominalaGranica boolean, KontBr varchar, KontBrD timestamp,
    Zakluceno boolean, Zastapuvanje varchar, ZastapuvanjeSped varchar, FaktDA_NE boolean, StateRec varchar,
    CallDateTime timestamp, TrosociHead_TS timestamp,
    PRIMARY KEY (ID)
);

CREATE TABLE dbo.TrosociItem (
    ID bigint, DeclarationID bigint, LogsID bigint, TrosociHeadID bigint, TrosociItemDateIns timestamp,
    CompaniesID integer, LocationsID integer, OrgUnitsID integer, UsersID integer, KorLokID integer,
    KorRBR integer, KorLokRBR integer, KorLiceRBR integer, FakturaRB integer, DatPresm timestamp, LRN varchar,
    TrosokRBr integer, tblStavSIFID bigint, StavRBR varchar, StavSIF varchar, TrosokVredDEN double precision,
    GrSubjBr varchar, TrosokFirma varchar, TrosokFirmaDB varchar, TrosokFirmaNaziv varchar,
    TrosokDokBr varchar, TrosokDokD timestamp, StavNAZ varchar, VredValS varchar, StateRec varchar,
    CallDateTime timestamp, TrosociItem_TS timestamp,
    PRIMARY KEY (ID)
);

CREATE TABLE dbo.TblStavSIF (
    KorRBR integer, StavRBR varchar, StavSIF varchar, StafTip varchar, StavNAZ varchar,
    StavEdNabCena double precision, StavEdCena double precision, StavDDV double precision, StavNAZAng text,
    StavTip2 varchar, StavDef boolean, IsActive boolean, iKodStrMak integer,
    PRIMARY KEY (KorRBR, StavRBR)
);

CREATE TYPE dbo.StavSIFRA AS (
    KorLokID integer, KorRBR integer, KorLokRBR integer, StavRBR varchar, StavSIF varchar, StafTip varchar,
    StavNAZ varchar, StavEdNabCena double precision, StavEdCena double precision, StavDDV double precision,
    StavNAZAng text, StavTip2 varchar, StavDef boolean, IsActive boolean, iKodStrMak integer
);

CREATE FUNCTION dbo.spInsUpdTrosociHead(
    ID bigint DEFAULT NULL, DeclarationID bigint DEFAULT NULL, LogsID bigint DEFAULT NULL,
    TrosociHeadDateIns timestamp DEFAULT NULL, CompaniesID integer DEFAULT NULL,
    LocationsID integer DEFAULT NULL, OrgUnitsID integer DEFAULT NULL, UsersID integer DEFAULT NULL,
    KorLokID integer DEFAULT NULL, KorRBR integer DEFAULT NULL, KorLokRBR integer DEFAULT NULL,
    KorLiceRBR integer DEFAULT NULL, FakturaRB integer DEFAULT NULL, DatPresm timestamp DEFAULT NULL,
    LRN varchar DEFAULT NULL, MRN varchar DEFAULT NULL, RefBr varchar DEFAULT NULL,
    Dekla1 varchar DEFAULT NULL, Dekla2 varchar DEFAULT NULL, Dekla3 varchar DEFAULT NULL,
    KomRB varchar DEFAULT NULL, Komintent varchar DEFAULT NULL, KomintentAdr varchar DEFAULT NULL,
    KomintentMesto varchar DEFAULT NULL, Komintent4Red varchar DEFAULT NULL, KomintentDB varchar DEFAULT NULL,
    StrFirmaRBr integer DEFAULT NULL, IsprIzvSN varchar DEFAULT NULL, IsprIzvAdr varchar DEFAULT NULL,
    IsprIzv3Red varchar DEFAULT NULL, IsprIzv4Red varchar DEFAULT NULL, PrijCarS varchar DEFAULT NULL,
    CarOESN_PrijCarS varchar DEFAULT NULL, IzlCarS varchar DEFAULT NULL, CarOESN_IzlCarS varchar DEFAULT NULL,
    PretDokAWB varchar DEFAULT NULL, Naimenovanie varchar DEFAULT NULL, FinBanZak integer DEFAULT NULL,
    FinBanZakD timestamp DEFAULT NULL, TranspGS varchar DEFAULT NULL, PsredN varchar DEFAULT NULL,
    PrevSredRegP varchar DEFAULT NULL, PrevSredZemjaP varchar DEFAULT NULL, ParitetS varchar DEFAULT NULL,
    ParitetN varchar DEFAULT NULL, ParitetMesto varchar DEFAULT NULL, ParitetMestoS varchar DEFAULT NULL,
    VredValS varchar DEFAULT NULL, ValutaNaziv varchar DEFAULT NULL, VaziZa smallint DEFAULT NULL,
    KursVal double precision DEFAULT NULL, NetoVk double precision DEFAULT NULL,
    TrosFakVk double precision DEFAULT NULL, FaktVredVK double precision DEFAULT NULL,
    KoletiBr integer DEFAULT NULL, BrutoTezVk double precision DEFAULT NULL, VkNaimen integer DEFAULT NULL,
    NTRS varchar DEFAULT NULL, NPlakNTPN varchar DEFAULT NULL, ZemjaNamS varchar DEFAULT NULL,
    ZemjaIzvS varchar DEFAULT NULL, ZemjaPotN varchar DEFAULT NULL, ZemjaNapS varchar DEFAULT NULL,
    ZemjaTrgS varchar DEFAULT NULL, RegBrS varchar DEFAULT NULL, RegBr varchar DEFAULT NULL,
    RegBrD timestamp DEFAULT NULL, UtvBrS varchar DEFAULT NULL, UtvBr varchar DEFAULT NULL,
    UtvBrD timestamp DEFAULT NULL, ResBr1 varchar DEFAULT NULL, ResBr1D timestamp DEFAULT NULL,
    ResBr1N varchar DEFAULT NULL, ResBr2 varchar DEFAULT NULL, ResBr2D timestamp DEFAULT NULL,
    ResBr2N varchar DEFAULT NULL, ResBr3 varchar DEFAULT NULL, ResBr3D timestamp DEFAULT NULL,
    ResBr3N varchar DEFAULT NULL, Utvrdeno boolean DEFAULT NULL, PominalaGranica boolean DEFAULT NULL,
    KontBr varchar DEFAULT NULL, KontBrD timestamp DEFAULT NULL, Zakluceno boolean DEFAULT NULL,
    Zastapuvanje varchar DEFAULT NULL, ZastapuvanjeSped varchar DEFAULT NULL, FaktDA_NE boolean DEFAULT NULL,
    StateRec varchar DEFAULT NULL, CallDateTime timestamp DEFAULT NULL, TrosociHead_TS timestamp DEFAULT NULL
) RETURNS void LANGUAGE sql AS $$
DELETE FROM dbo.TrosociHead t WHERE t.ID = spInsUpdTrosociHead.ID;
INSERT INTO dbo.TrosociHead VALUES (
    ID, DeclarationID, LogsID, TrosociHeadDateIns, CompaniesID, LocationsID, OrgUnitsID, UsersID, KorLokID,
    KorRBR, KorLokRBR, KorLiceRBR, FakturaRB, DatPresm, LRN, MRN, RefBr, Dekla1, Dekla2, Dekla3, KomRB,
    Komintent, KomintentAdr, KomintentMesto, Komintent4Red, KomintentDB, StrFirmaRBr, IsprIzvSN, IsprIzvAdr,
    IsprIzv3Red, IsprIzv4Red, PrijCarS, CarOESN_PrijCarS, IzlCarS, CarOESN_IzlCarS, PretDokAWB, Naimenovanie,
    FinBanZak, FinBanZakD, TranspGS, PsredN, PrevSredRegP, PrevSredZemjaP, ParitetS, ParitetN, ParitetMesto,
    ParitetMestoS, VredValS, ValutaNaziv, VaziZa, KursVal, NetoVk, TrosFakVk, FaktVredVK, KoletiBr, BrutoTezVk,
    VkNaimen, NTRS, NPlakNTPN, ZemjaNamS, ZemjaIzvS, ZemjaPotN, ZemjaNapS, ZemjaTrgS, RegBrS, RegBr, RegBrD,
    UtvBrS, UtvBr, UtvBrD, ResBr1, ResBr1D, ResBr1N, ResBr2, ResBr2D, ResBr2N, ResBr3, ResBr3D, ResBr3N,
    Utvrdeno, PominalaGranica, KontBr, KontBrD, Zakluceno, Zastapuvanje, ZastapuvanjeSped, FaktDA_NE, StateRec,
    CallDateTime, TrosociHead_TS
);
$$;

CREATE FUNCTION dbo.spInsUpdTrosociItem(
    ID bigint DEFAULT NULL, DeclarationID bigint DEFAULT NULL, LogsID bigint DEFAULT NULL,
    TrosociHeadID bigint DEFAULT NULL, TrosociItemDateIns timestamp DEFAULT NULL,
    CompaniesID integer DEFAULT NULL, LocationsID integer DEFAULT NULL, OrgUnitsID integer DEFAULT NULL,
    UsersID integer DEFAULT NULL, KorLokID integer DEFAULT NULL, KorRBR integer DEFAULT NULL,
    KorLokRBR integer DEFAULT NULL, KorLiceRBR integer DEFAULT NULL, FakturaRB integer DEFAULT NULL,
    DatPresm timestamp DEFAULT NULL, LRN varchar DEFAULT NULL, TrosokRBr integer DEFAULT NULL,
    tblStavSIFID bigint DEFAULT NULL, StavRBR varchar DEFAULT NULL, StavSIF varchar DEFAULT NULL,
    TrosokVredDEN double precision DEFAULT NULL, GrSubjBr varchar DEFAULT NULL,
    TrosokFirma varchar DEFAULT NULL, TrosokFirmaDB varchar DEFAULT NULL,
    TrosokFirmaNaziv varchar DEFAULT NULL, TrosokDokBr varchar DEFAULT NULL, TrosokDokD timestamp DEFAULT NULL,
    StavNAZ varchar DEFAULT NULL, VredValS varchar DEFAULT NULL, StateRec varchar DEFAULT NULL,
    CallDateTime timestamp DEFAULT NULL, TrosociItem_TS timestamp DEFAULT NULL
) RETURNS void LANGUAGE sql AS $$
DELETE FROM dbo.TrosociItem t WHERE t.ID = spInsUpdTrosociItem.ID;
INSERT INTO dbo.TrosociItem VALUES (
    ID, DeclarationID, LogsID, TrosociHeadID, TrosociItemDateIns, CompaniesID, LocationsID, OrgUnitsID,
    UsersID, KorLokID, KorRBR, KorLokRBR, KorLiceRBR, FakturaRB, DatPresm, LRN, TrosokRBr, tblStavSIFID,
    StavRBR, StavSIF, TrosokVredDEN, GrSubjBr, TrosokFirma, TrosokFirmaDB, TrosokFirmaNaziv, TrosokDokBr,
    TrosokDokD, StavNAZ, VredValS, StateRec, CallDateTime, TrosociItem_TS
);
$$;

CREATE FUNCTION dbo.spSubmitTrosociHead(
    FakturaRB integer DEFAULT NULL, Datpresm timestamp DEFAULT NULL, KorLokID integer DEFAULT NULL,
    KorRBR integer DEFAULT NULL, KorLokRBR integer DEFAULT NULL
) RETURNS SETOF dbo.TrosociHead LANGUAGE sql STABLE AS $$
SELECT * FROM dbo.TrosociHead t
WHERE t.FakturaRB = coalesce(spSubmitTrosociHead.FakturaRB, t.FakturaRB)
  AND t.DatPresm = coalesce(spSubmitTrosociHead.Datpresm, t.DatPresm)
  AND t.KorLokID = coalesce(spSubmitTrosociHead.KorLokID, t.KorLokID)
  AND t.KorRBR = coalesce(spSubmitTrosociHead.KorRBR, t.KorRBR)
  AND t.KorLokRBR = coalesce(spSubmitTrosociHead.KorLokRBR, t.KorLokRBR);
$$;

CREATE FUNCTION dbo.spSubmitTrosociItem(
    FakturaRB integer DEFAULT NULL, Datpresm timestamp DEFAULT NULL, KorLokID integer DEFAULT NULL,
    KorRBR integer DEFAULT NULL, KorLokRBR integer DEFAULT NULL
) RETURNS SETOF dbo.TrosociItem LANGUAGE sql STABLE AS $$
SELECT * FROM dbo.TrosociItem t
WHERE t.FakturaRB = coalesce(spSubmitTrosociItem.FakturaRB, t.FakturaRB)
  AND t.DatPresm = coalesce(spSubmitTrosociItem.Datpresm, t.DatPresm)
  AND t.KorLokID = coalesce(spSubmitTrosociItem.KorLokID, t.KorLokID)
  AND t.KorRBR = coalesce(spSubmitTrosociItem.KorRBR, t.KorRBR)
  AND t.KorLokRBR = coalesce(spSubmitTrosociItem.KorLokRBR, t.KorLokRBR);
$$;

CREATE FUNCTION dbo.spInsUpdTblStavSIF(
    KorRBR integer DEFAULT NULL, StavRBR varchar DEFAULT NULL, StavSIF varchar DEFAULT NULL,
    StafTip varchar DEFAULT NULL, StavNAZ varchar DEFAULT NULL, StavEdNabCena double precision DEFAULT NULL,
    StavEdCena double precision DEFAULT NULL, StavDDV double precision DEFAULT NULL,
    StavNAZAng text DEFAULT NULL, StavTip2 varchar DEFAULT NULL, StavDef boolean DEFAULT NULL,
    isActive integer DEFAULT NULL, iKodStrMak boolean DEFAULT NULL
) RETURNS void LANGUAGE sql AS $$
DELETE FROM dbo.TblStavSIF t WHERE t.KorRBR = spInsUpdTblStavSIF.KorRBR AND t.StavRBR = spInsUpdTblStavSIF.StavRBR;
INSERT INTO dbo.TblStavSIF VALUES (
    KorRBR, StavRBR, StavSIF, StafTip, StavNAZ, StavEdNabCena, StavEdCena, StavDDV, StavNAZAng, StavTip2,
    StavDef, isActive::boolean, iKodStrMak::integer
);
$$;

CREATE FUNCTION dbo.spSubmitTblStavSIF(
    KorLokID integer DEFAULT NULL, KorRBR integer DEFAULT NULL, KorLokRBR integer DEFAULT NULL
) RETURNS SETOF dbo.StavSIFRA LANGUAGE sql STABLE AS $$
SELECT
    spSubmitTblStavSIF.KorLokID, t.KorRBR, spSubmitTblStavSIF.KorLokRBR, t.StavRBR, t.StavSIF, t.StafTip,
    t.StavNAZ, t.StavEdNabCena, t.StavEdCena, t.StavDDV, t.StavNAZAng, t.StavTip2, t.StavDef, t.IsActive,
    t.iKodStrMak
FROM dbo.TblStavSIF t WHERE t.KorRBR = coalesce(spSubmitTblStavSIF.KorRBR, t.KorRBR);
$$;
