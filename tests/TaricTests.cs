/*
 * Checks the TARIC calculation job by writing a query file to a fresh work directory, running the
 * program on it and reading what it stored in the WS_ITE_CALCXML_* tables. Calculate bundles those
 * steps and returns the exit code. Each test uses its own invoice number (faktura), so rows from
 * one test are not counted by another. The success test seeds a stale row first to prove the run
 * replaces the invoice's earlier rows; the failure tests assert only the exit code.
 */
using System;
using System.IO;
using Xunit;

namespace RenveLio.Tests
{
    // Jobs 5 and 25: the TARIC query of args[2] goes to the calculation service whose URL the database holds; the
    // invoice's ITE rows are cleared and the answer is stored through the WS_ITE_CALCXML_* adapters.
    public class TaricTests
    {
        /// <summary>
        /// Two goods items: item 1 (8471300000, CN, value 1000) and item 2 (0201100000, DE, value
        /// 200); the Cyrillic transaction text is expected back unchanged in WS_ITE_CALCXML_QNF.
        /// </summary>
        const string Query = "<TARIC_query id=\"SADSCREEN\"><QINF><transaction Id=\"Увоз-1\">Увоз-1</transaction><language Id=\"EN\">EN</language>" +
            "<currency Id=\"MKD\">MKD</currency></QINF><SAD><CUR><currency>EUR</currency></CUR>" +
            "<ITM id=\"1\"><GDS nbr=\"8471300000\"/><geo_area_id>CN</geo_area_id><customs_value>1000</customs_value><net_weight>5</net_weight></ITM>" +
            "<ITM id=\"2\"><GDS nbr=\"0201100000\"/><geo_area_id>DE</geo_area_id><customs_value>200</customs_value><net_weight>10</net_weight></ITM>" +
            "</SAD></TARIC_query>";

        static int Calculate(string serverType, int faktura, string query)
        {
            // The directory name joins server type and invoice, so job 5 for invoice 505 uses
            // taric5505.
            string dir = Job.WorkDir("taric" + serverType + faktura);
            File.WriteAllText(Path.Combine(dir, "query.xml"), query);
            return Job.Run(dir, Job.Args(serverType, faktura, "query.xml", 1));
        }

        [Theory]
        [InlineData("5")]
        public void StoresTheCalculationOfEachGoodsItem(string serverType)
        {
            // For job 5 this gives invoice 505, distinct from the 510 and 511 used by the failure
            // tests.
            int faktura = 500 + int.Parse(serverType);
            // This stale row must be gone after the run: if it were kept, the count below would be
            // 3 instead of 2.
            Job.Exec("INSERT INTO WS_ITE_CALCXML_SAD_ITM (KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, gds_nbr) VALUES (1, 1, 1, " + faktura + ", '2024-05-02', 'stale')");
            Assert.Equal(15, Calculate(serverType, faktura, Query));

            // Ordering by the text gds_nbr puts 0201100000 before 8471300000, so Rows[0] is query
            // item 2 and Rows[1] is item 1.
            var items = Job.Rows("SELECT gds_nbr, fullAmountDuties FROM WS_ITE_CALCXML_SAD_ITM WHERE FakturaRB = " + faktura + " ORDER BY gds_nbr");
            Assert.Equal(2, items.Rows.Count);
            Assert.Equal("0201100000", items.Rows[0]["gds_nbr"]);
            Assert.Equal(3513.0, items.Rows[0]["fullAmountDuties"]);
            Assert.Equal(12521.0, items.Rows[1]["fullAmountDuties"]);
            Assert.Equal("N853", Job.Scalar("SELECT missCert FROM WS_ITE_CALCXML_SAD_ITM_missCerts WHERE FakturaRB = " + faktura));
            Assert.Equal("Увоз-1", Job.Scalar("SELECT transaction_val FROM WS_ITE_CALCXML_QNF WHERE FakturaRB = " + faktura));
            Assert.Equal("MKD", Job.Scalar("SELECT currency FROM WS_ITE_CALCXML_QNF WHERE FakturaRB = " + faktura));
            // Only a lower bound is checked for the tax measure rows across both items.
            Assert.True(Convert.ToInt32(Job.Scalar("SELECT count(*) FROM WS_ITE_CALCXML_SAD_ITM_MEA_TAX WHERE FakturaRB = " + faktura)) >= 4);
        }

        [Fact]
        public void DatabaseThatCannotBeReachedEndsWithDatabaseError()
        {
            string dir = Job.WorkDir("taric-nodb");
            File.WriteAllText(Path.Combine(dir, "query.xml"), Query);
            var args = Job.Args("5", 511, "query.xml", 1);
            // Element 10 gets a wrong value, as in the submission tests, and the run must return
            // 4.
            args[10] = "wrong";
            Assert.Equal(4, Job.Run(dir, args));
        }

        [Fact]
        public void QueryTheServiceCannotAnswerEndsWithProtocolError()
        {
            // The query has an empty QINF and no SAD section; the run is expected to return 2.
            Assert.Equal(2, Calculate("5", 510, "<TARIC_query><QINF/></TARIC_query>"));
        }
    }
}
