/*
 * Builds the 28-argument command line of a job, runs the built executable under mono with a time
 * limit and returns its exit code, and gives the tests short database helpers that each open their
 * own connection. The paths and the certificate serial are read once, when the class is first
 * used, so a missing serial.txt makes every test fail. Parallel test runs are switched off for the
 * assembly because all tests share one database, one inbox and whole-table deletes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RenveLio.Tests
{
    // Runs the built RenveLio.exe as the front end does (mono, 28 arguments) against the stand-ins that test.sh started,
    // and reads the PELVIVEL database through the SQL Server stand-in.
    static class Job
    {
        public const string Server = "127.0.0.1,14330";
        public const string ConnectionString = "Data Source=127.0.0.1,14330;Initial Catalog=PELVIVEL;User ID=renvelio;Password=renvelio";
        public static readonly string Root = FindRoot();
        public static readonly string Exe = Path.Combine(Root, "src", "bin", "Release", "net48", "RenveLio.exe");
        public static readonly string RunDir = Environment.GetEnvironmentVariable("RUN_DIR") ?? "/tmp/renvelio-run";
        public static readonly string Serial = File.ReadAllText(Path.Combine(RunDir, "cert", "serial.txt")).Trim();
        public static readonly string Inbox = Path.Combine(RunDir, "inbox");

        /// <summary>
        /// Walks up from the test binaries' folder until it finds src/RenveLio.csproj; if none is
        /// found, Parent eventually becomes null and the loop throws.
        /// </summary>
        static string FindRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "src", "RenveLio.csproj")))
                dir = dir.Parent;
            return dir.FullName;
        }

        // The 28 arguments: fakturaRb, timestamp, file, user, password, traderID, serverType, server, database, db user,
        // db password, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, args[15..22] of the job, two unused, Kaspersky version, computer, MAC.
        public static string[] Args(string serverType, int faktura, string file, int korRbr, params string[] job)
        {
            // The first fifteen values are fixed apart from the invoice number, the file, the
            // server type and KorRBR.
            var a = new List<string> { faktura.ToString(), "2024-05-02", file, "broker", "secret", "MK0000000000001", serverType,
                Server, "PELVIVEL", "renvelio", "renvelio", "1", korRbr.ToString(), "1", "1" };
            // Exactly eight job values follow, padded with "0": a call with no job values gives
            // args[15..22] all "0", and any values past the eighth are dropped.
            for (int i = 0; i < 8; i++)
                a.Add(i < job.Length ? job[i] : "0");
            a.AddRange(new[] { "0", "0", "11.0", "PC-1", "00-11-22-33-44-55" });
            return a.ToArray();
        }

        public static int Run(string workDir, string[] args)
        {
            Directory.CreateDirectory(workDir);
            // Each argument is wrapped in double quotes so values containing spaces stay one
            // argument.
            var psi = new ProcessStartInfo("mono", Exe + " " + string.Join(" ", Array.ConvertAll(args, x => "\"" + x + "\"")))
            {
                WorkingDirectory = workDir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            // Sets http_proxy so HTTP clients in the program that honour it go through local port
            // 18080.
            psi.EnvironmentVariables["http_proxy"] = "http://127.0.0.1:18080";
            psi.EnvironmentVariables["LANG"] = "mk_MK.UTF-8"; // the brokers' culture: "," decimal, "." group separator
            using (var p = Process.Start(psi))
            {
                // Standard output and then standard error are read in full and saved together as
                // run.log in the work dir.
                string output = p.StandardOutput.ReadToEndAsync().Result + p.StandardError.ReadToEnd();
                // After 120000 ms, two minutes, the process is killed so a hung job cannot stall
                // the whole run.
                if (!p.WaitForExit(120000))
                    p.Kill();
                File.WriteAllText(Path.Combine(workDir, "run.log"), output);
                return p.ExitCode;
            }
        }

        // A Belmenia job: the certificate's serial number in args[15], the LRN (key value) in args[22].
        public static int Belmenia(string serverType, int faktura, int korRbr, string lrn)
        {
            return Run(WorkDir("belmenia" + serverType + lrn), Args(serverType, faktura, "0", korRbr, Serial, "0", "Import", "Other", "0", "0", "LRN", lrn));
        }

        public static string WorkDir(string name)
        {
            // Deletes any earlier folder of the same name, so run.log and any files the program
            // writes there come from this run only.
            string dir = Path.Combine(Path.GetTempPath(), "renvelio-tests", name);
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static object Scalar(string sql)
        {
            using (var cn = new SqlConnection(ConnectionString))
            using (var cmd = new SqlCommand(sql, cn))
            {
                cn.Open();
                // Returns the first column of the first row, or null when the query returns no
                // rows.
                return cmd.ExecuteScalar();
            }
        }

        public static int Exec(string sql)
        {
            using (var cn = new SqlConnection(ConnectionString))
            using (var cmd = new SqlCommand(sql, cn))
            {
                cn.Open();
                // Returns the number of affected rows; no caller here uses it.
                return cmd.ExecuteNonQuery();
            }
        }

        public static DataTable Rows(string sql)
        {
            var dt = new DataTable();
            using (var cn = new SqlConnection(ConnectionString))
            using (var da = new SqlDataAdapter(sql, cn))
                da.Fill(dt);
            return dt;
        }
    }
}
