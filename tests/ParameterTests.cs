/*
 * Each theory seeds rows for one KorRBR, runs a submit job with key value "0", deletes the seeded
 * rows and runs the matching get job, then checks that a name field is back in the database. Exit
 * code 10 is expected for each completed job, 12 when the service refuses the submission and 11
 * when it holds nothing for the broker.
 */
using Xunit;

namespace RenveLio.Tests
{
    // Jobs 201-208 and 231-238: what one broker submits (companies, devices, certificates, users), a get brings back into the database.
    public class ParameterTests
    {
        /// <summary>
        /// All three rows use ID 1, so each call replaces whatever an earlier test seeded; only
        /// KorRBR and the company name differ between calls, e.g. 21 and "Broker 21".
        /// </summary>
        static void Companies(int korRbr, string name)
        {
            Job.Exec("DELETE FROM Companies WHERE ID = 1; DELETE FROM Locations WHERE ID = 1; DELETE FROM OrgUnits WHERE ID = 1;" +
                "INSERT INTO Companies (ID, KorRBR, Name, IsActive, Companies_dat_cr, Companies_dat_ch, Companies_TS) VALUES (1, " + korRbr + ", '" + name + "', true, now(), now(), now());" +
                "INSERT INTO Locations (ID, KorRBR, CompaniesID, KorLokRBR, Name, IsActive, Locations_dat_cr, Locations_dat_ch, Locations_TS) VALUES (1, " + korRbr + ", 1, 1, 'Skopje', true, now(), now(), now());" +
                "INSERT INTO OrgUnits (ID, KorRBR, CompaniesID, LocationsID, KorLokID, KorLokRBR, KorLokRBBR_1, Name, IsActive, OrgUnits_dat_cr, OrgUnits_dat_ch, OrgUnits_TS) " +
                "VALUES (1, " + korRbr + ", 1, 1, 1, 1, 1, 'Customs desk', true, now(), now(), now())");
        }

        [Theory]
        [InlineData("201", "203", 21)]
        [InlineData("202", "204", 22)]
        public void CompaniesSubmittedComeBackIntoTheDatabase(string submit, string get, int korRbr)
        {
            Companies(korRbr, "Broker " + korRbr);
            Assert.Equal(10, Job.Belmenia(submit, 1, korRbr, "0"));

            // Removes the seeded rows so the values checked below can only come from the get job;
            // Scalar then reads the first matching row of each table.
            Job.Exec("DELETE FROM Companies WHERE ID = 1; DELETE FROM Locations WHERE ID = 1; DELETE FROM OrgUnits WHERE ID = 1");
            Assert.Equal(10, Job.Belmenia(get, 1, korRbr, "0"));
            Assert.Equal("Broker " + korRbr, Job.Scalar("SELECT Name FROM Companies WHERE KorRBR = " + korRbr));
            Assert.Equal("Skopje", Job.Scalar("SELECT Name FROM Locations WHERE KorRBR = " + korRbr));
            Assert.Equal("Customs desk", Job.Scalar("SELECT Name FROM OrgUnits WHERE KorRBR = " + korRbr));
        }

        [Fact]
        public void RefusedSubmissionEndsWithTheServiceError()
        {
            // The company name REFUSE under KorRBR 29 is what this test relies on for the service
            // to refuse the submission.
            Companies(29, "REFUSE");
            Assert.Equal(12, Job.Belmenia("202", 1, 29, "0"));
        }

        [Fact]
        public void NothingKeptByTheServiceEndsWithNothingReceived()
        {
            // KorRBR 99 is never seeded, so there is nothing for job 204 to bring back.
            Assert.Equal(11, Job.Belmenia("204", 1, 99, "0"));
        }

        [Theory]
        [InlineData("205", "207", 25)]
        [InlineData("206", "208", 26)]
        public void DevicesSubmittedComeBackIntoTheDatabase(string submit, string get, int korRbr)
        {
            // Empties the whole Devices table, not just this KorRBR, and uses KorRBR as the device
            // ID, e.g. 25 with user name "desk25".
            Job.Exec("DELETE FROM Devices; INSERT INTO Devices (ID, CompaniesID, LocationsID, KorRBR, KorLokRBR, IsActive, UserName, Devices_TS, Devices_dat_cr, Devices_dat_ch) " +
                "VALUES (" + korRbr + ", 1, 1, " + korRbr + ", 1, true, 'desk" + korRbr + "', now(), now(), now())");
            Assert.Equal(10, Job.Belmenia(submit, 1, korRbr, "0"));

            Job.Exec("DELETE FROM Devices");
            Assert.Equal(10, Job.Belmenia(get, 1, korRbr, "0"));
            Assert.Equal("desk" + korRbr, Job.Scalar("SELECT UserName FROM Devices WHERE ID = " + korRbr));
        }

        [Theory]
        [InlineData("231", "233", 31)]
        [InlineData("232", "234", 32)]
        public void CertificatesSubmittedComeBackIntoTheDatabase(string submit, string get, int korRbr)
        {
            // The insert names no columns, so it depends on the table's column order: nine values,
            // the third being "SN" plus KorRBR, e.g. "SN31", the serial the get is checked for.
            Job.Exec("DELETE FROM Certificates WHERE KorRBR = " + korRbr + "; INSERT INTO Certificates VALUES (" + korRbr + ", " + korRbr + ", 'SN" + korRbr + "', 'TP', " +
                "'CN=Signer', 'CN=Issuer', '2024-01-01', '2026-01-01', true)");
            Assert.Equal(10, Job.Belmenia(submit, 1, korRbr, "0"));

            Job.Exec("DELETE FROM Certificates WHERE KorRBR = " + korRbr);
            Assert.Equal(10, Job.Belmenia(get, 1, korRbr, "0"));
            Assert.Equal("SN" + korRbr, Job.Scalar("SELECT SerialNumber FROM Certificates WHERE KorRBR = " + korRbr));
        }

        [Theory]
        [InlineData("235", "237", 35)]
        [InlineData("236", "238", 36)]
        public void UsersSubmittedComeBackIntoTheDatabase(string submit, string get, int korRbr)
        {
            // The same positional insert for Users: eight values, with user name "clerk35" for
            // KorRBR 35.
            Job.Exec("DELETE FROM Users WHERE KorRBR = " + korRbr + "; INSERT INTO Users VALUES (" + korRbr + ", 1, " + korRbr + ", 1, 1, 'clerk" + korRbr + "', 'SN1', true)");
            Assert.Equal(10, Job.Belmenia(submit, 1, korRbr, "0"));

            Job.Exec("DELETE FROM Users WHERE KorRBR = " + korRbr);
            Assert.Equal(10, Job.Belmenia(get, 1, korRbr, "0"));
            Assert.Equal("clerk" + korRbr, Job.Scalar("SELECT UserName FROM Users WHERE KorRBR = " + korRbr));
        }
    }
}
