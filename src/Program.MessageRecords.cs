/*
 * Writes records of web service messages into SQL Server tables and updates the fakturi and ED
 * rows they refer to, with helpers that read a service address, the local network interfaces and a
 * device list. Every method builds its own connection string from server, database, user and
 * password, switching to Windows authentication when user and password are both "0". The insert
 * methods go through generated table adapters. Each first reads the database script version with
 * dbo.VratiSQLscriptVer_DB(1) and collects a registry value and machine details through
 * getValueRegCurrentUser and GetComputerValues. It then passes the message fields, those details
 * and the version in one positional Insert call. The update methods compose UPDATE text directly,
 * binding free-text values as parameters and embedding numbers and dates as formatted literals,
 * and apart from the static userRoot, subkey_user_name and exe_version each method works on its
 * own connection only.
 */
using System;
using RenveLio.BelmeniaTestSubmissionServiceReference;
using System.ServiceModel;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;
using Microsoft.Win32;
using Microsoft.SqlServer.Server;
using System.Net.NetworkInformation;
using Microsoft.Win32.SafeHandles;

namespace RenveLio
{
    partial class Program
    {
        #region Mess 16 SQL Inserts


        /// <summary>
        /// Adds one row to WS_CDEPS_Fakturi_MessageType for a message and stamps it with the
        /// registry value, machine identity, connection target, exe_version, kasperV and the
        /// database script version, so each logged message records where it was written from. A
        /// SqlException from the version lookup or the insert is not rethrown; it is turned into
        /// the errSqlConnection code passed to CallExitCode.
        /// </summary>
        private static void InsertMessages(string server, string dbName, string dbUser, string dbPass,
          int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, DateTime DatPresm,
          string LRN, string MessageType, int MessageTypeNo, DateTime MessageTypeInsDate,
          string State, string StateDesc, string MRN, DateTime SubmissionDate, DateTime ModificationDate,
          DateTime MessagesDate, string MessagesXmlData, int KorLiceRBR, string WS_CDEPS_USER, string RespUUID,
          DateTime WS_CDEPS_FAK_MESSTYPE_TS, string DBROJ, string System, string SystemRole, string MesIdeMES19,
          string CorIdeMES25, string NamEX_CO, string NamCE, int TotGroMasHEA307, int TotNumOfIteHEA305,
          int TotNumOfPacHEA306, string PrevSredRegP, string NPlakCD, string CusOffExp_Ent, string CusOffExi_Imp, int ID_MetodCall, string kasperV, string CompNameCr, string MacPhysAddrCr)

