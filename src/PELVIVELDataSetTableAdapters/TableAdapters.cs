// Table adapters of the PELVIVEL data set that the program uses: each runs its plain SQL with SqlParameters.
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;

namespace RenveLio.PELVIVELDataSetTableAdapters
{
    public partial class WSResponsesTableAdapter : global::System.ComponentModel.Component
    {
        /// <summary>
        /// Stays null until Connection is first read. After that, the same SqlConnection object
        /// serves every Insert on this adapter instance, and other adapter instances keep their
        /// own.
        /// </summary>
        private global::System.Data.SqlClient.SqlConnection _connection;

        /// <summary>
        /// This property is internal, so other code in this assembly can reach the same connection.
        /// If that code opens it first, Run sees the Open state and leaves it open after the insert
        /// instead of closing it.
        /// </summary>
        internal global::System.Data.SqlClient.SqlConnection Connection
        {
            // The ?? assignment builds the connection only on first access and returns the stored
            // one afterwards. The object is created closed, and Run opens it on each call.
            get { return _connection ?? (_connection = PELVIVELSql.NewConnection()); }
        }

        /// <summary>
        /// Adds one row to dbo.WSResponses and returns the affected-row count from ExecuteNonQuery,
        /// normally 1. One parameter is named System, so inside this body the simple name System
        /// refers to that string, and any type reference here must be written with global::System.
        /// </summary>
        public virtual int Insert(
            int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, global::System.DateTime DatPresm, string LRN, string MRN,
            int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string MessageType, string MesIdeMES19, string CorIdeMES25,
            string RespUUID, string RespCode, string RespDescription, string RespStatus, global::System.DateTime WSResponses_TS,
            string System, string SystemRole, string CERTIMEN, string CERTN, short ID_MetodCall, string RegUserName,
            string MashineName, string UserName, string IP_Address, string SqlServer, string SqlDatabase, string SqlUser,
            string ExeVersion, string KasperV, string MacAddress, string MacType, string CompNameCr, string MacPhysAddrCr,
            string DBver)
        {
            // Run binds arguments to placeholders by position, not by parameter name. It finds 37
            // distinct @names in the VALUES list, so values[0] KorLokID goes to @KorLokID,
            // values[17] WSResponses_TS to @WSResponses_TS and values[36] DBver to @DBver. A null
            // string is stored as NULL. A new column needs its name, its @name and its argument at
            // the same position in all three lists.
            return PELVIVELSql.Run(Connection,
                "INSERT INTO dbo.WSResponses (" +
                "KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, LRN, MRN, KorLiceRBR, WS_CDEPS_USER, DBROJ, " +
                "MessageType, MesIdeMES19, CorIdeMES25, RespUUID, RespCode, RespDescription, RespStatus, " +
                "WSResponses_TS, System, SystemRole, CERTIMEN, CERTN, ID_MetodCall, RegUserName, MashineName, " +
                "UserName, IP_Address, SqlServer, SqlDatabase, SqlUser, ExeVersion, KasperV, MacAddress, MacType, " +
                "CompNameCr, MacPhysAddrCr, DBver) " +
                "VALUES (" +
                "@KorLokID, @KorRBR, @KorLokRBR, @FakturaRB, @DatPresm, @LRN, @MRN, @KorLiceRBR, @WS_CDEPS_USER, " +
                "@DBROJ, @MessageType, @MesIdeMES19, @CorIdeMES25, @RespUUID, @RespCode, @RespDescription, " +
                "@RespStatus, @WSResponses_TS, @System, @SystemRole, @CERTIMEN, @CERTN, @ID_MetodCall, @RegUserName, " +
                "@MashineName, @UserName, @IP_Address, @SqlServer, @SqlDatabase, @SqlUser, @ExeVersion, @KasperV, " +
                "@MacAddress, @MacType, @CompNameCr, @MacPhysAddrCr, @DBver)",
                KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, LRN, MRN, KorLiceRBR, WS_CDEPS_USER, DBROJ, MessageType,
                MesIdeMES19, CorIdeMES25, RespUUID, RespCode, RespDescription, RespStatus, WSResponses_TS, System, SystemRole,
                CERTIMEN, CERTN, ID_MetodCall, RegUserName, MashineName, UserName, IP_Address, SqlServer, SqlDatabase, SqlUser,
                ExeVersion, KasperV, MacAddress, MacType, CompNameCr, MacPhysAddrCr, DBver);
        }
    }

    public partial class WS_CDEPS_Fakturi_MessageTypeTableAdapter : global::System.ComponentModel.Component
    {
        /// <summary>
        /// This slot is filled lazily, as in the adapter above. Each instance of this class gets
        /// its own SqlConnection, so two instances never share one connection object.
        /// </summary>
        private global::System.Data.SqlClient.SqlConnection _connection;

        /// <summary>
        /// Reading this property is what creates the connection. Insert reads it once per call and
        /// passes it to Run.
        /// </summary>
        internal global::System.Data.SqlClient.SqlConnection Connection
        {
            // NewConnection reads the connection string at the moment of first access, so a
            // settings change made later does not reach a connection already stored here.
            get { return _connection ?? (_connection = PELVIVELSql.NewConnection()); }
        }

        /// <summary>
        /// Writes one row to dbo.WS_CDEPS_Fakturi_MessageType and returns the affected-row count.
        /// The DateTime arguments such as SubmissionDate and ModificationDate are non-nullable, so
        /// they are always sent with a value. Only string arguments can be stored as NULL, by
        /// passing null.
        /// </summary>
        public virtual int Insert(
            int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, global::System.DateTime DatPresm, string LRN,
            string MessageType, int MessageTypeNo, global::System.DateTime MessageTypeInsDate, string State, string StateDesc,
            string MRN, global::System.DateTime SubmissionDate, global::System.DateTime ModificationDate,
            global::System.DateTime MessagesDate, string MessagesXmlData, int KorLiceRBR, string WS_CDEPS_USER, string RespUUID,
            string DBROJ, string System, string SystemRole, string MesIdeMES19, string CorIdeMES25, string NamEX_CO, string NamCE,
            int TotGroMasHEA307, int TotNumOfIteHEA305, int TotNumOfPacHEA306, string PrevSredRegP, string NPlakCD,
            string CusOffExp_Ent, string CusOffExi_Imp, global::System.DateTime WS_CDEPS_FAK_MESSTYPE_TS, short ID_MetodCall,
            string RegUserName, string MashineName, string UserName, string IP_Address, string SqlServer, string SqlDatabase,
            string SqlUser, string ExeVersion, string KasperV, string MacAddress, string MacType, string CompNameCr,
            string MacPhysAddrCr, string DBver)
        {
            // Here Run finds 49 distinct placeholders. The order differs from WSResponses: MRN is
            // the twelfth name here (values[11]) but the seventh there, so argument lists cannot
            // be copied between adapters. The int totals TotGroMasHEA307, TotNumOfIteHEA305 and
            // TotNumOfPacHEA306 sit at values[26] through values[28].
            return PELVIVELSql.Run(Connection,
                "INSERT INTO dbo.WS_CDEPS_Fakturi_MessageType (" +
                "KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, LRN, MessageType, MessageTypeNo, " +
                "MessageTypeInsDate, State, StateDesc, MRN, SubmissionDate, ModificationDate, MessagesDate, " +
                "MessagesXmlData, KorLiceRBR, WS_CDEPS_USER, RespUUID, DBROJ, System, SystemRole, MesIdeMES19, " +
                "CorIdeMES25, NamEX_CO, NamCE, TotGroMasHEA307, TotNumOfIteHEA305, TotNumOfPacHEA306, PrevSredRegP, " +
                "NPlakCD, CusOffExp_Ent, CusOffExi_Imp, WS_CDEPS_FAK_MESSTYPE_TS, ID_MetodCall, RegUserName, " +
                "MashineName, UserName, IP_Address, SqlServer, SqlDatabase, SqlUser, ExeVersion, KasperV, MacAddress, " +
                "MacType, CompNameCr, MacPhysAddrCr, DBver) " +
                "VALUES (" +
                "@KorLokID, @KorRBR, @KorLokRBR, @FakturaRB, @DatPresm, @LRN, @MessageType, @MessageTypeNo, " +
                "@MessageTypeInsDate, @State, @StateDesc, @MRN, @SubmissionDate, @ModificationDate, @MessagesDate, " +
                "@MessagesXmlData, @KorLiceRBR, @WS_CDEPS_USER, @RespUUID, @DBROJ, @System, @SystemRole, @MesIdeMES19, " +
                "@CorIdeMES25, @NamEX_CO, @NamCE, @TotGroMasHEA307, @TotNumOfIteHEA305, @TotNumOfPacHEA306, " +
                "@PrevSredRegP, @NPlakCD, @CusOffExp_Ent, @CusOffExi_Imp, @WS_CDEPS_FAK_MESSTYPE_TS, @ID_MetodCall, " +
                "@RegUserName, @MashineName, @UserName, @IP_Address, @SqlServer, @SqlDatabase, @SqlUser, @ExeVersion, " +
                "@KasperV, @MacAddress, @MacType, @CompNameCr, @MacPhysAddrCr, @DBver)",
                KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, LRN, MessageType, MessageTypeNo, MessageTypeInsDate, State,
                StateDesc, MRN, SubmissionDate, ModificationDate, MessagesDate, MessagesXmlData, KorLiceRBR, WS_CDEPS_USER,
                RespUUID, DBROJ, System, SystemRole, MesIdeMES19, CorIdeMES25, NamEX_CO, NamCE, TotGroMasHEA307, TotNumOfIteHEA305,
                TotNumOfPacHEA306, PrevSredRegP, NPlakCD, CusOffExp_Ent, CusOffExi_Imp, WS_CDEPS_FAK_MESSTYPE_TS, ID_MetodCall,
                RegUserName, MashineName, UserName, IP_Address, SqlServer, SqlDatabase, SqlUser, ExeVersion, KasperV, MacAddress,
                MacType, CompNameCr, MacPhysAddrCr, DBver);
        }
    }

