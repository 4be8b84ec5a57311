/*
 * Seeds a cost invoice or a tariff item directly in the database, runs the submit job, deletes
 * what was seeded and runs the matching get job, so the rows read afterwards can only have been
 * written by the get. Each test asserts the program's exit code: 10 after each half of a round
 * trip, and 11 when the service has nothing kept for the key.
 */
using Xunit;

namespace RenveLio.Tests
{
    // Jobs 211/221 and 212/222: an invoice's costs go to the Belmenia (test) service and come back into the database;
    // 213/223 and 214/224 the same for the tariff items.
    public class CostsTests
    {
        /// <summary>
        /// Deletes before inserting, so a rerun starts from the same rows; the head and the item
        /// both use faktura as ID and FakturaRB (e.g. 211 for both) and share korRbr and the LRN.
        /// </summary>
        static void Invoice(int faktura, int korRbr, string lrn)
        {
            Job.Exec("DELETE FROM TrosociHead WHERE FakturaRB = " + faktura + "; DELETE FROM TrosociItem WHERE FakturaRB = " + faktura + ";" +
                "INSERT INTO TrosociHead (ID, KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, LRN, Komintent, CarOESN_PrijCarS, StrFirmaRBr, FinBanZak, FinBanZakD, VaziZa, " +
                "KursVal, NetoVk, TrosFakVk, FaktVredVK, KoletiBr, BrutoTezVk, VkNaimen, RegBrD, UtvBrD, ResBr1D, ResBr2D, ResBr3D, Utvrdeno, PominalaGranica, " +
                "KontBrD, Zakluceno) VALUES (" + faktura + ", 1, " + korRbr + ", 1, " + faktura + ", '2024-05-02', '" + lrn + "', 'Trade Ltd', 'MK001', 1, 0, '2024-05-01', 30, " +
                "61.5, 1000, 50, 1050, 3, 120, 1, '2024-05-02', '2024-05-02', '2024-05-02', '2024-05-02', '2024-05-02', false, false, '2024-05-02', false);" +
                "INSERT INTO TrosociItem (ID, KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, LRN, TrosokRBr, StavSIF, TrosokVredDEN, GrSubjBr, TrosokDokD) " +
                "VALUES (" + faktura + ", 1, " + korRbr + ", 1, " + faktura + ", '2024-05-02', '" + lrn + "', 1, 'TR01', 2500, 'A', '2024-05-01')");
        }

        [Theory]
        [InlineData("211", "212")]
        [InlineData("221", "222")]
        public void CostsSubmittedComeBackIntoTheDatabase(string submit, string get)
        {
            // The submit job code doubles as the invoice number, e.g. "211" gives faktura 211 and
            // LRN "LRN-C-211", which keeps the two theory rows from touching each other's data.
            int faktura = int.Parse(submit);
            string lrn = "LRN-C-" + submit;
            Invoice(faktura, 7, lrn);
            Assert.Equal(10, Job.Belmenia(submit, faktura, 7, lrn));

            Job.Exec("DELETE FROM TrosociHead WHERE FakturaRB = " + faktura + "; DELETE FROM TrosociItem WHERE FakturaRB = " + faktura);
            Assert.Equal(10, Job.Belmenia(get, faktura, 7, lrn));
            // Rows[0] throws if the get wrote no head row, so an empty result fails here rather
            // than at the value checks.
            var head = Job.Rows("SELECT Komintent, CarOESN_PrijCarS FROM TrosociHead WHERE FakturaRB = " + faktura).Rows[0];
            Assert.Equal("Trade Ltd", head["Komintent"]);
            Assert.Equal("MK001", head["CarOESN_PrijCarS"]);
            // The expected value is a double, so the check passes only if the column comes back
            // from the reader as a double.
            Assert.Equal(2500.0, Job.Scalar("SELECT TrosokVredDEN FROM TrosociItem WHERE FakturaRB = " + faktura + " AND StavSIF = 'TR01'"));
        }

        [Fact]
        public void CostsNotKeptByTheServiceEndWithNothingReceived()
        {
            // Invoice 290 and this LRN are never seeded, so the get finds nothing and is expected
            // to end with 11.
            Assert.Equal(11, Job.Belmenia("212", 290, 7, "LRN-C-NONE"));
        }

        [Theory]
        [InlineData("213", "214", 13)]
        [InlineData("223", "224", 23)]
        public void TariffItemsSubmittedComeBackIntoTheDatabase(string submit, string get, int korRbr)
        {
            // Tariff rows are keyed by KorRBR only (13 or 23 here), while the invoice number
            // passed to the job stays 1.
            Job.Exec("DELETE FROM TblStavSIF WHERE KorRBR = " + korRbr + "; INSERT INTO TblStavSIF (KorRBR, StavRBR, StavSIF, StavNAZ, StavEdNabCena, StavEdCena, " +
                "StavDDV, StavDef, IsActive, iKodStrMak) VALUES (" + korRbr + ", '1', 'TR01', 'Freight', 10, 12, 18, true, true, 807)");
            Assert.Equal(10, Job.Belmenia(submit, 1, korRbr, "LRN-T-" + submit));

            Job.Exec("DELETE FROM TblStavSIF WHERE KorRBR = " + korRbr);
            Assert.Equal(10, Job.Belmenia(get, 1, korRbr, "LRN-T-" + submit));
            var row = Job.Rows("SELECT StavSIF, StavNAZ, StavEdCena FROM TblStavSIF WHERE KorRBR = " + korRbr).Rows[0];
            Assert.Equal("TR01", row["StavSIF"]);
            Assert.Equal("Freight", row["StavNAZ"]);
            Assert.Equal(12.0, row["StavEdCena"]);
        }
    }
}
