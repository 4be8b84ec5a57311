using System;
using System.Data.SqlClient;
using System.Data;
using RenveLio.BelmeniaTestRetrievalServiceReference;

namespace RenveLio
{
    partial class Program
    {
        private static bool insertUpdateMacAddress(String server, String dbName, String dbUser, String dbPass, stpGetDevicesMacAddressResult[] macAddress)
        {
            String userInfo = "Persist Security Info = True;";

            if ((dbUser == "0") && (dbPass == "0"))
                userInfo = "Integrated Security=True";
            else
                userInfo = userInfo + "  User ID = " + dbUser + "; Password =" + dbPass;


            String myConn = @"Data Source =" + server + "; Initial Catalog = " + dbName + ";" + userInfo;

            try
            {

                SqlConnection conn = new SqlConnection(myConn);
                

                conn.Open();

                SqlCommand cmd = new SqlCommand("spInsUpdDevicesMacAddress", conn);
                foreach (stpGetDevicesMacAddressResult macAddress1 in macAddress)
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ID", SqlDbType.Int).Value = macAddress1.ID;
                    cmd.Parameters.Add("@DevicesID", SqlDbType.Int).Value = macAddress1.DevicesID;
                    cmd.Parameters.Add("@CompaniesID", SqlDbType.Int).Value = macAddress1.CompaniesID;
                    cmd.Parameters.Add("@LocationsID", SqlDbType.Int).Value = macAddress1.LocationsID;
                    cmd.Parameters.Add("@KorRBR", SqlDbType.Int).Value = macAddress1.KorRBR;
                    cmd.Parameters.Add("@KorLokRBR", SqlDbType.Int).Value = macAddress1.KorLokRBR;
                    cmd.Parameters.Add("@MacPhysAddrNo", SqlDbType.Int).Value = macAddress1.MacPhysAddrNo;
                    cmd.Parameters.Add("@MacPhysAddr", SqlDbType.NVarChar).Value = macAddress1.MacPhysAddr;
                    cmd.Parameters.Add("@IsActive", SqlDbType.Bit).Value = macAddress1.IsActive;
                    cmd.Parameters.Add("@TranspName", SqlDbType.NVarChar).Value = macAddress1.TranspName;
                    cmd.Parameters.Add("@DevicesMacAddress_desc", SqlDbType.NVarChar).Value = macAddress1.DevicesMacAddress_desc;
                    cmd.Parameters.Add("@UserName_cr", SqlDbType.NVarChar).Value = macAddress1.UserName_cr;
                    cmd.Parameters.Add("@UserName_ch", SqlDbType.NVarChar).Value = macAddress1.UserName_ch;
                    cmd.Parameters.Add("@DevicesMacAddress_dat_cr", SqlDbType.DateTime).Value = macAddress1.DevicesMacAddress_dat_cr;
                    cmd.Parameters.Add("@DevicesMacAddress_dat_ch", SqlDbType.DateTime).Value = macAddress1.DevicesMacAddress_dat_ch;
                    cmd.Parameters.Add("@DevicesMacAddress_TS", SqlDbType.DateTime).Value = macAddress1.DevicesMacAddress_TS;

                    cmd.ExecuteNonQuery();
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
        private static bool insertUpdateDevices(String server, String dbName, String dbUser, String dbPass, stpGetDevicesResult[] devices)
        {
            String userInfo = "Persist Security Info = True;";

            if ((dbUser == "0") && (dbPass == "0"))
                userInfo = "Integrated Security=True";
            else
                userInfo = userInfo + "  User ID = " + dbUser + "; Password =" + dbPass;


            String myConn = @"Data Source =" + server + "; Initial Catalog = " + dbName + ";" + userInfo;

            try
            {

                SqlConnection conn = new SqlConnection(myConn);
                

                conn.Open();

                SqlCommand cmd = new SqlCommand("spInsUpdDevices", conn);
                foreach (stpGetDevicesResult devices1 in devices)
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ID", SqlDbType.Int).Value = devices1.ID;
                    cmd.Parameters.Add("@CompaniesID", SqlDbType.Int).Value = devices1.CompaniesID;
                    cmd.Parameters.Add("@LocationsID", SqlDbType.Int).Value = devices1.LocationsID;
                    cmd.Parameters.Add("@KorRBR", SqlDbType.Int).Value = devices1.KorRBR;
                    cmd.Parameters.Add("@KorLokRBR", SqlDbType.Int).Value = devices1.KorLokRBR;
                    cmd.Parameters.Add("@IsActive", SqlDbType.Bit).Value = devices1.IsActive;
                    cmd.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = devices1.UserName;
                    cmd.Parameters.Add("@Password", SqlDbType.NVarChar).Value = devices1.Password;
                    cmd.Parameters.Add("@Devices_desc", SqlDbType.NVarChar).Value = devices1.Devices_desc;
                    cmd.Parameters.Add("@UserName_cr", SqlDbType.NVarChar).Value = devices1.UserName_cr;
                    cmd.Parameters.Add("@UserName_ch", SqlDbType.NVarChar).Value = devices1.UserName_ch;
                    cmd.Parameters.Add("@Devices_TS", SqlDbType.DateTime).Value = devices1.Devices_TS;
                    cmd.Parameters.Add("@Devices_dat_cr", SqlDbType.DateTime).Value = devices1.Devices_dat_cr;
                    cmd.Parameters.Add("@Devices_dat_ch", SqlDbType.DateTime).Value = devices1.Devices_dat_ch;


                    cmd.ExecuteNonQuery();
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
        private static bool insertUpdateOU(String server, String dbName, String dbUser, String dbPass, stpGetOrgUnitsResult[] ous)
        {
            String userInfo = "Persist Security Info = True;";

            if ((dbUser == "0") && (dbPass == "0"))
                userInfo = "Integrated Security=True";
            else
                userInfo = userInfo + "  User ID = " + dbUser + "; Password =" + dbPass;


            String myConn = @"Data Source =" + server + "; Initial Catalog = " + dbName + ";" + userInfo;

            try
            {

                SqlConnection conn = new SqlConnection(myConn);
                

                conn.Open();

                SqlCommand cmd = new SqlCommand("spInsUpdOrgUnits", conn);
                foreach (stpGetOrgUnitsResult ous1 in ous)
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("KorRBR", SqlDbType.Int).Value = ous1.KorRBR;
                    cmd.Parameters.Add("KorLokID", SqlDbType.Int).Value = ous1.KorLokID;
                    cmd.Parameters.Add("KorLokRBR", SqlDbType.Int).Value = ous1.KorLokRBR;
                    cmd.Parameters.Add("ID", SqlDbType.Int).Value = ous1.ID;
                    cmd.Parameters.Add("LocationsID", SqlDbType.Int).Value = ous1.LocationsID;
                    cmd.Parameters.Add("CompaniesID", SqlDbType.Int).Value = ous1.CompaniesID;
                    cmd.Parameters.Add("Name", SqlDbType.NVarChar).Value = ous1.Name;
                    cmd.Parameters.Add("IsActive", SqlDbType.Bit).Value = ous1.IsActive;
                    cmd.Parameters.Add("KorLokRBBR_1", SqlDbType.Int).Value = ous1.KorLokRBBR_1;
                    cmd.Parameters.Add("OrgUnitCode", SqlDbType.NVarChar).Value = ous1.OrgUnitCode;
                    cmd.Parameters.Add("OrgUnits_desc", SqlDbType.NVarChar).Value = ous1.OrgUnits_desc;
                    cmd.Parameters.Add("KorLoz", SqlDbType.NVarChar).Value = ous1.KorLoz;
                    cmd.Parameters.Add("KorLoz_1", SqlDbType.NVarChar).Value = ous1.KorLoz_1;
                    cmd.Parameters.Add("Location", SqlDbType.NVarChar).Value = ous1.Location;
                    cmd.Parameters.Add("SqlServer", SqlDbType.NVarChar).Value = ous1.SqlServer;
                    cmd.Parameters.Add("SqlDatabase", SqlDbType.NVarChar).Value = ous1.SqlDatabase;
                    cmd.Parameters.Add("SqlDatabase2", SqlDbType.NVarChar).Value = ous1.SqlDatabase2;
                    cmd.Parameters.Add("SqlUser", SqlDbType.NVarChar).Value = ous1.SqlUser;
                    cmd.Parameters.Add("SqlPassword", SqlDbType.NVarChar).Value = ous1.SqlPassword;
                    cmd.Parameters.Add("UserName_cr", SqlDbType.NVarChar).Value = ous1.UserName_cr;
                    cmd.Parameters.Add("UserName_ch", SqlDbType.NVarChar).Value = ous1.UserName_ch;
                    cmd.Parameters.Add("OrgUnits_dat_cr", SqlDbType.DateTime).Value = ous1.OrgUnits_dat_cr;
                    cmd.Parameters.Add("OrgUnits_dat_ch", SqlDbType.DateTime).Value = ous1.OrgUnits_dat_ch;
                    cmd.Parameters.Add("OrgUnits_TS", SqlDbType.DateTime).Value = ous1.OrgUnits_TS;


                    cmd.ExecuteNonQuery();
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
        private static bool insertUpdateLoc(String server, String dbName, String dbUser, String dbPass, stpGetLocationsResult[] locations)
        {
            String userInfo = "Persist Security Info = True;";

            if ((dbUser == "0") && (dbPass == "0"))
                userInfo = "Integrated Security=True";
            else
                userInfo = userInfo + "  User ID = " + dbUser + "; Password =" + dbPass;


            String myConn = @"Data Source =" + server + "; Initial Catalog = " + dbName + ";" + userInfo;

            try
            {

                SqlConnection conn = new SqlConnection(myConn);
                

                conn.Open();

                SqlCommand cmd = new SqlCommand("spInsUpdLocations", conn);
                foreach (stpGetLocationsResult locations1 in locations)
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("KorRBR", SqlDbType.Int).Value = locations1.KorRBR;
                    cmd.Parameters.Add("KorLokRBR", SqlDbType.Int).Value = locations1.KorLokRBR;
                    cmd.Parameters.Add("ID", SqlDbType.Int).Value = locations1.ID;
                    cmd.Parameters.Add("CompaniesID", SqlDbType.Int).Value = locations1.CompaniesID;
                    cmd.Parameters.Add("Name", SqlDbType.NVarChar).Value = locations1.Name;
                    cmd.Parameters.Add("IsActive", SqlDbType.Bit).Value = locations1.IsActive;
                    cmd.Parameters.Add("LokationCode", SqlDbType.NVarChar).Value = locations1.LokationCode;
                    cmd.Parameters.Add("Locations_desc", SqlDbType.NVarChar).Value = locations1.Locations_desc;
                    cmd.Parameters.Add("UserName_cr", SqlDbType.NVarChar).Value = locations1.UserName_cr;
                    cmd.Parameters.Add("UserName_ch", SqlDbType.NVarChar).Value = locations1.UserName_ch;
                    cmd.Parameters.Add("Locations_dat_cr", SqlDbType.DateTime).Value = locations1.Locations_dat_cr;
                    cmd.Parameters.Add("Locations_dat_ch", SqlDbType.DateTime).Value = locations1.Locations_dat_ch;
                    cmd.Parameters.Add("Locations_TS", SqlDbType.DateTime).Value = locations1.Locations_TS;


                    cmd.ExecuteNonQuery();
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
        private static bool insertUpdateComp(String server, String dbName, String dbUser, String dbPass, stpGetCompaniesResult[] comps)
        {
            String userInfo = "Persist Security Info = True;";

            if ((dbUser == "0") && (dbPass == "0"))
                userInfo = "Integrated Security=True";
            else
                userInfo = userInfo + "  User ID = " + dbUser + "; Password =" + dbPass;


            String myConn = @"Data Source =" + server + "; Initial Catalog = " + dbName + ";" + userInfo;

            try
            {

                SqlConnection conn = new SqlConnection(myConn);
                

                conn.Open();

                SqlCommand cmd = new SqlCommand("spInsUpdCompanies", conn);
                foreach (stpGetCompaniesResult companies in comps)
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("KorRBR", SqlDbType.Int).Value = companies.KorRBR;
                    cmd.Parameters.Add("ID", SqlDbType.Int).Value = companies.ID;
                    cmd.Parameters.Add("Name", SqlDbType.NVarChar).Value = companies.Name;
                    cmd.Parameters.Add("Address", SqlDbType.NVarChar).Value = companies.Address;
                    cmd.Parameters.Add("AddressPostal", SqlDbType.NVarChar).Value = companies.AddressPostal;
                    cmd.Parameters.Add("PostalCode", SqlDbType.NVarChar).Value = companies.PostalCode;
                    cmd.Parameters.Add("Cyty", SqlDbType.NVarChar).Value = companies.Cyty;
                    cmd.Parameters.Add("IsActive", SqlDbType.Bit).Value = companies.IsActive;
                    cmd.Parameters.Add("Companies_desc", SqlDbType.NVarChar).Value = companies.Companies_desc;
                    cmd.Parameters.Add("UserName_cr", SqlDbType.NVarChar).Value = companies.UserName_cr;
                    cmd.Parameters.Add("UserName_ch", SqlDbType.NVarChar).Value = companies.UserName_ch;
                    cmd.Parameters.Add("Companies_dat_cr", SqlDbType.DateTime).Value = companies.Companies_dat_cr;
                    cmd.Parameters.Add("Companies_TS", SqlDbType.DateTime).Value = companies.Companies_TS;


                    cmd.ExecuteNonQuery();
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
        private static bool insertUpdateCertificates(String server, String dbName, String dbUser, String dbPass, stpGetCertificatesResult[] certificates)
        {
            String userInfo = "Persist Security Info = True;";

            if ((dbUser == "0") && (dbPass == "0"))
                userInfo = "Integrated Security=True";
            else
                userInfo = userInfo + "  User ID = " + dbUser + "; Password =" + dbPass;


            String myConn = @"Data Source =" + server + "; Initial Catalog = " + dbName + ";" + userInfo;

            try
            {

                SqlConnection conn = new SqlConnection(myConn);


                conn.Open();

                SqlCommand cmd = new SqlCommand("spInsUpdCertificates", conn);
                foreach (stpGetCertificatesResult certificates1 in certificates)
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ID", SqlDbType.Int).Value = certificates1.ID;
                    cmd.Parameters.Add("@KorRBR", SqlDbType.Int).Value = certificates1.KorRBR;
                    cmd.Parameters.Add("@SerialNumber", SqlDbType.NVarChar).Value = certificates1.SerialNumber;
                    cmd.Parameters.Add("@Thumbprint", SqlDbType.NVarChar).Value = certificates1.Thumbprint;
                    cmd.Parameters.Add("@Subject", SqlDbType.NVarChar).Value = certificates1.Subject;
                    cmd.Parameters.Add("@Issuer", SqlDbType.NVarChar).Value = certificates1.Issuer;
                    cmd.Parameters.Add("@EffectiveDate", SqlDbType.DateTime).Value = certificates1.EffectiveDate;
                    cmd.Parameters.Add("@ExpirationDate", SqlDbType.DateTime).Value = certificates1.ExpirationDate;
                    cmd.Parameters.Add("@IsActive", SqlDbType.Bit).Value = certificates1.IsActive;

                    cmd.ExecuteNonQuery();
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
        private static bool insertUpdateUsers(String server, String dbName, String dbUser, String dbPass, stpGetUsersResult[] users)
        {
            String userInfo = "Persist Security Info = True;";

            if ((dbUser == "0") && (dbPass == "0"))
                userInfo = "Integrated Security=True";
            else
                userInfo = userInfo + "  User ID = " + dbUser + "; Password =" + dbPass;


            String myConn = @"Data Source =" + server + "; Initial Catalog = " + dbName + ";" + userInfo;

            try
            {

                SqlConnection conn = new SqlConnection(myConn);


                conn.Open();

                SqlCommand cmd = new SqlCommand("spInsUpdUsers", conn);
                foreach (stpGetUsersResult users1 in users)
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@ID", SqlDbType.Int).Value = users1.ID;
                    cmd.Parameters.Add("@KorLokID", SqlDbType.Int).Value = users1.KorLokID;
                    cmd.Parameters.Add("@KorRBR", SqlDbType.Int).Value = users1.KorRBR;
                    cmd.Parameters.Add("@KorLokRBR", SqlDbType.Int).Value = users1.KorLokRBR;
                    cmd.Parameters.Add("@KorLiceRBR", SqlDbType.Int).Value = users1.KorLiceRBR;
                    cmd.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = users1.UserName;
                    cmd.Parameters.Add("@CertSerialNumber", SqlDbType.NVarChar).Value = users1.CertSerialNumber;
                    cmd.Parameters.Add("@IsActive", SqlDbType.Bit).Value = users1.IsActive;

                    cmd.ExecuteNonQuery();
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
        private static bool insertUpdateStavki(String server, String dbName, String dbUser, String dbPass, stpGetTblStavSIFResult[] stavki)
        {
            String userInfo = "Persist Security Info = True;";

            if ((dbUser == "0") && (dbPass == "0"))
                userInfo = "Integrated Security=True";
            else
                userInfo = userInfo + "  User ID = " + dbUser + "; Password =" + dbPass;


            String myConn = @"Data Source =" + server + "; Initial Catalog = " + dbName + ";" + userInfo;

            try
            {

                SqlConnection conn = new SqlConnection(myConn);
                

                conn.Open();

                SqlCommand cmd = new SqlCommand("spInsUpdTblStavSIF", conn);
                foreach (stpGetTblStavSIFResult stavki1 in stavki)
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("KorRBR", SqlDbType.Int).Value = stavki1.KorRBR;
                    cmd.Parameters.Add("StavRBR", SqlDbType.NVarChar).Value = stavki1.StavRBR;
                    cmd.Parameters.Add("StavSIF", SqlDbType.NVarChar).Value = stavki1.StavSIF;
                    cmd.Parameters.Add("StafTip", SqlDbType.NVarChar).Value = stavki1.StafTip;
                    cmd.Parameters.Add("StavNAZ", SqlDbType.NVarChar).Value = stavki1.StavNAZ;
                    cmd.Parameters.Add("StavEdNabCena", SqlDbType.Float).Value = stavki1.StavEdNabCena;
                    cmd.Parameters.Add("StavEdCena", SqlDbType.Float).Value = stavki1.StavEdCena;
                    cmd.Parameters.Add("StavDDV", SqlDbType.Float).Value = stavki1.StavDDV;
                    cmd.Parameters.Add("StavNAZAng", SqlDbType.NText).Value = stavki1.StavNAZAng;
                    cmd.Parameters.Add("StavTip2", SqlDbType.NVarChar).Value = stavki1.StavTip2;
                    cmd.Parameters.Add("StavDef", SqlDbType.Bit).Value = stavki1.StavDef;
                    cmd.Parameters.Add("isActive", SqlDbType.Int).Value = stavki1.isActive;
                    cmd.Parameters.Add("iKodStrMak", SqlDbType.Bit).Value = stavki1.iKodStrMak;

                    cmd.ExecuteNonQuery();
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
    }
}
