/*
 * Writes the head rows and item rows held in a CostsHI value into a SQL Server database through
 * two stored procedures. The caller passes the server, database, credentials and the CostsHI
 * value. The method builds a connection string and opens one connection. It then calls
 * spInsUpdTrosociHead once per head row, followed by spInsUpdTrosociItem once per item row,
 * reusing one command object per procedure. Every head is sent before any item, and items carry
 * their head's ID in TrosociHeadID. A SqlException from any step is reported through CallExitCode
 * with the SQL connection exit code instead of reaching the caller.
 */
using System;
using System.ServiceModel;
using RenveLio.BelmeniaRetrievalServiceReference;

/// <summary>
/// Namespace za funkcionalen test
/// </summary>
namespace RenveLio
{
    /// <summary>
    /// Klasa za debug na Zalnetix WS od C# klient
    /// </summary>
    partial class Program
    {
        /// <summary>
        /// Funkcija koja vnesuwa podatoci vo tabelata trosokoci
        /// </summary>
        /// <param name="server">SQL Server name</param>
        /// <param name="dbName">Database name</param>
        /// <param name="dbUser">User name</param>
        /// <param name="dbPass">User password</param>
        /// <param name="trosoci">Parametar od tipot CostsHI koj ke go izvrsi insertot</param>
        private static bool insertTrosociHeadItem(string server, string dbName, string dbUser, string dbPass, CostsHI trosoci)
        {
            // Starts with the SQL-login prefix. The Integrated Security branch below replaces it
            // wholly, so this text only survives when a user name and password are appended to it.
            string securityInfo = "Persist Security Info = True;";
            // Both values must be the string "0" to select Windows authentication. If only one of
            // them is "0", that "0" is sent as a literal SQL login user name or password.
            if (dbUser == "0" && dbPass == "0")
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                // Example: dbUser "u" and dbPass "p" give "Persist Security Info = True;  User ID
                // = u; Password =p", with the two spaces before User ID kept as written.
                securityInfo += "  User ID = " + dbUser + "; Password =" + dbPass;
            }
            // Example: server "srv" and database "db" with both credentials "0" give "Data Source
            // =srv; Initial Catalog = db;Integrated Security=True". The securityInfo text follows
            // directly after the semicolon that closes the catalog value.
            string connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;

