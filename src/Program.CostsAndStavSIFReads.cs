using System;
using System.Data.SqlClient;
using System.Data;
using System.Threading;
using RenveLio.BelmeniaSubmissionServiceReference;


namespace RenveLio
{
    partial class Program
    {

        private static CostsItems[] getCostsItems(string dbUser, string dbPass, string dbName, string server, Int32 Faktura, DateTime datPresm, Int32 KorLokID, Int32 KorRBR, Int32 KorLokRBR)
        {

            string conString = "Persist Security Info = True;";

            if (dbUser == "0" && dbPass == "0")
            {
                conString = "Integrated Security=True";
            }
            else
            {
                conString = conString + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string conn = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + conString + "";
            DataSet myDataSet = new DataSet();
            try
            {
                using (SqlConnection _con = new SqlConnection(conn))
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

            var data = new CostsItems[myDataSet.Tables[0].Rows.Count];
            Int32 index = 0;
            foreach (DataRow dr in myDataSet.Tables[0].Rows)
            {
                var data1 = new CostsItems();
                data1.TrosokRBr = Convert.ToInt32(dr["TrosokRBr"]);
                data1.StavRBR = dr["StavRBR"].ToString();
                data1.StavSIF = dr["StavSIF"].ToString();
                data1.TrosokVredDEN = (float)Convert.ToDouble(dr["TrosokVredDEN"]);
                data1.GrSubjBr = Convert.ToChar(dr["GrSubjBr"]);
                data1.TrosokFirma = dr["TrosokFirma"].ToString();
                data1.TrosokFirmaDB = dr["TrosokFirmaDB"].ToString();
                data1.TrosokFirmaNaziv = dr["TrosokFirmaNaziv"].ToString();
                data1.TrosokDokBr = dr["TrosokDokBr"].ToString();
                data1.VredValS = dr["VredValS"].ToString();
                data1.StavNAZ = dr["StavNAZ"].ToString();
                data1.TrosokDokD = (DateTime)dr["TrosokDokD"];
                data1.FakturaRB = Convert.ToInt32(dr["FakturaRB"]);
                data1.DatPresm = (DateTime)dr["Datpresm"];
                data1.LRN = dr["LRN"].ToString();

                data[index] = data1;
                index++;
            }
            return data;
        }

        private static RenveLio.BelmeniaTestSubmissionServiceReference.CostsItems[] getTestCostsItems(string dbUser, string dbPass, string dbName, string server, Int32 Faktura, DateTime datPresm, Int32 KorLokID, Int32 KorRBR, Int32 KorLokRBR)
        {

            string conString = "Persist Security Info = True;";

            if (dbUser == "0" && dbPass == "0")
            {
                conString = "Integrated Security=True";
            }
            else
            {
                conString = conString + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string conn = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + conString + "";
            DataSet myDataSet = new DataSet();
            try
            {
                using (SqlConnection _con = new SqlConnection(conn))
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
                var data1 = new RenveLio.BelmeniaTestSubmissionServiceReference.CostsItems();
                data1.TrosokRBr = Convert.ToInt32(dr["TrosokRBr"]);
                data1.StavRBR = dr["StavRBR"].ToString();
                data1.StavSIF = dr["StavSIF"].ToString();
                data1.TrosokVredDEN = (float)Convert.ToDouble(dr["TrosokVredDEN"]);
                data1.GrSubjBr = Convert.ToChar(dr["GrSubjBr"]);
                data1.TrosokFirma = dr["TrosokFirma"].ToString();
                data1.TrosokFirmaDB = dr["TrosokFirmaDB"].ToString();
                data1.TrosokFirmaNaziv = dr["TrosokFirmaNaziv"].ToString();
                data1.TrosokDokBr = dr["TrosokDokBr"].ToString();
                data1.VredValS = dr["VredValS"].ToString();
                data1.StavNAZ = dr["StavNAZ"].ToString();
                data1.TrosokDokD = (DateTime)dr["TrosokDokD"];
                data1.FakturaRB = Convert.ToInt32(dr["FakturaRB"]);
                data1.DatPresm = (DateTime)dr["Datpresm"];
                data1.LRN = dr["LRN"].ToString();

                data[index] = data1;
                index++;
            }
            return data;
        }

        private static RenveLio.BelmeniaTestSubmissionServiceReference.StavSIFRA[] getStavSIF(string dbUser, string dbPass, string dbName, string server, Int32 Faktura, DateTime datPresm, Int32 KorLokID, Int32 KorRBR, Int32 KorLokRBR)
        {

            string conString = "Persist Security Info = True;";

            if (dbUser == "0" && dbPass == "0")
            {
                conString = "Integrated Security=True";
            }
            else
            {
                conString = conString + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string conn = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + conString + "";
            DataSet myDataSet = new DataSet();
            try
            {
                using (SqlConnection _con = new SqlConnection(conn))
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

            var data = new RenveLio.BelmeniaTestSubmissionServiceReference.StavSIFRA[myDataSet.Tables[0].Rows.Count];
            Int32 index = 0;
            foreach (DataRow dr in myDataSet.Tables[0].Rows)
            {
                var data1 = new RenveLio.BelmeniaTestSubmissionServiceReference.StavSIFRA();

                data1.KorLokID = Convert.ToInt32(dr["KorLokID"]);
                data1.KorRBR = Convert.ToInt32(dr["KorRBR"]);
                data1.KorLokRBR = Convert.ToInt32(dr["KorLokRBR"]);
                data1.StavRBR = dr["StavRBR"].ToString(); ;
                data1.StavSIF = dr["StavSIF"].ToString();
                data1.StafTip = dr["StafTip"].ToString();
                data1.StavNAZ = dr["StavNAZ"].ToString();
                data1.StavEdNabCena = (float)Convert.ToDouble(dr["StavEdNabCena"]);
                data1.StavEdCena = (float)Convert.ToDouble(dr["StavEdCena"]);
                data1.StavDDV = (float)Convert.ToDouble(dr["StavDDV"]);
                data1.StavNAZAng = dr["StavNAZAng"].ToString();
                data1.StavTip2 = dr["StavTip2"].ToString();
                data1.StavDef = Convert.ToBoolean(dr["StavDef"]);
                data1.iKodStrMak = Convert.ToInt32(dr["iKodStrMak"]);
                data1.isActive = Convert.ToBoolean(dr["IsActive"]);

                data[index] = data1;
                index++;
            }
            return data;
        }

        private static StavSIFRA[] getProductionStavSIF(string dbUser, string dbPass, string dbName, string server, Int32 Faktura, DateTime datPresm, Int32 KorLokID, Int32 KorRBR, Int32 KorLokRBR)
        {

            string conString = "Persist Security Info = True;";

            if (dbUser == "0" && dbPass == "0")
            {
                conString = "Integrated Security=True";
            }
            else
            {
                conString = conString + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string conn = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + conString + "";
            DataSet myDataSet = new DataSet();
            try
            {
                using (SqlConnection _con = new SqlConnection(conn))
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
                var data1 = new StavSIFRA();

                data1.KorLokID = Convert.ToInt32(dr["KorLokID"]);
                data1.KorRBR = Convert.ToInt32(dr["KorRBR"]);
                data1.KorLokRBR = Convert.ToInt32(dr["KorLokRBR"]);
                data1.StavRBR = dr["StavRBR"].ToString();
                data1.StavSIF = dr["StavSIF"].ToString();
                data1.StafTip = dr["StafTip"].ToString();
                data1.StavNAZ = dr["StavNAZ"].ToString();
                data1.StavEdNabCena = (float)Convert.ToDouble(dr["StavEdNabCena"]);
                data1.StavEdCena = (float)Convert.ToDouble(dr["StavEdCena"]);
                data1.StavDDV = (float)Convert.ToDouble(dr["StavDDV"]);
                data1.StavNAZAng = dr["StavNAZAng"].ToString();
                data1.StavTip2 = dr["StavTip2"].ToString();
                data1.StavDef = Convert.ToBoolean(dr["StavDef"]);
                data1.iKodStrMak = Convert.ToInt32(dr["iKodStrMak"]);
                data1.isActive = Convert.ToBoolean(dr["IsActive"]);

                data[index] = data1;
                index++;
            }
            return data;
        }

        private static Costs[] getCosts(string dbUser, string dbPass, string dbName, string server, Int32 Faktura, DateTime datPresm, Int32 KorLokID, Int32 KorRBR, Int32 KorLokRBR)
        {

            string conString = "Persist Security Info = True;";

            if (dbUser == "0" && dbPass == "0")
            {
                conString = "Integrated Security=True";
            }
            else
            {
                conString = conString + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string conn = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + conString + "";
            DataSet myDataSet = new DataSet();
            try
            {
                using (SqlConnection _con = new SqlConnection(conn))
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
                var data1 = new RenveLio.BelmeniaSubmissionServiceReference.Costs();

                data1.FakturaRb = Convert.ToInt32(dr["FakturaRb"]);
                data1.DatPresm = (DateTime)dr["DatPresm"];
                data1.LRN = dr["LRN"].ToString();
                data1.MRN = dr["MRN"].ToString();
                data1.RefBr = dr["RefBr"].ToString();
                data1.Dekla1 = dr["Dekla1"].ToString();
                data1.Dekla2 = dr["Dekla2"].ToString();
                data1.Dekla3 = dr["Dekla3"].ToString();
                data1.KomRB = dr["KomRB"].ToString();
                data1.Komintent = dr["Komintent"].ToString();
                data1.KomintentAdr = dr["KomintentAdr"].ToString();
                data1.KomintentMesto = dr["KomintentMesto"].ToString();
                data1.Komintent4Red = dr["Komintent4Red"].ToString();
                data1.KomintentDB = dr["KomintentDB"].ToString();
                data1.StrFirmaRBr = Convert.ToInt32(dr["StrFirmaRBr"]);
                data1.IsprIzvSN = dr["IsprIzvSN"].ToString();
                data1.IsprIzvAdr = dr["IsprIzvAdr"].ToString();
                data1.IsprIzv3Red = dr["IsprIzv3Red"].ToString();
                data1.IsprIzv4Red = dr["IsprIzv4Red"].ToString();
                data1.PrijCarS = dr["PrijCarS"].ToString();
                data1.CarOESN_PrijCarS = dr["CarOESN_PrijCarS"].ToString();
                data1.IzlCarS = dr["IzlCarS"].ToString();
                data1.CarOESN_IzlCarS = dr["CarOESN_IzlCarS"].ToString();
                data1.PretDokAWB = dr["PretDokAWB"].ToString(); ;
                data1.Naimenovanie = dr["Naimenovanie"].ToString();
                data1.FinBanZak = Convert.ToInt32(dr["FinBanZak"]);
                data1.FinBanZakD = (DateTime)dr["FinBanZakD"];
                data1.TranspGS = dr["TranspGS"].ToString();
                data1.PsredN = dr["PsredN"].ToString();
                data1.PrevSredRegP = dr["PrevSredRegP"].ToString();
                data1.PrevSredZemjaP = dr["PrevSredZemjaP"].ToString();
                data1.ParitetS = dr["ParitetS"].ToString();
                data1.ParitetN = dr["ParitetN"].ToString();
                data1.ParitetMesto = dr["ParitetMesto"].ToString();
                data1.ParitetMestoS = dr["ParitetMestoS"].ToString();
                data1.VredValS = dr["VredValS"].ToString();
                data1.ValutaNaziv = dr["ValutaNaziv"].ToString();
                data1.VaziZa = Convert.ToInt32(dr["VaziZa"]);
                data1.KursVal = (float)Convert.ToDouble(dr["KursVal"]);
                data1.NetoVk = (float)Convert.ToDouble(dr["NetoVk"]);
                data1.TrosFakVk = (float)Convert.ToDouble(dr["TrosFakVk"]);
                data1.FaktVredVK = (float)Convert.ToDouble(dr["FaktVredVK"]);
                data1.KoletiBr = Convert.ToInt32(dr["KoletiBr"]);
                data1.BrutoTezVk = (float)Convert.ToDouble(dr["BrutoTezVk"]);
                data1.VkNaimen = Convert.ToInt32(dr["VkNaimen"]);
                data1.NTRS = dr["NTRS"].ToString();
                data1.NPlakNTPN = dr["NPlakNTPN"].ToString();
                data1.ZemjaNamS = dr["ZemjaNamS"].ToString();
                data1.ZemjaIzvS = dr["ZemjaIzvS"].ToString();
                data1.ZemjaPotN = dr["ZemjaPotN"].ToString();
                data1.ZemjaNapS = dr["ZemjaNapS"].ToString();
                data1.ZemjaTrgS = dr["ZemjaTrgS"].ToString();
                data1.RegBrS = dr["RegBrS"].ToString();
                data1.RegBr = dr["RegBr"].ToString();
                data1.RegBrD = (DateTime)dr["RegBrD"];
                data1.UtvBrS = dr["UtvBrS"].ToString();
                data1.UtvBr = dr["UtvBr"].ToString();
                data1.UtvBrD = (DateTime)dr["UtvBrD"];
                data1.ResBr1 = dr["ResBr1"].ToString();
                data1.ResBr1D = (DateTime)dr["ResBr1D"];
                data1.ResBr1N = dr["ResBr1N"].ToString();
                data1.ResBr2 = dr["ResBr2"].ToString();
                data1.ResBr2D = (DateTime)dr["ResBr2D"];
                data1.ResBr2N = dr["ResBr2N"].ToString();
                data1.ResBr3 = dr["ResBr3"].ToString();
                data1.ResBr3D = (DateTime)dr["ResBr3D"];
                data1.ResBr3N = dr["ResBr3N"].ToString();
                data1.Utvrdeno = (Boolean)dr["Utvrdeno"];
                data1.PominalaGranica = (Boolean)dr["PominalaGranica"];
                data1.KontBr = dr["KontBr"].ToString();
                data1.KontBrD = (DateTime)dr["KontBrD"];
                data1.Zakluceno = (Boolean)dr["Zakluceno"];
                data1.Zastapuvanje = dr["Zastapuvanje"].ToString();
                data1.ZastapuvanjeSped = dr["ZastapuvanjeSped"].ToString();

                data[index] = data1;
                index++;
            }
            return data;
        }

        private static RenveLio.BelmeniaTestSubmissionServiceReference.Costs[] getTestCosts(string dbUser, string dbPass, string dbName, string server, Int32 Faktura, DateTime datPresm, Int32 KorLokID, Int32 KorRBR, Int32 KorLokRBR)
        {

            string conString = "Persist Security Info = True;";

            if (dbUser == "0" && dbPass == "0")
            {
                conString = "Integrated Security=True";
            }
            else
            {
                conString = conString + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            string conn = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + conString + "";
            DataSet myDataSet = new DataSet();
            try
            {
                using (SqlConnection _con = new SqlConnection(conn))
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
                var data1 = new RenveLio.BelmeniaTestSubmissionServiceReference.Costs();

                data1.FakturaRb = Convert.ToInt32(dr["FakturaRb"]);
                data1.DatPresm = (DateTime)dr["DatPresm"];
                data1.LRN = dr["LRN"].ToString();
                data1.MRN = dr["MRN"].ToString();
                data1.RefBr = dr["RefBr"].ToString();
                data1.Dekla1 = dr["Dekla1"].ToString();
                data1.Dekla2 = dr["Dekla2"].ToString();
                data1.Dekla3 = dr["Dekla3"].ToString();
                data1.KomRB = dr["KomRB"].ToString();
                data1.Komintent = dr["Komintent"].ToString();
                data1.KomintentAdr = dr["KomintentAdr"].ToString();
                data1.KomintentMesto = dr["KomintentMesto"].ToString();
                data1.Komintent4Red = dr["Komintent4Red"].ToString();
                data1.KomintentDB = dr["KomintentDB"].ToString();
                data1.StrFirmaRBr = Convert.ToInt32(dr["StrFirmaRBr"]);
                data1.IsprIzvSN = dr["IsprIzvSN"].ToString();
                data1.IsprIzvAdr = dr["IsprIzvAdr"].ToString();
                data1.IsprIzv3Red = dr["IsprIzv3Red"].ToString();
                data1.IsprIzv4Red = dr["IsprIzv4Red"].ToString();
                data1.PrijCarS = dr["PrijCarS"].ToString();
                data1.CarOESN_PrijCarS = dr["CarOESN_PrijCarS"].ToString();
                data1.IzlCarS = dr["IzlCarS"].ToString();
                data1.CarOESN_IzlCarS = dr["CarOESN_IzlCarS"].ToString();
                data1.PretDokAWB = dr["PretDokAWB"].ToString(); ;
                data1.Naimenovanie = dr["Naimenovanie"].ToString();
                data1.FinBanZak = Convert.ToInt32(dr["FinBanZak"]);
                data1.FinBanZakD = DateTime.Now;
                data1.TranspGS = dr["TranspGS"].ToString();
                data1.PsredN = dr["PsredN"].ToString();
                data1.PrevSredRegP = dr["PrevSredRegP"].ToString();
                data1.PrevSredZemjaP = dr["PrevSredZemjaP"].ToString();
                data1.ParitetS = dr["ParitetS"].ToString();
                data1.ParitetN = dr["ParitetN"].ToString();
                data1.ParitetMesto = dr["ParitetMesto"].ToString();
                data1.ParitetMestoS = dr["ParitetMestoS"].ToString();
                data1.VredValS = dr["VredValS"].ToString();
                data1.ValutaNaziv = dr["ValutaNaziv"].ToString();
                data1.VaziZa = Convert.ToInt32(dr["VaziZa"]);
                data1.KursVal = (float)Convert.ToDouble(dr["KursVal"]);
                data1.NetoVk = (float)Convert.ToDouble(dr["NetoVk"]);
                data1.TrosFakVk = (float)Convert.ToDouble(dr["TrosFakVk"]);
                data1.FaktVredVK = (float)Convert.ToDouble(dr["FaktVredVK"]);
                data1.KoletiBr = Convert.ToInt32(dr["KoletiBr"]);
                data1.BrutoTezVk = (float)Convert.ToDouble(dr["BrutoTezVk"]);
                data1.VkNaimen = Convert.ToInt32(dr["VkNaimen"]);
                data1.NTRS = dr["NTRS"].ToString();
                data1.NPlakNTPN = dr["NPlakNTPN"].ToString();
                data1.ZemjaNamS = dr["ZemjaNamS"].ToString();
                data1.ZemjaIzvS = dr["ZemjaIzvS"].ToString();
                data1.ZemjaPotN = dr["ZemjaPotN"].ToString();
                data1.ZemjaNapS = dr["ZemjaNapS"].ToString();
                data1.ZemjaTrgS = dr["ZemjaTrgS"].ToString();
                data1.RegBrS = dr["RegBrS"].ToString();
                data1.RegBr = dr["RegBr"].ToString();
                data1.RegBrD = DateTime.Now;
                data1.UtvBrS = dr["UtvBrS"].ToString();
                data1.UtvBr = dr["UtvBr"].ToString();
                data1.UtvBrD = DateTime.Now;
                data1.ResBr1 = dr["ResBr1"].ToString();
                data1.ResBr1D = (DateTime)dr["ResBr1D"];
                data1.ResBr1N = dr["ResBr1N"].ToString();
                data1.ResBr2 = dr["ResBr2"].ToString();
                data1.ResBr2D = (DateTime)dr["ResBr2D"];
                data1.ResBr2N = dr["ResBr2N"].ToString();
                data1.ResBr3 = dr["ResBr3"].ToString();
                data1.ResBr3D = (DateTime)dr["ResBr3D"];
                data1.ResBr3N = dr["ResBr3N"].ToString();
                data1.Utvrdeno = (Boolean)dr["Utvrdeno"];
                data1.PominalaGranica = (Boolean)dr["PominalaGranica"];
                data1.KontBr = dr["KontBr"].ToString();
                data1.KontBrD = (DateTime)dr["KontBrD"];
                data1.Zakluceno = (Boolean)dr["Zakluceno"];
                data1.Zastapuvanje = dr["Zastapuvanje"].ToString();
                data1.ZastapuvanjeSped = dr["ZastapuvanjeSped"].ToString();

                data[index] = data1;
                index++;
            }
            return data;
        }

        private static void CallExitCode(Int32 code)
        {
            Console.WriteLine("Exit code: " + code.ToString());
            Thread.Sleep(1000);
            Environment.Exit(code);
        }

    }
}
