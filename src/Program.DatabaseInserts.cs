/*
 * Writes records into a SQL Server database chosen by server, database, user and password
 * arguments. insertTestTrosociHeadItem opens one connection and sends every head and then every
 * item of a CostsHI object through two stored procedures, reusing one command per procedure. Every
 * other method builds a typed table adapter, points it at the same database and inserts a single
 * row. Each method builds its own connection string, with the pair "0"/"0" selecting integrated
 * security, so no connection or adapter is shared between calls. The InsertIte methods share a key
 * prefix (KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB) that ties their rows together,
 * and every method passes a SqlException to CallExitCode with errSqlConnection.
 */
using RenveLio.Properties;
using System;
using System.ServiceModel;
using System.Data;
using System.Data.SqlClient;
using DBData; //data.netDBclasses
using RenveLio.PELVIVELDataSetTableAdapters;
using Microsoft.Win32;
using RenveLio.BelmeniaTestRetrievalServiceReference;

namespace RenveLio
{
    partial class Program
    {
        /// <summary>
        /// Sends each head of trosoci, then each item, to spInsUpdTrosociHead and
        /// spInsUpdTrosociItem over one open connection. No transaction wraps these calls. When a
        /// SqlException stops a loop, rows already executed stay as the procedures left them and
        /// the remaining rows are not sent.
        /// </summary>
        private static bool insertTestTrosociHeadItem(string server, string dbName, string dbUser, string dbPass, RenveLio.BelmeniaTestRetrievalServiceReference.CostsHI trosoci)
        {
            // This is the prefix for the SQL-login branch. The integrated branch below replaces it
            // entirely instead of appending to it.
            string securityInfo = "Persist Security Info = True;";
            // Both values must be exactly "0" to select integrated security. With only one of them
            // "0", such as user "0" and password "x", the else branch runs and logs in as user
            // "0".
            if (dbUser == "0" && dbPass == "0")
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                // Example: dbUser "u" and dbPass "p" give "Persist Security Info = True;  User ID
                // = u; Password =p".
                securityInfo += ("  User ID = " + dbUser + "; Password =" + dbPass);
            }
            // With server "S", database "D" and the integrated branch, this gives "Data Source =S;
            // Initial Catalog = D;Integrated Security=True". The ";" after the catalog is the only
            // separator before securityInfo, which has no leading separator of its own.
            string CS = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;
            try
            {
                using SqlConnection conn = new SqlConnection(CS);
                conn.Open();

                // One command object serves each procedure and is reused across loop iterations.
                // Only its parameter collection changes between executions.
                SqlCommand sqlCmd;
                //TrosociHead
                sqlCmd = new SqlCommand("spInsUpdTrosociHead", conn);
                // An empty head array sends nothing and goes straight on to the items. A null
                // array makes foreach throw NullReferenceException, which the SqlException catch
                // does not handle.
                foreach (var head in trosoci.head)
                {
                    // In StoredProcedure mode the command text is the procedure name and
                    // parameters are bound by name. The order of the Add calls below therefore
                    // need not match the procedure's parameter order.
                    sqlCmd.CommandType = System.Data.CommandType.StoredProcedure;
                    // Each Add pairs a name with an explicit SqlDbType. BigInt corresponds to
                    // Int64, Int to Int32, SmallInt to Int16, Float to Double and Bit to Boolean,
                    // and the assigned value must convert to that type.
                    sqlCmd.Parameters.Add("ID", System.Data.SqlDbType.BigInt).Value = head.ID;
                    sqlCmd.Parameters.Add("DeclarationID", System.Data.SqlDbType.BigInt).Value = head.DeclarationID;
                    sqlCmd.Parameters.Add("LogsID", System.Data.SqlDbType.BigInt).Value = head.LogsID;
                    // SqlDbType.DateTime accepts 1753-01-01 through 9999-12-31. An unset
                    // DateTime.MinValue in this field, or in any DateTime field below, cannot be
                    // sent.
                    sqlCmd.Parameters.Add("TrosociHeadDateIns", System.Data.SqlDbType.DateTime).Value = head.TrosociHeadDateIns;
                    sqlCmd.Parameters.Add("CompaniesID", System.Data.SqlDbType.Int).Value = head.CompaniesID;
                    sqlCmd.Parameters.Add("LocationsID", System.Data.SqlDbType.Int).Value = head.LocationsID;

                    sqlCmd.Parameters.Add("OrgUnitsID", System.Data.SqlDbType.Int).Value = head.OrgUnitsID;
                    sqlCmd.Parameters.Add("UsersID", System.Data.SqlDbType.Int).Value = head.UsersID;
                    sqlCmd.Parameters.Add("KorLokID", System.Data.SqlDbType.Int).Value = head.KorLokID;
                    sqlCmd.Parameters.Add("KorRBR", System.Data.SqlDbType.Int).Value = head.KorRBR;
                    sqlCmd.Parameters.Add("KorLokRBR", System.Data.SqlDbType.Int).Value = head.KorLokRBR;
                    sqlCmd.Parameters.Add("KorLiceRBR", System.Data.SqlDbType.Int).Value = head.KorLiceRBR;
                    sqlCmd.Parameters.Add("FakturaRB", System.Data.SqlDbType.Int).Value = head.FakturaRb;
                    sqlCmd.Parameters.Add("DatPresm", System.Data.SqlDbType.DateTime).Value = head.DatPresm;
                    // NVarChar is added without a size, so SqlClient sizes each string parameter
                    // from the value it holds when the command executes.
                    sqlCmd.Parameters.Add("LRN", System.Data.SqlDbType.NVarChar).Value = head.LRN;
                    sqlCmd.Parameters.Add("MRN", System.Data.SqlDbType.NVarChar).Value = head.MRN;
                    sqlCmd.Parameters.Add("RefBr", System.Data.SqlDbType.NVarChar).Value = head.RefBr;
                    sqlCmd.Parameters.Add("Dekla1", System.Data.SqlDbType.NVarChar).Value = head.Dekla1;
                    sqlCmd.Parameters.Add("Dekla2", System.Data.SqlDbType.NVarChar).Value = head.Dekla2;
                    sqlCmd.Parameters.Add("Dekla3", System.Data.SqlDbType.NVarChar).Value = head.Dekla3;
                    sqlCmd.Parameters.Add("KomRB", System.Data.SqlDbType.NVarChar).Value = head.KomRB;
                    sqlCmd.Parameters.Add("Komintent", System.Data.SqlDbType.NVarChar).Value = head.Komintent;
                    sqlCmd.Parameters.Add("KomintentAdr", System.Data.SqlDbType.NVarChar).Value = head.KomintentAdr;
                    sqlCmd.Parameters.Add("KomintentMesto", System.Data.SqlDbType.NVarChar).Value = head.KomintentMesto;
                    sqlCmd.Parameters.Add("Komintent4Red", System.Data.SqlDbType.NVarChar).Value = head.Komintent4Red;
                    sqlCmd.Parameters.Add("KomintentDB", System.Data.SqlDbType.NVarChar).Value = head.KomintentDB;
                    sqlCmd.Parameters.Add("StrFirmaRBr", System.Data.SqlDbType.Int).Value = head.StrFirmaRBr;
                    sqlCmd.Parameters.Add("IsprIzvSN", System.Data.SqlDbType.NVarChar).Value = head.IsprIzvSN;
                    sqlCmd.Parameters.Add("IsprIzvAdr", System.Data.SqlDbType.NVarChar).Value = head.IsprIzvAdr;
                    sqlCmd.Parameters.Add("IsprIzv3Red", System.Data.SqlDbType.NVarChar).Value = head.IsprIzv3Red;
                    sqlCmd.Parameters.Add("IsprIzv4Red", System.Data.SqlDbType.NVarChar).Value = head.IsprIzv4Red;
                    sqlCmd.Parameters.Add("PrijCarS", System.Data.SqlDbType.NVarChar).Value = head.PrijCarS;
                    sqlCmd.Parameters.Add("CarOESN_PrijCarS", System.Data.SqlDbType.NVarChar).Value = head.CarOESN_PrijCarS;
                    sqlCmd.Parameters.Add("IzlCarS", System.Data.SqlDbType.NVarChar).Value = head.IzlCarS;
                    sqlCmd.Parameters.Add("CarOESN_IzlCarS", System.Data.SqlDbType.NVarChar).Value = head.CarOESN_IzlCarS;
                    sqlCmd.Parameters.Add("PretDokAWB", System.Data.SqlDbType.NVarChar).Value = head.PretDokAWB;
                    sqlCmd.Parameters.Add("Naimenovanie", System.Data.SqlDbType.NVarChar).Value = head.Naimenovanie;
                    sqlCmd.Parameters.Add("FinBanZak", System.Data.SqlDbType.Int).Value = head.FinBanZak;
                    // SmallDateTime covers only 1900-01-01 to 2079-06-06, at minute precision.
                    // Seconds in FinBanZakD and the other SmallDateTime fields are lost, and dates
                    // outside that range cannot be stored.
                    sqlCmd.Parameters.Add("FinBanZakD", System.Data.SqlDbType.SmallDateTime).Value = head.FinBanZakD;
                    sqlCmd.Parameters.Add("TranspGS", System.Data.SqlDbType.NVarChar).Value = head.TranspGS;
                    sqlCmd.Parameters.Add("PsredN", System.Data.SqlDbType.NVarChar).Value = head.PsredN;
                    sqlCmd.Parameters.Add("PrevSredRegP", System.Data.SqlDbType.NVarChar).Value = head.PrevSredRegP;
                    sqlCmd.Parameters.Add("PrevSredZemjaP", System.Data.SqlDbType.NVarChar).Value = head.PrevSredZemjaP;
                    sqlCmd.Parameters.Add("ParitetS", System.Data.SqlDbType.NVarChar).Value = head.ParitetS;
                    sqlCmd.Parameters.Add("ParitetN", System.Data.SqlDbType.NVarChar).Value = head.ParitetN;
                    sqlCmd.Parameters.Add("ParitetMesto", System.Data.SqlDbType.NVarChar).Value = head.ParitetMesto;
                    sqlCmd.Parameters.Add("ParitetMestoS", System.Data.SqlDbType.NVarChar).Value = head.ParitetMestoS;
                    sqlCmd.Parameters.Add("VredValS", System.Data.SqlDbType.NVarChar).Value = head.VredValS;
                    sqlCmd.Parameters.Add("ValutaNaziv", System.Data.SqlDbType.NVarChar).Value = head.ValutaNaziv;
                    sqlCmd.Parameters.Add("VaziZa", System.Data.SqlDbType.SmallInt).Value = head.VaziZa;
                    // Float carries KursVal and the weights and amounts below as 64-bit floating
                    // point, not as decimal.
                    sqlCmd.Parameters.Add("KursVal", System.Data.SqlDbType.Float).Value = head.KursVal;
                    sqlCmd.Parameters.Add("NetoVk", System.Data.SqlDbType.Float).Value = head.NetoVk;
                    sqlCmd.Parameters.Add("TrosFakVk", System.Data.SqlDbType.Float).Value = head.TrosFakVk;
                    sqlCmd.Parameters.Add("FaktVredVK", System.Data.SqlDbType.Float).Value = head.FaktVredVK;
                    sqlCmd.Parameters.Add("KoletiBr", System.Data.SqlDbType.Int).Value = head.KoletiBr;
                    sqlCmd.Parameters.Add("BrutoTezVk", System.Data.SqlDbType.Float).Value = head.BrutoTezVk;
                    sqlCmd.Parameters.Add("VkNaimen", System.Data.SqlDbType.Int).Value = head.VkNaimen;
                    sqlCmd.Parameters.Add("NTRS", System.Data.SqlDbType.NVarChar).Value = head.NTRS;
                    sqlCmd.Parameters.Add("NPlakNTPN", System.Data.SqlDbType.NVarChar).Value = head.NPlakNTPN;
                    sqlCmd.Parameters.Add("ZemjaNamS", System.Data.SqlDbType.NVarChar).Value = head.ZemjaNamS;
                    sqlCmd.Parameters.Add("ZemjaIzvS", System.Data.SqlDbType.NVarChar).Value = head.ZemjaIzvS;
                    sqlCmd.Parameters.Add("ZemjaPotN", System.Data.SqlDbType.NVarChar).Value = head.ZemjaPotN;
                    sqlCmd.Parameters.Add("ZemjaNapS", System.Data.SqlDbType.NVarChar).Value = head.ZemjaNapS;
                    sqlCmd.Parameters.Add("ZemjaTrgS", System.Data.SqlDbType.NVarChar).Value = head.ZemjaTrgS;
                    sqlCmd.Parameters.Add("RegBrS", System.Data.SqlDbType.NVarChar).Value = head.RegBrS;
                    sqlCmd.Parameters.Add("RegBr", System.Data.SqlDbType.NVarChar).Value = head.RegBr;
                    sqlCmd.Parameters.Add("RegBrD", System.Data.SqlDbType.SmallDateTime).Value = head.RegBrD;
                    sqlCmd.Parameters.Add("UtvBrS", System.Data.SqlDbType.NVarChar).Value = head.UtvBrS;
                    sqlCmd.Parameters.Add("UtvBr", System.Data.SqlDbType.NVarChar).Value = head.UtvBr;
                    sqlCmd.Parameters.Add("UtvBrD", System.Data.SqlDbType.SmallDateTime).Value = head.UtvBrD;
                    sqlCmd.Parameters.Add("ResBr1", System.Data.SqlDbType.NVarChar).Value = head.ResBr1;
                    sqlCmd.Parameters.Add("ResBr1D", System.Data.SqlDbType.SmallDateTime).Value = head.ResBr1D;
                    sqlCmd.Parameters.Add("ResBr1N", System.Data.SqlDbType.NVarChar).Value = head.ResBr1N;
                    sqlCmd.Parameters.Add("ResBr2", System.Data.SqlDbType.NVarChar).Value = head.ResBr2;
                    sqlCmd.Parameters.Add("ResBr2D", System.Data.SqlDbType.SmallDateTime).Value = head.ResBr2D;
                    sqlCmd.Parameters.Add("ResBr2N", System.Data.SqlDbType.NVarChar).Value = head.ResBr2N;
                    sqlCmd.Parameters.Add("ResBr3", System.Data.SqlDbType.NVarChar).Value = head.ResBr3;
                    sqlCmd.Parameters.Add("ResBr3D", System.Data.SqlDbType.SmallDateTime).Value = head.ResBr3D;
                    sqlCmd.Parameters.Add("ResBr3N", System.Data.SqlDbType.NVarChar).Value = head.ResBr3N;
                    // Bit parameters send the flag values as 1 or 0.
                    sqlCmd.Parameters.Add("Utvrdeno", System.Data.SqlDbType.Bit).Value = head.Utvrdeno;
                    sqlCmd.Parameters.Add("PominalaGranica", System.Data.SqlDbType.Bit).Value = head.PominalaGranica;
                    sqlCmd.Parameters.Add("KontBr", System.Data.SqlDbType.NVarChar).Value = head.KontBr;
                    sqlCmd.Parameters.Add("KontBrD", System.Data.SqlDbType.SmallDateTime).Value = head.KontBrD;
                    sqlCmd.Parameters.Add("Zakluceno", System.Data.SqlDbType.Bit).Value = head.Zakluceno;
                    sqlCmd.Parameters.Add("Zastapuvanje", System.Data.SqlDbType.NVarChar).Value = head.Zastapuvanje;
                    sqlCmd.Parameters.Add("ZastapuvanjeSped", System.Data.SqlDbType.NVarChar).Value = head.ZastapuvanjeSped;
                    sqlCmd.Parameters.Add("FaktDA_NE", System.Data.SqlDbType.Bit).Value = head.FaktDA_NE;
                    // StateRec is sent as Char for heads, while the item loop sends its StateRec
                    // as NVarChar.
                    sqlCmd.Parameters.Add("StateRec", System.Data.SqlDbType.Char).Value = head.StateRec;
                    sqlCmd.Parameters.Add("CallDateTime", System.Data.SqlDbType.DateTime).Value = head.CallDateTime;
                    sqlCmd.Parameters.Add("TrosociHead_TS", System.Data.SqlDbType.DateTime).Value = head.TrosociHead_TS;
                    // The procedure runs once per head. The affected-row count is discarded, so
                    // the method does not see whether a row was inserted or updated.
                    sqlCmd.ExecuteNonQuery();
                    // Clearing lets the next iteration add the same names again, so each execution
                    // carries exactly one set of head parameters.
                    sqlCmd.Parameters.Clear();
                }
                //TrosociItem
                sqlCmd = new SqlCommand("spInsUpdTrosociItem", conn);
                // The item loop follows the same rules as the head loop: an empty items array
                // sends nothing, and a null one throws outside the SqlException catch.
                foreach (var item in trosoci.items)
                {
                    sqlCmd.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlCmd.Parameters.Add("ID", System.Data.SqlDbType.BigInt).Value = item.ID;
                    sqlCmd.Parameters.Add("DeclarationID", System.Data.SqlDbType.BigInt).Value = item.DeclarationID;
                    sqlCmd.Parameters.Add("LogsID", System.Data.SqlDbType.BigInt).Value = item.LogsID;
                    // TrosociHeadID links an item to its head. Items are sent as given, without
                    // checking this value against the heads sent above.
                    sqlCmd.Parameters.Add("TrosociHeadID", System.Data.SqlDbType.BigInt).Value = item.TrosociHeadID;
                    sqlCmd.Parameters.Add("TrosociItemDateIns", System.Data.SqlDbType.DateTime).Value = item.TrosociItemDateIns;
                    sqlCmd.Parameters.Add("CompaniesID", System.Data.SqlDbType.Int).Value = item.CompaniesID;
                    sqlCmd.Parameters.Add("LocationsID", System.Data.SqlDbType.Int).Value = item.LocationsID;

                    sqlCmd.Parameters.Add("OrgUnitsID", System.Data.SqlDbType.Int).Value = item.OrgUnitsID;
                    sqlCmd.Parameters.Add("UsersID", System.Data.SqlDbType.Int).Value = item.UsersID;
                    sqlCmd.Parameters.Add("KorLokID", System.Data.SqlDbType.Int).Value = item.KorLokID;
                    sqlCmd.Parameters.Add("KorRBR", System.Data.SqlDbType.Int).Value = item.KorRBR;
                    sqlCmd.Parameters.Add("KorLokRBR", System.Data.SqlDbType.Int).Value = item.KorLokRBR;
                    sqlCmd.Parameters.Add("KorLiceRBR", System.Data.SqlDbType.Int).Value = item.KorLiceRBR;
                    sqlCmd.Parameters.Add("FakturaRB", System.Data.SqlDbType.Int).Value = item.FakturaRB;
                    sqlCmd.Parameters.Add("DatPresm", System.Data.SqlDbType.DateTime).Value = item.DatPresm;
                    sqlCmd.Parameters.Add("LRN", System.Data.SqlDbType.NVarChar).Value = item.LRN;
                    sqlCmd.Parameters.Add("TrosokRBr", System.Data.SqlDbType.Int).Value = item.TrosokRBr;
                    // tblStavSIFID goes as BigInt, while StavRBR and StavSIF next to it are text,
                    // so the item object must supply a 64-bit number here.
                    sqlCmd.Parameters.Add("tblStavSIFID", System.Data.SqlDbType.BigInt).Value = item.tblStavSIFID;
                    sqlCmd.Parameters.Add("StavRBR", System.Data.SqlDbType.NVarChar).Value = item.StavRBR;
                    sqlCmd.Parameters.Add("StavSIF", System.Data.SqlDbType.NVarChar).Value = item.StavSIF;
                    // TrosokVredDEN is the only numeric amount per item and travels as a double,
                    // like the head amounts.
                    sqlCmd.Parameters.Add("TrosokVredDEN", System.Data.SqlDbType.Float).Value = item.TrosokVredDEN;
                    sqlCmd.Parameters.Add("GrSubjBr", System.Data.SqlDbType.NVarChar).Value = item.GrSubjBr;
                    sqlCmd.Parameters.Add("TrosokFirma", System.Data.SqlDbType.NVarChar).Value = item.TrosokFirma;
                    sqlCmd.Parameters.Add("TrosokFirmaDB", System.Data.SqlDbType.NVarChar).Value = item.TrosokFirmaDB;
                    sqlCmd.Parameters.Add("TrosokFirmaNaziv", System.Data.SqlDbType.NVarChar).Value = item.TrosokFirmaNaziv;
                    sqlCmd.Parameters.Add("TrosokDokBr", System.Data.SqlDbType.NVarChar).Value = item.TrosokDokBr;
                    // TrosokDokD uses SmallDateTime, while the other item dates use DateTime, so
                    // only this date is cut to the minute and limited to the 1900–2079 range.
                    sqlCmd.Parameters.Add("TrosokDokD", System.Data.SqlDbType.SmallDateTime).Value = item.TrosokDokD;
                    sqlCmd.Parameters.Add("StavNAZ", System.Data.SqlDbType.NVarChar).Value = item.StavNAZ;
                    sqlCmd.Parameters.Add("VredValS", System.Data.SqlDbType.NVarChar).Value = item.VredValS;
                    sqlCmd.Parameters.Add("StateRec", System.Data.SqlDbType.NVarChar).Value = item.StateRec;
                    sqlCmd.Parameters.Add("CallDateTime", System.Data.SqlDbType.DateTime).Value = item.CallDateTime;
                    sqlCmd.Parameters.Add("TrosociItem_TS", System.Data.SqlDbType.DateTime).Value = item.TrosociItem_TS;

                    // This executes once per item with the parameters set above. The clear that
                    // follows prepares the command for the next item, as in the head loop.
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.Parameters.Clear();
                }
                // Closes the connection after both loops. The using declaration still disposes it
                // when the block ends.
                conn.Close();
            }
            catch (SqlException)
            {
                // Only SqlException is caught. That covers a failed Open and errors from either
                // procedure, and both produce the same errSqlConnection code.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }
            // This return is reached after normal completion and, if CallExitCode returns, after a
            // SQL error too. The value alone does not show whether rows were written.
            return true;
        }
        /// <summary>
        /// Records one web-service response in WSResponses, together with values read from the
        /// registry and the local computer, exe_version and the database's script version. The
        /// script version is queried before the insert, so a failure there leaves no response row.
        /// </summary>
        private static void InsertResponseInDb(string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string respUUID, string respCode, int KorLokId, int KorRBR, int KorLokRBR, string resStatus, string respDescription,
            string LRN, string MRN, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string MessageType, string MesIdeMES19, string CorIdeMES25, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV,
            string CompNameCr, string MacPhysAddrCr)
        {
            //insert Response in WSResponses
            WSResponsesTableAdapter insWSResponses = new WSResponsesTableAdapter();
            // Uses the same connection-string rule as the other methods: "0"/"0" selects
            // integrated security, and anything else builds a SQL login.
            string securityInfo = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo += ("  User ID = " + dbUser + "; Password =" + dbPass);
            }
            string CS = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;
            // Replaces the adapter's designer connection string with the one built here, so the
            // insert targets the database the caller named.
            insWSResponses.Connection.ConnectionString = CS;
            // The registry and computer lookups run before the try block. An exception from them
            // is therefore not turned into errSqlConnection.
            MyRegister valReg = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            MyComputer valCpt;
            // valCpt supplies the machine name, user name, IP address and MAC fields that go into
            // the insert below.
            valCpt = GetComputerValues();
            try
            {
                //SQL to find script version
                var Conn = new SqlConnection(CS);
                // A SELECT of a scalar function returns one row with one column, which is why the
                // result is read from Rows[0][0].
                SqlCommand sCmd = new SqlCommand("SELECT dbo.VratiSQLscriptVer_DB(1)", Conn);
                SqlDataAdapter sda = new SqlDataAdapter(sCmd);
                DataTable dt = new DataTable();
                // Fill opens the closed connection itself and closes it after reading, so no
                // explicit Open is needed.
                sda.Fill(dt);
                string skriptaVerzija = dt.Rows[0][0].ToString();
                // DateTime.Now stamps the row with this machine's local time at insert.
                // ID_MetodCall is narrowed to short, which in the default unchecked context turns
                // 40000 into -25536, while values from -32768 to 32767 pass unchanged. Arguments
                // are positional, so their order must follow the adapter's column order.
                insWSResponses.Insert(KorLokId, KorRBR, KorLokRBR, fakturaRb, datPresm, LRN, MRN, KorLiceRBR, WS_CDEPS_USER, DBROJ, MessageType, MesIdeMES19, CorIdeMES25, respUUID, respCode, respDescription, resStatus,
                    DateTime.Now, system, systemRole, CERTIMEN, CERTN, (short)ID_MetodCall, valReg.Value, valCpt.MashineName, valCpt.UserName, valCpt.IP_Address, server, dbName, dbUser, exe_version, kasperV,
                    valCpt.macAddress, valCpt.macType, CompNameCr, MacPhysAddrCr, skriptaVerzija);

            }
            catch (SqlException)
            {
                // This catches a SqlException from either the script-version query or the insert.
                // Either failure stops the response from being recorded.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }
        }

