/*
 * Reads rows from SQL Server and copies them into service-reference result arrays and local row
 * types, reads one per-user registry value, and gathers the machine's public IP, busiest network
 * adapter and login names. Each database method builds its own connection string from the server,
 * database, user and password arguments, runs either a stored procedure or a SELECT, fills a
 * DataSet, and copies columns by name into typed objects. On a SqlException each one passes the
 * errSqlConnection code to CallExitCode. The methods share no state, so they can be called in any
 * order. Lookups that return a single object read only the first row, while the array and list
 * readers map every row in the order the server returns them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenveLio.BelmeniaTestSubmissionServiceReference;
using System.ServiceModel;
using System.Data;
using DBData;
using System.Data.SqlClient;
using System.Net;
using System.IO;

namespace RenveLio
{
    partial class Program
    {
        //***********************************************************************
        private static stpGetOrgUnitsResult[] getOrgUnits(int ID, int CompaniesID, int LocationsID, int KorLokID, int KorRBR, int KorLokRBR, string dbUser, string dbPass, string dbName, string server)
        {
            // Calls spSubmitOrgUnits with six integer filters and turns each row of its first
            // result table into an stpGetOrgUnitsResult. Integrated security is chosen when dbUser
            // and dbPass both equal "0" and replaces the whole securityInfo text. For example,
            // server "srv" and database "db" give "Data Source =srv; Initial Catalog =
            // db;Integrated Security=True".
            var securityInfo = "Persist Security Info = True;";
            if ((dbUser == "0") && (dbPass == "0"))
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                // With explicit credentials the persist flag is kept and the login is appended.
                // For example, user "u" and password "p" give "Persist Security Info = True;  User
                // ID = u; Password =p". If only one of the two arguments is "0", this branch is
                // still taken, so "0" is sent as a literal user or password.
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }
            var connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;

            DataSet dsOrg = new DataSet();

            try
            {
                // The using blocks dispose the command and close the connection even if Fill
                // throws. dsOrg is declared outside them, so the loaded tables outlive the
                // connection.
                using (SqlConnection cn = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spSubmitOrgUnits", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // Parameters are bound by name, so this order does not need to match the
                        // procedure's declaration order. Each name must match a parameter the
                        // procedure declares.
                        cmd.Parameters.Add("@ID", SqlDbType.Int).Value = ID;
                        cmd.Parameters.Add("@CompaniesID", SqlDbType.Int).Value = CompaniesID;
                        cmd.Parameters.Add("@LocationsID", SqlDbType.Int).Value = LocationsID;
                        cmd.Parameters.Add("@KorRBR", SqlDbType.Int).Value = KorRBR;
                        cmd.Parameters.Add("@KorLokRBR", SqlDbType.Int).Value = KorLokRBR;
                        cmd.Parameters.Add("@KorLokID", SqlDbType.Int).Value = KorLokID;

                        // The connection is opened before Fill, so the adapter finds it open and
                        // leaves it that way; the enclosing using closes it.
                        cn.Open();
                        cmd.ExecuteNonQuery();

                        // Fill executes the command through the adapter and adds one DataTable per
                        // result set returned. Only Tables[0] is mapped below.
                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(dsOrg);

                    }
                }
            }
            catch (SqlException ex)
            {
                // The code below reads dsOrg.Tables[0], which exists only when Fill completed.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }


            // The array length is fixed from the row count, and index advances in step with
            // foreach, so each slot is written exactly once. A result with zero rows gives an
            // empty array, not null.
            var OrgUnits = new stpGetOrgUnitsResult[dsOrg.Tables[0].Rows.Count];

            int index = 0;
            foreach (DataRow r in dsOrg.Tables[0].Rows)
            {
                stpGetOrgUnitsResult OrgUnitsResult = new stpGetOrgUnitsResult();

                // Convert.ToInt32 accepts any numeric column type whose value fits in an int, such
                // as smallint or a small bigint. It throws on DBNull, so these key columns must be
                // populated in every row.
                OrgUnitsResult.ID = Convert.ToInt32(r["ID"]);
                OrgUnitsResult.KorRBR = Convert.ToInt32(r["KorRBR"]);
                OrgUnitsResult.CompaniesID = Convert.ToInt32(r["CompaniesID"]);
                OrgUnitsResult.LocationsID = Convert.ToInt32(r["LocationsID"]);
                OrgUnitsResult.KorLokID = Convert.ToInt32(r["KorLokID"]);
                OrgUnitsResult.KorLokRBR = Convert.ToInt32(r["KorLokRBR"]);
                // ToString turns a NULL string column into an empty string instead of failing, so
                // these text fields accept missing values.
                OrgUnitsResult.Name = r["Name"].ToString();
                // The direct cast requires a non-null bit value; a NULL IsActive throws
                // InvalidCastException and ends the mapping.
                OrgUnitsResult.IsActive = (bool)r["IsActive"];
                OrgUnitsResult.KorLokRBBR_1 =Convert.ToInt32( r["KorLokRBBR_1"]);
                OrgUnitsResult.OrgUnitCode = r["OrgUnitCode"].ToString();
                OrgUnitsResult.KorLoz = r["KorLoz"].ToString();
                OrgUnitsResult.OrgUnits_desc = r["OrgUnits_desc"].ToString();
                OrgUnitsResult.KorLoz_1 = r["KorLoz_1"].ToString();
                OrgUnitsResult.Location = r["Location"].ToString();
                OrgUnitsResult.SqlServer = r["SqlServer"].ToString();
                OrgUnitsResult.SqlDatabase = r["SqlDatabase"].ToString();
                OrgUnitsResult.SqlDatabase2 = r["SqlDatabase2"].ToString();
                OrgUnitsResult.SqlUser = r["SqlUser"].ToString();
                OrgUnitsResult.SqlPassword = r["SqlPassword"].ToString();
                OrgUnitsResult.UserName_cr = r["UserName_cr"].ToString();
                OrgUnitsResult.UserName_ch = r["UserName_ch"].ToString();
                // The three datetime columns are cast directly, so every returned row must carry a
                // non-null creation, change and timestamp value.
                OrgUnitsResult.OrgUnits_dat_cr = (DateTime)r["OrgUnits_dat_cr"];
                OrgUnitsResult.OrgUnits_dat_ch = (DateTime)r["OrgUnits_dat_ch"];
                OrgUnitsResult.OrgUnits_TS = (DateTime)r["OrgUnits_TS"];

                OrgUnits[index] = OrgUnitsResult;
                index++;
            }
            return OrgUnits;
        }
        /// <summary>
        /// Works like getOrgUnits but calls spSubmitLocations with four integer filters, producing
        /// one stpGetLocationsResult per row of the first result table.
        /// </summary>
        private static stpGetLocationsResult[] getLocations(int ID, int CompaniesID, int KorRBR, int KorLokRBR, string dbUser, string dbPass, string dbName, string server)
        {
            // The same credential rule applies: both values must be "0" to switch to integrated
            // security.
            var securityInfo = "Persist Security Info = True;";
            if ((dbUser == "0") && (dbPass == "0"))
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }
            var connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;

            DataSet dsLoc = new DataSet();

            try
            {
                using (SqlConnection cn = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spSubmitLocations", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@ID", SqlDbType.Int).Value = ID;
                        cmd.Parameters.Add("@CompaniesID", SqlDbType.Int).Value = CompaniesID;
                        cmd.Parameters.Add("@KorRBR", SqlDbType.Int).Value = KorRBR;
                        cmd.Parameters.Add("@KorLokRBR", SqlDbType.Int).Value = KorLokRBR;

                        cn.Open();
                        // ExecuteNonQuery returns an affected-row count that is ignored; the rows
                        // that are kept come from the Fill that follows.
                        cmd.ExecuteNonQuery();

                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(dsLoc);

                    }
                }
            }
            catch (SqlException ex)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            // Sizing from Rows.Count keeps the returned array exactly as long as the result set.
            var Locations = new stpGetLocationsResult[dsLoc.Tables[0].Rows.Count];

            int index = 0;
            foreach (DataRow r in dsLoc.Tables[0].Rows)
            {
                stpGetLocationsResult LocationsResult = new stpGetLocationsResult();

                LocationsResult.ID = Convert.ToInt32(r["ID"]);
                LocationsResult.KorRBR = Convert.ToInt32(r["KorRBR"]);
                LocationsResult.CompaniesID = Convert.ToInt32(r["CompaniesID"]);
                LocationsResult.KorLokRBR = Convert.ToInt32(r["KorLokRBR"]);
                LocationsResult.Name = r["Name"].ToString();
                // IsActive and the three Locations datetime columns are cast directly, so a NULL
                // in any of them throws. The string columns map NULL to empty text.
                LocationsResult.IsActive = (bool)r["IsActive"];
                LocationsResult.Locations_desc = r["Locations_desc"].ToString();
                LocationsResult.LokationCode = r["LokationCode"].ToString();
                LocationsResult.UserName_cr = r["UserName_cr"].ToString();
                LocationsResult.UserName_ch = r["UserName_ch"].ToString();
                LocationsResult.Locations_dat_ch = (DateTime)r["Locations_dat_ch"];
                LocationsResult.Locations_dat_cr = (DateTime)r["Locations_dat_cr"];
                LocationsResult.Locations_TS = (DateTime)r["Locations_TS"];

                Locations[index] = LocationsResult;
                index++;
            }
            return Locations;
        }
        /// <summary>
        /// Calls spSubmitCompanies filtered by company ID and KorRBR and maps each row into an
        /// stpGetCompaniesResult.
        /// </summary>
        private static stpGetCompaniesResult[] getCompanies(int ID,int KorRBR, string dbUser, string dbPass, string dbName, string server)
        {
            var securityInfo = "Persist Security Info = True;";
            if ((dbUser == "0") && (dbPass == "0"))
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }
            var connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;

            DataSet dsComp = new DataSet();

            try
            {
                using (SqlConnection cn = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spSubmitCompanies", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // Only these two values are sent. Any other parameter the procedure
                        // declares must have a default, or SQL Server raises an error that lands
                        // in the catch below.
                        cmd.Parameters.Add("@ID", SqlDbType.Int).Value = ID;
                        cmd.Parameters.Add("@KorRBR", SqlDbType.Int).Value = KorRBR;

                        cn.Open();
                        cmd.ExecuteNonQuery();

                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(dsComp);

                    }
                }
            }
            catch (SqlException ex)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            var Companies = new stpGetCompaniesResult[dsComp.Tables[0].Rows.Count];

            int index = 0;
            foreach (DataRow r in dsComp.Tables[0].Rows)
            {
                stpGetCompaniesResult CompaniesResult = new stpGetCompaniesResult();

                CompaniesResult.ID = Convert.ToInt32(r["ID"]);
                CompaniesResult.KorRBR = Convert.ToInt32(r["KorRBR"]);
                // TraderID is copied as text, so numeric and alphanumeric identifiers both map
                // without a conversion step.
                CompaniesResult.TraderID = r["TraderID"].ToString();
                CompaniesResult.Name = r["Name"].ToString();
                CompaniesResult.Address = r["Address"].ToString();
                CompaniesResult.AddressPostal = r["AddressPostal"].ToString();
                CompaniesResult.PostalCode = r["PostalCode"].ToString();
                // Column lookup is by exact name, and a name missing from the result set throws
                // ArgumentException. Cyty must therefore match the procedure's column as spelled.
                CompaniesResult.Cyty = r["Cyty"].ToString();
                CompaniesResult.IsActive = (bool)r["IsActive"];
                CompaniesResult.Companies_desc = r["Companies_desc"].ToString();
                CompaniesResult.UserName_cr = r["UserName_cr"].ToString();
                CompaniesResult.Companies_dat_cr = (DateTime)r["Companies_dat_cr"];
                CompaniesResult.UserName_ch = r["UserName_ch"].ToString();
                CompaniesResult.Companies_dat_ch = (DateTime)r["Companies_dat_ch"];
                // Companies_TS is cast directly like the other two dates and must be non-null.
                CompaniesResult.Companies_TS = (DateTime)r["Companies_TS"];

                Companies[index] = CompaniesResult;
                index++;
            }
            return Companies;
        }
        /// <summary>
        /// Returns the rows of spSubmitCertificates for one KorRBR, typed from the
        /// BelmeniaTestSubmissionServiceReference namespace imported above. getCertificates reads
        /// the same procedure into the same-named type from BelmeniaSubmissionServiceReference.
        /// </summary>
        private static stpGetCertificatesResult[] getTestCertificates(int KorRBR, string dbUser, string dbPass, string dbName, string server)
        {
            var securityInfo = "Persist Security Info = True;";
            if ((dbUser == "0") && (dbPass == "0"))
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }
            var connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;

            DataSet dsCert = new DataSet();

            try
            {
                using (SqlConnection cn = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spSubmitCertificates", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // KorRBR is the only filter, so every certificate row the procedure
                        // returns for that value is mapped.
                        cmd.Parameters.Add("@KorRBR", SqlDbType.Int).Value = KorRBR;

                        cn.Open();

                        // Here Fill is the only call that executes the procedure.
                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(dsCert);
                    }
                }
            }
            catch (SqlException ex)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            // No rows give an empty array; callers receive one element per certificate row.
            var Certificates = new stpGetCertificatesResult[dsCert.Tables[0].Rows.Count];

            int index = 0;
            foreach (DataRow r in dsCert.Tables[0].Rows)
            {
                stpGetCertificatesResult CertificatesResult = new stpGetCertificatesResult();

                CertificatesResult.ID = Convert.ToInt32(r["ID"]);
                CertificatesResult.KorRBR = Convert.ToInt32(r["KorRBR"]);
                // SerialNumber and Thumbprint are kept exactly as the database returns them; no
                // case or whitespace change happens here.
                CertificatesResult.SerialNumber = r["SerialNumber"].ToString();
                CertificatesResult.Thumbprint = r["Thumbprint"].ToString();
                CertificatesResult.Subject = r["Subject"].ToString();
                CertificatesResult.Issuer = r["Issuer"].ToString();
                // EffectiveDate and ExpirationDate are cast directly and must be non-null datetime
                // values.
                CertificatesResult.EffectiveDate = (DateTime)r["EffectiveDate"];
                CertificatesResult.ExpirationDate = (DateTime)r["ExpirationDate"];
                CertificatesResult.IsActive = (bool)r["IsActive"];

                Certificates[index] = CertificatesResult;
                index++;
            }
            return Certificates;
        }
        /// <summary>
        /// Repeats getTestCertificates column for column; only the element type differs. A change
        /// to the procedure's columns has to be applied to both methods to keep the two outputs
        /// aligned.
        /// </summary>
        private static RenveLio.BelmeniaSubmissionServiceReference.stpGetCertificatesResult[] getCertificates(int KorRBR, string dbUser, string dbPass, string dbName, string server)
        {
            var securityInfo = "Persist Security Info = True;";
            if ((dbUser == "0") && (dbPass == "0"))
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }
            var connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;

            DataSet dsCert = new DataSet();

            try
            {
                using (SqlConnection cn = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spSubmitCertificates", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@KorRBR", SqlDbType.Int).Value = KorRBR;

                        cn.Open();

                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(dsCert);
                    }
                }
            }
            catch (SqlException ex)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            // The fully qualified name is needed because the unqualified stpGetCertificatesResult
            // resolves to the type in the imported test namespace.
            var Certificates = new RenveLio.BelmeniaSubmissionServiceReference.stpGetCertificatesResult[dsCert.Tables[0].Rows.Count];

            int index = 0;
            foreach (DataRow r in dsCert.Tables[0].Rows)
            {
                RenveLio.BelmeniaSubmissionServiceReference.stpGetCertificatesResult CertificatesResult = new RenveLio.BelmeniaSubmissionServiceReference.stpGetCertificatesResult();

                CertificatesResult.ID = Convert.ToInt32(r["ID"]);
                CertificatesResult.KorRBR = Convert.ToInt32(r["KorRBR"]);
                CertificatesResult.SerialNumber = r["SerialNumber"].ToString();
                CertificatesResult.Thumbprint = r["Thumbprint"].ToString();
                CertificatesResult.Subject = r["Subject"].ToString();
                CertificatesResult.Issuer = r["Issuer"].ToString();
                CertificatesResult.EffectiveDate = (DateTime)r["EffectiveDate"];
                CertificatesResult.ExpirationDate = (DateTime)r["ExpirationDate"];
                // A NULL IsActive throws here, so this value needs to be present on every row.
                CertificatesResult.IsActive = (bool)r["IsActive"];

                Certificates[index] = CertificatesResult;
                index++;
            }
            return Certificates;
        }
        /// <summary>
        /// Calls spSubmitUsers with location, company, location-sequence and person keys. It maps
        /// each row into stpGetUsersCDEPSCompanies_certResult from the imported test namespace.
        /// </summary>
        private static stpGetUsersCDEPSCompanies_certResult[] getTestUsers(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR, string dbUser, string dbPass, string dbName, string server)
        {
            var securityInfo = "Persist Security Info = True;";
            if ((dbUser == "0") && (dbPass == "0"))
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }
            var connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;

            DataSet dsUsers = new DataSet();

            try
            {
                using (SqlConnection cn = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spSubmitUsers", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // All four keys are sent on every call; a caller that wants a narrower or
                        // wider selection relies on how the procedure treats these values.
                        cmd.Parameters.Add("@KorLokID", SqlDbType.Int).Value = KorLokID;
                        cmd.Parameters.Add("@KorRBR", SqlDbType.Int).Value = KorRBR;
                        cmd.Parameters.Add("@KorLokRBR", SqlDbType.Int).Value = KorLokRBR;
                        cmd.Parameters.Add("@KorLiceRBR", SqlDbType.Int).Value = KorLiceRBR;

                        cn.Open();

                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(dsUsers);
                    }
                }
            }
            catch (SqlException ex)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            // The array matches the row count, so zero users give an empty array.
            var Users = new stpGetUsersCDEPSCompanies_certResult[dsUsers.Tables[0].Rows.Count];

            int index = 0;
            foreach (DataRow r in dsUsers.Tables[0].Rows)
            {
                stpGetUsersCDEPSCompanies_certResult UsersResult = new stpGetUsersCDEPSCompanies_certResult();

                UsersResult.ID = Convert.ToInt32(r["ID"]);
                UsersResult.KorLokID = Convert.ToInt32(r["KorLokID"]);
                UsersResult.KorRBR = Convert.ToInt32(r["KorRBR"]);
                UsersResult.KorLokRBR = Convert.ToInt32(r["KorLokRBR"]);
                UsersResult.KorLiceRBR = Convert.ToInt32(r["KorLiceRBR"]);
                UsersResult.UserName = r["UserName"].ToString();
                // CertSerialNumber is kept as text, the same type as the SerialNumber the
                // certificate readers return.
                UsersResult.CertSerialNumber = r["CertSerialNumber"].ToString();
                // IsActive is cast directly and must be non-null.
                UsersResult.IsActive = (bool)r["IsActive"];

                Users[index] = UsersResult;
                index++;
            }
            return Users;
        }
        /// <summary>
        /// Mirrors getTestUsers but returns the BelmeniaSubmissionServiceReference element type.
        /// Both column lists must change together.
        /// </summary>
        private static RenveLio.BelmeniaSubmissionServiceReference.stpGetUsersCDEPSCompanies_certResult[] getUsers(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR, string dbUser, string dbPass, string dbName, string server)
        {
            var securityInfo = "Persist Security Info = True;";
            if ((dbUser == "0") && (dbPass == "0"))
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }
            var connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;

            DataSet dsUsers = new DataSet();

            try
            {
                using (SqlConnection cn = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("spSubmitUsers", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@KorLokID", SqlDbType.Int).Value = KorLokID;
                        cmd.Parameters.Add("@KorRBR", SqlDbType.Int).Value = KorRBR;
                        cmd.Parameters.Add("@KorLokRBR", SqlDbType.Int).Value = KorLokRBR;
                        cmd.Parameters.Add("@KorLiceRBR", SqlDbType.Int).Value = KorLiceRBR;

                        cn.Open();

                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(dsUsers);
                    }
                }
            }
            catch (SqlException ex)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            // Full qualification picks the BelmeniaSubmissionServiceReference type over the
            // imported one with the same name.
            var Users = new RenveLio.BelmeniaSubmissionServiceReference.stpGetUsersCDEPSCompanies_certResult[dsUsers.Tables[0].Rows.Count];

            int index = 0;
            foreach (DataRow r in dsUsers.Tables[0].Rows)
            {
                RenveLio.BelmeniaSubmissionServiceReference.stpGetUsersCDEPSCompanies_certResult UsersResult = new RenveLio.BelmeniaSubmissionServiceReference.stpGetUsersCDEPSCompanies_certResult();

                UsersResult.ID = Convert.ToInt32(r["ID"]);
                UsersResult.KorLokID = Convert.ToInt32(r["KorLokID"]);
                UsersResult.KorRBR = Convert.ToInt32(r["KorRBR"]);
                UsersResult.KorLokRBR = Convert.ToInt32(r["KorLokRBR"]);
                UsersResult.KorLiceRBR = Convert.ToInt32(r["KorLiceRBR"]);
                UsersResult.UserName = r["UserName"].ToString();
                UsersResult.CertSerialNumber = r["CertSerialNumber"].ToString();
                UsersResult.IsActive = (bool)r["IsActive"];

                Users[index] = UsersResult;
                index++;
            }
            return Users;
        }
        /// <summary>
        /// Loads one WS_MetodCall row by its ID and returns it as a MethodCallRow with every column
        /// parsed into a typed field.
        /// </summary>
        private static MethodCallRow GetByMethodCallID(string server, string dbName, string dbUser, string dbPass, string WS_MetodCall_ID)
        {

            var securityInfo = "Persist Security Info = True;";
            if ((dbUser == "0") && (dbPass == "0"))
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }
            var connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;

            // The connection is never opened here. SqlDataAdapter.Fill opens a closed connection
            // for the duration of the fill and closes it again.
            SqlConnection conn = new SqlConnection(connectionString);

            string selStr = "select * from WS_MetodCall where WS_MetodCall_ID=@WS_MetodCall_ID";
            DataSet ds = new DataSet();
            SqlDataAdapter da = new SqlDataAdapter(selStr, conn);
            // The ID is bound as a parameter typed from the string. A null ID is replaced by
            // DBNull.Value, because a parameter whose Value is null is treated as not supplied.
            da.SelectCommand.Parameters.AddWithValue("@WS_MetodCall_ID", (object)WS_MetodCall_ID ?? DBNull.Value);

            try
            {
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            // Only Rows[0] is read. Extra matching rows are ignored, and an empty result makes the
            // row indexer throw.
            MethodCallRow rowMethodCall = new MethodCallRow();
            // Each value is turned into text and parsed back. A NULL column becomes empty text and
            // Int32.Parse throws FormatException on it.
            rowMethodCall.WS_MetodCall_ID = Int32.Parse(ds.Tables[0].Rows[0]["WS_MetodCall_ID"].ToString());
            rowMethodCall.KorLokID = Int32.Parse(ds.Tables[0].Rows[0]["KorLokID"].ToString());
            rowMethodCall.KorRBR = Int32.Parse(ds.Tables[0].Rows[0]["KorRBR"].ToString());
            rowMethodCall.KorLokRBR = Int32.Parse(ds.Tables[0].Rows[0]["KorLokRBR"].ToString());
            rowMethodCall.KorLiceRBR = Int32.Parse(ds.Tables[0].Rows[0]["KorLiceRBR"].ToString());
            // char.Parse needs text of exactly one character. For example, "A" gives 'A', while ""
            // or "AB" throws FormatException.
            rowMethodCall.WS_Type = char.Parse(ds.Tables[0].Rows[0]["WS_Type"].ToString());
            rowMethodCall.PackageNumber = Int32.Parse(ds.Tables[0].Rows[0]["PackageNumber"].ToString());
            rowMethodCall.FuncNumber = Int32.Parse(ds.Tables[0].Rows[0]["FuncNumber"].ToString());
            // DateTime.Parse reads back the text DateTime.ToString produced under the current
            // culture, so both steps use the same culture settings.
            rowMethodCall.TimeOfCall = DateTime.Parse(ds.Tables[0].Rows[0]["TimeOfCall"].ToString());
            rowMethodCall.WS_MetodCall_TS = DateTime.Parse(ds.Tables[0].Rows[0]["WS_MetodCall_TS"].ToString());

            return rowMethodCall;
        }
        /// <summary>
        /// Loads the WS_Package row whose PackageNo equals packageNo and returns its number, name
        /// and description.
        /// </summary>
        private static PackageRow GetByPackageNo(string server, string dbName, string dbUser, string dbPass, int packageNo)
        {

            var securityInfo = "Persist Security Info = True;";
            if ((dbUser == "0") && (dbPass == "0"))
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }
            var connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;

            SqlConnection conn = new SqlConnection(connectionString);

            // packageNo is an int, so its text is digits with an optional leading minus. For
            // example, 7 yields "select * from WS_Package where PackageNo=7".
            string selStr = "select * from WS_Package where PackageNo=" + packageNo.ToString();
            DataSet ds = new DataSet();
            SqlDataAdapter da = new SqlDataAdapter(selStr, conn);

            try
            {
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            // Only the first row is mapped; a package number with no row throws at Rows[0].
            PackageRow rowPackage = new PackageRow();
            rowPackage.PackageNo = Int32.Parse(ds.Tables[0].Rows[0]["PackageNo"].ToString());
            rowPackage.PackageNumber = Int32.Parse(ds.Tables[0].Rows[0]["PackageNumber"].ToString());
            // PackageName and PackageDesc use ToString, so NULL values become empty strings, while
            // the two numeric columns must be populated.
            rowPackage.PackageName = ds.Tables[0].Rows[0]["PackageName"].ToString();
            rowPackage.PackageDesc = ds.Tables[0].Rows[0]["PackageDesc"].ToString();

            return rowPackage;
        }
        /// <summary>
        /// Returns one WS_Package_Func row for a package number. The query has no ORDER BY, so when
        /// several functions share that PackageNumber the row used is whichever the server returns
        /// first.
        /// </summary>
        private static Package_Func GetFunctionByPackageNumber(string server, string dbName, string dbUser, string dbPass, int packageNumber)
        {

            var securityInfo = "Persist Security Info = True;";
            if ((dbUser == "0") && (dbPass == "0"))
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }
            var connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;

            SqlConnection conn = new SqlConnection(connectionString);

            // For example, packageNumber 3 yields "select * from WS_Package_Func where
            // PackageNumber=3".
            string selStr = "select * from WS_Package_Func where PackageNumber=" + packageNumber.ToString();
            DataSet ds = new DataSet();
            SqlDataAdapter da = new SqlDataAdapter(selStr, conn);

            try
            {
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            Package_Func rowFunction = new Package_Func();
            // FuncNo, PackageNumber and FuncNumber go through Int32.Parse and must be non-null;
            // FuncName accepts NULL as empty text.
            rowFunction.FuncNo = Int32.Parse(ds.Tables[0].Rows[0]["FuncNo"].ToString());
            rowFunction.PackageNumber = Int32.Parse(ds.Tables[0].Rows[0]["PackageNumber"].ToString());
            rowFunction.FuncNumber = Int32.Parse(ds.Tables[0].Rows[0]["FuncNumber"].ToString());
            rowFunction.FuncName = ds.Tables[0].Rows[0]["FuncName"].ToString();

            return rowFunction;
        }

        //*************************************************************
        private static List<WS_CDEPS_Fakturi_MessageType> GetAllByLRN(string server, string dbName, string dbUser, string dbPass, string LRN)
        {

            // Collects every WS_CDEPS_Fakturi_MessageType row for an LRN into a list, in the order
            // the server returns them.
            var securityInfo = "Persist Security Info = True;";
            if ((dbUser == "0") && (dbPass == "0"))
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }
            var connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;

            SqlConnection conn = new SqlConnection(connectionString);

            string selStr = "select * from WS_CDEPS_Fakturi_MessageType where LRN=@LRN";
            DataSet ds = new DataSet();
            SqlDataAdapter da = new SqlDataAdapter(selStr, conn);
            // A null LRN is sent as an empty string, so the query matches rows whose LRN is empty
            // instead of failing on a missing parameter value.
            da.SelectCommand.Parameters.AddWithValue("@LRN", LRN ?? string.Empty);

            try
            {
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            // The list starts empty and only grows inside the loop, so no matching rows give an
            // empty list.
            List<WS_CDEPS_Fakturi_MessageType> rowListMessagesType = new List<WS_CDEPS_Fakturi_MessageType>();

            foreach (DataRow r in ds.Tables[0].Rows)
            {
                WS_CDEPS_Fakturi_MessageType rowMessageTypeItem = new WS_CDEPS_Fakturi_MessageType();
                rowMessageTypeItem.LRN = r["LRN"].ToString();
                // Both dates make a round trip through text. A NULL date becomes empty text and
                // DateTime.Parse throws FormatException.
                rowMessageTypeItem.MessagesDate = DateTime.Parse(r["MessagesDate"].ToString());
                rowMessageTypeItem.DatPresm = DateTime.Parse(r["DatPresm"].ToString());
                // The five integer columns use int.Parse, so each must be non-null in every
                // matching row.
                rowMessageTypeItem.KorLokID = int.Parse(r["KorLokID"].ToString());
                rowMessageTypeItem.KorRBR = int.Parse(r["KorRBR"].ToString());
                rowMessageTypeItem.MessageTypeNo = int.Parse(r["MessageTypeNo"].ToString());
                rowMessageTypeItem.KorLokRBR = int.Parse(r["KorLokRBR"].ToString());
                rowMessageTypeItem.FakturaRB = int.Parse(r["FakturaRB"].ToString());
                rowMessageTypeItem.MessageType = r["MessageType"].ToString();
                rowMessageTypeItem.MesIdeMES19 = r["MesIdeMES19"].ToString();
                rowListMessagesType.Add(rowMessageTypeItem);
            }

            return rowListMessagesType;
        }

        //***********************************************************************************************
        private static List<WS_CDEPS_Fakturi_Mess16_Head> GetAllErrsByLRN(string server, string dbName, string dbUser, string dbPass, string LRN)
        {

            // Reads the WS_CDEPS_Fakturi_Mess16_Head rows for one LRN into a list. It applies the
            // same null rules as GetAllByLRN: text columns accept NULL, date and integer columns
            // do not.
            var securityInfo = "Persist Security Info = True;";
            if ((dbUser == "0") && (dbPass == "0"))
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }
            var connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;

            SqlConnection conn = new SqlConnection(connectionString);

            string selStr = "select * from WS_CDEPS_Fakturi_Mess16_Head where LRN=@LRN";
            DataSet ds = new DataSet();
            SqlDataAdapter da = new SqlDataAdapter(selStr, conn);
            // As in the other LRN readers, null becomes an empty string before binding.
            da.SelectCommand.Parameters.AddWithValue("@LRN", LRN ?? string.Empty);

            try
            {
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            List<WS_CDEPS_Fakturi_Mess16_Head> rowListMess16Head = new List<WS_CDEPS_Fakturi_Mess16_Head>();

            foreach (DataRow r in ds.Tables[0].Rows)
            {
                WS_CDEPS_Fakturi_Mess16_Head rowMess16HeadItem = new WS_CDEPS_Fakturi_Mess16_Head();
                rowMess16HeadItem.LRN = r["LRN"].ToString();
                rowMess16HeadItem.MessagesDate = DateTime.Parse(r["MessagesDate"].ToString());
                rowMess16HeadItem.DatPresm = DateTime.Parse(r["DatPresm"].ToString());
                rowMess16HeadItem.MessageType = r["MessageType"].ToString();
                rowMess16HeadItem.MesIdeMES19 = r["MesIdeMES19"].ToString();
                // FakturaRB, KorLokRBR, KorRBR and KorLokID are parsed strictly, so a header row
                // with any of them NULL stops the whole read.
                rowMess16HeadItem.FakturaRB = int.Parse(r["FakturaRB"].ToString());
                rowMess16HeadItem.KorLokRBR = int.Parse(r["KorLokRBR"].ToString());
                rowMess16HeadItem.KorRBR = int.Parse(r["KorRBR"].ToString());
                rowMess16HeadItem.KorLokID = int.Parse(r["KorLokID"].ToString());


                rowListMess16Head.Add(rowMess16HeadItem);
            }

            return rowListMess16Head;
        }
        private static List<WS_CDEPS_Fakturi_Mess16_Item> GetAllErrItemsByLRN(string server, string dbName, string dbUser, string dbPass, string LRN)
        {

            // Reads every WS_CDEPS_Fakturi_Mess16_Item row for an LRN. All but one of its integer
            // columns are parsed strictly.
            var securityInfo = "Persist Security Info = True;";
            if ((dbUser == "0") && (dbPass == "0"))
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }
            var connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;

            SqlConnection conn = new SqlConnection(connectionString);

            string selStr = "select * from WS_CDEPS_Fakturi_Mess16_Item where LRN=@LRN";
            DataSet ds = new DataSet();
            SqlDataAdapter da = new SqlDataAdapter(selStr, conn);
            da.SelectCommand.Parameters.AddWithValue("@LRN", LRN ?? string.Empty);

            try
            {
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            List<WS_CDEPS_Fakturi_Mess16_Item> rowListMess16Item = new List<WS_CDEPS_Fakturi_Mess16_Item>();

            foreach (DataRow r in ds.Tables[0].Rows)
            {
                WS_CDEPS_Fakturi_Mess16_Item rowMess16Item = new WS_CDEPS_Fakturi_Mess16_Item();
                rowMess16Item.LRN = r["LRN"].ToString();
                rowMess16Item.MessagesDate = DateTime.Parse(r["MessagesDate"].ToString());
                rowMess16Item.MessageType = r["MessageType"].ToString();
                // The ER12, ER13 and ER14 fields and ErrdesFUNERRMES are plain text and map NULL
                // to empty strings.
                rowMess16Item.ErrPoiER12 = r["ErrPoiER12"].ToString();
                rowMess16Item.ErrReaER13 = r["ErrReaER13"].ToString();
                rowMess16Item.OriAttValER14 = r["OriAttValER14"].ToString();
                rowMess16Item.MesIdeMES19 = r["MesIdeMES19"].ToString();
                rowMess16Item.DatPresm = DateTime.Parse(r["DatPresm"].ToString());
                rowMess16Item.FakturaRB = int.Parse(r["FakturaRB"].ToString());
                rowMess16Item.KorLokRBR = int.Parse(r["KorLokRBR"].ToString());
                rowMess16Item.KorRBR = int.Parse(r["KorRBR"].ToString());
                rowMess16Item.KorLokID = int.Parse(r["KorLokID"].ToString());
                rowMess16Item.ErrdesFUNERRMES = r["ErrdesFUNERRMES"].ToString();
                // FUNERRER1_No uses int.Parse and must be non-null, unlike ErrTypER11 below.
                rowMess16Item.FUNERRER1_No = int.Parse(r["FUNERRER1_No"].ToString());
                int errTypeER11 = 0;
                // TryParse leaves 0 in place for NULL or non-numeric text. For example, "" and "X"
                // both map to 0, while "3" maps to 3.
                int.TryParse(r["ErrTypER11"].ToString(), out errTypeER11);
                rowMess16Item.errTypeER11 = errTypeER11;

                rowListMess16Item.Add(rowMess16Item);
            }

            return rowListMess16Item;
        }

        //**************************************************************************************************
        private static List<WS_CDEPS_Fakturi_Mess65_Head> GetAll65HeadByLRN(string server, string dbName, string dbUser, string dbPass, string LRN)
        {

            // Maps the rows of WS_CDEPS_Fakturi_MessIMD65A_Head for an LRN into
            // WS_CDEPS_Fakturi_Mess65_Head objects, one per row.
            var securityInfo = "Persist Security Info = True;";
            if ((dbUser == "0") && (dbPass == "0"))
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }
            var connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;

            SqlConnection conn = new SqlConnection(connectionString);

            string selStr = "select * from WS_CDEPS_Fakturi_MessIMD65A_Head where LRN=@LRN";
            DataSet ds = new DataSet();
            SqlDataAdapter da = new SqlDataAdapter(selStr, conn);
            // Null LRN is bound as an empty string, as in the other LRN readers.
            da.SelectCommand.Parameters.AddWithValue("@LRN", LRN ?? string.Empty);

            try
            {
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            List<WS_CDEPS_Fakturi_Mess65_Head> rowListMess65Head = new List<WS_CDEPS_Fakturi_Mess65_Head>();

            foreach (DataRow r in ds.Tables[0].Rows)
            {
                WS_CDEPS_Fakturi_Mess65_Head rowMess65HeadItem = new WS_CDEPS_Fakturi_Mess65_Head();
                rowMess65HeadItem.LRN = r["LRN"].ToString();
                // MessagesDate and DatPresm make a round trip through text and DateTime.Parse, so
                // both must be non-null.
                rowMess65HeadItem.MessagesDate = DateTime.Parse(r["MessagesDate"].ToString());
                rowMess65HeadItem.DatPresm = DateTime.Parse(r["DatPresm"].ToString());
                rowMess65HeadItem.MessageType = r["MessageType"].ToString();
                rowMess65HeadItem.MesIdeMES19 = r["MesIdeMES19"].ToString();
                rowMess65HeadItem.KorLokID = int.Parse(r["KorLokID"].ToString());
                rowMess65HeadItem.KorLokID = int.Parse(r["KorLokID"].ToString());
                rowMess65HeadItem.KorRBR = int.Parse(r["KorRBR"].ToString());
                rowMess65HeadItem.KorLokRBR = int.Parse(r["KorLokRBR"].ToString());
                rowMess65HeadItem.FakturaRB = int.Parse(r["FakturaRB"].ToString());
                // messageID receives the same MesIdeMES19 text stored in MesIdeMES19 above, so
                // both properties hold identical values.
                rowMess65HeadItem.messageID = r["MesIdeMES19"].ToString();

                rowListMess65Head.Add(rowMess65HeadItem);
            }

            return rowListMess65Head;
        }
        private static List<WS_CDEPS_Fakturi_Mess65_Item> GetAll65ItemByLRN(string server, string dbName, string dbUser, string dbPass, string LRN)
        {

            // Maps the rows of WS_CDEPS_Fakturi_MessIMD65A_Item for an LRN into
            // WS_CDEPS_Fakturi_Mess65_Item objects.
            var securityInfo = "Persist Security Info = True;";
            if ((dbUser == "0") && (dbPass == "0"))
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }
            var connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;

            SqlConnection conn = new SqlConnection(connectionString);

            string selStr = "select * from WS_CDEPS_Fakturi_MessIMD65A_Item where LRN=@LRN";
            DataSet ds = new DataSet();
            SqlDataAdapter da = new SqlDataAdapter(selStr, conn);
            da.SelectCommand.Parameters.AddWithValue("@LRN", LRN ?? string.Empty);

            try
            {
                da.Fill(ds);
            }
            catch (SqlException ex)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            List<WS_CDEPS_Fakturi_Mess65_Item> rowListMess65Item = new List<WS_CDEPS_Fakturi_Mess65_Item>();

            foreach (DataRow r in ds.Tables[0].Rows)
            {

                WS_CDEPS_Fakturi_Mess65_Item itemMess65 = new WS_CDEPS_Fakturi_Mess65_Item();
                itemMess65.LRN = r["LRN"].ToString();
                itemMess65.MessagesDate = DateTime.Parse(r["MessagesDate"].ToString());
                itemMess65.MessageType = r["MessageType"].ToString();
                itemMess65.DatPresm = DateTime.Parse(r["DatPresm"].ToString());
                // MessageID and MesIdeMES19 are both filled from the MesIdeMES19 column.
                itemMess65.MessageID = r["MesIdeMES19"].ToString();
                itemMess65.TXtypetax = r["TXtypetax"].ToString();
                // IteNumGDS7 and Tax_No use int.Parse and must be non-null; TXtypetax is text and
                // accepts NULL.
                itemMess65.IteNumGDS7 = int.Parse(r["IteNumGDS7"].ToString());
                itemMess65.KorLokID = int.Parse(r["KorLokID"].ToString());
                itemMess65.Tax_No = int.Parse(r["Tax_No"].ToString());
                itemMess65.KorRBR = int.Parse(r["KorRBR"].ToString());
                itemMess65.KorLokRBR = int.Parse(r["KorLokRBR"].ToString());
                itemMess65.FakturaRB = int.Parse(r["FakturaRB"].ToString());
                itemMess65.MesIdeMES19 = r["MesIdeMES19"].ToString();

                rowListMess65Item.Add(itemMess65);
            }

            return rowListMess65Item;
        }


        //************************************************************
        private static MyRegister getValueRegCurrentUser(string userRoot, string subkey, int KorisnikID)
        {
            // Reads one named value from a key under HKEY_CURRENT_USER and wraps its text in a
            // MyRegister. Value is an empty string whenever the key or value is absent.
            MyRegister register = new MyRegister();
            string val = string.Empty;

            // The ID is appended to the root with no separator added. For example, root
            // "Root\App\" and ID 12 give "Root\App\12", so the caller supplies any trailing
            // backslash.
            userRoot = userRoot + KorisnikID.ToString();
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(userRoot))
            {
                // OpenSubKey returns null for a missing key. In that case val stays empty.
                if (key != null)
                {
                    // GetValue falls back to the empty-string default when the value name is
                    // absent, and other values are rendered with ToString. For example, a DWORD of
                    // 5 becomes "5".
                    val = key.GetValue(subkey, string.Empty).ToString();
                    key.Close();
                }
            }

            register.Value = val;

            return register;
        }

        //***********************************************************
        private static string getDBVersion(string dbUser, string dbPass,string server, string dbName)
        {            

            // Returns the scalar result of dbo.VratiSQLscriptVer_DB(1) as text.
            var securityInfo = "Persist Security Info = True;";
            if ((dbUser == "0") && (dbPass == "0"))
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }


            DataTable myTable = new DataTable();
            var connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;
            try
            {
                // No Open call is made; Fill opens the closed connection and closes it when
                // finished.
                SqlConnection myConnection = new SqlConnection(connectionString);

                SqlCommand selectCommand = new SqlCommand("SELECT dbo.VratiSQLscriptVer_DB(1)", myConnection);
                SqlDataAdapter skriptAdapter = new SqlDataAdapter(selectCommand);

                skriptAdapter.Fill(myTable);

            }
            catch (SqlException Ex)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }
            // A SELECT of a scalar expression without FROM yields exactly one row, so Rows[0][0]
            // exists after a successful fill. A NULL result reads as an empty string.
            return myTable.Rows[0][0].ToString();
        }

        //********************************************************
        private static string getDateTime(string dbUser, string dbPass, string server, string dbName,DateTime datetime)
        {
            // Passes a DateTime to dbo.Tool_fnVratiDatetime2Varchar and returns the text the
            // database function produces. It uses the same connection-string rules as the other
            // readers.
            var securityInfo = "Persist Security Info = True;";
            if ((dbUser == "0") && (dbPass == "0"))
            {
                securityInfo = "Integrated Security=True";
            }
            else
            {
                securityInfo = securityInfo + "  User ID = " + dbUser + "; Password =" + dbPass;
            }

            DataTable myTable = new DataTable();
            var connectionString = "Data Source =" + server + "; Initial Catalog = " + dbName + ";" + securityInfo;
            try
            {
                SqlConnection myConnection = new SqlConnection(connectionString);

                // The value goes into the statement as a quoted literal with millisecond
                // precision. The fff pattern drops ticks finer than a millisecond before the
                // server sees the value.
                SqlCommand selectCommand = new SqlCommand("SELECT dbo.Tool_fnVratiDatetime2Varchar('" + datetime.ToString("yyyy-MM-dd HH:mm:ss.fff") + "')", myConnection);
                SqlDataAdapter skriptAdapter = new SqlDataAdapter(selectCommand);

                skriptAdapter.Fill(myTable);

            }
            catch (SqlException Ex)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }
            // The single-row scalar SELECT makes Rows[0][0] the function's result; a NULL comes
            // back as an empty string.
            return myTable.Rows[0][0].ToString();
        }
        //********************************************************
        private static MyComputer GetComputerValues()
        {
            //get public IP
            string ipAdress = string.Empty;
            // mac and macType stay empty unless an active interface with nonzero traffic is found
            // below.
            string mac = string.Empty;
            string macType = string.Empty;

            MyComputer comp = new MyComputer();

            // The response body of this request is read as the machine's public IP text.
            WebRequest request = WebRequest.Create("http://icanhazip.com/");
            // DefaultCredentials supplies the current Windows login if the endpoint asks for
            // authentication.
            request.Credentials = CredentialCache.DefaultCredentials;
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            // Comparing the enum name with "OK" is the same as checking for HTTP 200; any other
            // status leaves ipAdress empty.
            if (response.StatusCode.ToString() == "OK")
            {
                Stream dataStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(dataStream);
                // Trim removes surrounding whitespace from the body, so only the address text is
                // stored.
                ipAdress = reader.ReadToEnd().Trim();

                reader.Close();
                dataStream.Close();
                response.Close();
            }

            //get MAC address of the most used active interface
            Dictionary<string, long> macAddresses = new Dictionary<string, long>();
            // Both dictionaries use the adapter's physical-address text as the key, so the traffic
            // figure and the interface Id for one adapter stay together.
            Dictionary<string, string> macIdAddresses = new Dictionary<string, string>();

            foreach (System.Net.NetworkInformation.NetworkInterface nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                // Only interfaces that are Up are counted, so disabled or disconnected adapters
                // never compete.
                if (nic.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                {
                    // The score is total IPv4 bytes sent plus received. Adapters that report the
                    // same address text, such as an empty address, share one entry, and the later
                    // one overwrites the earlier.
                    macAddresses[nic.GetPhysicalAddress().ToString()] = nic.GetIPv4Statistics().BytesSent + nic.GetIPv4Statistics().BytesReceived;
                    // The stored value is the interface's Id, and it ends up in macType.
                    macIdAddresses[nic.GetPhysicalAddress().ToString()] = nic.Id;

                }

            }

            // The strict comparison starting from 0 means an adapter with zero traffic is never
            // chosen, and ties keep the first one seen. For example, A=500, B=1200, C=1200 selects
            // B.
            long maxValue = 0;
            foreach (KeyValuePair<string, long> pair in macAddresses)
            {
                if (pair.Value > maxValue)
                {
                    mac = pair.Key;
                    macType = macIdAddresses[pair.Key];
                    maxValue = pair.Value;
                }
            }


            // The user and machine names come from the current process environment, not from the
            // network calls above.
            comp.UserName = System.Environment.UserName;
            comp.MashineName = System.Environment.MachineName;


            comp.IP_Address = ipAdress;
            comp.macAddress = mac;
            comp.macType = macType;

            return comp;
        }
    }
}
