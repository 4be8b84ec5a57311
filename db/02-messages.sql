-- PELVIVEL for PostgreSQL: invoices (fakturi, ED), service responses (WSResponses) and the messages received (WS_CDEPS_Fakturi_*)

CREATE TABLE dbo.fakturi (
    FakturaRb integer, DatPresm timestamp, State varchar, StateDesc varchar, MRN varchar, SubmissionDate timestamp,
    ModificationDate timestamp, RegBrD timestamp, UtvBrD timestamp,
    PRIMARY KEY (FakturaRb, DatPresm)
);

CREATE TABLE dbo.ED (
    EDRbr integer, EDDat timestamp, State varchar, StateDesc varchar, MRN varchar, SubmissionDate timestamp,
    ModificationDate timestamp, RegBrD timestamp, UtvBrD timestamp,
    PRIMARY KEY (EDRbr, EDDat)
);

CREATE TABLE dbo.WSResponses (
    KorLokID integer, KorRBR integer, KorLokRBR integer, FakturaRB integer, DatPresm timestamp, LRN varchar,
    MRN varchar, KorLiceRBR integer, WS_CDEPS_USER varchar, DBROJ varchar, MessageType varchar,
    MesIdeMES19 varchar, CorIdeMES25 varchar, RespUUID varchar, RespCode varchar, RespDescription varchar,
    RespStatus varchar, WSResponses_TS timestamp, System varchar, SystemRole varchar, CERTIMEN varchar,
    CERTN varchar, ID_MetodCall smallint, RegUserName varchar, MashineName varchar, UserName varchar,
    IP_Address varchar, SqlServer varchar, SqlDatabase varchar, SqlUser varchar, ExeVersion varchar,
    KasperV varchar, MacAddress varchar, MacType varchar, CompNameCr varchar, MacPhysAddrCr varchar,
    DBver varchar
);

CREATE TABLE dbo.WS_CDEPS_Fakturi_MessageType (
    KorLokID integer, KorRBR integer, KorLokRBR integer, FakturaRB integer, DatPresm timestamp, LRN varchar,
    MessageType varchar, MessageTypeNo integer, MessageTypeInsDate timestamp, State varchar, StateDesc varchar,
    MRN varchar, SubmissionDate timestamp, ModificationDate timestamp, MessagesDate timestamp,
    MessagesXmlData text, KorLiceRBR integer, WS_CDEPS_USER varchar, RespUUID varchar, DBROJ varchar,
    System varchar, SystemRole varchar, MesIdeMES19 varchar, CorIdeMES25 varchar, NamEX_CO varchar,
    NamCE varchar, TotGroMasHEA307 integer, TotNumOfIteHEA305 integer, TotNumOfPacHEA306 integer,
    PrevSredRegP varchar, NPlakCD varchar, CusOffExp_Ent varchar, CusOffExi_Imp varchar,
    WS_CDEPS_FAK_MESSTYPE_TS timestamp, ID_MetodCall smallint, RegUserName varchar, MashineName varchar,
    UserName varchar, IP_Address varchar, SqlServer varchar, SqlDatabase varchar, SqlUser varchar,
    ExeVersion varchar, KasperV varchar, MacAddress varchar, MacType varchar, CompNameCr varchar,
    MacPhysAddrCr varchar, DBver varchar
);

CREATE TABLE dbo.WS_CDEPS_Fakturi_Mess16_Head (
    KorLokID integer, KorRBR integer, KorLokRBR integer, FakturaRB integer, DatPresm timestamp, LRN varchar,
    MessageType varchar, MessageTypeNo integer, MessageTypeInsDate timestamp, State varchar, StateDesc varchar,
    MRN varchar, SubmissionDate timestamp, ModificationDate timestamp, MessagesDate timestamp,
    MessagesXmlData text, KorLiceRBR integer, WS_CDEPS_USER varchar, RespUUID varchar, DBROJ varchar,
    System varchar, SystemRole varchar, MesIdeMES19 varchar, CorIdeMES25 varchar, DecRejDatTimHEA116 timestamp,
    WS_CDEPS_FAK_MESS16_Head_TS timestamp, ID_MetodCall smallint, RegUserName varchar, MashineName varchar,
    UserName varchar, IP_Address varchar, SqlServer varchar, SqlDatabase varchar, SqlUser varchar,
    ExeVersion varchar, KasperV varchar, MacAddress varchar, MacType varchar, CompNameCr varchar,
    MacPhysAddrCr varchar, DBver varchar
);