        {

            // A new generated adapter is created on every call, and its connection string is
            // overwritten below so the insert goes to the caller's server and database rather than
            // whatever the adapter was created with.
            RenveLio.PELVIVELDataSetTableAdapters.WS_CDEPS_Fakturi_MessageTypeTableAdapter adapter
                = new PELVIVELDataSetTableAdapters.WS_CDEPS_Fakturi_MessageTypeTableAdapter();

            string dbpars = "Persist Security Info = True;";
            // The pair "0"/"0" selects Windows authentication and replaces the whole value with
            // Integrated Security=True. Any other pair, even one with a single "0", produces a SQL
            // login: user u and password p give "Persist Security Info = True;  User ID = u;
            // Password =p".
            if (dbUser == "0" && dbPass == "0")
            {
                dbpars = "Integrated Security=True";
            }
            else
            {
                dbpars = dbpars + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            // For server S and database D this yields "Data Source =S; Initial Catalog = D;"
            // followed by the authentication part chosen above.
            string ConStr = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + dbpars;

            adapter.Connection.ConnectionString = ConStr;
            //==============================this is for the setup of the info message field

            DBData.MyRegister mr = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokID);


            // Together with the registry value read just above, these machine name, user name, IP
            // address and MAC address and type values are gathered once per call and written into
            // the audit columns of the new row.
            DBData.MyComputer mc = GetComputerValues();

          
                     
            // The version query and the insert share this try block, so a SqlException from either
            // one ends in the same exit code.
            try
            {
                System.Data.SqlClient.SqlConnection cn = new SqlConnection(ConStr);
                // SqlDataAdapter.Fill opens the closed connection itself and closes it again
                // afterwards, which is why no Open call appears before it.
                System.Data.SqlClient.SqlCommand CmdVer = new System.Data.SqlClient.SqlCommand("SELECT dbo.VratiSQLscriptVer_DB(1)", cn);
                System.Data.SqlClient.SqlDataAdapter daDB_ver = new System.Data.SqlClient.SqlDataAdapter(CmdVer); 
                DataTable dtDB_ver= new DataTable();
                daDB_ver.Fill(dtDB_ver);
                // Only the first cell of the first row is used, and it is kept as text whatever
                // its SQL type.
                string DBver= dtDB_ver.Rows[0][0].ToString();


                // Arguments are positional and must follow the generated Insert signature exactly.
                // Many neighbours share a type (string, int, DateTime), so a swap would still
                // compile and put data in the wrong columns. The insert time comes from
                // DateTime.Now at the moment of the call, and ID_MetodCall is narrowed to short
                // for its column, so it must lie within -32768 to 32767.
                adapter.Insert(
                 KorLokID, KorRBR, KorLokRBR, FakturaRB,
                 DatPresm, LRN, MessageType, MessageTypeNo,
                 DateTime.Now, State, StateDesc, MRN,
                 SubmissionDate, ModificationDate, MessagesDate, MessagesXmlData,
                 KorLiceRBR, WS_CDEPS_USER, RespUUID, DBROJ,
                 System, SystemRole, MesIdeMES19, CorIdeMES25,
                 NamEX_CO, NamCE, TotGroMasHEA307, TotNumOfIteHEA305,
                 TotNumOfPacHEA306, PrevSredRegP, NPlakCD, CusOffExp_Ent,
                 CusOffExi_Imp, WS_CDEPS_FAK_MESSTYPE_TS,(short)ID_MetodCall
                 , mr.Value, mc.MashineName, mc.UserName, mc.IP_Address, server, dbName, dbUser, exe_version,kasperV, mc.macAddress, mc.macType, CompNameCr, MacPhysAddrCr, DBver);
            }
            catch (SqlException)
            {
                // Only SqlException is handled here, and any other exception type passes on to the
                // caller.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

        }

        /// <summary>
        /// Writes the header row of a message 16 into WS_CDEPS_Fakturi_Mess16_Head. It follows the
        /// same connection, version and audit steps as InsertMessages, but instead of the exporter,
        /// count and office fields it carries DecRejDatTimHEA116.
        /// </summary>
        private static void InsertErrors(string server, string dbName, string dbUser, string dbPass,
         int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, DateTime DatPresm,
         string LRN, string MessageType, int MessageTypeNo, DateTime MessageTypeInsDate,
         string State, string StateDesc, string MRN, DateTime SubmissionDate, DateTime ModificationDate,
         DateTime MessagesDate, string MessagesXmlData, int KorLiceRBR, string WS_CDEPS_USER, string RespUUID,
         DateTime WS_CDEPS_FAK_MESSTYPE_TS, string DBROJ, string System, string SystemRole, string MesIdeMES19,
         string CorIdeMES25, DateTime DecRejDatTimHEA116, int ID_MetodCall, string kasperV, string CompNameCr, string MacPhysAddrCr)
        {
            // This is the adapter for the Mess16 head table, given the caller's connection string
            // before use.
            RenveLio.PELVIVELDataSetTableAdapters.WS_CDEPS_Fakturi_Mess16_HeadTableAdapter adapter
                = new PELVIVELDataSetTableAdapters.WS_CDEPS_Fakturi_Mess16_HeadTableAdapter();

            string dbpars = "Persist Security Info = True;";
            // This is the same "0"/"0" switch between Windows authentication and a SQL login as in
            // InsertMessages.
            if (dbUser == "0" && dbPass == "0")
            {
                dbpars = "Integrated Security=True";
            }
            else
            {
                dbpars = dbpars + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string ConStr = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + dbpars;

            adapter.Connection.ConnectionString = ConStr;
                      

            //==============================this is for the setup of the info message field

            DBData.MyRegister mr = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokID);


            // The registry and machine details are read again for this call and not reused from
            // any earlier insert.
            DBData.MyComputer mc = GetComputerValues();



            try
            {
                System.Data.SqlClient.SqlConnection cn = new SqlConnection(ConStr);
                System.Data.SqlClient.SqlCommand CmdVer = new System.Data.SqlClient.SqlCommand("SELECT dbo.VratiSQLscriptVer_DB(1)", cn);
                System.Data.SqlClient.SqlDataAdapter daDB_ver = new System.Data.SqlClient.SqlDataAdapter(CmdVer);
                DataTable dtDB_ver = new DataTable();
                daDB_ver.Fill(dtDB_ver);
                string DBver = dtDB_ver.Rows[0][0].ToString();

            

                // DecRejDatTimHEA116 sits between CorIdeMES25 and the message-type timestamp, so
                // this argument order differs from InsertMessages and cannot be copied between the
                // two.
                adapter.Insert(
                  KorLokID, KorRBR, KorLokRBR, FakturaRB,
                  DatPresm, LRN, MessageType, MessageTypeNo,
                  DateTime.Now, State, StateDesc, MRN,
                  SubmissionDate, ModificationDate, MessagesDate, MessagesXmlData,
                  KorLiceRBR, WS_CDEPS_USER, RespUUID, DBROJ,
                  System, SystemRole, MesIdeMES19, CorIdeMES25,
                  DecRejDatTimHEA116, WS_CDEPS_FAK_MESSTYPE_TS,
                  (short)ID_MetodCall, mr.Value, mc.MashineName, mc.UserName, mc.IP_Address, server, dbName, dbUser, exe_version
                  ,kasperV, mc.macAddress, mc.macType, CompNameCr, MacPhysAddrCr, DBver);
            }
            catch (SqlException)
            {
                // A SqlException is mapped to the errSqlConnection code, as in the other inserts.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }


        }

        /// <summary>
        /// Asks the database for a text value for a method call. The inner functions map
        /// ID_MetodCall to a type and a package number, and VratiWS_Url_WS_Package_Url turns that
        /// pair into the result, which is returned from the first cell.
        /// </summary>
        static string getITOURL(string server, string dbName, string dbUser, string dbPass, string ID_MetodCall)
        {
            string dbpars = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                dbpars = "Integrated Security=True";
            }
            else
            {
                dbpars = dbpars + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string ConStr = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + dbpars;

            SqlConnection cn = new SqlConnection(ConStr);
            // The same @ID_MetodCall parameter feeds both inner functions, so they always see the
            // same id.
            SqlCommand cmNo = new SqlCommand("SELECT dbo.VratiWS_Url_WS_Package_Url(dbo.VratiWS_Type_WS_System(@ID_MetodCall),dbo.VratiPackageNumber_WS_System(@ID_MetodCall))", cn);
            // The cast to object lets ?? choose DBNull.Value when the string is null. A parameter
            // whose value is plain null would count as not supplied and make the command fail.
            cmNo.Parameters.AddWithValue("@ID_MetodCall", (object)ID_MetodCall ?? DBNull.Value);



            SqlDataAdapter daNo = new SqlDataAdapter(cmNo);
            DataTable dtNo = new DataTable();
            try
            {
                // Fill opens and closes the connection on its own, so the connection never needs
                // an explicit Open here.
                daNo.Fill(dtNo);
            }
            catch (SqlException)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            // A SQL NULL in that cell comes back as an empty string, because DBNull.ToString
            // returns an empty string.
            return dtNo.Rows[0][0].ToString();

        }

        /// <summary>
        /// Writes one error item of a message 16 into WS_CDEPS_Fakturi_Mess16_Item. It repeats the
        /// header fields and adds the error type, pointer, reason, original value, description,
        /// item timestamp and item number FUNERRER1_No. Each call re-reads the registry, machine
        /// details and database version, even when several items of one message are written in a
        /// row.
        /// </summary>
        private static void InsertErrorItems(string server, string dbName, string dbUser, string dbPass,
        int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, DateTime DatPresm,
        string LRN, string MessageType, int MessageTypeNo, DateTime MessageTypeInsDate,
        string State, string StateDesc, string MRN, DateTime SubmissionDate, DateTime ModificationDate,
        DateTime MessagesDate, string MessagesXmlData, int KorLiceRBR, string WS_CDEPS_USER, string RespUUID,
        DateTime WS_CDEPS_FAK_MESSTYPE_TS, string DBROJ, string System, string SystemRole, string MesIdeMES19,
        string CorIdeMES25, DateTime DecRejDatTimHEA116, int ErrTypER11, string ErrPoiER12, string ErrReaER13,
        string OriAttValER14, string ErrdesFUNERRMES, DateTime WS_CDEPS_FAK_MESS16_Item_TS, int FUNERRER1_No,
         int ID_MetodCall, string kasperV, string CompNameCr, string MacPhysAddrCr)
        {
            RenveLio.PELVIVELDataSetTableAdapters.WS_CDEPS_Fakturi_Mess16_ItemTableAdapter adapter
                = new PELVIVELDataSetTableAdapters.WS_CDEPS_Fakturi_Mess16_ItemTableAdapter();

            string dbpars = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                dbpars = "Integrated Security=True";
            }
            else
            {
                dbpars = dbpars + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string ConStr = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + dbpars;

            adapter.Connection.ConnectionString = ConStr;

            //==============================this is for the setup of the info message field

            DBData.MyRegister mr = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokID);


            // Machine details are gathered before the try block, so any exception they raise is
            // not turned into the SQL exit code.
            DBData.MyComputer mc = GetComputerValues();

            try
            {
                System.Data.SqlClient.SqlConnection cn = new SqlConnection(ConStr);
                System.Data.SqlClient.SqlCommand CmdVer = new System.Data.SqlClient.SqlCommand("SELECT dbo.VratiSQLscriptVer_DB(1)", cn);
                System.Data.SqlClient.SqlDataAdapter daDB_ver = new System.Data.SqlClient.SqlDataAdapter(CmdVer);
                DataTable dtDB_ver = new DataTable();
                daDB_ver.Fill(dtDB_ver);
                string DBver= dtDB_ver.Rows[0][0].ToString();

                // FUNERRER1_No comes right after DecRejDatTimHEA116 and before ErrTypER11, even
                // though it is near the end of the method's parameters. The order follows the
                // adapter, not the method signature.
                adapter.Insert(
                 KorLokID, KorRBR, KorLokRBR, FakturaRB,
                 DatPresm, LRN, MessageType, MessageTypeNo,
                 DateTime.Now, State, StateDesc, MRN,
                 SubmissionDate, ModificationDate, MessagesDate, MessagesXmlData,
                 KorLiceRBR, WS_CDEPS_USER, RespUUID, DBROJ,
                 System, SystemRole, MesIdeMES19, CorIdeMES25,
                 DecRejDatTimHEA116, FUNERRER1_No, ErrTypER11, ErrPoiER12,
                 ErrReaER13, OriAttValER14, ErrdesFUNERRMES, WS_CDEPS_FAK_MESS16_Item_TS,
                 (short)ID_MetodCall, mr.Value, mc.MashineName, mc.UserName, mc.IP_Address, server, dbName, dbUser, exe_version,
                 kasperV, mc.macAddress, mc.macType, CompNameCr, MacPhysAddrCr, DBver);
            }
            catch (SqlException)
            {
                // A SqlException from the version lookup or the item insert ends here with the
                // same exit code.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

        }
        #endregion

        #region Mess 65 SQL Inserts


        /// <summary>
        /// Overwrites TaxBasCTX1, RatOfTaxCTX1 and MetOfPayCTX1 on rows of
        /// WS_CDEPS_Fakturi_MessIMD65A_Item. It matches on Txtypetax, IteNumGDS7, Tax_No,
        /// FakturaRb, the three Kor keys, DatPresm and LRN. Every row that matches all of them is
        /// changed, and when none match the statement still succeeds with no effect.
        /// </summary>
        private static void UpdateItem65(string Server, string Name, string User, string Password,
        int KorLokId, int KorRBR, int KorLokRBR, int FakturaRb, DateTime DatPresm,
        string LRN, int IteNumGDS7, int Tax_No, string Txtypetax, string MetOfPayCTX1, float TaxBasCTX1,
         float RatOfTaxCTX1)
        {
            string dbpars = "Persist Security Info = True;";
            if (User == "0" && Password == "0")
            {
                dbpars = "Integrated Security=True";
            }
            else
            {
                dbpars = dbpars + "  User ID = " + User + "; Password =" + Password;
            }
            // The connection string follows the same pattern as the other methods, with the
            // authentication part chosen just above.
            string Con = "Data Source =" + Server + "; Initial Catalog = " + Name + ";" + dbpars;

            // The floats are written as literals with the invariant culture, so the decimal
            // separator is always a dot. For example, 12.5f becomes 12.5 even on a machine whose
            // culture would print 12,5, which SQL would read as two separate values.
            string Command = "UPDATE WS_CDEPS_Fakturi_MessIMD65A_Item SET " +
                "TaxBasCTX1 = " + TaxBasCTX1.ToString(CultureInfo.InvariantCulture) +
            ", RatOfTaxCTX1 = " + RatOfTaxCTX1.ToString(CultureInfo.InvariantCulture) +
            ",MetOfPayCTX1=@MetOfPayCTX1" +
            " WHERE ";
            // Integer keys are placed straight into the text as literals, while the text keys
            // Txtypetax and LRN are bound as parameters below.
            Command = Command + "Txtypetax=@Txtypetax AND IteNumGDS7= " + IteNumGDS7.ToString() +
            " AND Tax_No =" + Tax_No.ToString() +
            " AND FakturaRb= " + FakturaRb.ToString();
            // DatPresm is written as a literal with whole seconds and no fraction.
            Command = Command + " AND KorLokID=" + KorLokId.ToString() +
                       " AND KorRBR=" + KorRBR.ToString() +
                        " AND KorLokRBR=" + KorLokRBR.ToString() +
                        " AND DatPresm='" + DatPresm.ToString("yyyy-MM-dd HH:mm:ss") + "' AND LRN=@LRN";


            try
            {
                SqlConnection cn = new SqlConnection(Con);
                // The connection is opened explicitly because ExecuteNonQuery, unlike Fill, needs
                // an already open connection.
                cn.Open();
                SqlCommand cm = new SqlCommand(Command, cn);
                // A null text value is bound as an empty string rather than NULL, so a null
                // Txtypetax or LRN only matches rows whose column holds an empty string.
                cm.Parameters.AddWithValue("@MetOfPayCTX1", MetOfPayCTX1 ?? string.Empty);
                cm.Parameters.AddWithValue("@Txtypetax", Txtypetax ?? string.Empty);
                cm.Parameters.AddWithValue("@LRN", LRN ?? string.Empty);
                cm.ExecuteNonQuery();



                cn.Close();
            }
            catch (SqlException)
            {
                // A SqlException from opening or executing is mapped to the errSqlConnection code.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

        }

        /// <summary>
        /// Stores the header of a 65A message in WS_CDEPS_Fakturi_MessIMD65A_Head. Besides the
        /// shared message fields, it holds AccDatHEA158, the total GraTotTaxAmoHEA1 and two groups
        /// of name, street and number, postal code, city, country, language and TIN fields (the CE
        /// and TRE groups). RefNumIMPCUSOFF and the row timestamp follow.
        /// </summary>
        private static void Insert65Head(string server, string dbName, string dbUser, string dbPass,
        int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, DateTime DatPresm,
        string LRN, string MessageType, int MessageTypeNo, DateTime MessageTypeInsDate,
        string State, string StateDesc, string MRN, DateTime SubmissionDate, DateTime ModificationDate,
        DateTime MessagesDate, string MessagesXmlData, int KorLiceRBR, string WS_CDEPS_USER, string RespUUID,
        DateTime WS_CDEPS_FAK_MESSTYPE_TS, string DBROJ, string System, string SystemRole, string MesIdeMES19,
        string CorIdeMES25, DateTime AccDatHEA158, double GraTotTaxAmoHEA1, string NamCE17, string StrAndNumCE122,
        string PosCodCE123, string CitCE124, string CouCE125, string NADLNGCE, string TINCE159, string NamTRE1, string StrAndNumTRE1,
        string PosCodTRE1, string CitTRE1, string CouCodTRE1, string TRAREPLNG, string TINTRE1, string RefNumIMPCUSOFF,
        DateTime WS_CDEPS_FAK_MessIMD65A_Head_TS, int ID_MetodCall, string kasperV, string CompNameCr, string MacPhysAddrCr)
        {
            // This is a new head-table adapter for this call only, with its connection string set
            // below.
            PELVIVELDataSetTableAdapters.WS_CDEPS_Fakturi_MessIMD65A_HeadTableAdapter adapter
                = new PELVIVELDataSetTableAdapters.WS_CDEPS_Fakturi_MessIMD65A_HeadTableAdapter();

            string dbpars = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                dbpars = "Integrated Security=True";
            }
            else
            {
                dbpars = dbpars + "  User ID = " + dbUser + "; Password =" + dbPass;
            }



            string ConStr = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + dbpars;

            adapter.Connection.ConnectionString = ConStr;

            //==============================this is for the setup of the info message field

            DBData.MyRegister mr = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokID);


            // The registry value and machine details are taken fresh, as in the other inserts.
            DBData.MyComputer mc = GetComputerValues();




            try
            {
                System.Data.SqlClient.SqlConnection cn = new SqlConnection(ConStr);
                System.Data.SqlClient.SqlCommand CmdVer = new System.Data.SqlClient.SqlCommand("SELECT dbo.VratiSQLscriptVer_DB(1)", cn);
                System.Data.SqlClient.SqlDataAdapter daDB_ver = new System.Data.SqlClient.SqlDataAdapter(CmdVer);
                DataTable dtDB_ver = new DataTable();
                daDB_ver.Fill(dtDB_ver);
                string DBver= dtDB_ver.Rows[0][0].ToString();

                // The order is again positional. Each of the CE and TRE groups runs name, street,
                // postal code, city, country, language, TIN, and RefNumIMPCUSOFF comes last before
                // the row timestamp and ID_MetodCall.
                adapter.Insert(
                    KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm,
                    LRN, MessageType, MessageTypeNo, DateTime.Now, State,
                    StateDesc, MRN, SubmissionDate, ModificationDate,
                    MessagesDate, MessagesXmlData, KorLiceRBR, WS_CDEPS_USER,
                    RespUUID, DBROJ, System, SystemRole, MesIdeMES19,
                    CorIdeMES25, AccDatHEA158, GraTotTaxAmoHEA1, NamCE17,
                    StrAndNumCE122, PosCodCE123, CitCE124, CouCE125, NADLNGCE,
                    TINCE159, NamTRE1, StrAndNumTRE1, PosCodTRE1, CitTRE1,
                    CouCodTRE1, TRAREPLNG, TINTRE1, RefNumIMPCUSOFF,
                    WS_CDEPS_FAK_MessIMD65A_Head_TS, (short)ID_MetodCall,
                    mr.Value, mc.MashineName, mc.UserName, mc.IP_Address, server, dbName,
                    dbUser, exe_version, kasperV, mc.macAddress, mc.macType, CompNameCr, MacPhysAddrCr, DBver);
            }
            catch (SqlException)
            {
                // A SqlException is turned into the errSqlConnection code instead of reaching the
                // caller.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }


        }

        /// <summary>
        /// Stores one item of a 65A message in WS_CDEPS_Fakturi_MessIMD65A_Item. It repeats the
        /// header fields and adds IteNumGDS7, CusValAmoGDI1, TXtypetax, TXAmountTax, the item
        /// timestamp and Tax_No. These are the item number, tax type and tax number that
        /// UpdateItem65 matches on.
        /// </summary>
        private static void Insert65Item(string server, string dbName, string dbUser, string dbPass,
        int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, DateTime DatPresm,
        string LRN, string MessageType, int MessageTypeNo, DateTime MessageTypeInsDate,
        string State, string StateDesc, string MRN, DateTime SubmissionDate, DateTime ModificationDate,
        DateTime MessagesDate, string MessagesXmlData, int KorLiceRBR, string WS_CDEPS_USER, string RespUUID,
        DateTime WS_CDEPS_FAK_MESSTYPE_TS, string DBROJ, string System, string SystemRole, string MesIdeMES19,
        string CorIdeMES25, DateTime AccDatHEA158, double GraTotTaxAmoHEA1, int IteNumGDS7, double CusValAmoGDI1,
        string TXtypetax, float TXAmountTax, DateTime WS_CDEPS_FAK_MessIMD65A_Item_TS, int ID_MetodCall,int Tax_No,
        string kasperV, string CompNameCr, string MacPhysAddrCr)
        {
            PELVIVELDataSetTableAdapters.WS_CDEPS_Fakturi_MessIMD65A_ItemTableAdapter adapter
                = new PELVIVELDataSetTableAdapters.WS_CDEPS_Fakturi_MessIMD65A_ItemTableAdapter();

            string dbpars = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                dbpars = "Integrated Security=True";
            }
            else
            {
                dbpars = dbpars + "  User ID = " + dbUser + "; Password =" + dbPass;
            }


            string ConStr = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + dbpars;

            // The adapter receives the caller's connection string before anything runs against it.
            adapter.Connection.ConnectionString = ConStr;


            //==============================this is for the setup of the info message field

            DBData.MyRegister mr = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokID);


            DBData.MyComputer mc = GetComputerValues();

            try
            {
                System.Data.SqlClient.SqlConnection cn = new SqlConnection(ConStr);
                System.Data.SqlClient.SqlCommand CmdVer = new System.Data.SqlClient.SqlCommand("SELECT dbo.VratiSQLscriptVer_DB(1)", cn);
                System.Data.SqlClient.SqlDataAdapter daDB_ver = new System.Data.SqlClient.SqlDataAdapter(CmdVer);
                DataTable dtDB_ver = new DataTable();
                daDB_ver.Fill(dtDB_ver);
                string DBver= dtDB_ver.Rows[0][0].ToString();

                // Tax_No goes after the item timestamp here, although the method lists it after
                // ID_MetodCall.
                adapter.Insert(
                           KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm,
                           LRN, MessageType, MessageTypeNo, DateTime.Now, State,
                           StateDesc, MRN, SubmissionDate, ModificationDate,
                           MessagesDate, MessagesXmlData, KorLiceRBR, WS_CDEPS_USER,
                           RespUUID, DBROJ, System, SystemRole, MesIdeMES19,
                           CorIdeMES25, AccDatHEA158, GraTotTaxAmoHEA1, IteNumGDS7,
                           CusValAmoGDI1, TXtypetax, TXAmountTax, WS_CDEPS_FAK_MessIMD65A_Item_TS, Tax_No,
                           (short)ID_MetodCall,
                           mr.Value, mc.MashineName, mc.UserName, mc.IP_Address, server, dbName,
                           dbUser, exe_version, kasperV,mc.macAddress, mc.macType, CompNameCr, MacPhysAddrCr, DBver);
            }
            catch (SqlException)
            {
                // This is the same SqlException handling as the other inserts.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }
        }



        #endregion

        #region Faktur, Mrn

        /// <summary>
        /// Copies a message outcome onto the fakturi row: state, description, MRN and the
        /// submission and modification times. The row is matched by fakturaRb and the calendar date
        /// of datPresm. Nothing is caught here, so unlike the insert methods, a SqlException from
        /// Open or ExecuteNonQuery reaches the caller.
        /// </summary>
        public static void UpdateFakturi(int fakturaRb, DateTime datPresm, string state, string stateDescription,
          string MRN, DateTime submissionDate, DateTime modificationDate, string dbUser,
          string dbPass, string server, string dbName, int korLokID, int KorRBR
            , int KorLokRBR)
        {
            string dbpars = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                dbpars = "Integrated Security=True";
            }
            else
            {
                dbpars = dbpars + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string ConStr = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + dbpars;


            // submissionDate and modificationDate are embedded to the second, but datPresm only as
            // yyyy-MM-dd, so the time part of datPresm plays no role in finding the row.
            string query = "update fakturi set state=@state" +
                " , stateDesc=@stateDesc" +
               ", MRN=@MRN,submissionDate='" + submissionDate.ToString("yyyy-MM-dd HH:mm:ss") +
              "',modificationDate='" + modificationDate.ToString("yyyy-MM-dd HH:mm:ss") +
                "' where fakturaRb =" + fakturaRb.ToString()
                + " and datPresm='" + datPresm.ToString("yyyy-MM-dd") + "'";



            using SqlConnection sqlConnection = new SqlConnection(ConStr);
            // The using declaration above disposes the connection when the method returns,
            // including when ExecuteNonQuery throws.
            SqlCommand cmd = sqlConnection.CreateCommand();
            cmd.CommandText = query;
            cmd.Parameters.AddWithValue("@state", state ?? string.Empty);
            // stateDesc always gets a leading space, so Accepted is stored as " Accepted". A null
            // description becomes a single space, because string concatenation treats null as
            // empty.
            cmd.Parameters.AddWithValue("@stateDesc", " " + stateDescription);
            cmd.Parameters.AddWithValue("@MRN", MRN ?? string.Empty);

            // Open must come after the command is fully prepared and before ExecuteNonQuery, which
            // requires an open connection.
            sqlConnection.Open();
            cmd.ExecuteNonQuery();
            sqlConnection.Close();
        }

        /// <summary>
        /// Sets RegBrD from mrnDate and UtvBrD from UtvBrD, each only when its flag is true. The
        /// target is the fakturi row with the given fakturaRb and datPresm date.
        /// </summary>
        public static void UpdateFakturiMrnDate(int fakturaRb, DateTime UtvBrD, DateTime datPresm, DateTime mrnDate,
           string dbUser, string dbPass, string server
           , string dbName, bool updateUtvBrDDate, bool updateMRNDate)
        {
            string dbpars = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                dbpars = "Integrated Security=True";
            }
            else
            {
                dbpars = dbpars + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string ConStr = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + dbpars;


            // The no-op assignment fakturaRb = fakturaRb gives SET a first item, so each optional
            // column can be added with a leading comma. With both flags false the statement is
            // still valid and changes nothing: update fakturi set fakturaRb = fakturaRb where ...
            string query = "update fakturi set fakturaRb = fakturaRb";
            if (updateMRNDate)
                query = query + ", RegBrD='" + mrnDate.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            if (updateUtvBrDDate)
                query = query + ", UtvBrD='" + UtvBrD.ToString("yyyy-MM-dd HH:mm:ss") + "'";


            // As in UpdateFakturi, only the date part of datPresm takes part in the match.
            query = query + " where fakturaRb =" + fakturaRb.ToString()
                + " and datPresm='" + datPresm.ToString("yyyy-MM-dd") + "'";


            using SqlConnection sqlConnection = new SqlConnection(ConStr);
            SqlCommand cmd = sqlConnection.CreateCommand();
            cmd.CommandText = query;

            sqlConnection.Open();
            cmd.ExecuteNonQuery();
            sqlConnection.Close();
        }

        /// <summary>
        /// Performs the same update as UpdateFakturi on table ED, matching fakturaRb against EDRbr
        /// and the date of datPresm against EDDat.
        /// </summary>
        public static void UpdateED(int fakturaRb, DateTime datPresm, string state, string stateDescription,
          string MRN, DateTime submissionDate, DateTime modificationDate, string dbUser,
          string dbPass, string server, string dbName, int korLokID, int KorRBR
            , int KorLokRBR)
        {
            string dbpars = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                dbpars = "Integrated Security=True";
            }
            else
            {
                dbpars = dbpars + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string ConStr = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + dbpars;


            string query = "update ED set state=@state" +
                " , stateDesc=@stateDesc" +
               ", MRN=@MRN,submissionDate='" + submissionDate.ToString("yyyy-MM-dd HH:mm:ss") +
              "',modificationDate='" + modificationDate.ToString("yyyy-MM-dd HH:mm:ss") +
                "' where EDRbr =" + fakturaRb.ToString()
                + " and EDDat='" + datPresm.ToString("yyyy-MM-dd") + "'";



            using SqlConnection sqlConnection = new SqlConnection(ConStr);
            SqlCommand cmd = sqlConnection.CreateCommand();
            cmd.CommandText = query;
            cmd.Parameters.AddWithValue("@state", state ?? string.Empty);
            // The description again gets a leading space, and null becomes a single space.
            cmd.Parameters.AddWithValue("@stateDesc", " " + stateDescription);
            cmd.Parameters.AddWithValue("@MRN", MRN ?? string.Empty);

            sqlConnection.Open();
            cmd.ExecuteNonQuery();
            sqlConnection.Close();
        }

        /// <summary>
        /// Performs the same flag-driven update as UpdateFakturiMrnDate, this time on table ED
        /// keyed by EDRbr and EDDat.
        /// </summary>
        public static void UpdateEDMrnDate(int fakturaRb, DateTime UtvBrD, DateTime datPresm, DateTime mrnDate,
          string dbUser, string dbPass, string server
          , string dbName, bool updateUtvBrDDate, bool updateMRNDate)
        {
            string dbpars = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                dbpars = "Integrated Security=True";
            }
            else
            {
                dbpars = dbpars + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string ConStr = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + dbpars;


            // The trailing space after EDRbr = EDRbr separates it from "where", which is appended
            // below without a leading space. With both flags false the text reads update ED set
            // EDRbr = EDRbr where EDRbr =...
            string query = "update ED set EDRbr = EDRbr ";
            if (updateMRNDate)
                query = query + ",RegBrD = '" + mrnDate.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            if (updateUtvBrDDate)
                query = query + ",UtvBrD ='" + UtvBrD.ToString("yyyy-MM-dd HH:mm:ss") + "'";


            // Only the date of datPresm is compared with EDDat.
            query = query + "where EDRbr =" + fakturaRb.ToString()
                + " and EDDat='" + datPresm.ToString("yyyy-MM-dd") + "'";


            using SqlConnection sqlConnection = new SqlConnection(ConStr);
            SqlCommand cmd = sqlConnection.CreateCommand();
            cmd.CommandText = query;

            sqlConnection.Open();
            cmd.ExecuteNonQuery();
            sqlConnection.Close();
        }


                 

        #endregion

        #region DevicesSubmission Mac Address

        /// <summary>
        /// Builds one stpGetDevicesMacAddressResult per network interface of this machine, numbered
        /// from 1 in enumeration order. The interface whose address equals the MAC address from
        /// GetComputerValues is marked active.
        /// </summary>
        static stpGetDevicesMacAddressResult[] getMacAddress(string dbUser, string dbPass, string dbName, string server)
        {
            string dbpars = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                dbpars = "Integrated Security=True";
            }
            else
            {
                dbpars = dbpars + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string ConStr = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + dbpars;


            // The array length is taken from the interface list, so each index j starting at 0 has
            // a slot.
            stpGetDevicesMacAddressResult[] ret = new stpGetDevicesMacAddressResult[NetworkInterface.GetAllNetworkInterfaces().Length];
            int j = 0;
            DBData.MyComputer mc = GetComputerValues();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                stpGetDevicesMacAddressResult rec = new stpGetDevicesMacAddressResult();
                rec.TranspName = adapter.Id;
                rec.MacPhysAddrNo = j + 1;
                // Dashes are removed on both sides, so 00-1A-2B-3C-4D-5E and 001A2B3C4D5E compare
                // equal. Equals is ordinal and case-sensitive, so lowercase hex in mc.macAddress
                // would not match.
                rec.MacPhysAddr = adapter.GetPhysicalAddress().ToString().Replace("-", "");
                if (mc.macAddress.Replace("-", "").Equals(adapter.GetPhysicalAddress().ToString().Replace("-", "")))
                    rec.IsActive = true;
                else
                    rec.IsActive = false;

                // Each DateTime.Now is read separately, so the three timestamps of one record may
                // differ by a few ticks.
                rec.DevicesMacAddress_TS = DateTime.Now;
                rec.DevicesMacAddress_desc = String.Empty;
                // The creator and changer names are fixed to prodgen for every record.
                rec.UserName_cr = "prodgen";
                rec.UserName_ch = "prodgen";
                rec.DevicesMacAddress_dat_cr = DateTime.Now;
                rec.DevicesMacAddress_dat_ch = DateTime.Now;
                ret[j] = rec;
                j += 1;

            }

            return ret;
        }