    public partial class WS_CDEPS_Fakturi_Mess16_HeadTableAdapter : global::System.ComponentModel.Component
    {
        /// <summary>
        /// Holds this adapter's own connection once it is created. Nothing here sets it back to
        /// null, so the object stays cached for the adapter's lifetime.
        /// </summary>
        private global::System.Data.SqlClient.SqlConnection _connection;

        /// <summary>
        /// Gives Insert the cached connection and creates it on the first read.
        /// </summary>
        internal global::System.Data.SqlClient.SqlConnection Connection
        {
            // Only creates the SqlConnection object. Run decides whether to open and close it,
            // based on its current State.
            get { return _connection ?? (_connection = PELVIVELSql.NewConnection()); }
        }

        /// <summary>
        /// Inserts one row into dbo.WS_CDEPS_Fakturi_Mess16_Head and returns the affected-row
        /// count. After the 24 leading columns it shares with the MessageType table, it adds
        /// DecRejDatTimHEA116 and its own timestamp column.
        /// </summary>
        public virtual int Insert(
            int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, global::System.DateTime DatPresm, string LRN,
            string MessageType, int MessageTypeNo, global::System.DateTime MessageTypeInsDate, string State, string StateDesc,
            string MRN, global::System.DateTime SubmissionDate, global::System.DateTime ModificationDate,
            global::System.DateTime MessagesDate, string MessagesXmlData, int KorLiceRBR, string WS_CDEPS_USER, string RespUUID,
            string DBROJ, string System, string SystemRole, string MesIdeMES19, string CorIdeMES25,
            global::System.DateTime DecRejDatTimHEA116, global::System.DateTime WS_CDEPS_FAK_MESS16_Head_TS, short ID_MetodCall,
            string RegUserName, string MashineName, string UserName, string IP_Address, string SqlServer, string SqlDatabase,
            string SqlUser, string ExeVersion, string KasperV, string MacAddress, string MacType, string CompNameCr,
            string MacPhysAddrCr, string DBver)
        {
            // 41 placeholders are bound: the 24 shared ones, then @DecRejDatTimHEA116
            // (values[24]), @WS_CDEPS_FAK_MESS16_Head_TS (values[25]) and @ID_MetodCall
            // (values[26]). ID_MetodCall is a short, so its type is inferred as SmallInt. The 14
            // trailing placeholders from @RegUserName to @DBver come last.
            return PELVIVELSql.Run(Connection,
                "INSERT INTO dbo.WS_CDEPS_Fakturi_Mess16_Head (" +
                "KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, LRN, MessageType, MessageTypeNo, " +
                "MessageTypeInsDate, State, StateDesc, MRN, SubmissionDate, ModificationDate, MessagesDate, " +
                "MessagesXmlData, KorLiceRBR, WS_CDEPS_USER, RespUUID, DBROJ, System, SystemRole, MesIdeMES19, " +
                "CorIdeMES25, DecRejDatTimHEA116, WS_CDEPS_FAK_MESS16_Head_TS, ID_MetodCall, RegUserName, MashineName, " +
                "UserName, IP_Address, SqlServer, SqlDatabase, SqlUser, ExeVersion, KasperV, MacAddress, MacType, " +
                "CompNameCr, MacPhysAddrCr, DBver) " +
                "VALUES (" +
                "@KorLokID, @KorRBR, @KorLokRBR, @FakturaRB, @DatPresm, @LRN, @MessageType, @MessageTypeNo, " +
                "@MessageTypeInsDate, @State, @StateDesc, @MRN, @SubmissionDate, @ModificationDate, @MessagesDate, " +
                "@MessagesXmlData, @KorLiceRBR, @WS_CDEPS_USER, @RespUUID, @DBROJ, @System, @SystemRole, @MesIdeMES19, " +
                "@CorIdeMES25, @DecRejDatTimHEA116, @WS_CDEPS_FAK_MESS16_Head_TS, @ID_MetodCall, @RegUserName, " +
                "@MashineName, @UserName, @IP_Address, @SqlServer, @SqlDatabase, @SqlUser, @ExeVersion, @KasperV, " +
                "@MacAddress, @MacType, @CompNameCr, @MacPhysAddrCr, @DBver)",
                KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, LRN, MessageType, MessageTypeNo, MessageTypeInsDate, State,
                StateDesc, MRN, SubmissionDate, ModificationDate, MessagesDate, MessagesXmlData, KorLiceRBR, WS_CDEPS_USER,
                RespUUID, DBROJ, System, SystemRole, MesIdeMES19, CorIdeMES25, DecRejDatTimHEA116, WS_CDEPS_FAK_MESS16_Head_TS,
                ID_MetodCall, RegUserName, MashineName, UserName, IP_Address, SqlServer, SqlDatabase, SqlUser, ExeVersion, KasperV,
                MacAddress, MacType, CompNameCr, MacPhysAddrCr, DBver);
        }
    }

    public partial class WS_CDEPS_Fakturi_Mess16_ItemTableAdapter : global::System.ComponentModel.Component
    {
        /// <summary>
        /// Set on the first read of Connection and then reused, so repeated Insert calls on one
        /// adapter instance go through one SqlConnection object.
        /// </summary>
        private global::System.Data.SqlClient.SqlConnection _connection;

        /// <summary>
        /// Hands Run the lazily created connection on each Insert.
        /// </summary>
        internal global::System.Data.SqlClient.SqlConnection Connection
        {
            // After the first call, the getter returns the stored object, so Run's open-and-close
            // cycle reuses it for every Insert on this instance.
            get { return _connection ?? (_connection = PELVIVELSql.NewConnection()); }
        }

