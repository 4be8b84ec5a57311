/*
 * Puts customs message XML files into the shared inbox, seeds a fakturi row and runs a retrieval
 * job for one key, then checks the message tables, the invoice row and WSResponses. Each server
 * type in the theories runs the same checks; the job is expected to exit with 5 when messages were
 * stored, 6 for an unknown key and 0 for the by-date and time jobs. The inbox is never emptied
 * here, so files written by earlier tests stay there for every later run.
 */
using System;
using System.IO;
using Xunit;

namespace RenveLio.Tests
{
    // Jobs 3, 13, 23, 33, 43: customs messages for an LRN are stored through MessageParsingAndUpdate; 4: by date; 6: time.
    public class RetrievalTests
    {
        /// <summary>
        /// Files are named after the message and key, e.g. "acc-LRN-R-3.xml", so tests using
        /// different LRNs do not overwrite each other.
        /// </summary>
        static void Inbox(string name, string xml)
        {
            Directory.CreateDirectory(Job.Inbox);
            File.WriteAllText(Path.Combine(Job.Inbox, name + ".xml"), xml);
        }

        /// <summary>
        /// Writes an acceptance message whose own id is "A" plus the LRN, with gross mass 1250 and
        /// means of transport SK123AB that the tests read back.
        /// </summary>
        static void Acceptance(string lrn, string mrn)
        {
            Inbox("acc-" + lrn, "<CC528A><MesIdeMES19>A" + lrn + "</MesIdeMES19><DatOfPreMES9>20240503</DatOfPreMES9><TimOfPreMES10>1000</TimOfPreMES10>" +
                "<HEAHEA><RefNumHEA4>" + lrn + "</RefNumHEA4><DocNumHEA5>" + mrn + "</DocNumHEA5><AccDatHEA158>20240503</AccDatHEA158></HEAHEA>" +
                "<HEADER><TotGroMasHEA307>1250</TotGroMasHEA307><TotNumOfIteHEA305>3</TotNumOfIteHEA305><TotNumOfPacHEA306>12</TotNumOfPacHEA306>" +
                "<IdeOfMeaOfTraCroHEA85>SK123AB</IdeOfMeaOfTraCroHEA85><CouOfDisCodHEA55>MK</CouOfDisCodHEA55></HEADER>" +
                "<TRAEXPEX1><NamEX17>Exporter</NamEX17></TRAEXPEX1><TRACONCE1><NamCE17>Consignee</NamCE17></TRACONCE1></CC528A>");
        }

        /// <summary>
        /// Recreates the fakturi row with only its number and date, then passes serial, system,
        /// role, key type and key value as args[15..22] with KorRBR 1.
        /// </summary>
        static int Retrieve(string serverType, int faktura, string lrn, string system = "Export", string role = "Dispatch", string keyType = "LRN")
        {
            Job.Exec("DELETE FROM fakturi WHERE FakturaRb = " + faktura + "; INSERT INTO fakturi (FakturaRb, DatPresm) VALUES (" + faktura + ", '2024-05-02')");
            return Job.Run(Job.WorkDir("retrieve" + serverType + lrn),
                Job.Args(serverType, faktura, "0", 1, Job.Serial, "0", system, role, "0", "0", keyType, lrn));
        }

        [Theory]
        [InlineData("3")]
        [InlineData("13")]
        [InlineData("23")]
        [InlineData("33")]
        [InlineData("43")]
        public void StoresAcceptanceWithItsMrnAndDate(string serverType)
        {
            // For server type "13" this gives LRN "LRN-R-13", MRN "24MK000013" and invoice 313.
            string lrn = "LRN-R-" + serverType, mrn = "24MK0000" + serverType;
            Acceptance(lrn, mrn);
            // Clears earlier responses for this MRN so the count of 1 below counts only this run's
            // response.
            Job.Exec("DELETE FROM WSResponses WHERE MRN = '" + mrn + "'");
            int faktura = 300 + int.Parse(serverType);
            Assert.Equal(5, Retrieve(serverType, faktura, lrn));

            var message = Job.Rows("SELECT MessageType, NamEX_CO, NamCE, TotGroMasHEA307, PrevSredRegP FROM WS_CDEPS_Fakturi_MessageType WHERE LRN = '" + lrn + "'").Rows[0];
            Assert.Equal("CC528A", message["MessageType"]);
            Assert.Equal("Exporter", message["NamEX_CO"]);
            Assert.Equal("Consignee", message["NamCE"]);
            // Compared as an int, so the mass column must come back as an integer; PrevSredRegP is
            // checked against the IdeOfMeaOfTraCroHEA85 value.
            Assert.Equal(1250, message["TotGroMasHEA307"]);
            Assert.Equal("SK123AB", message["PrevSredRegP"]);
            var row = Job.Rows("SELECT State, MRN, RegBrD FROM fakturi WHERE FakturaRb = " + faktura).Rows[0];
            Assert.Equal("Accepted", row["State"]);
            Assert.Equal(mrn, row["MRN"]);
            // AccDatHEA158 20240503 is expected back as RegBrD 3 May 2024.
            Assert.Equal(new DateTime(2024, 5, 3), row["RegBrD"]);
            Assert.Equal(1, Convert.ToInt32(Job.Scalar("SELECT count(*) FROM WSResponses WHERE MRN = '" + mrn + "'")));
        }

