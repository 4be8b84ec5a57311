/*
 * Reads invoice cost data from SQL Server through three stored procedures and copies each result
 * row into the request types of two service-reference namespaces, the test one and the non-test
 * one. The three readers cover cost headers, cost items and StavSIF code rows, and each has one
 * version per namespace. Every method builds its own connection string from the credentials, opens
 * a fresh connection, runs its procedure, fills a DataSet and maps the rows of its first table
 * into an array in row order. The methods share no state. A SqlException in any of them ends the
 * whole process through CallExitCode with the SQL-connection exit code.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Threading;
using RenveLio.BelmeniaSubmissionServiceReference;


namespace RenveLio
{
    partial class Program
    {

        /// <summary>
        /// Runs spSubmitTrosociItem for one invoice number, date and the three Kor keys, and
        /// returns one CostsItems per row of the first result table, in the order SQL Server
        /// returned them. A procedure that returns no rows gives a zero-length array, not null.
        /// </summary>
        private static CostsItems[] getCostsItems(string dbUser, string dbPass, string dbName, string server, Int32 Faktura, DateTime datPresm, Int32 KorLokID, Int32 KorRBR, Int32 KorLokRBR)
        {

            // Persist Security Info = True keeps the password readable in the connection's
            // ConnectionString after it opens. The prefix survives only in the SQL-login branch,
            // because the integrated branch replaces the whole string.
            string securityInfo = "Persist Security Info = True;";

            // Only when both values are exactly "0" does the method switch to Windows
            // authentication. A user of "0" with any other password still takes the SQL-login
            // branch and sends the literal "0" as the user name.
            if (dbUser == "0" && dbPass == "0")
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                // For example, dbUser "u" and dbPass "p" give "Persist Security Info = True;  User
                // ID = u; Password =p"; the extra spaces and the missing space after '=' are
                // accepted by the connection-string parser.
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            // Continuing the example with server "srv" and dbName "db", the result is "Data Source
            // =srv; Initial Catalog = db;Persist Security Info = True;  User ID = u; Password =p".
            string connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;
            // Declared outside the try so the mapping loop below can read it. That loop is only
            // reached after a successful Fill, because the catch ends the process.
            DataSet myDataSet = new DataSet();
            try
            {
                using (SqlConnection _con = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spSubmitTrosociItem", _con))
                    {
                        // With StoredProcedure, the command text is treated as a procedure name.
                        // The parameter names below must match the procedure's parameter names,
                        // and the explicit SqlDbType values fix how each value is sent.
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@FakturaRB", System.Data.SqlDbType.Int).Value = Faktura;
                        cmd.Parameters.Add("@Datpresm", System.Data.SqlDbType.DateTime).Value = datPresm;
                        cmd.Parameters.Add("@KorLokID", System.Data.SqlDbType.Int).Value = KorLokID;
                        cmd.Parameters.Add("@KorRBR", System.Data.SqlDbType.Int).Value = KorRBR;
                        cmd.Parameters.Add("@KorLokRBR", System.Data.SqlDbType.Int).Value = KorLokRBR;
                        // The connection is opened by hand so that both the ExecuteNonQuery call
                        // and the adapter below use the same open connection.
                        _con.Open();
                        // Executes the procedure once and discards any rows it returns; the Fill
                        // call below executes it a second time to read the rows.
                        cmd.ExecuteNonQuery();
                        
                        // The adapter uses cmd as its SelectCommand. Because the connection is
                        // already open, Fill leaves it open, and the enclosing using block closes
                        // it.
                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(myDataSet);
                    }
                }
            }
            catch (SqlException)
            {
                // Only SqlException is caught; any other exception, such as a conversion error in
                // the mapping loop, goes to the caller. The using blocks have already disposed the
                // command and connection before this line runs. CallExitCode never returns, so the
                // empty DataSet is never mapped.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            // Tables[0] is the first result set the procedure returns. The array is sized from its
            // row count, so the index below fills every slot exactly once.
            var data = new CostsItems[myDataSet.Tables[0].Rows.Count];
            Int32 index = 0;
            foreach (DataRow dr in myDataSet.Tables[0].Rows)
            {
                var item = new CostsItems();
                // Convert.ToInt32 accepts any numeric column type, but a DBNull value throws
                // InvalidCastException, so this column must never be null.
                item.TrosokRBr = Convert.ToInt32(dr["TrosokRBr"]);
                // ToString on a DBNull gives an empty string, so null text columns become empty
                // strings rather than null.
                item.StavRBR = dr["StavRBR"].ToString();
                item.StavSIF = dr["StavSIF"].ToString();
                // The value goes through double and is then narrowed to float, which keeps about
                // seven significant digits; for example, 1234567.89 is stored as 1234567.875.
                item.TrosokVredDEN = (float)Convert.ToDouble(dr["TrosokVredDEN"]);
                // If the column holds a string, it must have exactly one character or
                // Convert.ToChar throws FormatException; if it holds an integer, that integer is
                // taken as the character code.
                item.GrSubjBr = Convert.ToChar(dr["GrSubjBr"]);
                item.TrosokFirma = dr["TrosokFirma"].ToString();
                item.TrosokFirmaDB = dr["TrosokFirmaDB"].ToString();
                item.TrosokFirmaNaziv = dr["TrosokFirmaNaziv"].ToString();
                item.TrosokDokBr = dr["TrosokDokBr"].ToString();
                item.VredValS = dr["VredValS"].ToString();
                item.StavNAZ = dr["StavNAZ"].ToString();
                // A direct cast requires the column to be a non-null datetime; DBNull or any other
                // type throws InvalidCastException.
                item.TrosokDokD = (DateTime)dr["TrosokDokD"];
                item.FakturaRB = Convert.ToInt32(dr["FakturaRB"]);
                item.DatPresm = (DateTime)dr["Datpresm"];
                item.LRN = dr["LRN"].ToString();

                data[index] = item;
                index++;
            }
            return data;
        }

        /// <summary>
        /// Works the same way as getCostsItems, using the same procedure, parameters and column
        /// mapping, but builds items of the test namespace's CostsItems type.
        /// </summary>
        private static RenveLio.BelmeniaTestSubmissionServiceReference.CostsItems[] getTestCostsItems(string dbUser, string dbPass, string dbName, string server, Int32 Faktura, DateTime datPresm, Int32 KorLokID, Int32 KorRBR, Int32 KorLokRBR)
        {

            string securityInfo = "Persist Security Info = True;";

            if (dbUser == "0" && dbPass == "0")
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;
            DataSet myDataSet = new DataSet();
            try
            {
                using (SqlConnection _con = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spSubmitTrosociItem", _con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@FakturaRB", System.Data.SqlDbType.Int).Value = Faktura;
                        cmd.Parameters.Add("@Datpresm", System.Data.SqlDbType.DateTime).Value = datPresm;
                        cmd.Parameters.Add("@KorLokID", System.Data.SqlDbType.Int).Value = KorLokID;
                        cmd.Parameters.Add("@KorRBR", System.Data.SqlDbType.Int).Value = KorRBR;
                        cmd.Parameters.Add("@KorLokRBR", System.Data.SqlDbType.Int).Value = KorLokRBR;
                        _con.Open();
                        cmd.ExecuteNonQuery();

                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(myDataSet);
                    }
                }
            }
            catch (SqlException)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            var data = new RenveLio.BelmeniaTestSubmissionServiceReference.CostsItems[myDataSet.Tables[0].Rows.Count];
            Int32 index = 0;
            foreach (DataRow dr in myDataSet.Tables[0].Rows)
            {
                var item = new RenveLio.BelmeniaTestSubmissionServiceReference.CostsItems();
                item.TrosokRBr = Convert.ToInt32(dr["TrosokRBr"]);
                item.StavRBR = dr["StavRBR"].ToString();
                item.StavSIF = dr["StavSIF"].ToString();
                item.TrosokVredDEN = (float)Convert.ToDouble(dr["TrosokVredDEN"]);
                item.GrSubjBr = Convert.ToChar(dr["GrSubjBr"]);
                item.TrosokFirma = dr["TrosokFirma"].ToString();
                item.TrosokFirmaDB = dr["TrosokFirmaDB"].ToString();
                item.TrosokFirmaNaziv = dr["TrosokFirmaNaziv"].ToString();
                item.TrosokDokBr = dr["TrosokDokBr"].ToString();
                item.VredValS = dr["VredValS"].ToString();
                item.StavNAZ = dr["StavNAZ"].ToString();
                item.TrosokDokD = (DateTime)dr["TrosokDokD"];
                item.FakturaRB = Convert.ToInt32(dr["FakturaRB"]);
                item.DatPresm = (DateTime)dr["Datpresm"];
                item.LRN = dr["LRN"].ToString();

                data[index] = item;
                index++;
            }
            return data;
        }

        /// <summary>
        /// Runs spSubmitTblStavSIF with the three Kor keys and returns one test-namespace StavSIFRA
        /// per row of the first result table, in row order.
        /// </summary>
        private static RenveLio.BelmeniaTestSubmissionServiceReference.StavSIFRA[] getTestStavSIF(string dbUser, string dbPass, string dbName, string server, Int32 Faktura, DateTime datPresm, Int32 KorLokID, Int32 KorRBR, Int32 KorLokRBR)
        {

            string securityInfo = "Persist Security Info = True;";

            if (dbUser == "0" && dbPass == "0")
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;
            DataSet myDataSet = new DataSet();
            try
            {
                using (SqlConnection _con = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spSubmitTblStavSIF ", _con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@KorLokID", System.Data.SqlDbType.Int).Value = KorLokID;
                        cmd.Parameters.Add("@KorRBR", System.Data.SqlDbType.Int).Value = KorRBR;
                        cmd.Parameters.Add("@KorLokRBR", System.Data.SqlDbType.Int).Value = KorLokRBR;
                        _con.Open();
                        // As in the other readers, the procedure runs here and then again inside
                        // Fill, which is the call that reads the rows.
                        cmd.ExecuteNonQuery();

                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(myDataSet);
                    }
                }
            }
            catch (SqlException)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            var data = new RenveLio.BelmeniaTestSubmissionServiceReference.StavSIFRA[myDataSet.Tables[0].Rows.Count];
            Int32 index = 0;
            foreach (DataRow dr in myDataSet.Tables[0].Rows)
            {
                var item = new RenveLio.BelmeniaTestSubmissionServiceReference.StavSIFRA();

                // The three Kor keys are read back from each row, not copied from the arguments,
                // so each item carries whatever the procedure returned.
                item.KorLokID = Convert.ToInt32(dr["KorLokID"]);
                item.KorRBR = Convert.ToInt32(dr["KorRBR"]);
                item.KorLokRBR = Convert.ToInt32(dr["KorLokRBR"]);
                item.StavRBR = dr["StavRBR"].ToString();
                item.StavSIF = dr["StavSIF"].ToString();
                item.StafTip = dr["StafTip"].ToString();
                item.StavNAZ = dr["StavNAZ"].ToString();
                // All three price and tax columns are narrowed from double to float, with the same
                // loss of precision as in the cost items, about seven significant digits.
                item.StavEdNabCena = (float)Convert.ToDouble(dr["StavEdNabCena"]);
                item.StavEdCena = (float)Convert.ToDouble(dr["StavEdCena"]);
                item.StavDDV = (float)Convert.ToDouble(dr["StavDDV"]);
                item.StavNAZAng = dr["StavNAZAng"].ToString();
                item.StavTip2 = dr["StavTip2"].ToString();
                // If the column is a bit, the bool comes through unchanged; numeric columns map
                // any nonzero value to true; a string must be "True" or "False" or
                // Convert.ToBoolean throws FormatException.
                item.StavDef = Convert.ToBoolean(dr["StavDef"]);
                item.iKodStrMak = Convert.ToInt32(dr["iKodStrMak"]);
                // The row column is "IsActive" while the property is isActive. The lookup is by
                // column name, so a rename in the procedure's output must be matched here.
                item.isActive = Convert.ToBoolean(dr["IsActive"]);

                data[index] = item;
                index++;
            }
            return data;
        }

        /// <summary>
        /// Works the same way as getTestStavSIF, using the same procedure and mapping, but builds
        /// the non-test namespace's StavSIFRA items.
        /// </summary>
        private static StavSIFRA[] getStavSIF(string dbUser, string dbPass, string dbName, string server, Int32 Faktura, DateTime datPresm, Int32 KorLokID, Int32 KorRBR, Int32 KorLokRBR)
        {

            string securityInfo = "Persist Security Info = True;";

            if (dbUser == "0" && dbPass == "0")
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;
            DataSet myDataSet = new DataSet();
            try
            {
                using (SqlConnection _con = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spSubmitTblStavSIF ", _con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@KorLokID", System.Data.SqlDbType.Int).Value = KorLokID;
                        cmd.Parameters.Add("@KorRBR", System.Data.SqlDbType.Int).Value = KorRBR;
                        cmd.Parameters.Add("@KorLokRBR", System.Data.SqlDbType.Int).Value = KorLokRBR;
                        _con.Open();
                        cmd.ExecuteNonQuery();

                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(myDataSet);
                    }
                }
            }
            catch (SqlException)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            var data = new StavSIFRA[myDataSet.Tables[0].Rows.Count];
            Int32 index = 0;
            foreach (DataRow dr in myDataSet.Tables[0].Rows)
            {
                var item = new StavSIFRA();

                item.KorLokID = Convert.ToInt32(dr["KorLokID"]);
                item.KorRBR = Convert.ToInt32(dr["KorRBR"]);
                item.KorLokRBR = Convert.ToInt32(dr["KorLokRBR"]);
                item.StavRBR = dr["StavRBR"].ToString();
                item.StavSIF = dr["StavSIF"].ToString();
                item.StafTip = dr["StafTip"].ToString();
                item.StavNAZ = dr["StavNAZ"].ToString();
                item.StavEdNabCena = (float)Convert.ToDouble(dr["StavEdNabCena"]);
                item.StavEdCena = (float)Convert.ToDouble(dr["StavEdCena"]);
                item.StavDDV = (float)Convert.ToDouble(dr["StavDDV"]);
                item.StavNAZAng = dr["StavNAZAng"].ToString();
                item.StavTip2 = dr["StavTip2"].ToString();
                item.StavDef = Convert.ToBoolean(dr["StavDef"]);
                item.iKodStrMak = Convert.ToInt32(dr["iKodStrMak"]);
                item.isActive = Convert.ToBoolean(dr["IsActive"]);

                data[index] = item;
                index++;
            }
            return data;
        }

        /// <summary>
        /// Runs spSubmitTrosociHead for one invoice and returns one non-test Costs header per row
        /// of the first result table. Every date column, including FinBanZakD, RegBrD and UtvBrD,
        /// is read from the row and must be non-null.
        /// </summary>
        private static Costs[] getCosts(string dbUser, string dbPass, string dbName, string server, Int32 Faktura, DateTime datPresm, Int32 KorLokID, Int32 KorRBR, Int32 KorLokRBR)
        {

            string securityInfo = "Persist Security Info = True;";

            if (dbUser == "0" && dbPass == "0")
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;
            DataSet myDataSet = new DataSet();
            try
            {
                using (SqlConnection _con = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spSubmitTrosociHead ", _con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@FakturaRB", System.Data.SqlDbType.Int).Value = Faktura;
                        cmd.Parameters.Add("@Datpresm", System.Data.SqlDbType.DateTime).Value = datPresm;
                        cmd.Parameters.Add("@KorLokID", System.Data.SqlDbType.Int).Value = KorLokID;
                        cmd.Parameters.Add("@KorRBR", System.Data.SqlDbType.Int).Value = KorRBR;
                        cmd.Parameters.Add("@KorLokRBR", System.Data.SqlDbType.Int).Value = KorLokRBR;
                        _con.Open();
                        cmd.ExecuteNonQuery();

                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(myDataSet);
                    }
                }
            }
            catch (SqlException)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            var data = new RenveLio.BelmeniaSubmissionServiceReference.Costs[myDataSet.Tables[0].Rows.Count];
            Int32 index = 0;
            foreach (DataRow dr in myDataSet.Tables[0].Rows)
            {
                var item = new RenveLio.BelmeniaSubmissionServiceReference.Costs();

                // The code asks for "FakturaRb", while the procedure parameter is spelled
                // @FakturaRB. A DataRow column lookup falls back to a case-insensitive match when
                // no exact match exists, so either casing of the result column resolves.
                item.FakturaRb = Convert.ToInt32(dr["FakturaRb"]);
                item.DatPresm = (DateTime)dr["DatPresm"];
                item.LRN = dr["LRN"].ToString();
                item.MRN = dr["MRN"].ToString();
                item.RefBr = dr["RefBr"].ToString();
                item.Dekla1 = dr["Dekla1"].ToString();
                item.Dekla2 = dr["Dekla2"].ToString();
                item.Dekla3 = dr["Dekla3"].ToString();
                item.KomRB = dr["KomRB"].ToString();
                item.Komintent = dr["Komintent"].ToString();
                item.KomintentAdr = dr["KomintentAdr"].ToString();
                item.KomintentMesto = dr["KomintentMesto"].ToString();
                item.Komintent4Red = dr["Komintent4Red"].ToString();
                item.KomintentDB = dr["KomintentDB"].ToString();
                // This and the other Convert.ToInt32 fields throw on DBNull, so the procedure must
                // return a value for every integer column.
                item.StrFirmaRBr = Convert.ToInt32(dr["StrFirmaRBr"]);
                item.IsprIzvSN = dr["IsprIzvSN"].ToString();
                item.IsprIzvAdr = dr["IsprIzvAdr"].ToString();
                item.IsprIzv3Red = dr["IsprIzv3Red"].ToString();
                item.IsprIzv4Red = dr["IsprIzv4Red"].ToString();
                item.PrijCarS = dr["PrijCarS"].ToString();
                item.CarOESN_PrijCarS = dr["CarOESN_PrijCarS"].ToString();
                item.IzlCarS = dr["IzlCarS"].ToString();
                item.CarOESN_IzlCarS = dr["CarOESN_IzlCarS"].ToString();
                item.PretDokAWB = dr["PretDokAWB"].ToString();
                item.Naimenovanie = dr["Naimenovanie"].ToString();
                item.FinBanZak = Convert.ToInt32(dr["FinBanZak"]);
                // Cast straight from the row, unlike the test version, which fills this date with
                // the current time instead.
                item.FinBanZakD = (DateTime)dr["FinBanZakD"];
                item.TranspGS = dr["TranspGS"].ToString();
                item.PsredN = dr["PsredN"].ToString();
                item.PrevSredRegP = dr["PrevSredRegP"].ToString();
                item.PrevSredZemjaP = dr["PrevSredZemjaP"].ToString();
                item.ParitetS = dr["ParitetS"].ToString();
                item.ParitetN = dr["ParitetN"].ToString();
                item.ParitetMesto = dr["ParitetMesto"].ToString();
                item.ParitetMestoS = dr["ParitetMestoS"].ToString();
                item.VredValS = dr["VredValS"].ToString();
                item.ValutaNaziv = dr["ValutaNaziv"].ToString();
                item.VaziZa = Convert.ToInt32(dr["VaziZa"]);
                // The rate, weight and value fields are narrowed to float, so a large value such
                // as 1234567.89 arrives as 1234567.875.
                item.KursVal = (float)Convert.ToDouble(dr["KursVal"]);
                item.NetoVk = (float)Convert.ToDouble(dr["NetoVk"]);
                item.TrosFakVk = (float)Convert.ToDouble(dr["TrosFakVk"]);
                item.FaktVredVK = (float)Convert.ToDouble(dr["FaktVredVK"]);
                item.KoletiBr = Convert.ToInt32(dr["KoletiBr"]);
                item.BrutoTezVk = (float)Convert.ToDouble(dr["BrutoTezVk"]);
                item.VkNaimen = Convert.ToInt32(dr["VkNaimen"]);
                item.NTRS = dr["NTRS"].ToString();
                item.NPlakNTPN = dr["NPlakNTPN"].ToString();
                item.ZemjaNamS = dr["ZemjaNamS"].ToString();
                item.ZemjaIzvS = dr["ZemjaIzvS"].ToString();
                item.ZemjaPotN = dr["ZemjaPotN"].ToString();
                item.ZemjaNapS = dr["ZemjaNapS"].ToString();
                item.ZemjaTrgS = dr["ZemjaTrgS"].ToString();
                item.RegBrS = dr["RegBrS"].ToString();
                item.RegBr = dr["RegBr"].ToString();
                item.RegBrD = (DateTime)dr["RegBrD"];
                item.UtvBrS = dr["UtvBrS"].ToString();
                item.UtvBr = dr["UtvBr"].ToString();
                item.UtvBrD = (DateTime)dr["UtvBrD"];
                item.ResBr1 = dr["ResBr1"].ToString();
                item.ResBr1D = (DateTime)dr["ResBr1D"];
                item.ResBr1N = dr["ResBr1N"].ToString();
                item.ResBr2 = dr["ResBr2"].ToString();
                item.ResBr2D = (DateTime)dr["ResBr2D"];
                item.ResBr2N = dr["ResBr2N"].ToString();
                item.ResBr3 = dr["ResBr3"].ToString();
                item.ResBr3D = (DateTime)dr["ResBr3D"];
                item.ResBr3N = dr["ResBr3N"].ToString();
                // A direct Boolean cast requires a bit column. An integer column or DBNull throws
                // InvalidCastException here, where Convert.ToBoolean would have accepted the
                // integer.
                item.Utvrdeno = (Boolean)dr["Utvrdeno"];
                item.PominalaGranica = (Boolean)dr["PominalaGranica"];
                item.KontBr = dr["KontBr"].ToString();
                item.KontBrD = (DateTime)dr["KontBrD"];
                item.Zakluceno = (Boolean)dr["Zakluceno"];
                item.Zastapuvanje = dr["Zastapuvanje"].ToString();
                item.ZastapuvanjeSped = dr["ZastapuvanjeSped"].ToString();

                // Items are stored in result-row order, so the caller sees headers in the order
                // the procedure sorted them.
                data[index] = item;
                index++;
            }
            return data;
        }

        /// <summary>
        /// Maps the same spSubmitTrosociHead rows as getCosts, but into the test namespace's Costs
        /// type. It does not read FinBanZakD, RegBrD or UtvBrD from the row and sets them to the
        /// current local time, so those three columns may be null here without raising an error.
        /// </summary>
        private static RenveLio.BelmeniaTestSubmissionServiceReference.Costs[] getTestCosts(string dbUser, string dbPass, string dbName, string server, Int32 Faktura, DateTime datPresm, Int32 KorLokID, Int32 KorRBR, Int32 KorLokRBR)
        {

            string securityInfo = "Persist Security Info = True;";

            if (dbUser == "0" && dbPass == "0")
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;
            DataSet myDataSet = new DataSet();
            try
            {
                using (SqlConnection _con = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spSubmitTrosociHead ", _con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@FakturaRB", System.Data.SqlDbType.Int).Value = Faktura;
                        cmd.Parameters.Add("@Datpresm", System.Data.SqlDbType.DateTime).Value = datPresm;
                        cmd.Parameters.Add("@KorLokID", System.Data.SqlDbType.Int).Value = KorLokID;
                        cmd.Parameters.Add("@KorRBR", System.Data.SqlDbType.Int).Value = KorRBR;
                        cmd.Parameters.Add("@KorLokRBR", System.Data.SqlDbType.Int).Value = KorLokRBR;
                        _con.Open();
                        cmd.ExecuteNonQuery();

                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(myDataSet);
                    }
                }
            }
            catch (SqlException)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            var data = new RenveLio.BelmeniaTestSubmissionServiceReference.Costs[myDataSet.Tables[0].Rows.Count];
            Int32 index = 0;
            foreach (DataRow dr in myDataSet.Tables[0].Rows)
            {
                var item = new RenveLio.BelmeniaTestSubmissionServiceReference.Costs();

                item.FakturaRb = Convert.ToInt32(dr["FakturaRb"]);
                item.DatPresm = (DateTime)dr["DatPresm"];
                item.LRN = dr["LRN"].ToString();
                item.MRN = dr["MRN"].ToString();
                item.RefBr = dr["RefBr"].ToString();
                item.Dekla1 = dr["Dekla1"].ToString();
                item.Dekla2 = dr["Dekla2"].ToString();
                item.Dekla3 = dr["Dekla3"].ToString();
                item.KomRB = dr["KomRB"].ToString();
                item.Komintent = dr["Komintent"].ToString();
                item.KomintentAdr = dr["KomintentAdr"].ToString();
                item.KomintentMesto = dr["KomintentMesto"].ToString();
                item.Komintent4Red = dr["Komintent4Red"].ToString();
                item.KomintentDB = dr["KomintentDB"].ToString();
                item.StrFirmaRBr = Convert.ToInt32(dr["StrFirmaRBr"]);
                item.IsprIzvSN = dr["IsprIzvSN"].ToString();
                item.IsprIzvAdr = dr["IsprIzvAdr"].ToString();
                item.IsprIzv3Red = dr["IsprIzv3Red"].ToString();
                item.IsprIzv4Red = dr["IsprIzv4Red"].ToString();
                item.PrijCarS = dr["PrijCarS"].ToString();
                item.CarOESN_PrijCarS = dr["CarOESN_PrijCarS"].ToString();
                item.IzlCarS = dr["IzlCarS"].ToString();
                item.CarOESN_IzlCarS = dr["CarOESN_IzlCarS"].ToString();
                item.PretDokAWB = dr["PretDokAWB"].ToString();
                item.Naimenovanie = dr["Naimenovanie"].ToString();
                item.FinBanZak = Convert.ToInt32(dr["FinBanZak"]);
                // DateTime.Now is evaluated separately for each of the three fields, so their
                // values can differ by a few ticks within one item and between items.
                item.FinBanZakD = DateTime.Now;
                item.TranspGS = dr["TranspGS"].ToString();
                item.PsredN = dr["PsredN"].ToString();
                item.PrevSredRegP = dr["PrevSredRegP"].ToString();
                item.PrevSredZemjaP = dr["PrevSredZemjaP"].ToString();
                item.ParitetS = dr["ParitetS"].ToString();
                item.ParitetN = dr["ParitetN"].ToString();
                item.ParitetMesto = dr["ParitetMesto"].ToString();
                item.ParitetMestoS = dr["ParitetMestoS"].ToString();
                item.VredValS = dr["VredValS"].ToString();
                item.ValutaNaziv = dr["ValutaNaziv"].ToString();
                item.VaziZa = Convert.ToInt32(dr["VaziZa"]);
                item.KursVal = (float)Convert.ToDouble(dr["KursVal"]);
                item.NetoVk = (float)Convert.ToDouble(dr["NetoVk"]);
                item.TrosFakVk = (float)Convert.ToDouble(dr["TrosFakVk"]);
                item.FaktVredVK = (float)Convert.ToDouble(dr["FaktVredVK"]);
                item.KoletiBr = Convert.ToInt32(dr["KoletiBr"]);
                item.BrutoTezVk = (float)Convert.ToDouble(dr["BrutoTezVk"]);
                item.VkNaimen = Convert.ToInt32(dr["VkNaimen"]);
                item.NTRS = dr["NTRS"].ToString();
                item.NPlakNTPN = dr["NPlakNTPN"].ToString();
                item.ZemjaNamS = dr["ZemjaNamS"].ToString();
                item.ZemjaIzvS = dr["ZemjaIzvS"].ToString();
                item.ZemjaPotN = dr["ZemjaPotN"].ToString();
                item.ZemjaNapS = dr["ZemjaNapS"].ToString();
                item.ZemjaTrgS = dr["ZemjaTrgS"].ToString();
                item.RegBrS = dr["RegBrS"].ToString();
                item.RegBr = dr["RegBr"].ToString();
                item.RegBrD = DateTime.Now;
                item.UtvBrS = dr["UtvBrS"].ToString();
                item.UtvBr = dr["UtvBr"].ToString();
                item.UtvBrD = DateTime.Now;
                item.ResBr1 = dr["ResBr1"].ToString();
                // The three ResBr dates and KontBrD are still cast from the row, so in this
                // version they must also be non-null datetimes.
                item.ResBr1D = (DateTime)dr["ResBr1D"];
                item.ResBr1N = dr["ResBr1N"].ToString();
                item.ResBr2 = dr["ResBr2"].ToString();
                item.ResBr2D = (DateTime)dr["ResBr2D"];
                item.ResBr2N = dr["ResBr2N"].ToString();
                item.ResBr3 = dr["ResBr3"].ToString();
                item.ResBr3D = (DateTime)dr["ResBr3D"];
                item.ResBr3N = dr["ResBr3N"].ToString();
                item.Utvrdeno = (Boolean)dr["Utvrdeno"];
                item.PominalaGranica = (Boolean)dr["PominalaGranica"];
                item.KontBr = dr["KontBr"].ToString();
                item.KontBrD = (DateTime)dr["KontBrD"];
                item.Zakluceno = (Boolean)dr["Zakluceno"];
                item.Zastapuvanje = dr["Zastapuvanje"].ToString();
                item.ZastapuvanjeSped = dr["ZastapuvanjeSped"].ToString();

                data[index] = item;
                index++;
            }
            return data;
        }

        /// <summary>
        /// Writes the exit code to the console, waits one second, then ends the process with that
        /// code. No call to it returns to the caller.
        /// </summary>
        private static void CallExitCode(Int32 code)
        {
            Console.WriteLine("Exit code: " + code.ToString());
            // Blocks the calling thread for 1000 ms, so every SQL failure adds a one-second delay
            // before the process ends.
            Thread.Sleep(1000);
            // Environment.Exit ends the whole process and uses the code as the process exit
            // status, so a script that runs this program can tell a SQL failure from other
            // outcomes.
            Environment.Exit(code);
        }

    }
}