        /// <summary>
        /// Inserts one row into dbo.WS_CDEPS_Fakturi_Mess16_Item and returns the affected-row
        /// count. It repeats the columns of Mess16_Head and adds FUNERRER1_No, ErrTypER11,
        /// ErrPoiER12, ErrReaER13, OriAttValER14 and ErrdesFUNERRMES.
        /// </summary>
        public virtual int Insert(
            int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, global::System.DateTime DatPresm, string LRN,
            string MessageType, int MessageTypeNo, global::System.DateTime MessageTypeInsDate, string State, string StateDesc,
            string MRN, global::System.DateTime SubmissionDate, global::System.DateTime ModificationDate,
            global::System.DateTime MessagesDate, string MessagesXmlData, int KorLiceRBR, string WS_CDEPS_USER, string RespUUID,
            string DBROJ, string System, string SystemRole, string MesIdeMES19, string CorIdeMES25,
            global::System.DateTime DecRejDatTimHEA116, int FUNERRER1_No, int ErrTypER11, string ErrPoiER12, string ErrReaER13,
            string OriAttValER14, string ErrdesFUNERRMES, global::System.DateTime WS_CDEPS_FAK_MESS16_Item_TS, short ID_MetodCall,
            string RegUserName, string MashineName, string UserName, string IP_Address, string SqlServer, string SqlDatabase,
            string SqlUser, string ExeVersion, string KasperV, string MacAddress, string MacType, string CompNameCr,
            string MacPhysAddrCr, string DBver)
        {
            // There are 47 placeholders. @FUNERRER1_No is values[25] and @ErrdesFUNERRMES is
            // values[30], just before @WS_CDEPS_FAK_MESS16_Item_TS at values[31]. Binding is by
            // position, so swapping two string arguments such as ErrPoiER12 and ErrReaER13 would
            // still run, with each value stored in the other's column.
            return PELVIVELSql.Run(Connection,
                "INSERT INTO dbo.WS_CDEPS_Fakturi_Mess16_Item (" +
                "KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, LRN, MessageType, MessageTypeNo, " +
                "MessageTypeInsDate, State, StateDesc, MRN, SubmissionDate, ModificationDate, MessagesDate, " +
                "MessagesXmlData, KorLiceRBR, WS_CDEPS_USER, RespUUID, DBROJ, System, SystemRole, MesIdeMES19, " +
                "CorIdeMES25, DecRejDatTimHEA116, FUNERRER1_No, ErrTypER11, ErrPoiER12, ErrReaER13, OriAttValER14, " +
                "ErrdesFUNERRMES, WS_CDEPS_FAK_MESS16_Item_TS, ID_MetodCall, RegUserName, MashineName, UserName, " +
                "IP_Address, SqlServer, SqlDatabase, SqlUser, ExeVersion, KasperV, MacAddress, MacType, CompNameCr, " +
                "MacPhysAddrCr, DBver) " +
                "VALUES (" +
                "@KorLokID, @KorRBR, @KorLokRBR, @FakturaRB, @DatPresm, @LRN, @MessageType, @MessageTypeNo, " +
                "@MessageTypeInsDate, @State, @StateDesc, @MRN, @SubmissionDate, @ModificationDate, @MessagesDate, " +
                "@MessagesXmlData, @KorLiceRBR, @WS_CDEPS_USER, @RespUUID, @DBROJ, @System, @SystemRole, @MesIdeMES19, " +
                "@CorIdeMES25, @DecRejDatTimHEA116, @FUNERRER1_No, @ErrTypER11, @ErrPoiER12, @ErrReaER13, " +
                "@OriAttValER14, @ErrdesFUNERRMES, @WS_CDEPS_FAK_MESS16_Item_TS, @ID_MetodCall, @RegUserName, " +
                "@MashineName, @UserName, @IP_Address, @SqlServer, @SqlDatabase, @SqlUser, @ExeVersion, @KasperV, " +
                "@MacAddress, @MacType, @CompNameCr, @MacPhysAddrCr, @DBver)",
                KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, LRN, MessageType, MessageTypeNo, MessageTypeInsDate, State,
                StateDesc, MRN, SubmissionDate, ModificationDate, MessagesDate, MessagesXmlData, KorLiceRBR, WS_CDEPS_USER,
                RespUUID, DBROJ, System, SystemRole, MesIdeMES19, CorIdeMES25, DecRejDatTimHEA116, FUNERRER1_No, ErrTypER11,
                ErrPoiER12, ErrReaER13, OriAttValER14, ErrdesFUNERRMES, WS_CDEPS_FAK_MESS16_Item_TS, ID_MetodCall, RegUserName,
                MashineName, UserName, IP_Address, SqlServer, SqlDatabase, SqlUser, ExeVersion, KasperV, MacAddress, MacType,
                CompNameCr, MacPhysAddrCr, DBver);
        }
    }

    public partial class WS_CDEPS_Fakturi_MessIMD65A_HeadTableAdapter : global::System.ComponentModel.Component
    {
        /// <summary>
        /// Per-instance connection slot, filled lazily by Connection.
        /// </summary>
        private global::System.Data.SqlClient.SqlConnection _connection;

        /// <summary>
        /// Every Insert on this adapter goes through this property.
        /// </summary>
        internal global::System.Data.SqlClient.SqlConnection Connection
        {
            // The connection is created here and never opened. Run opens and closes it per call
            // unless it is already open.
            get { return _connection ?? (_connection = PELVIVELSql.NewConnection()); }
        }

        /// <summary>
        /// Inserts one row into dbo.WS_CDEPS_Fakturi_MessIMD65A_Head and returns the affected-row
        /// count. GraTotTaxAmoHEA1 is a double, so its inferred parameter type is SQL float. The
        /// values from NamCE17 to RefNumIMPCUSOFF are strings and are stored as NULL when null.
        /// </summary>
        public virtual int Insert(
            int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, global::System.DateTime DatPresm, string LRN,
            string MessageType, int MessageTypeNo, global::System.DateTime MessageTypeInsDate, string State, string StateDesc,
            string MRN, global::System.DateTime SubmissionDate, global::System.DateTime ModificationDate,
            global::System.DateTime MessagesDate, string MessagesXmlData, int KorLiceRBR, string WS_CDEPS_USER, string RespUUID,
            string DBROJ, string System, string SystemRole, string MesIdeMES19, string CorIdeMES25,
            global::System.DateTime AccDatHEA158, double GraTotTaxAmoHEA1, string NamCE17, string StrAndNumCE122,
            string PosCodCE123, string CitCE124, string CouCE125, string NADLNGCE, string TINCE159, string NamTRE1,
            string StrAndNumTRE1, string PosCodTRE1, string CitTRE1, string CouCodTRE1, string TRAREPLNG, string TINTRE1,
            string RefNumIMPCUSOFF, global::System.DateTime WS_CDEPS_FAK_MessIMD65A_Head_TS, short ID_MetodCall,
            string RegUserName, string MashineName, string UserName, string IP_Address, string SqlServer, string SqlDatabase,
            string SqlUser, string ExeVersion, string KasperV, string MacAddress, string MacType, string CompNameCr,
            string MacPhysAddrCr, string DBver)
        {
            // Run binds 57 placeholders here, the most of any insert in this file. values[24] is
            // AccDatHEA158, values[25] GraTotTaxAmoHEA1, values[40] RefNumIMPCUSOFF, values[41]
            // the row timestamp and values[42] ID_MetodCall, followed by the 14 trailing values.
            return PELVIVELSql.Run(Connection,
                "INSERT INTO dbo.WS_CDEPS_Fakturi_MessIMD65A_Head (" +
                "KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, LRN, MessageType, MessageTypeNo, " +
                "MessageTypeInsDate, State, StateDesc, MRN, SubmissionDate, ModificationDate, MessagesDate, " +
                "MessagesXmlData, KorLiceRBR, WS_CDEPS_USER, RespUUID, DBROJ, System, SystemRole, MesIdeMES19, " +
                "CorIdeMES25, AccDatHEA158, GraTotTaxAmoHEA1, NamCE17, StrAndNumCE122, PosCodCE123, CitCE124, " +
                "CouCE125, NADLNGCE, TINCE159, NamTRE1, StrAndNumTRE1, PosCodTRE1, CitTRE1, CouCodTRE1, TRAREPLNG, " +
                "TINTRE1, RefNumIMPCUSOFF, WS_CDEPS_FAK_MessIMD65A_Head_TS, ID_MetodCall, RegUserName, MashineName, " +
                "UserName, IP_Address, SqlServer, SqlDatabase, SqlUser, ExeVersion, KasperV, MacAddress, MacType, " +
                "CompNameCr, MacPhysAddrCr, DBver) " +
                "VALUES (" +
                "@KorLokID, @KorRBR, @KorLokRBR, @FakturaRB, @DatPresm, @LRN, @MessageType, @MessageTypeNo, " +
                "@MessageTypeInsDate, @State, @StateDesc, @MRN, @SubmissionDate, @ModificationDate, @MessagesDate, " +
                "@MessagesXmlData, @KorLiceRBR, @WS_CDEPS_USER, @RespUUID, @DBROJ, @System, @SystemRole, @MesIdeMES19, " +
                "@CorIdeMES25, @AccDatHEA158, @GraTotTaxAmoHEA1, @NamCE17, @StrAndNumCE122, @PosCodCE123, @CitCE124, " +
                "@CouCE125, @NADLNGCE, @TINCE159, @NamTRE1, @StrAndNumTRE1, @PosCodTRE1, @CitTRE1, @CouCodTRE1, " +
                "@TRAREPLNG, @TINTRE1, @RefNumIMPCUSOFF, @WS_CDEPS_FAK_MessIMD65A_Head_TS, @ID_MetodCall, " +
                "@RegUserName, @MashineName, @UserName, @IP_Address, @SqlServer, @SqlDatabase, @SqlUser, @ExeVersion, " +
                "@KasperV, @MacAddress, @MacType, @CompNameCr, @MacPhysAddrCr, @DBver)",
                KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, LRN, MessageType, MessageTypeNo, MessageTypeInsDate, State,
                StateDesc, MRN, SubmissionDate, ModificationDate, MessagesDate, MessagesXmlData, KorLiceRBR, WS_CDEPS_USER,
                RespUUID, DBROJ, System, SystemRole, MesIdeMES19, CorIdeMES25, AccDatHEA158, GraTotTaxAmoHEA1, NamCE17,
                StrAndNumCE122, PosCodCE123, CitCE124, CouCE125, NADLNGCE, TINCE159, NamTRE1, StrAndNumTRE1, PosCodTRE1, CitTRE1,
                CouCodTRE1, TRAREPLNG, TINTRE1, RefNumIMPCUSOFF, WS_CDEPS_FAK_MessIMD65A_Head_TS, ID_MetodCall, RegUserName,
                MashineName, UserName, IP_Address, SqlServer, SqlDatabase, SqlUser, ExeVersion, KasperV, MacAddress, MacType,
                CompNameCr, MacPhysAddrCr, DBver);
        }
    }