        [Theory]
        [InlineData("3")]
        [InlineData("13")]
        [InlineData("23")]
        [InlineData("33")]
        [InlineData("43")]
        public void EachMessageKeepsItsOwnIdAndTheLowerCaseKeyTypeItsLrn(string serverType)
        {
            string lrn = "LRN-R-LC-" + serverType;
            // The first message has no MesIdeMES19, the second has "N" plus the server type, e.g.
            // "N3".
            Inbox("noid-" + serverType, "<CC528A><DatOfPreMES9>20240503</DatOfPreMES9><HEAHEA><RefNumHEA4>" + lrn + "</RefNumHEA4></HEAHEA></CC528A>");
            Inbox("id-" + serverType, "<CC599A><MesIdeMES19>N" + serverType + "</MesIdeMES19><DatOfPreMES9>20240506</DatOfPreMES9><HEAHEA><RefNumHEA4>" + lrn +
                "</RefNumHEA4></HEAHEA></CC599A>");
            // The key type is given in lower case, "lrn", with invoice 353 for server type "3".
            Assert.Equal(5, Retrieve(serverType, 350 + int.Parse(serverType), lrn, keyType: "lrn"));

            // A message without its own id is expected to be stored with an empty MesIdeMES19.
            Assert.Equal("", Job.Scalar("SELECT MesIdeMES19 FROM WS_CDEPS_Fakturi_MessageType WHERE LRN = '" + lrn + "' AND MessageType = 'CC528A'"));
            // On a Unix file system Path.Combine treats the backslash path as a plain name, so the
            // expected file lies directly in the run's work dir.
            Assert.True(File.Exists(Path.Combine(Path.GetTempPath(), "renvelio-tests", "retrieve" + serverType + lrn, @"C:\CDEPS\IN\CDEPS-CC599A-N" + serverType + ".xml")));
            Assert.Equal(lrn, Job.Scalar("SELECT LRN FROM WSResponses WHERE LRN = '" + lrn + "'"));
        }

        [Fact]
        public void MessageAlreadyStoredIsNotStoredAgain()
        {
            Acceptance("LRN-R-TWICE", "24MK0000TW");
            Assert.Equal(5, Retrieve("3", 401, "LRN-R-TWICE"));
            // The second run sees the same inbox file again; WorkDir wipes the work dir in
            // between, so only the database holds the first copy.
            Assert.Equal(5, Retrieve("3", 401, "LRN-R-TWICE"));
            Assert.Equal(1, Convert.ToInt32(Job.Scalar("SELECT count(*) FROM WS_CDEPS_Fakturi_MessageType WHERE LRN = 'LRN-R-TWICE'")));
        }

