/*
 * Runs the program end to end for each submission job and checks both the signed copy it leaves on
 * disk and the row it writes to WSResponses. Each test writes a declaration into its own work
 * directory and builds the argument array through Job.Args. It then asserts the exit code from
 * Job.Run before reading the database. Declaration and Args are shared by every test; the other
 * tests change one argument (the password or element 10) or the registry to reach each outcome.
 */
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace RenveLio.Tests
{
    // Jobs 1, 11, 21, 31, 41: sign a declaration, keep the C:\CDEPS\OUT\ copy, submit it, record the answer in WSResponses.
    public class SubmissionTests
    {
        static string Declaration(string dir, string lrn)
        {
            // The LRN appears twice, prefixed with M in MesIdeMES19 and bare in RefNumHEA4; the
            // tests later look up WSResponses by the bare LRN.
            File.WriteAllText(Path.Combine(dir, "decl.xml"),
                "<CC015B><MesIdeMES19>M" + lrn + "</MesIdeMES19><HEAHEA><RefNumHEA4>" + lrn + "</RefNumHEA4></HEAHEA></CC015B>");
            return "decl.xml";
        }

        static string[] Args(string serverType, string file, string lrn, string password = "secret")
        {
            var a = Job.Args(serverType, 100, file, 1, Job.Serial, "0", "Export", "Dispatch", "0", "0", "LRN", lrn);
            // Element 4 of the array from Job.Args is overwritten afterwards, so a caller can vary
            // the password without rebuilding the other arguments; the default lets the passing
            // tests leave it out.
            a[4] = password;
            return a;
        }

        [Theory]
        [InlineData("1")]
        [InlineData("11")]
        [InlineData("21")]
        [InlineData("31")]
        [InlineData("41")]
        public void SubmitsSignedDeclarationAndRecordsTheAnswer(string serverType)
        {
            string dir = Job.WorkDir("submit" + serverType), lrn = "LRN-S-" + serverType;
            Assert.Equal(8, Job.Run(dir, Args(serverType, Declaration(dir, lrn), lrn)));

            // Because the second path is rooted, Path.Combine discards dir, and this reads the
            // fixed C:\CDEPS\OUT\ copy rather than a file in the work directory.
            string sent = File.ReadAllText(Path.Combine(dir, @"C:\CDEPS\OUT\decl.xml"));
            Assert.Contains("<Signature", sent);
            // Rows[0] throws if no WSResponses row carries this LRN, so a missing record fails
            // here rather than at the value checks.
            var row = Job.Rows("SELECT RespCode, RespUUID, MessageType, CERTIMEN FROM WSResponses WHERE LRN = '" + lrn + "'").Rows[0];
            Assert.Equal("OK", row["RespCode"]);
            Assert.NotEqual("", row["RespUUID"].ToString());
            Assert.Equal("CC015B", row["MessageType"]);
            Assert.Equal("RenveLio Test Signer ; RenveLio Test", row["CERTIMEN"]);
        }

        [Fact]
        public void RefusedSubmissionIsRecordedWithItsCode()
        {
            string dir = Job.WorkDir("submit-refused"), lrn = "LRN-S-REFUSED";
            // The same job 1 run, but with the password "wrong"; it is expected to return 7 and
            // still record the refusal code.
            Assert.Equal(7, Job.Run(dir, Args("1", Declaration(dir, lrn), lrn, "wrong")));
            Assert.Equal("FailedAuthenticationError", Job.Scalar("SELECT RespCode FROM WSResponses WHERE LRN = '" + lrn + "'"));
        }

        [Theory]
        [InlineData("1")]
        [InlineData("31")]
        public void DatabaseThatCannotBeReachedEndsWithDatabaseError(string serverType)
        {
            string dir = Job.WorkDir("submit-nodb"), lrn = "LRN-S-NODB";
            var args = Args(serverType, Declaration(dir, lrn), lrn);
            // Element 10 is replaced with a wrong value; both server types must then return 4, and
            // no row is checked.
            args[10] = "wrong";
            Assert.Equal(4, Job.Run(dir, args));
        }

        [Fact]
        public void RegistryKeyWithoutTheUserNameIsReadAsEmpty()
        {
            string dir = Job.WorkDir("submit-registry"), lrn = "LRN-S-REG";
            // CreateSubKey makes the key with no values, so the program finds the key but no user
            // name in it; the run must still return 8.
            Registry.CurrentUser.CreateSubKey(@"Software\Obtelin\CDEPSMK\1").Close();
            try
            {
                Assert.Equal(8, Job.Run(dir, Args("1", Declaration(dir, lrn), lrn)));
            }
            finally
            {
                // Deleting in finally removes the key even when the assertion fails, so it cannot
                // reach other tests that read the same key.
                Registry.CurrentUser.DeleteSubKey(@"Software\Obtelin\CDEPSMK\1");
            }
        }
    }
}