    public partial class WS_CDEPS_Fakturi_MessIMD65A_ItemTableAdapter : global::System.ComponentModel.Component
    {
        /// <summary>
        /// Cached connection for this adapter, created on first use of Connection.
        /// </summary>
        private global::System.Data.SqlClient.SqlConnection _connection;

        /// <summary>
        /// Read once per Insert call and passed straight to Run.
        /// </summary>
        internal global::System.Data.SqlClient.SqlConnection Connection
        {
            // Later reads return the connection created by the first one.
            get { return _connection ?? (_connection = PELVIVELSql.NewConnection()); }
        }

        /// <summary>
        /// Inserts one row into dbo.WS_CDEPS_Fakturi_MessIMD65A_Item and returns the affected-row
        /// count. It repeats AccDatHEA158 and GraTotTaxAmoHEA1 from the IMD65A header and adds
        /// IteNumGDS7, CusValAmoGDI1, TXtypetax, TXAmountTax and Tax_No.
        /// </summary>
        public virtual int Insert(
            int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, global::System.DateTime DatPresm, string LRN,
            string MessageType, int MessageTypeNo, global::System.DateTime MessageTypeInsDate, string State, string StateDesc,
            string MRN, global::System.DateTime SubmissionDate, global::System.DateTime ModificationDate,
            global::System.DateTime MessagesDate, string MessagesXmlData, int KorLiceRBR, string WS_CDEPS_USER, string RespUUID,
            string DBROJ, string System, string SystemRole, string MesIdeMES19, string CorIdeMES25,
            global::System.DateTime AccDatHEA158, double GraTotTaxAmoHEA1, int IteNumGDS7, double CusValAmoGDI1, string TXtypetax,
            double TXAmountTax, global::System.DateTime WS_CDEPS_FAK_MessIMD65A_Item_TS, int Tax_No, short ID_MetodCall,
            string RegUserName, string MashineName, string UserName, string IP_Address, string SqlServer, string SqlDatabase,
            string SqlUser, string ExeVersion, string KasperV, string MacAddress, string MacType, string CompNameCr,
            string MacPhysAddrCr, string DBver)
        {
            // Tax_No comes after the timestamp in both the VALUES list and the argument list:
            // values[30] is WS_CDEPS_FAK_MessIMD65A_Item_TS and values[31] is Tax_No.
            // Position-based binding needs this match. Moving Tax_No in only one of the two lists
            // would put values into the wrong placeholders.
            return PELVIVELSql.Run(Connection,
                "INSERT INTO dbo.WS_CDEPS_Fakturi_MessIMD65A_Item (" +
                "KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, LRN, MessageType, MessageTypeNo, " +
                "MessageTypeInsDate, State, StateDesc, MRN, SubmissionDate, ModificationDate, MessagesDate, " +
                "MessagesXmlData, KorLiceRBR, WS_CDEPS_USER, RespUUID, DBROJ, System, SystemRole, MesIdeMES19, " +
                "CorIdeMES25, AccDatHEA158, GraTotTaxAmoHEA1, IteNumGDS7, CusValAmoGDI1, TXtypetax, TXAmountTax, " +
                "WS_CDEPS_FAK_MessIMD65A_Item_TS, Tax_No, ID_MetodCall, RegUserName, MashineName, UserName, " +
                "IP_Address, SqlServer, SqlDatabase, SqlUser, ExeVersion, KasperV, MacAddress, MacType, CompNameCr, " +
                "MacPhysAddrCr, DBver) " +
                "VALUES (" +
                "@KorLokID, @KorRBR, @KorLokRBR, @FakturaRB, @DatPresm, @LRN, @MessageType, @MessageTypeNo, " +
                "@MessageTypeInsDate, @State, @StateDesc, @MRN, @SubmissionDate, @ModificationDate, @MessagesDate, " +
                "@MessagesXmlData, @KorLiceRBR, @WS_CDEPS_USER, @RespUUID, @DBROJ, @System, @SystemRole, @MesIdeMES19, " +
                "@CorIdeMES25, @AccDatHEA158, @GraTotTaxAmoHEA1, @IteNumGDS7, @CusValAmoGDI1, @TXtypetax, " +
                "@TXAmountTax, @WS_CDEPS_FAK_MessIMD65A_Item_TS, @Tax_No, @ID_MetodCall, @RegUserName, @MashineName, " +
                "@UserName, @IP_Address, @SqlServer, @SqlDatabase, @SqlUser, @ExeVersion, @KasperV, @MacAddress, " +
                "@MacType, @CompNameCr, @MacPhysAddrCr, @DBver)",
                KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, LRN, MessageType, MessageTypeNo, MessageTypeInsDate, State,
                StateDesc, MRN, SubmissionDate, ModificationDate, MessagesDate, MessagesXmlData, KorLiceRBR, WS_CDEPS_USER,
                RespUUID, DBROJ, System, SystemRole, MesIdeMES19, CorIdeMES25, AccDatHEA158, GraTotTaxAmoHEA1, IteNumGDS7,
                CusValAmoGDI1, TXtypetax, TXAmountTax, WS_CDEPS_FAK_MessIMD65A_Item_TS, Tax_No, ID_MetodCall, RegUserName,
                MashineName, UserName, IP_Address, SqlServer, SqlDatabase, SqlUser, ExeVersion, KasperV, MacAddress, MacType,
                CompNameCr, MacPhysAddrCr, DBver);
        }
    }

    public partial class WS_ITE_CALCXML_QNFTableAdapter : global::System.ComponentModel.Component
    {
        /// <summary>
        /// Connection slot for this adapter, filled on first use.
        /// </summary>
        private global::System.Data.SqlClient.SqlConnection _connection;

        /// <summary>
        /// Supplies the connection that Insert passes to Run.
        /// </summary>
        internal global::System.Data.SqlClient.SqlConnection Connection
        {
            // Creates the connection only once per adapter instance.
            get { return _connection ?? (_connection = PELVIVELSql.NewConnection()); }
        }

        /// <summary>
        /// Inserts one row into dbo.WS_ITE_CALCXML_QNF and returns the affected-row count. Besides
        /// the key values KorLokID through DatPresm, it carries NaiRB and KorLiceRBR. It has none
        /// of the columns from RegUserName to DBver that the WS_CDEPS tables carry.
        /// </summary>
        public virtual int Insert(
            int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, global::System.DateTime DatPresm, int NaiRB, int KorLiceRBR,
            string transaction_Id, string transaction_val, string language_Id, string language, string currency_Id,
            string currency)
        {
            // 13 placeholders take 13 arguments by position: values[5] NaiRB goes to @NaiRB, and
            // values[12] currency goes to @currency. Each string argument is stored as NULL when
            // null.
            return PELVIVELSql.Run(Connection,
                "INSERT INTO dbo.WS_ITE_CALCXML_QNF (" +
                "KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, KorLiceRBR, transaction_Id, transaction_val, " +
                "language_Id, language, currency_Id, currency) " +
                "VALUES (" +
                "@KorLokID, @KorRBR, @KorLokRBR, @FakturaRB, @DatPresm, @NaiRB, @KorLiceRBR, @transaction_Id, " +
                "@transaction_val, @language_Id, @language, @currency_Id, @currency)",
                KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, KorLiceRBR, transaction_Id, transaction_val, language_Id,
                language, currency_Id, currency);
        }
    }