            // Only SqlException is caught. Other exceptions reach the caller, such as the
            // NullReferenceException the foreach loops raise when trosoci, trosoci.head or
            // trosoci.items is null.
            try
            {
                using System.Data.SqlClient.SqlConnection sqlDataProviderConn = new System.Data.SqlClient.SqlConnection(connectionString);
                // The connection must open before any command runs. If it cannot reach the server,
                // database or login, Open raises a SqlException that is handled below, so nothing
                // is written.
                sqlDataProviderConn.Open();
                // This command is bound to spInsUpdTrosociHead and reused for every head row, with
                // its parameter list rebuilt on each pass.
                System.Data.SqlClient.SqlCommand sqlDataProviderCommand = new System.Data.SqlClient.SqlCommand("spInsUpdTrosociHead", sqlDataProviderConn);

                // An empty head collection makes no procedure call and goes straight on to the
                // items.
                foreach (var item in trosoci.head)
                {
                    // CommandType must be StoredProcedure before ExecuteNonQuery so that the
                    // command text is run as a procedure call and the parameters below are bound
                    // to its arguments.
                    sqlDataProviderCommand.CommandType = System.Data.CommandType.StoredProcedure;

                    // With a stored procedure call, SqlClient passes these parameters by name. The
                    // names must therefore match the procedure's arguments, but their order in
                    // this list does not matter.
                    sqlDataProviderCommand.Parameters.Add("ID", System.Data.SqlDbType.BigInt).Value = item.ID;
                    // A property that is null leaves Value null, and SqlClient then sends no value
                    // for that parameter. The procedure uses its default or reports a missing
                    // argument; DBNull.Value is what sends SQL NULL.
                    sqlDataProviderCommand.Parameters.Add("DeclarationID", System.Data.SqlDbType.BigInt).Value = item.DeclarationID;
                    sqlDataProviderCommand.Parameters.Add("LogsID", System.Data.SqlDbType.BigInt).Value = item.LogsID;
                    sqlDataProviderCommand.Parameters.Add("TrosociHeadDateIns", System.Data.SqlDbType.DateTime).Value = item.TrosociHeadDateIns;
                    sqlDataProviderCommand.Parameters.Add("CompaniesID", System.Data.SqlDbType.Int).Value = item.CompaniesID;
                    sqlDataProviderCommand.Parameters.Add("LocationsID", System.Data.SqlDbType.Int).Value = item.LocationsID;
                    sqlDataProviderCommand.Parameters.Add("OrgUnitsID", System.Data.SqlDbType.Int).Value = item.OrgUnitsID;
                    sqlDataProviderCommand.Parameters.Add("UsersID", System.Data.SqlDbType.Int).Value = item.UsersID;
                    sqlDataProviderCommand.Parameters.Add("KorLokID", System.Data.SqlDbType.Int).Value = item.KorLokID;
                    sqlDataProviderCommand.Parameters.Add("KorRBR", System.Data.SqlDbType.Int).Value = item.KorRBR;
                    sqlDataProviderCommand.Parameters.Add("KorLokRBR", System.Data.SqlDbType.Int).Value = item.KorLokRBR;
                    sqlDataProviderCommand.Parameters.Add("KorLiceRBR", System.Data.SqlDbType.Int).Value = item.KorLiceRBR;
                    sqlDataProviderCommand.Parameters.Add("FakturaRB", System.Data.SqlDbType.Int).Value = item.FakturaRb;
                    sqlDataProviderCommand.Parameters.Add("DatPresm", System.Data.SqlDbType.DateTime).Value = item.DatPresm;
                    // NVarChar parameters are added without a size, so SqlClient sets each one's
                    // size from the length of its string value.
                    sqlDataProviderCommand.Parameters.Add("LRN", System.Data.SqlDbType.NVarChar).Value = item.LRN;
                    sqlDataProviderCommand.Parameters.Add("MRN", System.Data.SqlDbType.NVarChar).Value = item.MRN;
                    sqlDataProviderCommand.Parameters.Add("RefBr", System.Data.SqlDbType.NVarChar).Value = item.RefBr;
                    sqlDataProviderCommand.Parameters.Add("Dekla1", System.Data.SqlDbType.NVarChar).Value = item.Dekla1;
                    sqlDataProviderCommand.Parameters.Add("Dekla2", System.Data.SqlDbType.NVarChar).Value = item.Dekla2;
                    sqlDataProviderCommand.Parameters.Add("Dekla3", System.Data.SqlDbType.NVarChar).Value = item.Dekla3;
                    sqlDataProviderCommand.Parameters.Add("KomRB", System.Data.SqlDbType.NVarChar).Value = item.KomRB;
                    sqlDataProviderCommand.Parameters.Add("Komintent", System.Data.SqlDbType.NVarChar).Value = item.Komintent;
                    sqlDataProviderCommand.Parameters.Add("KomintentAdr", System.Data.SqlDbType.NVarChar).Value = item.KomintentAdr;
                    sqlDataProviderCommand.Parameters.Add("KomintentMesto", System.Data.SqlDbType.NVarChar).Value = item.KomintentMesto;
                    sqlDataProviderCommand.Parameters.Add("Komintent4Red", System.Data.SqlDbType.NVarChar).Value = item.Komintent4Red;
                    sqlDataProviderCommand.Parameters.Add("KomintentDB", System.Data.SqlDbType.NVarChar).Value = item.KomintentDB;
                    sqlDataProviderCommand.Parameters.Add("StrFirmaRBr", System.Data.SqlDbType.Int).Value = item.StrFirmaRBr;
                    sqlDataProviderCommand.Parameters.Add("IsprIzvSN", System.Data.SqlDbType.NVarChar).Value = item.IsprIzvSN;
                    sqlDataProviderCommand.Parameters.Add("IsprIzvAdr", System.Data.SqlDbType.NVarChar).Value = item.IsprIzvAdr;
                    sqlDataProviderCommand.Parameters.Add("IsprIzv3Red", System.Data.SqlDbType.NVarChar).Value = item.IsprIzv3Red;
                    sqlDataProviderCommand.Parameters.Add("IsprIzv4Red", System.Data.SqlDbType.NVarChar).Value = item.IsprIzv4Red;
                    sqlDataProviderCommand.Parameters.Add("PrijCarS", System.Data.SqlDbType.NVarChar).Value = item.PrijCarS;
                    sqlDataProviderCommand.Parameters.Add("CarOESN_PrijCarS", System.Data.SqlDbType.NVarChar).Value = item.CarOESN_PrijCarS;
                    sqlDataProviderCommand.Parameters.Add("IzlCarS", System.Data.SqlDbType.NVarChar).Value = item.IzlCarS;
                    sqlDataProviderCommand.Parameters.Add("CarOESN_IzlCarS", System.Data.SqlDbType.NVarChar).Value = item.CarOESN_IzlCarS;
                    sqlDataProviderCommand.Parameters.Add("PretDokAWB", System.Data.SqlDbType.NVarChar).Value = item.PretDokAWB;
                    sqlDataProviderCommand.Parameters.Add("Naimenovanie", System.Data.SqlDbType.NVarChar).Value = item.Naimenovanie;
                    sqlDataProviderCommand.Parameters.Add("FinBanZak", System.Data.SqlDbType.Int).Value = item.FinBanZak;
                    // SmallDateTime has a narrower range than DateTime and keeps only whole
                    // minutes. The seconds of FinBanZakD and the other SmallDateTime values are
                    // therefore rounded to the minute by the server.
                    sqlDataProviderCommand.Parameters.Add("FinBanZakD", System.Data.SqlDbType.SmallDateTime).Value = item.FinBanZakD;
                    sqlDataProviderCommand.Parameters.Add("TranspGS", System.Data.SqlDbType.NVarChar).Value = item.TranspGS;
                    sqlDataProviderCommand.Parameters.Add("PsredN", System.Data.SqlDbType.NVarChar).Value = item.PsredN;
                    sqlDataProviderCommand.Parameters.Add("PrevSredRegP", System.Data.SqlDbType.NVarChar).Value = item.PrevSredRegP;
                    sqlDataProviderCommand.Parameters.Add("PrevSredZemjaP", System.Data.SqlDbType.NVarChar).Value = item.PrevSredZemjaP;
                    sqlDataProviderCommand.Parameters.Add("ParitetS", System.Data.SqlDbType.NVarChar).Value = item.ParitetS;
                    sqlDataProviderCommand.Parameters.Add("ParitetN", System.Data.SqlDbType.NVarChar).Value = item.ParitetN;
                    sqlDataProviderCommand.Parameters.Add("ParitetMesto", System.Data.SqlDbType.NVarChar).Value = item.ParitetMesto;
                    sqlDataProviderCommand.Parameters.Add("ParitetMestoS", System.Data.SqlDbType.NVarChar).Value = item.ParitetMestoS;
                    sqlDataProviderCommand.Parameters.Add("VredValS", System.Data.SqlDbType.NVarChar).Value = item.VredValS;
                    sqlDataProviderCommand.Parameters.Add("ValutaNaziv", System.Data.SqlDbType.NVarChar).Value = item.ValutaNaziv;
                    sqlDataProviderCommand.Parameters.Add("VaziZa", System.Data.SqlDbType.SmallInt).Value = item.VaziZa;
                    // Float maps to double, so KursVal and the other Float amounts keep double
                    // precision with no fixed decimal scale.
                    sqlDataProviderCommand.Parameters.Add("KursVal", System.Data.SqlDbType.Float).Value = item.KursVal;
                    sqlDataProviderCommand.Parameters.Add("NetoVk", System.Data.SqlDbType.Float).Value = item.NetoVk;
                    sqlDataProviderCommand.Parameters.Add("TrosFakVk", System.Data.SqlDbType.Float).Value = item.TrosFakVk;
                    sqlDataProviderCommand.Parameters.Add("FaktVredVK", System.Data.SqlDbType.Float).Value = item.FaktVredVK;
                    sqlDataProviderCommand.Parameters.Add("KoletiBr", System.Data.SqlDbType.Int).Value = item.KoletiBr;
                    sqlDataProviderCommand.Parameters.Add("BrutoTezVk", System.Data.SqlDbType.Float).Value = item.BrutoTezVk;
                    sqlDataProviderCommand.Parameters.Add("VkNaimen", System.Data.SqlDbType.Int).Value = item.VkNaimen;
                    sqlDataProviderCommand.Parameters.Add("NTRS", System.Data.SqlDbType.NVarChar).Value = item.NTRS;
                    sqlDataProviderCommand.Parameters.Add("NPlakNTPN", System.Data.SqlDbType.NVarChar).Value = item.NPlakNTPN;
                    sqlDataProviderCommand.Parameters.Add("ZemjaNamS", System.Data.SqlDbType.NVarChar).Value = item.ZemjaNamS;
                    sqlDataProviderCommand.Parameters.Add("ZemjaIzvS", System.Data.SqlDbType.NVarChar).Value = item.ZemjaIzvS;
                    sqlDataProviderCommand.Parameters.Add("ZemjaPotN", System.Data.SqlDbType.NVarChar).Value = item.ZemjaPotN;
                    sqlDataProviderCommand.Parameters.Add("ZemjaNapS", System.Data.SqlDbType.NVarChar).Value = item.ZemjaNapS;
                    sqlDataProviderCommand.Parameters.Add("ZemjaTrgS", System.Data.SqlDbType.NVarChar).Value = item.ZemjaTrgS;
                    sqlDataProviderCommand.Parameters.Add("RegBrS", System.Data.SqlDbType.NVarChar).Value = item.RegBrS;
                    sqlDataProviderCommand.Parameters.Add("RegBr", System.Data.SqlDbType.NVarChar).Value = item.RegBr;
                    sqlDataProviderCommand.Parameters.Add("RegBrD", System.Data.SqlDbType.SmallDateTime).Value = item.RegBrD;
                    sqlDataProviderCommand.Parameters.Add("UtvBrS", System.Data.SqlDbType.NVarChar).Value = item.UtvBrS;
                    sqlDataProviderCommand.Parameters.Add("UtvBr", System.Data.SqlDbType.NVarChar).Value = item.UtvBr;
                    sqlDataProviderCommand.Parameters.Add("UtvBrD", System.Data.SqlDbType.SmallDateTime).Value = item.UtvBrD;
                    sqlDataProviderCommand.Parameters.Add("ResBr1", System.Data.SqlDbType.NVarChar).Value = item.ResBr1;
                    sqlDataProviderCommand.Parameters.Add("ResBr1D", System.Data.SqlDbType.SmallDateTime).Value = item.ResBr1D;
                    sqlDataProviderCommand.Parameters.Add("ResBr1N", System.Data.SqlDbType.NVarChar).Value = item.ResBr1N;
                    sqlDataProviderCommand.Parameters.Add("ResBr2", System.Data.SqlDbType.NVarChar).Value = item.ResBr2;
                    sqlDataProviderCommand.Parameters.Add("ResBr2D", System.Data.SqlDbType.SmallDateTime).Value = item.ResBr2D;
                    sqlDataProviderCommand.Parameters.Add("ResBr2N", System.Data.SqlDbType.NVarChar).Value = item.ResBr2N;
                    sqlDataProviderCommand.Parameters.Add("ResBr3", System.Data.SqlDbType.NVarChar).Value = item.ResBr3;
                    sqlDataProviderCommand.Parameters.Add("ResBr3D", System.Data.SqlDbType.SmallDateTime).Value = item.ResBr3D;
                    sqlDataProviderCommand.Parameters.Add("ResBr3N", System.Data.SqlDbType.NVarChar).Value = item.ResBr3N;
                    // Bit parameters carry the bool values as 1 and 0.
                    sqlDataProviderCommand.Parameters.Add("Utvrdeno", System.Data.SqlDbType.Bit).Value = item.Utvrdeno;
                    sqlDataProviderCommand.Parameters.Add("PominalaGranica", System.Data.SqlDbType.Bit).Value = item.PominalaGranica;
                    sqlDataProviderCommand.Parameters.Add("KontBr", System.Data.SqlDbType.NVarChar).Value = item.KontBr;
                    sqlDataProviderCommand.Parameters.Add("KontBrD", System.Data.SqlDbType.SmallDateTime).Value = item.KontBrD;
                    sqlDataProviderCommand.Parameters.Add("Zakluceno", System.Data.SqlDbType.Bit).Value = item.Zakluceno;
                    sqlDataProviderCommand.Parameters.Add("Zastapuvanje", System.Data.SqlDbType.NVarChar).Value = item.Zastapuvanje;
                    sqlDataProviderCommand.Parameters.Add("ZastapuvanjeSped", System.Data.SqlDbType.NVarChar).Value = item.ZastapuvanjeSped;
                    sqlDataProviderCommand.Parameters.Add("FaktDA_NE", System.Data.SqlDbType.Bit).Value = item.FaktDA_NE;
                    // StateRec is added as Char without a size, so its length is also taken from
                    // the value.
                    sqlDataProviderCommand.Parameters.Add("StateRec", System.Data.SqlDbType.Char).Value = item.StateRec;
                    sqlDataProviderCommand.Parameters.Add("CallDateTime", System.Data.SqlDbType.DateTime).Value = item.CallDateTime;
                    sqlDataProviderCommand.Parameters.Add("TrosociHead_TS", System.Data.SqlDbType.DateTime).Value = item.TrosociHead_TS;

                    // Each call runs as its own statement outside any transaction. Heads written
                    // before a later failure, whether in a head or an item call, stay in the
                    // database.
                    sqlDataProviderCommand.ExecuteNonQuery();
                    // Clearing is needed because the same command is reused. Without it, the next
                    // row would add a second set of same-named parameters and its call would fail.
                    sqlDataProviderCommand.Parameters.Clear();

                }

                // A new command for spInsUpdTrosociItem replaces the head command on the same open
                // connection. Items are reached only after every head call succeeded, because a
                // failure jumps to the catch block.
                sqlDataProviderCommand = new System.Data.SqlClient.SqlCommand("spInsUpdTrosociItem", sqlDataProviderConn);

                // Items follow the same per-row pattern as the heads, and an empty item collection
                // makes no calls.
                foreach (var item in trosoci.items)
                {
                    sqlDataProviderCommand.CommandType = System.Data.CommandType.StoredProcedure;

                    sqlDataProviderCommand.Parameters.Add("ID", System.Data.SqlDbType.BigInt).Value = item.ID;
                    sqlDataProviderCommand.Parameters.Add("DeclarationID", System.Data.SqlDbType.BigInt).Value = item.DeclarationID;
                    sqlDataProviderCommand.Parameters.Add("LogsID", System.Data.SqlDbType.BigInt).Value = item.LogsID;
                    // TrosociHeadID ties the item to a head row. Because all heads are written
                    // first, a head named here that was in trosoci.head has already been sent in
                    // this run.
                    sqlDataProviderCommand.Parameters.Add("TrosociHeadID", System.Data.SqlDbType.BigInt).Value = item.TrosociHeadID;
                    sqlDataProviderCommand.Parameters.Add("TrosociItemDateIns", System.Data.SqlDbType.DateTime).Value = item.TrosociItemDateIns;
                    sqlDataProviderCommand.Parameters.Add("CompaniesID", System.Data.SqlDbType.Int).Value = item.CompaniesID;
                    sqlDataProviderCommand.Parameters.Add("LocationsID", System.Data.SqlDbType.Int).Value = item.LocationsID;
                    sqlDataProviderCommand.Parameters.Add("OrgUnitsID", System.Data.SqlDbType.Int).Value = item.OrgUnitsID;
                    sqlDataProviderCommand.Parameters.Add("UsersID", System.Data.SqlDbType.Int).Value = item.UsersID;
                    sqlDataProviderCommand.Parameters.Add("KorLokID", System.Data.SqlDbType.Int).Value = item.KorLokID;
                    sqlDataProviderCommand.Parameters.Add("KorRBR", System.Data.SqlDbType.Int).Value = item.KorRBR;
                    sqlDataProviderCommand.Parameters.Add("KorLokRBR", System.Data.SqlDbType.Int).Value = item.KorLokRBR;
                    sqlDataProviderCommand.Parameters.Add("KorLiceRBR", System.Data.SqlDbType.Int).Value = item.KorLiceRBR;
                    sqlDataProviderCommand.Parameters.Add("FakturaRB", System.Data.SqlDbType.Int).Value = item.FakturaRB;
                    sqlDataProviderCommand.Parameters.Add("DatPresm", System.Data.SqlDbType.DateTime).Value = item.DatPresm;
                    sqlDataProviderCommand.Parameters.Add("LRN", System.Data.SqlDbType.NVarChar).Value = item.LRN;
                    sqlDataProviderCommand.Parameters.Add("TrosokRBr", System.Data.SqlDbType.Int).Value = item.TrosokRBr;
                    sqlDataProviderCommand.Parameters.Add("tblStavSIFID", System.Data.SqlDbType.BigInt).Value = item.tblStavSIFID;
                    sqlDataProviderCommand.Parameters.Add("StavRBR", System.Data.SqlDbType.NVarChar).Value = item.StavRBR;
                    sqlDataProviderCommand.Parameters.Add("StavSIF", System.Data.SqlDbType.NVarChar).Value = item.StavSIF;
                    // TrosokVredDEN is sent as Float, that is as a double with no fixed scale,
                    // like the head amounts.
                    sqlDataProviderCommand.Parameters.Add("TrosokVredDEN", System.Data.SqlDbType.Float).Value = item.TrosokVredDEN;
                    sqlDataProviderCommand.Parameters.Add("GrSubjBr", System.Data.SqlDbType.NVarChar).Value = item.GrSubjBr;
                    sqlDataProviderCommand.Parameters.Add("TrosokFirma", System.Data.SqlDbType.NVarChar).Value = item.TrosokFirma;
                    sqlDataProviderCommand.Parameters.Add("TrosokFirmaDB", System.Data.SqlDbType.NVarChar).Value = item.TrosokFirmaDB;
                    sqlDataProviderCommand.Parameters.Add("TrosokFirmaNaziv", System.Data.SqlDbType.NVarChar).Value = item.TrosokFirmaNaziv;
                    sqlDataProviderCommand.Parameters.Add("TrosokDokBr", System.Data.SqlDbType.NVarChar).Value = item.TrosokDokBr;
                    sqlDataProviderCommand.Parameters.Add("TrosokDokD", System.Data.SqlDbType.SmallDateTime).Value = item.TrosokDokD;
                    sqlDataProviderCommand.Parameters.Add("StavNAZ", System.Data.SqlDbType.NVarChar).Value = item.StavNAZ;
                    sqlDataProviderCommand.Parameters.Add("VredValS", System.Data.SqlDbType.NVarChar).Value = item.VredValS;
                    sqlDataProviderCommand.Parameters.Add("StateRec", System.Data.SqlDbType.NVarChar).Value = item.StateRec;
                    sqlDataProviderCommand.Parameters.Add("CallDateTime", System.Data.SqlDbType.DateTime).Value = item.CallDateTime;
                    sqlDataProviderCommand.Parameters.Add("TrosociItem_TS", System.Data.SqlDbType.DateTime).Value = item.TrosociItem_TS;

                    // The item call runs without a transaction as well, so items already written
                    // stay in the database if a later item fails.
                    sqlDataProviderCommand.ExecuteNonQuery();
                    // As in the head loop, clearing keeps each item call to exactly one set of
                    // parameters.
                    sqlDataProviderCommand.Parameters.Clear();

                }

                // The using declaration also disposes the connection when the try block ends. This
                // includes an early exit through an exception, so the connection is released on
                // failure as well.
                sqlDataProviderConn.Close();
            }
            catch (System.Data.SqlClient.SqlException)
            {
                // CallExitCode receives the SQL connection exit code for any SqlException, whether
                // it came from Open or from a procedure call partway through the rows. The
                // exception itself is not passed on.
                CallExitCode((int)ExitCodes.errSqlConnection); // inner exception
            }
            // True is returned on success and also after a handled SqlException if CallExitCode
            // returns. The result therefore does not tell the caller whether all rows were
            // written.
            return true;

        }
    }
}