CREATE TABLE dbo.WS_CDEPS_Fakturi_Mess16_Item (
    KorLokID integer, KorRBR integer, KorLokRBR integer, FakturaRB integer, DatPresm timestamp, LRN varchar,
    MessageType varchar, MessageTypeNo integer, MessageTypeInsDate timestamp, State varchar, StateDesc varchar,
    MRN varchar, SubmissionDate timestamp, ModificationDate timestamp, MessagesDate timestamp,
    MessagesXmlData text, KorLiceRBR integer, WS_CDEPS_USER varchar, RespUUID varchar, DBROJ varchar,
    System varchar, SystemRole varchar, MesIdeMES19 varchar, CorIdeMES25 varchar, DecRejDatTimHEA116 timestamp,
    FUNERRER1_No integer, ErrTypER11 integer, ErrPoiER12 varchar, ErrReaER13 varchar, OriAttValER14 varchar,
    ErrdesFUNERRMES varchar, WS_CDEPS_FAK_MESS16_Item_TS timestamp, ID_MetodCall smallint, RegUserName varchar,
    MashineName varchar, UserName varchar, IP_Address varchar, SqlServer varchar, SqlDatabase varchar,
    SqlUser varchar, ExeVersion varchar, KasperV varchar, MacAddress varchar, MacType varchar,
    CompNameCr varchar, MacPhysAddrCr varchar, DBver varchar
);

CREATE TABLE dbo.WS_CDEPS_Fakturi_MessIMD65A_Head (
    KorLokID integer, KorRBR integer, KorLokRBR integer, FakturaRB integer, DatPresm timestamp, LRN varchar,
    MessageType varchar, MessageTypeNo integer, MessageTypeInsDate timestamp, State varchar, StateDesc varchar,
    MRN varchar, SubmissionDate timestamp, ModificationDate timestamp, MessagesDate timestamp,
    MessagesXmlData text, KorLiceRBR integer, WS_CDEPS_USER varchar, RespUUID varchar, DBROJ varchar,
    System varchar, SystemRole varchar, MesIdeMES19 varchar, CorIdeMES25 varchar, AccDatHEA158 timestamp,
    GraTotTaxAmoHEA1 double precision, NamCE17 varchar, StrAndNumCE122 varchar, PosCodCE123 varchar,
    CitCE124 varchar, CouCE125 varchar, NADLNGCE varchar, TINCE159 varchar, NamTRE1 varchar,
    StrAndNumTRE1 varchar, PosCodTRE1 varchar, CitTRE1 varchar, CouCodTRE1 varchar, TRAREPLNG varchar,
    TINTRE1 varchar, RefNumIMPCUSOFF varchar, WS_CDEPS_FAK_MessIMD65A_Head_TS timestamp, ID_MetodCall smallint,
    RegUserName varchar, MashineName varchar, UserName varchar, IP_Address varchar, SqlServer varchar,
    SqlDatabase varchar, SqlUser varchar, ExeVersion varchar, KasperV varchar, MacAddress varchar,
    MacType varchar, CompNameCr varchar, MacPhysAddrCr varchar, DBver varchar
);

CREATE TABLE dbo.WS_CDEPS_Fakturi_MessIMD65A_Item (
    KorLokID integer, KorRBR integer, KorLokRBR integer, FakturaRB integer, DatPresm timestamp, LRN varchar,
    MessageType varchar, MessageTypeNo integer, MessageTypeInsDate timestamp, State varchar, StateDesc varchar,
    MRN varchar, SubmissionDate timestamp, ModificationDate timestamp, MessagesDate timestamp,
    MessagesXmlData text, KorLiceRBR integer, WS_CDEPS_USER varchar, RespUUID varchar, DBROJ varchar,
    System varchar, SystemRole varchar, MesIdeMES19 varchar, CorIdeMES25 varchar, AccDatHEA158 timestamp,
    GraTotTaxAmoHEA1 double precision, IteNumGDS7 integer, CusValAmoGDI1 double precision, TXtypetax varchar,
    TXAmountTax double precision, WS_CDEPS_FAK_MessIMD65A_Item_TS timestamp, Tax_No integer,
    ID_MetodCall smallint, RegUserName varchar, MashineName varchar, UserName varchar, IP_Address varchar,
    SqlServer varchar, SqlDatabase varchar, SqlUser varchar, ExeVersion varchar, KasperV varchar,
    MacAddress varchar, MacType varchar, CompNameCr varchar, MacPhysAddrCr varchar, DBver varchar,
    TaxBasCTX1 double precision, RatOfTaxCTX1 double precision, MetOfPayCTX1 varchar
);