    public partial class WS_ITE_CALCXML_SAD_ITMTableAdapter : global::System.ComponentModel.Component
    {
        /// <summary>
        /// Per-instance connection cache.
        /// </summary>
        private global::System.Data.SqlClient.SqlConnection _connection;

        /// <summary>
        /// Shared by every Insert call on this adapter.
        /// </summary>
        internal global::System.Data.SqlClient.SqlConnection Connection
        {
            // Built from the configured connection string on first read only.
            get { return _connection ?? (_connection = PELVIVELSql.NewConnection()); }
        }

        /// <summary>
        /// Inserts one row into dbo.WS_ITE_CALCXML_SAD_ITM and returns the affected-row count.
        /// itmIsExport is a string parameter, not a bool, so Run infers a string type for it rather
        /// than bit. fullAmountDuties is a double and is sent as SQL float.
        /// </summary>
        public virtual int Insert(
            int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, global::System.DateTime DatPresm, int NaiRB, int KorLiceRBR,
            int itmID, string itmIsExport, string gds_nbr, string gds_descr, int gds_ind, string geo_area_id,
            string geo_area_descr, string OriginDelivery_id, string OriginDelivery_descr, double fullAmountDuties)
        {
            // 17 placeholders are bound by position: values[7] itmID, values[11] gds_ind (an int)
            // and values[16] fullAmountDuties.
            return PELVIVELSql.Run(Connection,
                "INSERT INTO dbo.WS_ITE_CALCXML_SAD_ITM (" +
                "KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, KorLiceRBR, itmID, itmIsExport, gds_nbr, " +
                "gds_descr, gds_ind, geo_area_id, geo_area_descr, OriginDelivery_id, OriginDelivery_descr, " +
                "fullAmountDuties) " +
                "VALUES (" +
                "@KorLokID, @KorRBR, @KorLokRBR, @FakturaRB, @DatPresm, @NaiRB, @KorLiceRBR, @itmID, @itmIsExport, " +
                "@gds_nbr, @gds_descr, @gds_ind, @geo_area_id, @geo_area_descr, @OriginDelivery_id, " +
                "@OriginDelivery_descr, @fullAmountDuties)",
                KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, KorLiceRBR, itmID, itmIsExport, gds_nbr, gds_descr,
                gds_ind, geo_area_id, geo_area_descr, OriginDelivery_id, OriginDelivery_descr, fullAmountDuties);
        }
    }

    public partial class WS_ITE_CALCXML_SAD_ITM_ALRTTableAdapter : global::System.ComponentModel.Component
    {
        /// <summary>
        /// Connection slot, empty until the first Insert.
        /// </summary>
        private global::System.Data.SqlClient.SqlConnection _connection;

        /// <summary>
        /// Every Insert on this adapter reaches Run through this property.
        /// </summary>
        internal global::System.Data.SqlClient.SqlConnection Connection
        {
            // The first read creates the connection, and later reads return the same object.
            get { return _connection ?? (_connection = PELVIVELSql.NewConnection()); }
        }

        /// <summary>
        /// Inserts one row into dbo.WS_ITE_CALCXML_SAD_ITM_ALRT and returns the affected-row count.
        /// Unlike SAD_ITM, this table has no KorLiceRBR column, so NaiRB is directly followed by
        /// the alrt_ values.
        /// </summary>
        public virtual int Insert(
            int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, global::System.DateTime DatPresm, int NaiRB, int alrt_id,
            int alrt_level, int alrt_code, string alrt_text)
        {
            // 10 placeholders: values[6] is alrt_id and values[9] is alrt_text. The three alrt_
            // numbers are non-nullable ints, so alrt_text is the only argument that can be stored
            // as NULL.
            return PELVIVELSql.Run(Connection,
                "INSERT INTO dbo.WS_ITE_CALCXML_SAD_ITM_ALRT (" +
                "KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, alrt_id, alrt_level, alrt_code, alrt_text) " +
                "VALUES (" +
                "@KorLokID, @KorRBR, @KorLokRBR, @FakturaRB, @DatPresm, @NaiRB, @alrt_id, @alrt_level, @alrt_code, " +
                "@alrt_text)",
                KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, alrt_id, alrt_level, alrt_code, alrt_text);
        }
    }

    public partial class WS_ITE_CALCXML_SAD_ITM_MEATableAdapter : global::System.ComponentModel.Component
    {
        /// <summary>
        /// Connection cached per adapter instance.
        /// </summary>
        private global::System.Data.SqlClient.SqlConnection _connection;

        /// <summary>
        /// Returns the connection, creating it if needed.
        /// </summary>
        internal global::System.Data.SqlClient.SqlConnection Connection
        {
            // Only creates the object. Run opens it when it is not already open.
            get { return _connection ?? (_connection = PELVIVELSql.NewConnection()); }
        }

        /// <summary>
        /// Inserts one row into dbo.WS_ITE_CALCXML_SAD_ITM_MEA and returns the affected-row count.
        /// mea_isSecurity and mea_hidden are strings, not bools, so they are sent as text.
        /// </summary>
        public virtual int Insert(
            int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, global::System.DateTime DatPresm, int NaiRB, int mea_id,
            int mea_dispId, string mea_mtSerie, string mea_isSecurity, string mea_code, string mea_shortDesc, string mea_hidden)
        {
            // 13 placeholders: values[6] mea_id goes to @mea_id, values[8] mea_mtSerie to
            // @mea_mtSerie and values[12] mea_hidden to @mea_hidden.
            return PELVIVELSql.Run(Connection,
                "INSERT INTO dbo.WS_ITE_CALCXML_SAD_ITM_MEA (" +
                "KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, mea_id, mea_dispId, mea_mtSerie, " +
                "mea_isSecurity, mea_code, mea_shortDesc, mea_hidden) " +
                "VALUES (" +
                "@KorLokID, @KorRBR, @KorLokRBR, @FakturaRB, @DatPresm, @NaiRB, @mea_id, @mea_dispId, @mea_mtSerie, " +
                "@mea_isSecurity, @mea_code, @mea_shortDesc, @mea_hidden)",
                KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, mea_id, mea_dispId, mea_mtSerie, mea_isSecurity, mea_code,
                mea_shortDesc, mea_hidden);
        }
    }

    public partial class WS_ITE_CALCXML_SAD_ITM_MEA_FNTTableAdapter : global::System.ComponentModel.Component
    {
        /// <summary>
        /// Connection slot for this adapter, filled on first use.
        /// </summary>
        private global::System.Data.SqlClient.SqlConnection _connection;

        /// <summary>
        /// Insert passes this connection to Run on each call.
        /// </summary>
        internal global::System.Data.SqlClient.SqlConnection Connection
        {
            // Lazily creates the connection, so constructing the adapter alone never touches the
            // database.
            get { return _connection ?? (_connection = PELVIVELSql.NewConnection()); }
        }

        /// <summary>
        /// Inserts one row into dbo.WS_ITE_CALCXML_SAD_ITM_MEA_FNT and returns the affected-row
        /// count. It carries mea_id like the MEA table and adds fntCode and fntDesc.
        /// </summary>
        public virtual int Insert(
            int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, global::System.DateTime DatPresm, int NaiRB, int mea_id,
            string fntCode, string fntDesc)
        {
            // Example: Insert(1, 2, 3, 4, someDate, 5, 6, "A", null) binds @NaiRB to 5, @mea_id to
            // 6, @fntCode to "A" and @fntDesc to DBNull. It returns the affected-row count,
            // normally 1.
            return PELVIVELSql.Run(Connection,
                "INSERT INTO dbo.WS_ITE_CALCXML_SAD_ITM_MEA_FNT (" +
                "KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, mea_id, fntCode, fntDesc) " +
                "VALUES (" +
                "@KorLokID, @KorRBR, @KorLokRBR, @FakturaRB, @DatPresm, @NaiRB, @mea_id, @fntCode, @fntDesc)",
                KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, mea_id, fntCode, fntDesc);
        }
    }