        /// <summary>
        /// Inserts one row into WS_ITE_CALCXML_QNF with the shared key values, including
        /// KorLiceRBR, and the transaction, language and currency pairs, each passed as an id and a
        /// value.
        /// </summary>
        private static void InsertIteQnfInDb(string server, string dbName, string dbUser, string dbPass, int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, DateTime DatPresm, int NaiRB, int KorLiceRBR, string transaction_Id, string transaction_val, string language_Id, string language, string currency_Id, string currency)
        {
            //insert Decodigs into WS_ITE_CALCXML_QNF
            WS_ITE_CALCXML_QNFTableAdapter insWS_ITE_CALCXML_QNF = new WS_ITE_CALCXML_QNFTableAdapter();
            // The connection string is built here exactly as in every other method, so a change to
            // the rule must be made in each copy.
            string securityInfo = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo += ("  User ID = " + dbUser + "; Password =" + dbPass);
            }
            string CS = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;
            // Sets the connection before the insert. Without it, the adapter would use the
            // connection it was generated with.
            insWS_ITE_CALCXML_QNF.Connection.ConnectionString = CS;

            try
            {
                // Arguments map to the generated Insert by position, not by name, so swapping two
                // string arguments of the same type would compile and store them in each other's
                // columns.
                insWS_ITE_CALCXML_QNF.Insert(KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, KorLiceRBR, transaction_Id, transaction_val, language_Id, language, currency_Id, currency);

            }
            catch (SqlException)
            {
                // A failed insert goes to CallExitCode. Other exception types are not caught here.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }
        }//InsertIteQnfInDb
        /// <summary>
        /// Inserts one row into WS_ITE_CALCXML_SAD_ITM per call: the shared key values with
        /// KorLiceRBR, itmID, the goods and area fields, and fullAmountDuties as a double.
        /// </summary>
        private static void InsertIteItmInDb(string server, string dbName, string dbUser, string dbPass, int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, DateTime DatPresm, int NaiRB, int KorLiceRBR, int itmID, string itmIsExport, string gds_nbr, string gds_descr, int gds_ind, string geo_area_id, string geo_area_descr, double fullAmountDuties)
        {
            //insert Decodigs into WS_ITE_CALCXML_SAD_ITM
            WS_ITE_CALCXML_SAD_ITMTableAdapter insWS_ITE_CALCXML_SAD_ITM = new WS_ITE_CALCXML_SAD_ITMTableAdapter();
            string securityInfo = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo += ("  User ID = " + dbUser + "; Password =" + dbPass);
            }
            string CS = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;
            // Gives the adapter the same target database as the other inserts of the same call
            // sequence.
            insWS_ITE_CALCXML_SAD_ITM.Connection.ConnectionString = CS;