        [Fact]
        public void RejectionWritesItsErrors()
        {
            // A rejection with one error entry: type 12 at HEAHEA.RefNumHEA4, reason "Unknown
            // office".
            Inbox("rej", "<CC016A><MesIdeMES19>RJ1</MesIdeMES19><DatOfPreMES9>20240504</DatOfPreMES9><HEAHEA><RefNumHEA4>LRN-R-REJ</RefNumHEA4>" +
                "<DecRejDatHEA159>20240504</DecRejDatHEA159></HEAHEA><FUNERRER1><ErrTypER11>12</ErrTypER11><ErrPoiER12>HEAHEA.RefNumHEA4</ErrPoiER12>" +
                "<ErrReaER13>Unknown office</ErrReaER13><OriAttValER14>MK1</OriAttValER14></FUNERRER1></CC016A>");
            Assert.Equal(5, Retrieve("3", 402, "LRN-R-REJ"));

            var err = Job.Rows("SELECT ErrTypER11, ErrPoiER12, ErrReaER13 FROM WS_CDEPS_Fakturi_Mess16_Item WHERE LRN = 'LRN-R-REJ'").Rows[0];
            Assert.Equal(12, err["ErrTypER11"]);
            Assert.Equal("HEAHEA.RefNumHEA4", err["ErrPoiER12"]);
            Assert.Equal("Unknown office", err["ErrReaER13"]);
            // One head row is expected for the rejection, and invoice 402 marked Rejected.
            Assert.Equal(1, Convert.ToInt32(Job.Scalar("SELECT count(*) FROM WS_CDEPS_Fakturi_Mess16_Head WHERE LRN = 'LRN-R-REJ'")));
            Assert.Equal("Rejected", Job.Scalar("SELECT State FROM fakturi WHERE FakturaRb = 402"));
        }

        [Fact]
        public void AssessmentWritesItsTaxes()
        {
            // Amounts use "." as decimal sign while the program runs with the mk_MK culture, where
            // "," is the decimal sign; the checks below expect 1500.50 read as 1500.5 and 10000.25
            // unchanged.
            Inbox("imd65", "<IMD65A><MesIdeMES19>T65</MesIdeMES19><DatOfPreMES9>20240505</DatOfPreMES9><HEAHEA><RefNumHEA4>LRN-R-65</RefNumHEA4>" +
                "<DocNumHEA5>24MK65</DocNumHEA5><AccDatHEA158>20240505</AccDatHEA158><GraTotTaxAmoHEA1>1500.50</GraTotTaxAmoHEA1></HEAHEA>" +
                "<TRACONCE1><NamCE17>Importer</NamCE17><PosCodCE123>1000</PosCodCE123></TRACONCE1><GOOITEGDS><IteNumGDS7>1</IteNumGDS7><CusValAmoGDI1>10000.25</CusValAmoGDI1>" +
                "<TXINFO><TXtypetax>B00</TXtypetax><TXAmountTax>1500.50</TXAmountTax></TXINFO></GOOITEGDS></IMD65A>");
            // Import with role Other, unlike the Export and Dispatch defaults.
            Assert.Equal(5, Retrieve("3", 403, "LRN-R-65", "Import", "Other"));

            var head = Job.Rows("SELECT NamCE17, PosCodCE123, GraTotTaxAmoHEA1 FROM WS_CDEPS_Fakturi_MessIMD65A_Head WHERE LRN = 'LRN-R-65'").Rows[0];
            Assert.Equal("Importer", head["NamCE17"]);
            // The postal code is expected as text, "1000".
            Assert.Equal("1000", head["PosCodCE123"]);
            Assert.Equal(1500.5, head["GraTotTaxAmoHEA1"]);
            var tax = Job.Rows("SELECT IteNumGDS7, CusValAmoGDI1, TXtypetax, TXAmountTax FROM WS_CDEPS_Fakturi_MessIMD65A_Item WHERE LRN = 'LRN-R-65'").Rows[0];
            Assert.Equal(1, tax["IteNumGDS7"]);
            Assert.Equal("B00", tax["TXtypetax"]);
            Assert.Equal(10000.25, tax["CusValAmoGDI1"]);
            Assert.Equal(1500.5, tax["TXAmountTax"]);
        }

        [Fact]
        public void UnknownKeyEndsWithNotFound()
        {
            // No message written by these tests carries LRN-R-NONE, so the job is expected to end
            // with 6.
            Assert.Equal(6, Retrieve("3", 404, "LRN-R-NONE"));
        }

        [Fact]
        public void ByDateAndTimeServiceEndNormally()
        {
            // This message's date has six digits, unlike the eight-digit dates in the other
            // messages.
            Inbox("bydate", "<CC528A><MesIdeMES19>D1</MesIdeMES19><DatOfPreMES9>180315</DatOfPreMES9><HEAHEA><RefNumHEA4>LRN-R-2018</RefNumHEA4></HEAHEA></CC528A>");
            // No job values are passed, so args[15..22] are all "0"; both jobs are expected to
            // exit with 0.
            Assert.Equal(0, Job.Run(Job.WorkDir("bydate"), Job.Args("4", 1, "0", 1)));
            Assert.Equal(0, Job.Run(Job.WorkDir("time"), Job.Args("6", 1, "0", 1)));
        }
    }
}