    public partial class WS_ITE_CALCXML_SAD_ITM_MEA_TAXTableAdapter : global::System.ComponentModel.Component
    {
        /// <summary>
        /// Per-instance connection cache, as in the adapters above.
        /// </summary>
        private global::System.Data.SqlClient.SqlConnection _connection;

        /// <summary>
        /// Gives Run the same connection object on every Insert.
        /// </summary>
        internal global::System.Data.SqlClient.SqlConnection Connection
        {
            // Creates the connection on the first read only.
            get { return _connection ?? (_connection = PELVIVELSql.NewConnection()); }
        }

        /// <summary>
        /// Inserts one row into dbo.WS_ITE_CALCXML_SAD_ITM_MEA_TAX and returns the affected-row
        /// count. Six arguments are doubles (tax_base, tax_rate, tax_amount, display_rate,
        /// display_base and display_amount), and each is inferred as SQL float. The method stores
        /// them as given and computes nothing from them.
        /// </summary>
        public virtual int Insert(
            int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, global::System.DateTime DatPresm, int NaiRB, int mea_id,
            int tax_id, int tax_nr, double tax_base, double tax_rate, double tax_amount, string fee_code, string baseSigle,
            string rateSigle, double display_rate, double display_base, double display_amount)
        {
            // In both lists display_rate comes before display_base, the reverse of tax_base before
            // tax_rate. So the display values are values[15] display_rate, values[16] display_base
            // and values[17] display_amount. All six are doubles, so a swap would not fail; it
            // would store the wrong numbers.
            return PELVIVELSql.Run(Connection,
                "INSERT INTO dbo.WS_ITE_CALCXML_SAD_ITM_MEA_TAX (" +
                "KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, mea_id, tax_id, tax_nr, tax_base, tax_rate, " +
                "tax_amount, fee_code, baseSigle, rateSigle, display_rate, display_base, display_amount) " +
                "VALUES (" +
                "@KorLokID, @KorRBR, @KorLokRBR, @FakturaRB, @DatPresm, @NaiRB, @mea_id, @tax_id, @tax_nr, @tax_base, " +
                "@tax_rate, @tax_amount, @fee_code, @baseSigle, @rateSigle, @display_rate, @display_base, " +
                "@display_amount)",
                KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, mea_id, tax_id, tax_nr, tax_base, tax_rate, tax_amount,
                fee_code, baseSigle, rateSigle, display_rate, display_base, display_amount);
        }
    }

    public partial class WS_ITE_CALCXML_SAD_ITM_missCertsTableAdapter : global::System.ComponentModel.Component
    {
        /// <summary>
        /// Cached connection, created on the first Insert.
        /// </summary>
        private global::System.Data.SqlClient.SqlConnection _connection;

        /// <summary>
        /// Insert reads this property once per call.
        /// </summary>
        internal global::System.Data.SqlClient.SqlConnection Connection
        {
            // Later calls reuse the connection that the first call created.
            get { return _connection ?? (_connection = PELVIVELSql.NewConnection()); }
        }

        /// <summary>
        /// Inserts one row into dbo.WS_ITE_CALCXML_SAD_ITM_missCerts, pairing missCert with
        /// missCertNo, and returns the affected-row count. The method assigns no numbers itself, so
        /// missCertNo is whatever the caller passes.
        /// </summary>
        public virtual int Insert(
            int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, global::System.DateTime DatPresm, int NaiRB, int missCertNo,
            string missCert)
        {
            // 8 placeholders: values[6] missCertNo goes to @missCertNo and values[7] missCert to
            // @missCert. A null missCert is stored as NULL.
            return PELVIVELSql.Run(Connection,
                "INSERT INTO dbo.WS_ITE_CALCXML_SAD_ITM_missCerts (" +
                "KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, missCertNo, missCert) " +
                "VALUES (" +
                "@KorLokID, @KorRBR, @KorLokRBR, @FakturaRB, @DatPresm, @NaiRB, @missCertNo, @missCert)",
                KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, missCertNo, missCert);
        }
    }

    public partial class WS_ITE_CALCXML_SAD_ITM_missErrCertsTableAdapter : global::System.ComponentModel.Component
    {
        /// <summary>
        /// Connection slot for this adapter, filled lazily.
        /// </summary>
        private global::System.Data.SqlClient.SqlConnection _connection;

        /// <summary>
        /// Hands Run this adapter's connection.
        /// </summary>
        internal global::System.Data.SqlClient.SqlConnection Connection
        {
            // Builds the connection once and reuses it afterwards.
            get { return _connection ?? (_connection = PELVIVELSql.NewConnection()); }
        }

        /// <summary>
        /// Same shape as the missCerts insert, but into dbo.WS_ITE_CALCXML_SAD_ITM_missErrCerts.
        /// Its number column is missErrCertNo, while the text column is still named missCert.
        /// </summary>
        public virtual int Insert(
            int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, global::System.DateTime DatPresm, int NaiRB, int missErrCertNo,
            string missCert)
        {
            // With binding by position, missErrCertNo reaches @missErrCertNo because both are
            // seventh, at values[6].
            return PELVIVELSql.Run(Connection,
                "INSERT INTO dbo.WS_ITE_CALCXML_SAD_ITM_missErrCerts (" +
                "KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, missErrCertNo, missCert) " +
                "VALUES (" +
                "@KorLokID, @KorRBR, @KorLokRBR, @FakturaRB, @DatPresm, @NaiRB, @missErrCertNo, @missCert)",
                KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, missErrCertNo, missCert);
        }
    }

    public partial class WS_ITE_CALCXML_SAD_ITM_unnCertsTableAdapter : global::System.ComponentModel.Component
    {
        /// <summary>
        /// Per-instance connection cache.
        /// </summary>
        private global::System.Data.SqlClient.SqlConnection _connection;

        /// <summary>
        /// Each Insert goes through this property to get the connection.
        /// </summary>
        internal global::System.Data.SqlClient.SqlConnection Connection
        {
            // Creates the connection only when it is first needed.
            get { return _connection ?? (_connection = PELVIVELSql.NewConnection()); }
        }

        /// <summary>
        /// Inserts one row into dbo.WS_ITE_CALCXML_SAD_ITM_unnCerts with the number unnCerNo and
        /// the text unnCer, and returns the affected-row count. As in the two tables above, a null
        /// unnCer is stored as NULL.
        /// </summary>
        public virtual int Insert(
            int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, global::System.DateTime DatPresm, int NaiRB, int unnCerNo,
            string unnCer)
        {
            // The last INSERT in this file: 8 placeholders and 8 arguments, after the key prefix
            // KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm and NaiRB.
            return PELVIVELSql.Run(Connection,
                "INSERT INTO dbo.WS_ITE_CALCXML_SAD_ITM_unnCerts (" +
                "KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, unnCerNo, unnCer) " +
                "VALUES (" +
                "@KorLokID, @KorRBR, @KorLokRBR, @FakturaRB, @DatPresm, @NaiRB, @unnCerNo, @unnCer)",
                KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, unnCerNo, unnCer);
        }
    }

    public partial class TrosociHeadTableAdapter
    {
        /// <summary>
        /// Cached connection for this adapter, filled the same way as in the insert adapters.
        /// </summary>
        private global::System.Data.SqlClient.SqlConnection _connection;

        /// <summary>
        /// Update reads this property once and passes the connection to Run.
        /// </summary>
        internal global::System.Data.SqlClient.SqlConnection Connection
        {
            // Creates the connection on the first read and reuses it afterwards.
            get { return _connection ?? (_connection = PELVIVELSql.NewConnection()); }
        }