            try
            {
                //7.1.2020 za export da se nema OriginDelivery, mora od "" od null
                //na itm nivo, ne pole vo ws_mrn_req
                insWS_ITE_CALCXML_SAD_ITM.Insert(KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, KorLiceRBR, itmID, itmIsExport, gds_nbr, gds_descr, gds_ind, geo_area_id, geo_area_descr, "", "", fullAmountDuties);

            }
            catch (SqlException)
            {
                // A SqlException from the insert goes to CallExitCode with errSqlConnection, as in
                // the other methods.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

        }//InsertIteItmInDb
        /// <summary>
        /// Inserts one row into WS_ITE_CALCXML_SAD_ITM_MEA. Unlike the QNF and item inserts, it
        /// takes no KorLiceRBR, so the row carries the six shared values plus mea_id and the
        /// measure fields.
        /// </summary>
        private static void InsertIteItmMeaDb(string server, string dbName, string dbUser, string dbPass, int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, DateTime DatPresm, int NaiRB, int mea_id, int mea_dispId, string mea_mtSerie, string mea_isSecurity, string mea_code, string mea_shortDesc, string mea_hidden)
        {
            WS_ITE_CALCXML_SAD_ITM_MEATableAdapter WS_ITE_CALCXML_SAD_ITM_MEA_ins = new WS_ITE_CALCXML_SAD_ITM_MEATableAdapter();
            string securityInfo = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo += ("  User ID = " + dbUser + "; Password =" + dbPass);
            }
            string CS = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;
            // Sets the connection before the insert, as in the other methods.
            WS_ITE_CALCXML_SAD_ITM_MEA_ins.Connection.ConnectionString = CS;
            try
            {
                // The mea_id sent here is also taken by the FNT and TAX inserts, so their rows
                // carry the same value as this one.
                WS_ITE_CALCXML_SAD_ITM_MEA_ins.Insert(KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, mea_id, mea_dispId, mea_mtSerie, mea_isSecurity, mea_code, mea_shortDesc, mea_hidden);
            }
            catch (SqlException)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }
        }//InsertIteItmMeaDb


        /// <summary>
        /// Inserts one row into WS_ITE_CALCXML_SAD_ITM_MEA_FNT with the shared key values, mea_id,
        /// fntCode and fntDesc.
        /// </summary>
        private static void InsertIteItmMeaFntDb(string server, string dbName, string dbUser, string dbPass, int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, DateTime DatPresm, int NaiRB, int mea_id, string fntCode, string fntDesc)
        {
            WS_ITE_CALCXML_SAD_ITM_MEA_FNTTableAdapter WS_ITE_CALCXML_SAD_ITM_MEA_FNT_ins = new WS_ITE_CALCXML_SAD_ITM_MEA_FNTTableAdapter();
            string securityInfo = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo += ("  User ID = " + dbUser + "; Password =" + dbPass);
            }
            string CS = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;
            WS_ITE_CALCXML_SAD_ITM_MEA_FNT_ins.Connection.ConnectionString = CS;

            try
            {
                // Argument order follows the adapter's column order: key values first, then
                // mea_id, then the code and the description.
                WS_ITE_CALCXML_SAD_ITM_MEA_FNT_ins.Insert(KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, mea_id, fntCode, fntDesc);
            }
            catch (SqlException)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }
        }//InsertIteItmMeaFntDb

        /// <summary>
        /// Inserts one row into WS_ITE_CALCXML_SAD_ITM_MEA_TAX holding the base, rate and amount
        /// alongside their display values and the two sigle strings.
        /// </summary>
        private static void InsertIteItmMeaTaxDb(string server, string dbName, string dbUser, string dbPass, int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, DateTime DatPresm, int NaiRB, int mea_id, int tax_nr, double tax_base, double tax_rate, double tax_amount, string fee_code, string baseSigle, string rateSigle, double display_rate, double display_base, double display_amount, int tax_id)
        {
            WS_ITE_CALCXML_SAD_ITM_MEA_TAXTableAdapter WS_ITE_CALCXML_SAD_ITM_MEA_TAX_ins = new WS_ITE_CALCXML_SAD_ITM_MEA_TAXTableAdapter();
            string securityInfo = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo += ("  User ID = " + dbUser + "; Password =" + dbPass);
            }
            string CS = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;
            // Sets the connection before the insert, as in the other methods.
            WS_ITE_CALCXML_SAD_ITM_MEA_TAX_ins.Connection.ConnectionString = CS;
            try
            {
                // tax_id is declared last in this method's signature but passed right after mea_id
                // here. Reordering either the signature or this call would shift every later
                // column.
                WS_ITE_CALCXML_SAD_ITM_MEA_TAX_ins.Insert(KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, mea_id, tax_id, tax_nr, tax_base, tax_rate, tax_amount, fee_code, baseSigle, rateSigle, display_rate, display_base, display_amount);
            }
            catch (SqlException)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }
        }//InsertIteItmMeaTaxDb

        /// <summary>
        /// Inserts one alert row with its id, level, numeric code and text, keyed by the shared six
        /// values.
        /// </summary>
        private static void InsertIteItmAlrtDb(string server, string dbName, string dbUser, string dbPass, int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, DateTime DatPresm, int NaiRB, int alrt_id, int alrt_level, int alrt_code, string alrt_text)
        {
            WS_ITE_CALCXML_SAD_ITM_ALRTTableAdapter WS_ITE_CALCXML_SAD_ITM_ALRT_ins = new WS_ITE_CALCXML_SAD_ITM_ALRTTableAdapter();
            string securityInfo = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo += ("  User ID = " + dbUser + "; Password =" + dbPass);
            }
            string CS = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;
            // Sets the connection before the insert, as in the other methods.
            WS_ITE_CALCXML_SAD_ITM_ALRT_ins.Connection.ConnectionString = CS;
            try
            {
                // This is one positional insert. A failure stops only this row, and rows written
                // by earlier calls stay in place.
                WS_ITE_CALCXML_SAD_ITM_ALRT_ins.Insert(KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, alrt_id, alrt_level, alrt_code, alrt_text);
            }
            catch (SqlException)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }
        }//InsertIteItmAlrtDb

        /// <summary>
        /// Inserts a number and a text into WS_ITE_CALCXML_SAD_ITM_missErrCerts. It has the same
        /// shape as the missCerts and unnCerts methods below and differs only in the target table.
        /// </summary>
        private static void InsertIteItmMissErrCertDb(string server, string dbName, string dbUser, string dbPass, int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, DateTime DatPresm, int NaiRB, int missErrCertNo, string missCert)
        {
            WS_ITE_CALCXML_SAD_ITM_missErrCertsTableAdapter WS_ITE_CALCXML_SAD_ITM_missErrCerts_ins = new WS_ITE_CALCXML_SAD_ITM_missErrCertsTableAdapter();
            string securityInfo = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo += ("  User ID = " + dbUser + "; Password =" + dbPass);
            }
            string CS = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;
            WS_ITE_CALCXML_SAD_ITM_missErrCerts_ins.Connection.ConnectionString = CS;
            try
            {
                // missErrCertNo fills the number column and missCert the text column.
                WS_ITE_CALCXML_SAD_ITM_missErrCerts_ins.Insert(KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, missErrCertNo, missCert);
            }
            catch (SqlException)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }
        }//InsertIteItmMissErrCertDb
        /// <summary>
        /// Has the same shape as the method above but writes to WS_ITE_CALCXML_SAD_ITM_missCerts.
        /// </summary>
        private static void InsertIteItmMissCertDb(string server, string dbName, string dbUser, string dbPass, int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, DateTime DatPresm, int NaiRB, int missCertNo, string missCert)
        {
            WS_ITE_CALCXML_SAD_ITM_missCertsTableAdapter WS_ITE_CALCXML_SAD_ITM_missCerts_ins = new WS_ITE_CALCXML_SAD_ITM_missCertsTableAdapter();
            string securityInfo = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo += ("  User ID = " + dbUser + "; Password =" + dbPass);
            }
            string CS = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;
            WS_ITE_CALCXML_SAD_ITM_missCerts_ins.Connection.ConnectionString = CS;
            try
            {

                // missCertNo and missCert follow the six shared key values, as in the other
                // certificate inserts.
                WS_ITE_CALCXML_SAD_ITM_missCerts_ins.Insert(KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, missCertNo, missCert);
            }
            catch (SqlException)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }
        }//InsertIteItmMissCertDb
        /// <summary>
        /// The third certificate insert writes unnCerNo and unnCer into
        /// WS_ITE_CALCXML_SAD_ITM_unnCerts.
        /// </summary>
        private static void InsertIteItmUnnCertDb(string server, string dbName, string dbUser, string dbPass, int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, DateTime DatPresm, int NaiRB, int unnCerNo, string unnCer)
        {
            WS_ITE_CALCXML_SAD_ITM_unnCertsTableAdapter WS_ITE_CALCXML_SAD_ITM_unnCerts_ins = new WS_ITE_CALCXML_SAD_ITM_unnCertsTableAdapter();
            string securityInfo = "Persist Security Info = True;";
            if (dbUser == "0" && dbPass == "0")
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo += ("  User ID = " + dbUser + "; Password =" + dbPass);
            }
            string CS = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;
            WS_ITE_CALCXML_SAD_ITM_unnCerts_ins.Connection.ConnectionString = CS;
            try
            {
                // This is the only statement in the try block. A SqlException from it is the only
                // exception turned into an exit code here.
                WS_ITE_CALCXML_SAD_ITM_unnCerts_ins.Insert(KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, NaiRB, unnCerNo, unnCer);
            }
            catch (SqlException)
            {
                // As in every method here, only SqlException is caught, and any other exception
                // from the adapter reaches the caller.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }
        }//InsertIteItmUnnCertDb
    }//cls Program
}//ns RenveLio