        /// <summary>
        /// Runs the stored procedure spSubmitDevices and turns each row of its first result table
        /// into a stpGetDevicesResult. Ids, Kor keys, credentials, description, audit names, the
        /// active flag and timestamps are copied across.
        /// </summary>
        static stpGetDevicesResult[] getDevices(string dbUser, string dbPass, string dbName, string server)
        {
            string dbpars = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                dbpars = "Integrated Security=True";
            }
            else
            {
                dbpars = dbpars + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string ConStr = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + dbpars;

            System.Data.DataSet ds = new System.Data.DataSet();
            try
            {

                using (SqlConnection con = new SqlConnection(ConStr))
                {
                    using (SqlCommand cmdDevicesRequest = new SqlCommand("spSubmitDevices", con))
                    {
                        // CommandType.StoredProcedure makes the command text a procedure name
                        // rather than SQL text.
                        cmdDevicesRequest.CommandType = CommandType.StoredProcedure;
                        con.Open();

                        cmdDevicesRequest.ExecuteNonQuery();

                        SqlDataAdapter da = new SqlDataAdapter(cmdDevicesRequest);

                        // Fill adds one DataTable per result set returned, and only ds.Tables[0]
                        // is read below.
                        da.Fill(ds);


                    }
                }
            }
            catch (SqlException)
            {
                // A SqlException is converted into the errSqlConnection code.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }
            stpGetDevicesResult[] ret = new stpGetDevicesResult[ds.Tables[0].Rows.Count];
            int j = 0;
            foreach (System.Data.DataRow r in ds.Tables[0].Rows)
            {
                stpGetDevicesResult rec = new stpGetDevicesResult();
                // Convert.ToInt32 accepts any numeric column type, but a NULL in any of these
                // columns throws, because DBNull cannot be converted to an integer.
                rec.ID = Convert.ToInt32(r["ID"]);
                rec.CompaniesID = Convert.ToInt32(r["CompaniesID"]);
                rec.LocationsID = Convert.ToInt32(r["LocationsID"]);
                rec.KorRBR = Convert.ToInt32(r["KorRBR"]);
                rec.KorLokRBR = Convert.ToInt32(r["KorLokRBR"]);
                rec.KorRBR = Convert.ToInt32(r["KorRBR"]);
                // ToString turns a NULL text column into an empty string rather than null.
                rec.UserName = r["UserName"].ToString();
                rec.Password = r["Password"].ToString();
                rec.Devices_desc = r["Devices_desc"].ToString();
                rec.UserName_cr = r["UserName_cr"].ToString();
                rec.UserName_ch = r["UserName_ch"].ToString();
                rec.UserName_ch = r["UserName_ch"].ToString();
                // Direct casts require the column to hold exactly a bool or DateTime. A NULL value
                // arrives as DBNull and the cast throws InvalidCastException.
                rec.IsActive = (bool)r["IsActive"];
                rec.Devices_TS = (DateTime)r["Devices_TS"];
                rec.Devices_dat_cr = (DateTime)r["Devices_dat_cr"];
                rec.Devices_dat_ch = (DateTime)r["Devices_dat_ch"];
                ret[j] = rec;
                j += 1;

            }

            // The records come back in the order of the procedure's rows.
            return ret;
        }

        #endregion
    }
}