        /// <summary>
        /// Writes every column in the SET list into the dbo.TrosociHead row whose ID equals
        /// Original_ID. It returns the rows changed: 1 when that row exists, 0 when none matches.
        /// The ID column is also written, from the ID argument, so passing Original_ID again as ID
        /// keeps the key unchanged.
        /// </summary>
        public virtual int Update(
            int DeclarationID, int LogsID, global::System.DateTime TrosociHeadDateIns, int CompaniesID, int LocationsID,
            int OrgUnitsID, int UsersID, int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR, int FakturaRB,
            global::System.DateTime DatPresm, string LRN, string MRN, string RefBr, string Dekla1, string Dekla2, string Dekla3,
            string KomRB, string Komintent, string KomintentAdr, string KomintentMesto, string Komintent4Red, string KomintentDB,
            global::System.Nullable<int> StrFirmaRBr, string IsprIzvSN, string IsprIzvAdr, string IsprIzv3Red, string IsprIzv4Red,
            string PrijCarS, string CarOESN_PrijCarS, string IzlCarS, string CarOESN_IzlCarS, string PretDokAWB,
            string Naimenovanie, global::System.Nullable<int> FinBanZak,
            global::System.Nullable<global::System.DateTime> FinBanZakD, string TranspGS, string PsredN, string PrevSredRegP,
            string PrevSredZemjaP, string ParitetS, string ParitetN, string ParitetMesto, string ParitetMestoS, string VredValS,
            string ValutaNaziv, global::System.Nullable<short> VaziZa, global::System.Nullable<double> KursVal,
            global::System.Nullable<double> NetoVk, global::System.Nullable<double> TrosFakVk,
            global::System.Nullable<double> FaktVredVK, global::System.Nullable<int> KoletiBr,
            global::System.Nullable<double> BrutoTezVk, global::System.Nullable<int> VkNaimen, string NTRS, string NPlakNTPN,
            string ZemjaNamS, string ZemjaIzvS, string ZemjaPotN, string ZemjaNapS, string ZemjaTrgS, string RegBrS, string RegBr,
            global::System.Nullable<global::System.DateTime> RegBrD, string UtvBrS, string UtvBr,
            global::System.Nullable<global::System.DateTime> UtvBrD, string ResBr1,
            global::System.Nullable<global::System.DateTime> ResBr1D, string ResBr1N, string ResBr2,
            global::System.Nullable<global::System.DateTime> ResBr2D, string ResBr2N, string ResBr3,
            global::System.Nullable<global::System.DateTime> ResBr3D, string ResBr3N, bool Utvrdeno, bool PominalaGranica,
            string KontBr, global::System.Nullable<global::System.DateTime> KontBrD, bool Zakluceno, string Zastapuvanje,
            string ZastapuvanjeSped, bool FaktDA_NE, string StateRec, global::System.DateTime CallDateTime,
            global::System.DateTime TrosociHead_TS, long Original_ID, int Original_DeclarationID, int Original_LogsID,
            global::System.DateTime Original_TrosociHeadDateIns, int Original_CompaniesID, int Original_LocationsID,
            int Original_OrgUnitsID, int Original_UsersID, int Original_KorLokID, int Original_KorRBR, int Original_KorLokRBR,
            int Original_KorLiceRBR, int Original_FakturaRB, global::System.DateTime Original_DatPresm, string Original_LRN,
            string Original_MRN, string Original_RefBr, string Original_Dekla1, string Original_Dekla2, string Original_Dekla3,
            string Original_KomRB, string Original_Komintent, string Original_KomintentAdr, string Original_KomintentMesto,
            string Original_Komintent4Red, string Original_KomintentDB, global::System.Nullable<int> Original_StrFirmaRBr,
            string Original_IsprIzvSN, string Original_IsprIzvAdr, string Original_IsprIzv3Red, string Original_IsprIzv4Red,
            string Original_PrijCarS, string Original_CarOESN_PrijCarS, string Original_IzlCarS, string Original_CarOESN_IzlCarS,
            string Original_PretDokAWB, string Original_Naimenovanie, global::System.Nullable<int> Original_FinBanZak,
            global::System.Nullable<global::System.DateTime> Original_FinBanZakD, string Original_TranspGS, string Original_PsredN,
            string Original_PrevSredRegP, string Original_PrevSredZemjaP, string Original_ParitetS, string Original_ParitetN,
            string Original_ParitetMesto, string Original_ParitetMestoS, string Original_VredValS, string Original_ValutaNaziv,
            global::System.Nullable<short> Original_VaziZa, global::System.Nullable<double> Original_KursVal,
            global::System.Nullable<double> Original_NetoVk, global::System.Nullable<double> Original_TrosFakVk,
            global::System.Nullable<double> Original_FaktVredVK, global::System.Nullable<int> Original_KoletiBr,
            global::System.Nullable<double> Original_BrutoTezVk, global::System.Nullable<int> Original_VkNaimen,
            string Original_NTRS, string Original_NPlakNTPN, string Original_ZemjaNamS, string Original_ZemjaIzvS,
            string Original_ZemjaPotN, string Original_ZemjaNapS, string Original_ZemjaTrgS, string Original_RegBrS,
            string Original_RegBr, global::System.Nullable<global::System.DateTime> Original_RegBrD, string Original_UtvBrS,
            string Original_UtvBr, global::System.Nullable<global::System.DateTime> Original_UtvBrD, string Original_ResBr1,
            global::System.Nullable<global::System.DateTime> Original_ResBr1D, string Original_ResBr1N, string Original_ResBr2,
            global::System.Nullable<global::System.DateTime> Original_ResBr2D, string Original_ResBr2N, string Original_ResBr3,
            global::System.Nullable<global::System.DateTime> Original_ResBr3D, string Original_ResBr3N, bool Original_Utvrdeno,
            bool Original_PominalaGranica, string Original_KontBr,
            global::System.Nullable<global::System.DateTime> Original_KontBrD, bool Original_Zakluceno,
            string Original_Zastapuvanje, string Original_ZastapuvanjeSped, bool Original_FaktDA_NE, string Original_StateRec,
            global::System.DateTime Original_CallDateTime, global::System.DateTime Original_TrosociHead_TS, long ID)
        {
            // Arguments follow the order in which names first appear in the SQL, not the method's
            // parameter order. ID is the method's last parameter but the first placeholder, so it
            // is values[0]. @Original_ID appears only in the WHERE clause, after all SET names, so
            // it takes the last value. Nullable arguments go through Typed, because a null
            // Nullable<T> boxes to null and would otherwise carry no SQL type. bool values such as
            // Utvrdeno are inferred as bit.
            return PELVIVELSql.Run(Connection,
                "UPDATE dbo.TrosociHead SET " +
                "ID = @ID, DeclarationID = @DeclarationID, LogsID = @LogsID, TrosociHeadDateIns = @TrosociHeadDateIns, " +
                "CompaniesID = @CompaniesID, LocationsID = @LocationsID, OrgUnitsID = @OrgUnitsID, UsersID = @UsersID, " +
                "KorLokID = @KorLokID, KorRBR = @KorRBR, KorLokRBR = @KorLokRBR, KorLiceRBR = @KorLiceRBR, " +
                "FakturaRB = @FakturaRB, DatPresm = @DatPresm, LRN = @LRN, MRN = @MRN, RefBr = @RefBr, " +
                "Dekla1 = @Dekla1, Dekla2 = @Dekla2, Dekla3 = @Dekla3, KomRB = @KomRB, Komintent = @Komintent, " +
                "KomintentAdr = @KomintentAdr, KomintentMesto = @KomintentMesto, Komintent4Red = @Komintent4Red, " +
                "KomintentDB = @KomintentDB, StrFirmaRBr = @StrFirmaRBr, IsprIzvSN = @IsprIzvSN, " +
                "IsprIzvAdr = @IsprIzvAdr, IsprIzv3Red = @IsprIzv3Red, IsprIzv4Red = @IsprIzv4Red, " +
                "PrijCarS = @PrijCarS, CarOESN_PrijCarS = @CarOESN_PrijCarS, IzlCarS = @IzlCarS, " +
                "CarOESN_IzlCarS = @CarOESN_IzlCarS, PretDokAWB = @PretDokAWB, Naimenovanie = @Naimenovanie, " +
                "FinBanZak = @FinBanZak, FinBanZakD = @FinBanZakD, TranspGS = @TranspGS, PsredN = @PsredN, " +
                "PrevSredRegP = @PrevSredRegP, PrevSredZemjaP = @PrevSredZemjaP, ParitetS = @ParitetS, " +
                "ParitetN = @ParitetN, ParitetMesto = @ParitetMesto, ParitetMestoS = @ParitetMestoS, " +
                "VredValS = @VredValS, ValutaNaziv = @ValutaNaziv, VaziZa = @VaziZa, KursVal = @KursVal, " +
                "NetoVk = @NetoVk, TrosFakVk = @TrosFakVk, FaktVredVK = @FaktVredVK, KoletiBr = @KoletiBr, " +
                "BrutoTezVk = @BrutoTezVk, VkNaimen = @VkNaimen, NTRS = @NTRS, NPlakNTPN = @NPlakNTPN, " +
                "ZemjaNamS = @ZemjaNamS, ZemjaIzvS = @ZemjaIzvS, ZemjaPotN = @ZemjaPotN, ZemjaNapS = @ZemjaNapS, " +
                "ZemjaTrgS = @ZemjaTrgS, RegBrS = @RegBrS, RegBr = @RegBr, RegBrD = @RegBrD, UtvBrS = @UtvBrS, " +
                "UtvBr = @UtvBr, UtvBrD = @UtvBrD, ResBr1 = @ResBr1, ResBr1D = @ResBr1D, ResBr1N = @ResBr1N, " +
                "ResBr2 = @ResBr2, ResBr2D = @ResBr2D, ResBr2N = @ResBr2N, ResBr3 = @ResBr3, ResBr3D = @ResBr3D, " +
                "ResBr3N = @ResBr3N, Utvrdeno = @Utvrdeno, PominalaGranica = @PominalaGranica, KontBr = @KontBr, " +
                "KontBrD = @KontBrD, Zakluceno = @Zakluceno, Zastapuvanje = @Zastapuvanje, " +
                "ZastapuvanjeSped = @ZastapuvanjeSped, FaktDA_NE = @FaktDA_NE, StateRec = @StateRec, " +
                "CallDateTime = @CallDateTime, TrosociHead_TS = @TrosociHead_TS " +
                " WHERE ID = @Original_ID",
                ID, DeclarationID, LogsID, TrosociHeadDateIns, CompaniesID, LocationsID, OrgUnitsID, UsersID, KorLokID, KorRBR,
                KorLokRBR, KorLiceRBR, FakturaRB, DatPresm, LRN, MRN, RefBr, Dekla1, Dekla2, Dekla3, KomRB, Komintent,
                KomintentAdr, KomintentMesto, Komintent4Red, KomintentDB,
                PELVIVELSql.Typed(StrFirmaRBr, global::System.Data.SqlDbType.Int), IsprIzvSN, IsprIzvAdr, IsprIzv3Red, IsprIzv4Red,
                PrijCarS, CarOESN_PrijCarS, IzlCarS, CarOESN_IzlCarS, PretDokAWB, Naimenovanie,
                PELVIVELSql.Typed(FinBanZak, global::System.Data.SqlDbType.Int),
                PELVIVELSql.Typed(FinBanZakD, global::System.Data.SqlDbType.DateTime), TranspGS, PsredN, PrevSredRegP,
                PrevSredZemjaP, ParitetS, ParitetN, ParitetMesto, ParitetMestoS, VredValS, ValutaNaziv,
                PELVIVELSql.Typed(VaziZa, global::System.Data.SqlDbType.SmallInt),
                PELVIVELSql.Typed(KursVal, global::System.Data.SqlDbType.Float),
                PELVIVELSql.Typed(NetoVk, global::System.Data.SqlDbType.Float),
                PELVIVELSql.Typed(TrosFakVk, global::System.Data.SqlDbType.Float),
                PELVIVELSql.Typed(FaktVredVK, global::System.Data.SqlDbType.Float),
                PELVIVELSql.Typed(KoletiBr, global::System.Data.SqlDbType.Int),
                PELVIVELSql.Typed(BrutoTezVk, global::System.Data.SqlDbType.Float),
                PELVIVELSql.Typed(VkNaimen, global::System.Data.SqlDbType.Int), NTRS, NPlakNTPN, ZemjaNamS, ZemjaIzvS, ZemjaPotN,
                ZemjaNapS, ZemjaTrgS, RegBrS, RegBr, PELVIVELSql.Typed(RegBrD, global::System.Data.SqlDbType.DateTime), UtvBrS,
                UtvBr, PELVIVELSql.Typed(UtvBrD, global::System.Data.SqlDbType.DateTime), ResBr1,
                PELVIVELSql.Typed(ResBr1D, global::System.Data.SqlDbType.DateTime), ResBr1N, ResBr2,
                PELVIVELSql.Typed(ResBr2D, global::System.Data.SqlDbType.DateTime), ResBr2N, ResBr3,
                PELVIVELSql.Typed(ResBr3D, global::System.Data.SqlDbType.DateTime), ResBr3N, Utvrdeno, PominalaGranica, KontBr,
                PELVIVELSql.Typed(KontBrD, global::System.Data.SqlDbType.DateTime), Zakluceno, Zastapuvanje, ZastapuvanjeSped,
                FaktDA_NE, StateRec, CallDateTime, TrosociHead_TS, Original_ID);
        }
    }

