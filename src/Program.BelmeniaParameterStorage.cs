/*
 * Copies arrays of records that the service reference returns into a SQL Server database, one
 * stored procedure call per record. Each method builds its own connection string from the server,
 * database, user and password arguments; a user and password of "0" and "0" switch to integrated
 * security. Each method then opens one connection, reuses one SqlCommand for the whole array, adds
 * the record's parameters, executes the command and clears the parameters before the next record.
 * A SqlException is passed to CallExitCode with errSqlConnection. The methods share no state, so
 * the shown code imposes no order on calling them.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using RenveLio.BelmeniaTestRetrievalServiceReference;

namespace RenveLio
{
    partial class Program
    {
        /// <summary>
        /// Sends each MAC address record to spInsUpdDevicesMacAddress in array order and reaches
        /// "return true" whether or not the handler ran; no path here returns false. An empty array
        /// opens and closes the connection without calling the procedure. A null array throws
        /// NullReferenceException at the foreach, which the SqlException handler does not catch.
        /// </summary>
        private static bool insertUpdateMacAddress(String server, String dbName, String dbUser, String dbPass, stpGetDevicesMacAddressResult[] macAddresses)
        {
            // This prefix is kept only for SQL logins; the integrated-security branch below
            // replaces it entirely.
            String userInfo = "Persist Security Info = True;";

            // Both arguments must be exactly "0" for this branch. A user "0" with any other
            // password still builds a SQL login with User ID = 0.
            if ((dbUser == "0") && (dbPass == "0"))
                userInfo = "Integrated Security=True";
            else
                userInfo = userInfo + "  User ID = " + dbUser + "; Password =" + dbPass;


            // Example: server "srv", dbName "db", user "u", password "p" gives "Data Source =srv;
            // Initial Catalog = db;Persist Security Info = True;  User ID = u; Password =p". With
            // "0" and "0" it gives "Data Source =srv; Initial Catalog = db;Integrated
            // Security=True".
            String connectionString = @"Data Source =" + server + "; Initial Catalog = " + dbName + ";" + userInfo;

            try
            {

                SqlConnection conn = new SqlConnection(connectionString);
                

                // Open sits inside the try, so an unreachable server or a rejected login raises
                // SqlException and ends in the same exit code as a failed procedure call.
                conn.Open();

                // One command object serves every record; only its parameter collection changes
                // between executions.
                SqlCommand cmd = new SqlCommand("spInsUpdDevicesMacAddress", conn);
                foreach (stpGetDevicesMacAddressResult macAddress in macAddresses)
                {
                    // This must be StoredProcedure before the first ExecuteNonQuery so that the
                    // command text is sent as a procedure name. Setting it again on later passes
                    // changes nothing.
                    cmd.CommandType = CommandType.StoredProcedure;
                    // Parameters go to the procedure by name, so the order of these Add calls need
                    // not follow the procedure's declared order.
                    cmd.Parameters.Add("@ID", SqlDbType.Int).Value = macAddress.ID;
                    cmd.Parameters.Add("@DevicesID", SqlDbType.Int).Value = macAddress.DevicesID;
                    cmd.Parameters.Add("@CompaniesID", SqlDbType.Int).Value = macAddress.CompaniesID;
                    cmd.Parameters.Add("@LocationsID", SqlDbType.Int).Value = macAddress.LocationsID;
                    cmd.Parameters.Add("@KorRBR", SqlDbType.Int).Value = macAddress.KorRBR;
                    cmd.Parameters.Add("@KorLokRBR", SqlDbType.Int).Value = macAddress.KorLokRBR;
                    cmd.Parameters.Add("@MacPhysAddrNo", SqlDbType.Int).Value = macAddress.MacPhysAddrNo;
                    // No size is given for the NVarChar parameters, so SqlClient derives each
                    // length from the assigned string.
                    cmd.Parameters.Add("@MacPhysAddr", SqlDbType.NVarChar).Value = macAddress.MacPhysAddr;
                    cmd.Parameters.Add("@IsActive", SqlDbType.Bit).Value = macAddress.IsActive;
                    cmd.Parameters.Add("@TranspName", SqlDbType.NVarChar).Value = macAddress.TranspName;
                    cmd.Parameters.Add("@DevicesMacAddress_desc", SqlDbType.NVarChar).Value = macAddress.DevicesMacAddress_desc;
                    cmd.Parameters.Add("@UserName_cr", SqlDbType.NVarChar).Value = macAddress.UserName_cr;
                    cmd.Parameters.Add("@UserName_ch", SqlDbType.NVarChar).Value = macAddress.UserName_ch;
                    cmd.Parameters.Add("@DevicesMacAddress_dat_cr", SqlDbType.DateTime).Value = macAddress.DevicesMacAddress_dat_cr;
                    cmd.Parameters.Add("@DevicesMacAddress_dat_ch", SqlDbType.DateTime).Value = macAddress.DevicesMacAddress_dat_ch;
                    cmd.Parameters.Add("@DevicesMacAddress_TS", SqlDbType.DateTime).Value = macAddress.DevicesMacAddress_TS;

                    // Each record is one round trip. No transaction wraps the loop, so records
                    // sent before a failing one stay as the procedure left them.
                    cmd.ExecuteNonQuery();
                    // Add appends to the collection. Without Clear, the second record would carry
                    // a second parameter set with the same names, and the call would be rejected.
                    cmd.Parameters.Clear();
                }

                // Reached only after every record has been executed without a SqlException.
                conn.Close();

            }
            catch (SqlException)
            {
                // Catches a failure from Open and from any ExecuteNonQuery alike, so both report
                // errSqlConnection. Records after the failing one are not sent.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            // Control reaches this only if CallExitCode returns or no exception occurred; the
            // result is true in both cases.
            return true;
        }
        /// <summary>
        /// Same flow as the MAC address method, aimed at spInsUpdDevices. Each device's UserName
        /// and Password fields are sent as NVarChar parameters alongside the creation and change
        /// data.
        /// </summary>
        private static bool insertUpdateDevices(String server, String dbName, String dbUser, String dbPass, stpGetDevicesResult[] devices)
        {
            String userInfo = "Persist Security Info = True;";

            // Same "0"/"0" rule as the other methods, so one set of arguments selects the same
            // login in every method.
            if ((dbUser == "0") && (dbPass == "0"))
                userInfo = "Integrated Security=True";
            else
                userInfo = userInfo + "  User ID = " + dbUser + "; Password =" + dbPass;


            String connectionString = @"Data Source =" + server + "; Initial Catalog = " + dbName + ";" + userInfo;

            try
            {

                SqlConnection conn = new SqlConnection(connectionString);
                

                conn.Open();

                // The procedure name is fixed at construction and stays unchanged for every device
                // in the array.
                SqlCommand cmd = new SqlCommand("spInsUpdDevices", conn);
                foreach (stpGetDevicesResult device in devices)
                {
                    // StoredProcedure has to be set before the first execute; later assignments
                    // only repeat it.
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ID", SqlDbType.Int).Value = device.ID;
                    cmd.Parameters.Add("@CompaniesID", SqlDbType.Int).Value = device.CompaniesID;
                    cmd.Parameters.Add("@LocationsID", SqlDbType.Int).Value = device.LocationsID;
                    cmd.Parameters.Add("@KorRBR", SqlDbType.Int).Value = device.KorRBR;
                    cmd.Parameters.Add("@KorLokRBR", SqlDbType.Int).Value = device.KorLokRBR;
                    cmd.Parameters.Add("@IsActive", SqlDbType.Bit).Value = device.IsActive;
                    cmd.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = device.UserName;
                    cmd.Parameters.Add("@Password", SqlDbType.NVarChar).Value = device.Password;
                    cmd.Parameters.Add("@Devices_desc", SqlDbType.NVarChar).Value = device.Devices_desc;
                    cmd.Parameters.Add("@UserName_cr", SqlDbType.NVarChar).Value = device.UserName_cr;
                    cmd.Parameters.Add("@UserName_ch", SqlDbType.NVarChar).Value = device.UserName_ch;
                    cmd.Parameters.Add("@Devices_TS", SqlDbType.DateTime).Value = device.Devices_TS;
                    cmd.Parameters.Add("@Devices_dat_cr", SqlDbType.DateTime).Value = device.Devices_dat_cr;
                    cmd.Parameters.Add("@Devices_dat_ch", SqlDbType.DateTime).Value = device.Devices_dat_ch;


                    // A device that makes the procedure raise an error stops the loop, and the
                    // devices written before it remain.
                    cmd.ExecuteNonQuery();
                    // Clearing here keeps exactly one set of fourteen parameters on the command
                    // for each device.
                    cmd.Parameters.Clear();
                }

                conn.Close();

            }
            catch (SqlException)
            {
                // Connection and procedure failures map to the same exit code, so the code alone
                // cannot tell which step failed.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            return true;
        }
        /// <summary>
        /// Writes org unit records through spInsUpdOrgUnits. The parameter names in this method
        /// have no "@" prefix, unlike the MAC address, device, certificate and user methods.
        /// </summary>
        private static bool insertUpdateOU(String server, String dbName, String dbUser, String dbPass, stpGetOrgUnitsResult[] ous)
        {
            String userInfo = "Persist Security Info = True;";

            if ((dbUser == "0") && (dbPass == "0"))
                userInfo = "Integrated Security=True";
            else
                userInfo = userInfo + "  User ID = " + dbUser + "; Password =" + dbPass;


            // The connection is built only from the method's arguments. The SqlServer,
            // SqlDatabase, SqlUser and SqlPassword fields of each org unit are stored as data and
            // do not affect this connection.
            String connectionString = @"Data Source =" + server + "; Initial Catalog = " + dbName + ";" + userInfo;

            try
            {

                SqlConnection conn = new SqlConnection(connectionString);
                

                conn.Open();

                SqlCommand cmd = new SqlCommand("spInsUpdOrgUnits", conn);
                foreach (stpGetOrgUnitsResult orgUnit in ous)
                {
                    // Needed before the first ExecuteNonQuery; setting it on every pass has no
                    // extra effect.
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("KorRBR", SqlDbType.Int).Value = orgUnit.KorRBR;
                    cmd.Parameters.Add("KorLokID", SqlDbType.Int).Value = orgUnit.KorLokID;
                    cmd.Parameters.Add("KorLokRBR", SqlDbType.Int).Value = orgUnit.KorLokRBR;
                    cmd.Parameters.Add("ID", SqlDbType.Int).Value = orgUnit.ID;
                    cmd.Parameters.Add("LocationsID", SqlDbType.Int).Value = orgUnit.LocationsID;
                    cmd.Parameters.Add("CompaniesID", SqlDbType.Int).Value = orgUnit.CompaniesID;
                    cmd.Parameters.Add("Name", SqlDbType.NVarChar).Value = orgUnit.Name;
                    cmd.Parameters.Add("IsActive", SqlDbType.Bit).Value = orgUnit.IsActive;
                    // Bound under the name KorLokRBBR_1 as written, so it must match the
                    // procedure's parameter name exactly.
                    cmd.Parameters.Add("KorLokRBBR_1", SqlDbType.Int).Value = orgUnit.KorLokRBBR_1;
                    cmd.Parameters.Add("OrgUnitCode", SqlDbType.NVarChar).Value = orgUnit.OrgUnitCode;
                    cmd.Parameters.Add("OrgUnits_desc", SqlDbType.NVarChar).Value = orgUnit.OrgUnits_desc;
                    cmd.Parameters.Add("KorLoz", SqlDbType.NVarChar).Value = orgUnit.KorLoz;
                    cmd.Parameters.Add("KorLoz_1", SqlDbType.NVarChar).Value = orgUnit.KorLoz_1;
                    cmd.Parameters.Add("Location", SqlDbType.NVarChar).Value = orgUnit.Location;
                    // These per-unit server and credential values travel as plain NVarChar
                    // parameters, like the other text fields.
                    cmd.Parameters.Add("SqlServer", SqlDbType.NVarChar).Value = orgUnit.SqlServer;
                    cmd.Parameters.Add("SqlDatabase", SqlDbType.NVarChar).Value = orgUnit.SqlDatabase;
                    cmd.Parameters.Add("SqlDatabase2", SqlDbType.NVarChar).Value = orgUnit.SqlDatabase2;
                    cmd.Parameters.Add("SqlUser", SqlDbType.NVarChar).Value = orgUnit.SqlUser;
                    cmd.Parameters.Add("SqlPassword", SqlDbType.NVarChar).Value = orgUnit.SqlPassword;
                    cmd.Parameters.Add("UserName_cr", SqlDbType.NVarChar).Value = orgUnit.UserName_cr;
                    cmd.Parameters.Add("UserName_ch", SqlDbType.NVarChar).Value = orgUnit.UserName_ch;
                    cmd.Parameters.Add("OrgUnits_dat_cr", SqlDbType.DateTime).Value = orgUnit.OrgUnits_dat_cr;
                    cmd.Parameters.Add("OrgUnits_dat_ch", SqlDbType.DateTime).Value = orgUnit.OrgUnits_dat_ch;
                    cmd.Parameters.Add("OrgUnits_TS", SqlDbType.DateTime).Value = orgUnit.OrgUnits_TS;


                    cmd.ExecuteNonQuery();
                    // Without this, the second org unit would send duplicate parameter names.
                    cmd.Parameters.Clear();
                }

                conn.Close();

            }
            catch (SqlException)
            {
                // Org units after a failing one are not written; those before it stay in the
                // database.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            return true;
        }
        /// <summary>
        /// Writes location records through spInsUpdLocations, using parameter names without "@",
        /// one call per location in array order.
        /// </summary>
        private static bool insertUpdateLoc(String server, String dbName, String dbUser, String dbPass, stpGetLocationsResult[] locations)
        {
            String userInfo = "Persist Security Info = True;";

            if ((dbUser == "0") && (dbPass == "0"))
                userInfo = "Integrated Security=True";
            else
                userInfo = userInfo + "  User ID = " + dbUser + "; Password =" + dbPass;


            String connectionString = @"Data Source =" + server + "; Initial Catalog = " + dbName + ";" + userInfo;

            try
            {

                SqlConnection conn = new SqlConnection(connectionString);
                

                conn.Open();

                SqlCommand cmd = new SqlCommand("spInsUpdLocations", conn);
                // An empty array opens and closes the connection and still returns true.
                foreach (stpGetLocationsResult location in locations)
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("KorRBR", SqlDbType.Int).Value = location.KorRBR;
                    cmd.Parameters.Add("KorLokRBR", SqlDbType.Int).Value = location.KorLokRBR;
                    cmd.Parameters.Add("ID", SqlDbType.Int).Value = location.ID;
                    cmd.Parameters.Add("CompaniesID", SqlDbType.Int).Value = location.CompaniesID;
                    cmd.Parameters.Add("Name", SqlDbType.NVarChar).Value = location.Name;
                    cmd.Parameters.Add("IsActive", SqlDbType.Bit).Value = location.IsActive;
                    // Bound under the name LokationCode as written; the procedure must declare a
                    // parameter with that spelling.
                    cmd.Parameters.Add("LokationCode", SqlDbType.NVarChar).Value = location.LokationCode;
                    cmd.Parameters.Add("Locations_desc", SqlDbType.NVarChar).Value = location.Locations_desc;
                    cmd.Parameters.Add("UserName_cr", SqlDbType.NVarChar).Value = location.UserName_cr;
                    cmd.Parameters.Add("UserName_ch", SqlDbType.NVarChar).Value = location.UserName_ch;
                    cmd.Parameters.Add("Locations_dat_cr", SqlDbType.DateTime).Value = location.Locations_dat_cr;
                    cmd.Parameters.Add("Locations_dat_ch", SqlDbType.DateTime).Value = location.Locations_dat_ch;
                    cmd.Parameters.Add("Locations_TS", SqlDbType.DateTime).Value = location.Locations_TS;


                    cmd.ExecuteNonQuery();
                    // Resets the collection so the next location starts with an empty parameter
                    // set.
                    cmd.Parameters.Clear();
                }

                conn.Close();

            }
            catch (SqlException)
            {
                // Any SqlException, from Open or from a single location, ends here with
                // errSqlConnection.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            return true;
        }
        /// <summary>
        /// Writes company records through spInsUpdCompanies. Of the change-tracking fields, only
        /// UserName_ch and the creation date and timestamp are sent.
        /// </summary>
        private static bool insertUpdateComp(String server, String dbName, String dbUser, String dbPass, stpGetCompaniesResult[] companies)
        {
            String userInfo = "Persist Security Info = True;";

            if ((dbUser == "0") && (dbPass == "0"))
                userInfo = "Integrated Security=True";
            else
                userInfo = userInfo + "  User ID = " + dbUser + "; Password =" + dbPass;


            String connectionString = @"Data Source =" + server + "; Initial Catalog = " + dbName + ";" + userInfo;

            try
            {

                SqlConnection conn = new SqlConnection(connectionString);
                

                conn.Open();

                SqlCommand cmd = new SqlCommand("spInsUpdCompanies", conn);
                // Companies are sent in array order, one execution each, on the connection opened
                // above.
                foreach (stpGetCompaniesResult company in companies)
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("KorRBR", SqlDbType.Int).Value = company.KorRBR;
                    cmd.Parameters.Add("ID", SqlDbType.Int).Value = company.ID;
                    cmd.Parameters.Add("Name", SqlDbType.NVarChar).Value = company.Name;
                    cmd.Parameters.Add("Address", SqlDbType.NVarChar).Value = company.Address;
                    cmd.Parameters.Add("AddressPostal", SqlDbType.NVarChar).Value = company.AddressPostal;
                    cmd.Parameters.Add("PostalCode", SqlDbType.NVarChar).Value = company.PostalCode;
                    // Bound under the name Cyty as written.
                    cmd.Parameters.Add("Cyty", SqlDbType.NVarChar).Value = company.Cyty;
                    cmd.Parameters.Add("IsActive", SqlDbType.Bit).Value = company.IsActive;
                    cmd.Parameters.Add("Companies_desc", SqlDbType.NVarChar).Value = company.Companies_desc;
                    cmd.Parameters.Add("UserName_cr", SqlDbType.NVarChar).Value = company.UserName_cr;
                    cmd.Parameters.Add("UserName_ch", SqlDbType.NVarChar).Value = company.UserName_ch;
                    cmd.Parameters.Add("Companies_dat_cr", SqlDbType.DateTime).Value = company.Companies_dat_cr;
                    cmd.Parameters.Add("Companies_TS", SqlDbType.DateTime).Value = company.Companies_TS;


                    cmd.ExecuteNonQuery();
                    // Keeps exactly thirteen parameters per execution.
                    cmd.Parameters.Clear();
                }

                conn.Close();

            }
            catch (SqlException)
            {
                // The companies remaining after a failure are skipped, and the method still
                // reaches "return true" if CallExitCode returns.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            return true;
        }
        /// <summary>
        /// Writes certificate records through spInsUpdCertificates. SerialNumber, Thumbprint,
        /// Subject and Issuer go as NVarChar, and the effective and expiration dates go as
        /// DateTime.
        /// </summary>
        private static bool insertUpdateCertificates(String server, String dbName, String dbUser, String dbPass, stpGetCertificatesResult[] certificates)
        {
            String userInfo = "Persist Security Info = True;";

            if ((dbUser == "0") && (dbPass == "0"))
                userInfo = "Integrated Security=True";
            else
                userInfo = userInfo + "  User ID = " + dbUser + "; Password =" + dbPass;


            String connectionString = @"Data Source =" + server + "; Initial Catalog = " + dbName + ";" + userInfo;

            try
            {

                SqlConnection conn = new SqlConnection(connectionString);


                conn.Open();

                SqlCommand cmd = new SqlCommand("spInsUpdCertificates", conn);
                // Each certificate is one procedure call on the shared connection.
                foreach (stpGetCertificatesResult certificate in certificates)
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ID", SqlDbType.Int).Value = certificate.ID;
                    cmd.Parameters.Add("@KorRBR", SqlDbType.Int).Value = certificate.KorRBR;
                    // Serial number and thumbprint are passed as strings, so their format is
                    // whatever the service returned.
                    cmd.Parameters.Add("@SerialNumber", SqlDbType.NVarChar).Value = certificate.SerialNumber;
                    cmd.Parameters.Add("@Thumbprint", SqlDbType.NVarChar).Value = certificate.Thumbprint;
                    cmd.Parameters.Add("@Subject", SqlDbType.NVarChar).Value = certificate.Subject;
                    cmd.Parameters.Add("@Issuer", SqlDbType.NVarChar).Value = certificate.Issuer;
                    // DateTime parameters cover only the SQL datetime range, so a value outside it
                    // raises SqlException at execution.
                    cmd.Parameters.Add("@EffectiveDate", SqlDbType.DateTime).Value = certificate.EffectiveDate;
                    cmd.Parameters.Add("@ExpirationDate", SqlDbType.DateTime).Value = certificate.ExpirationDate;
                    cmd.Parameters.Add("@IsActive", SqlDbType.Bit).Value = certificate.IsActive;

                    cmd.ExecuteNonQuery();
                    // Cleared so that the next certificate's nine parameters do not pile up on top
                    // of these.
                    cmd.Parameters.Clear();
                }

                conn.Close();

            }
            catch (SqlException)
            {
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            return true;
        }
        /// <summary>
        /// Writes user records through spInsUpdUsers. CertSerialNumber is sent as text and is not
        /// checked here against any certificate written by the certificate method.
        /// </summary>
        private static bool insertUpdateUsers(String server, String dbName, String dbUser, String dbPass, stpGetUsersResult[] users)
        {
            String userInfo = "Persist Security Info = True;";

            if ((dbUser == "0") && (dbPass == "0"))
                userInfo = "Integrated Security=True";
            else
                userInfo = userInfo + "  User ID = " + dbUser + "; Password =" + dbPass;


            String connectionString = @"Data Source =" + server + "; Initial Catalog = " + dbName + ";" + userInfo;

            try
            {

                SqlConnection conn = new SqlConnection(connectionString);


                conn.Open();

                SqlCommand cmd = new SqlCommand("spInsUpdUsers", conn);
                // Users are sent one per call, in array order.
                foreach (stpGetUsersResult user in users)
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ID", SqlDbType.Int).Value = user.ID;
                    cmd.Parameters.Add("@KorLokID", SqlDbType.Int).Value = user.KorLokID;
                    cmd.Parameters.Add("@KorRBR", SqlDbType.Int).Value = user.KorRBR;
                    cmd.Parameters.Add("@KorLokRBR", SqlDbType.Int).Value = user.KorLokRBR;
                    cmd.Parameters.Add("@KorLiceRBR", SqlDbType.Int).Value = user.KorLiceRBR;
                    cmd.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = user.UserName;
                    cmd.Parameters.Add("@CertSerialNumber", SqlDbType.NVarChar).Value = user.CertSerialNumber;
                    cmd.Parameters.Add("@IsActive", SqlDbType.Bit).Value = user.IsActive;

                    cmd.ExecuteNonQuery();
                    // Resets the parameter list before the next user.
                    cmd.Parameters.Clear();
                }

                conn.Close();

            }
            catch (SqlException)
            {
                // Reports errSqlConnection for any SqlException, including one raised by the
                // procedure for a single user.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            return true;
        }
        /// <summary>
        /// Writes the TblStavSIF records through spInsUpdTblStavSIF, using parameter names without
        /// "@". The types mix Float, NText, Bit and Int, so each property must convert to the
        /// SqlDbType given beside it.
        /// </summary>
        private static bool insertUpdateStavki(String server, String dbName, String dbUser, String dbPass, stpGetTblStavSIFResult[] stavki)
        {
            String userInfo = "Persist Security Info = True;";

            if ((dbUser == "0") && (dbPass == "0"))
                userInfo = "Integrated Security=True";
            else
                userInfo = userInfo + "  User ID = " + dbUser + "; Password =" + dbPass;


            String connectionString = @"Data Source =" + server + "; Initial Catalog = " + dbName + ";" + userInfo;

            try
            {

                SqlConnection conn = new SqlConnection(connectionString);
                

                conn.Open();

                SqlCommand cmd = new SqlCommand("spInsUpdTblStavSIF", conn);
                // One execution per record, in array order.
                foreach (stpGetTblStavSIFResult stavka in stavki)
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("KorRBR", SqlDbType.Int).Value = stavka.KorRBR;
                    cmd.Parameters.Add("StavRBR", SqlDbType.NVarChar).Value = stavka.StavRBR;
                    cmd.Parameters.Add("StavSIF", SqlDbType.NVarChar).Value = stavka.StavSIF;
                    cmd.Parameters.Add("StafTip", SqlDbType.NVarChar).Value = stavka.StafTip;
                    cmd.Parameters.Add("StavNAZ", SqlDbType.NVarChar).Value = stavka.StavNAZ;
                    // SqlDbType.Float is SQL Server's double-precision type, so the three price
                    // and rate values are sent as 64-bit floating point.
                    cmd.Parameters.Add("StavEdNabCena", SqlDbType.Float).Value = stavka.StavEdNabCena;
                    cmd.Parameters.Add("StavEdCena", SqlDbType.Float).Value = stavka.StavEdCena;
                    cmd.Parameters.Add("StavDDV", SqlDbType.Float).Value = stavka.StavDDV;
                    // NText carries the StavNAZAng text with no declared length.
                    cmd.Parameters.Add("StavNAZAng", SqlDbType.NText).Value = stavka.StavNAZAng;
                    cmd.Parameters.Add("StavTip2", SqlDbType.NVarChar).Value = stavka.StavTip2;
                    cmd.Parameters.Add("StavDef", SqlDbType.Bit).Value = stavka.StavDef;
                    // isActive is bound as Int here, while StavDef and iKodStrMak use Bit, so the
                    // procedure must declare the matching types.
                    cmd.Parameters.Add("isActive", SqlDbType.Int).Value = stavka.isActive;
                    cmd.Parameters.Add("iKodStrMak", SqlDbType.Bit).Value = stavka.iKodStrMak;

                    cmd.ExecuteNonQuery();
                    // Needed before the next record, because Add appends to the collection.
                    cmd.Parameters.Clear();
                }

                conn.Close();

            }
            catch (SqlException)
            {
                // Records after a failing one are not sent, and earlier ones stay written.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }

            // Reached when the loop finishes or after the handler, if CallExitCode returns; the
            // value is true either way.
            return true;
        }
    }
}