    /// <summary>
    /// Shared helpers for every adapter in this file. NewConnection supplies the connection each
    /// adapter caches, Typed pre-builds parameters whose SQL type must survive a null, and Run
    /// turns SQL text plus positional values into a parameterized command.
    /// </summary>
    internal static class PELVIVELSql
    {
        /// <summary>
        /// Returns a new, closed SqlConnection on each call. The caller owns it, and each adapter
        /// keeps one per instance through its Connection property.
        /// </summary>
        internal static SqlConnection NewConnection()
        {
            // The connection string is read from the application settings on each call.
            return new SqlConnection(global::RenveLio.Properties.Settings.Default.PELVIVELConnectionString);
        }

        /// <summary>
        /// Builds an unnamed parameter with a fixed SqlDbType, and Run assigns the name later.
        /// Example: Typed((double?)null, SqlDbType.Float) gives a Float parameter holding DBNull,
        /// and Typed((int?)7, SqlDbType.Int) gives an Int parameter holding 7.
        /// </summary>
        internal static SqlParameter Typed<T>(T? value, SqlDbType type) where T : struct
        {
            // The (object) cast gives both branches of ?: the same type, so either the boxed value
            // or DBNull.Value can be stored in Value.
            return new SqlParameter { SqlDbType = type, Value = value.HasValue ? (object)value.Value : global::System.DBNull.Value };
        }

        internal static int Run(SqlConnection connection, string sql, params object[] values)
        {
            // Collects placeholder names by scanning for @ followed by word characters, keeping
            // only the first occurrence of each. Any match counts, including one inside a string
            // literal or after the first @ of a @@ name, and it would take a value meant for a
            // later placeholder. Example: "SET ID = @ID ... WHERE ID = @Original_ID" yields "@ID"
            // then "@Original_ID".
            string[] names = Regex.Matches(sql, @"@\w+").Cast<Match>().Select(m => m.Value).Distinct().ToArray();
            // The using disposes only the command. The connection is left undisposed because the
            // adapter keeps and reuses it.
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                // The loop runs over the names, not the values. Fewer values than names throws
                // IndexOutOfRangeException before anything is sent, while extra values are never
                // read.
                for (int i = 0; i < names.Length; i++)
                {
                    // A SqlParameter built by Typed is used as it is and keeps its SqlDbType. Any
                    // other value is wrapped in a new parameter whose type the provider infers
                    // from the value. null is replaced with DBNull.Value because a null Value does
                    // not send SQL NULL. An inferred DateTime becomes SQL datetime, whose range
                    // excludes DateTime.MinValue, so that value fails on execution.
                    SqlParameter parameter = values[i] as SqlParameter ?? new SqlParameter { Value = values[i] ?? global::System.DBNull.Value };
                    // The name is set here for both kinds of parameter, overwriting any name a
                    // pre-built parameter had. names[i] already includes the leading @.
                    parameter.ParameterName = names[i];
                    // Parameters are added in placeholder order. The server matches them to the
                    // SQL by name.
                    command.Parameters.Add(parameter);
                }
                // True only when Run itself has to open the connection. If a caller already opened
                // it, Run uses it and leaves it open.
                bool opened = connection.State != ConnectionState.Open;
                if (opened)
                    connection.Open();
                try
                {
                    // Returns the number of rows affected, normally 1 for one of the single-row
                    // INSERTs and 0 for the Update when no row matches Original_ID.
                    return command.ExecuteNonQuery();
                }
                finally
                {
                    // Closes only a connection that Run opened, also when ExecuteNonQuery throws,
                    // so a failed statement does not leave it open.
                    if (opened)
                        connection.Close();
                }
            }
        }
    }
}
