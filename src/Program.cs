/*
 * Reads a long positional argument list, sets a process-wide culture, and dispatches on the
 * operation code in args[6] to one of many service-call methods, each given credentials, database
 * connection values, record keys and certificate details. Only the first matching branch runs; an
 * unknown code reaches the final return without calling anything. CallSubmissionServiceSubmit
 * reads an XML file and signs it with a certificate chosen by serial number. It saves the result
 * under C:\CDEPS\OUT, sends it through a ServiceModel client, and writes the reference values,
 * response and certificate identity to the database before passing its outcome to CallExitCode.
 * Signing comes before both saving and sending, so the same text is stored and submitted.
 */
using System;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using RenveLio.SubmissionServiceReference;


using System.Net.Security;
using RenveLio;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Security.AccessControl;
using Microsoft.Win32;
using System.IO.Compression;
using System.Globalization;

namespace RenveLio
{
    partial class Program
    {
        /// <summary>
        /// Registry-style key path that ends in a backslash, so a subkey or value name such as
        /// subkey_user_name can be appended directly.
        /// </summary>
        const string userRoot = "Software\\Obtelin\\CDEPSMK\\";
        const string subkey_user_name = "USER_NAME";
        /// <summary>
        /// Fixed label text identifying this executable and its build.
        /// </summary>
        const string exe_version = "RenveLio v 1.0.0.1 26.06.2020";

        /// <summary>
        /// Arguments are positional: args[6] picks the operation, and indices 0 to 14 and 25 to 27
        /// are read before any branch. Fewer than 28 arguments therefore throws
        /// IndexOutOfRangeException even for operation codes that need only a few values. Branches
        /// that read indices 15 to 22 rely on the same positions.
        /// </summary>
        static void Main(string[] args)
        {
            // Sets the default culture for threads that have not set their own. Culture-sensitive
            // parsing such as the DateTime.Parse calls below depends on the culture in effect, so
            // callers must pass timestamps in a form that culture accepts.
            CultureInfo culture = new CultureInfo("mk-MK");
            CultureInfo.DefaultThreadCurrentCulture = culture;

            // fakturaRb stays a string here and is parsed to int inside each branch. mssTimestamp
            // is likewise parsed per branch, so a bad value only fails in branches that use it.
            string fakturaRb = args[0];
            string mssTimestamp = args[1];

            // args[2] is the XML file path, used by the submission branches and by the "5"/"25"
            // branch; retrieval and parameter branches do not receive it.
            string fileNameToSendSad = args[2];
            string username = args[3];
            string password = args[4];
            string traderID = args[5];
            string serverType = args[6];

            // Database server, database name, user and password, in that order, forwarded to every
            // branch that records results.
            string server = args[7];
            string dbName = args[8];
            string dbUser = args[9];
            string dbPassword = args[10];

            // These four int.Parse calls run for every operation code, so a non-numeric value in
            // args[11] to args[14] throws FormatException before dispatch, even for "2", which
            // returns at once. For example, "12a" in args[12] stops the program here.
            int KorLokId = int.Parse(args[11]);
            int KorRBR = int.Parse(args[12]);
            int KorLokRBR = int.Parse(args[13]);
            int KorLiceRBR = int.Parse(args[14]);

            // Client-side identification values forwarded unchanged to the called methods
            // alongside each request.
            string kasperV = args[25];
            string compNameCr = args[26];
            string macPhysAddrCr = args[27];

            #region **********CDEPS**********

            // Codes are compared as exact strings, so "01" or "1 " matches no branch and falls
            // through to the final return. Code 1 is the plain submission path implemented below.
            if (serverType == "1")
            {
                // serialNumber selects the signing certificate; system and systemRole come from
                // args[17] and args[18].
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                // Submission branches read only keyType and keyValue from the message fields.
                // args[19] and args[20] are not read here, unlike in the retrieval branches.
                string keyType = args[21];
                string keyValue = args[22];
                
                // The numeric form of serverType travels as ID_MetodCall and is stored with the
                // response, so the database row records which operation produced it.
                CallSubmissionServiceSubmit(username, password, traderID, fileNameToSendSad, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), serialNumber, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, system, systemRole, int.Parse(serverType), kasperV, compNameCr, macPhysAddrCr, keyType, keyValue);
            }              
            else if (serverType == "2")
            {
                // Code "2" ends the program with no service call.
                return;
            }                
            else if (serverType == "3")
            { 
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];

                // args[19] is read as the message type and args[20] as the direction, but the call
                // below passes keyType, messageDirection, messageType in that order. Keep the
                // positions aligned with the callee's parameters when editing.
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                // Retrieval-by-key calls take keyValue right after the timestamp and pass no file
                // path, since nothing is read from disk here.
                CallRetrievalGetByKey(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }

            #endregion

            #region **********CDEPS**********

            else if (serverType == "4")
            {                
                // Takes no arguments, so none of the values parsed above reach this path.
                CallRetrievalGetByDate();
            }

            #endregion

            #region **********SMK--ITO**********

            else if (serverType == "5" || serverType == "25")
            {
                // Re-reads the raw args positions rather than the locals; the values are the same
                // ones parsed above. serverType is passed as its string, so the callee can still
                // tell "5" from "25".
                CreateITORequest(args[2], int.Parse(args[11]), int.Parse(args[12]), int.Parse(args[13]), int.Parse(args[0]), DateTime.Parse(args[1]),  int.Parse(args[14]), args[7], args[8], args[9], args[10], serverType);
            }

            #endregion

            #region **********SMK--Time_Service**********

            else if (serverType == "6")
            {
                // The returned system time is kept only in this local; nothing else in Main reads
                // it.
                string systemTime = CallTimeService();
            }

            #endregion

            #region ********** IKD **********

            else if (serverType == "11")
            {
                // Uses the same argument positions as code "1" but routes to the ZZI submission
                // method.
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string keyType = args[21];
                string keyValue = args[22];

                // Same parameter list and order as CallSubmissionServiceSubmit, so any change to
                // that signature has to be mirrored across all the submit-style calls.
                CallZZISubmissionServiceSubmit(username, password, traderID, fileNameToSendSad, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), serialNumber, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, system, systemRole, int.Parse(serverType), kasperV, compNameCr, macPhysAddrCr, keyType, keyValue);
            }
            else if (serverType == "13")
            {                
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                // ZZI counterpart of the code "3" retrieval, with an identical argument layout.
                CallZZIRetrievalGetByKey(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }

            #endregion

            #region ********** TEST - IKD **********

            else if (serverType == "21")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string keyType = args[21];
                string keyValue = args[22];

                // Code "21" mirrors code "11" for the test submission method; only the target
                // method differs.
                CallTestSubmissionServiceSubmit(username, password, traderID, fileNameToSendSad, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), serialNumber, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, system, systemRole, int.Parse(serverType), kasperV, compNameCr, macPhysAddrCr, keyType, keyValue);
            }
            else if (serverType == "23")
            {                
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                // Code "23" mirrors code "13" for the test retrieval method.
                CallTestRetrievalGetByKey(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }

            #endregion

            #region ********** BELMENIA **********

            else if (serverType == "31")
            { 
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string keyType = args[21];
                string keyValue = args[22];

                // Code "31" sends a file through the Belmenia submission method, with the same
                // layout as code "1".
                CallBelmeniaSubmissionServiceSubmit(username, password, traderID, fileNameToSendSad, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), serialNumber, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, system, systemRole, int.Parse(serverType), kasperV, compNameCr, macPhysAddrCr, keyType, keyValue);
            }
            else if (serverType == "33")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                // Code "33" retrieves by key through the Belmenia retrieval method.
                CallBelmeniaRetrievalGetByKey(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }

            #endregion

            #region ********** BELMENIA-TEST **********

            else if (serverType == "41")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string keyType = args[21];
                string keyValue = args[22];

                // Code "41" is the test-named twin of code "31".
                CallBelmeniaTestSubmissionServiceSubmit(username, password, traderID, fileNameToSendSad, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), serialNumber, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, system, systemRole, int.Parse(serverType), kasperV, compNameCr, macPhysAddrCr, keyType, keyValue);
            }
            else if (serverType == "43")
            {                
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                // Code "43" is the test-named twin of code "33".
                CallBelmeniaTestRetrievalGetByKey(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }

            #endregion

            #region ********** TEST_SERVICES **********

            else if (serverType == "211")
            {
                // Although the method name starts with Submit, this branch passes no file path; it
                // uses the retrieval-style argument layout with keyValue, keyType, direction and
                // type.
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                // Code "211" pairs with code "221", which calls the Test-named variant with the
                // same arguments.
                CallBelmeniaSubmitCosts(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "212")
            {                
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                // Code "212" pairs with code "222" for the Test-named get-costs method.
                CallBelmeniaGetCosts(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }

            #endregion

            #region ********** TEST-CIS **********

            else if (serverType == "221")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                // Test-named counterpart of code "211".
                CallBelmeniaTestSubmitCosts(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "222")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                // Test-named counterpart of code "212".
                CallBelmeniaTestGetCosts(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }

            #endregion

            #region ********** TEST-FIAT **********

            else if (serverType == "201")
            {                
                // The 2xx codes run in production/test pairs: 201/202, 203/204, 205/206, 207/208,
                // 213/223, 214/224, 231/232, 233/234, 235/236 and 237/238. Any 2xx code not
                // listed, such as "209", falls through to the final return.
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                // Company-parameter submission; code "202" calls the Test-named variant.
                CallBelmeniaSubmitCompanieParam(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "202")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                CallBelmeniaTestSubmitCompanieParam(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "203")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                // Company-parameter retrieval; code "204" calls the Test-named variant.
                CallBelmeniaGetCompanieParam(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "204")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                CallBelmeniaTestGetCompanieParam(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "205")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                // Device-parameter submission; code "206" calls the Test-named variant.
                CallBelmeniaSubmitDeviceParam(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "206")
            {                
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                CallBelmeniaTestSubmitDeviceParam(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "207")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                // Device-parameter retrieval; code "208" calls the Test-named variant.
                CallBelmeniaGetDeviceParam(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "208")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                CallBelmeniaTestGetDeviceParam(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "213")
            {                
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                // StavSIF submission; code "223" calls the Test-named variant.
                CallBelmeniaSubmitStavSIF(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "223")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                CallBelmeniaTestSubmitStavSIF(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "214")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                // StavSIF retrieval; code "224" calls the Test-named variant.
                CallBelmeniaGetStavSIF(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "224")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                CallBelmeniaTestGetStavSIF(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "235")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                // User-parameter submission; code "236" calls the Test-named variant.
                CallBelmeniaSubmitUserParam(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "236")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                CallBelmeniaTestSubmitUserParam(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "237")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                // User-parameter retrieval; code "238" calls the Test-named variant.
                CallBelmeniaGetUserParam(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "238")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                CallBelmeniaTestGetUserParam(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "231")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                // Certificate-parameter submission; code "232" calls the Test-named variant.
                CallBelmeniaSubmitCertParam(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "232")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                CallBelmeniaTestSubmitCertParam(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "233")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                // Certificate-parameter retrieval; code "234" calls the Test-named variant.
                CallBelmeniaGetCertParam(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }
            else if (serverType == "234")
            {
                string serialNumber = args[15];
                string system = args[17];
                string systemRole = args[18];
                string messageType = args[19];
                string messageDirection = args[20];
                string keyType = args[21];
                string keyValue = args[22];

                CallBelmeniaTestGetCertParam(username, password, traderID, server, dbName, dbUser, dbPassword, int.Parse(fakturaRb), DateTime.Parse(mssTimestamp), keyValue, KorLokId, KorRBR, KorLokRBR, keyType, messageDirection, messageType, system, systemRole, KorLiceRBR, int.Parse(serverType), kasperV, serialNumber, compNameCr, macPhysAddrCr);
            }

            #endregion

            // Reached after any branch's method returns and for every unmatched code. Main itself
            // sets no exit code, so any reported code comes from the called methods.
            return;
        }

        /// <summary>
        /// The sequence is: read the file, sign the XML, save a copy, submit it, collect references
        /// from the document, response and certificate, insert one database row, then report an
        /// exit code. Exceptions raised before the try block, such as a missing file, malformed XML
        /// or a missing output folder, are not mapped to exit codes here and propagate to Main.
        /// </summary>
        static void CallSubmissionServiceSubmit(string username, string password, string traderID, 
            string filePath, string server, string dbName, string dbUser, string dbPass, int fakturaRb, 
            DateTime datPresm, string serialNumber, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR,
            string system, string systemRole, int ID_MetodCall, string kasperV, string CompNameCr, string MacPhysAddrCr, string keyType, string keyValue)
        {
            // Set to 7 or 8 only when the submit call returns a response; otherwise it stays 0.
            int cExitCode = 0;

            // A parameterless generated client takes its endpoint and binding from the application
            // configuration.
            SubmissionPortTypeClient client = new SubmissionPortTypeClient();
            SubmitRequestType request = new SubmitRequestType();

            request.credentials = new CredentialsType()
            {
                password = password,
                username = username
            };
            // isXmlString marks xmlContent as carrying the document as text rather than as a
            // structured object.
            request.isXmlString = true;
            request.traderID = traderID;

            // Reads the whole file into memory. LoadXml then throws XmlException for malformed
            // content, outside the try block.
            StreamReader sr = new StreamReader(filePath);
            string xmlData = sr.ReadToEnd();
            sr.Close();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlData);
            // Only the backslash is treated as a separator, so the last element is the bare file
            // name. For example, "D:\in\sad7.xml" gives "sad7.xml".
            string[] pathParts = filePath.Split(new Char[] { '\\' });

            // Certificate chosen by serialNumber; its Issuer, Subject and Thumbprint are also
            // stored in the database row below.
            X509Certificate2 cert = GetCertificates(serialNumber);

            // Signing happens before the copy is written and before xmlContent is set. Both
            // therefore use doc.InnerXml as it stands after this call.
            SignXml(doc, cert);

            // Keeps only the file name and places it under the fixed output folder. An existing
            // file with that name is overwritten, and a missing folder throws
            // DirectoryNotFoundException.
            string OutFilePath = "C:\\CDEPS\\OUT\\" + pathParts[pathParts.Count() - 1];
            File.WriteAllText(OutFilePath, doc.InnerXml);
            //***********Save all outs xmls to location "C:\CDEPS"**************

            request.xmlContent = doc.InnerXml;

            // The handler is added to a process-wide delegate before submit, so it applies to this
            // request. It accepts a server certificate only when SslPolicyErrors is None.
            ServicePointManager.ServerCertificateValidationCallback += (sender, certificate, chain, sslPolicyErrors) => { return sslPolicyErrors == SslPolicyErrors.None; };
            SubmitResponseType response = null;

            try
            {
                // code is compared through its string form. A response whose code text is exactly
                // "OK" yields 8; any other code yields 7.
                response = client.submit(request);
                if (response.responseState.code.ToString() != "OK")
                    cExitCode = 7;
                else
                    cExitCode = 8;
            }
            catch (WebException we)
            {
                // ProtocolError means the server answered with an HTTP error status, which maps to
                // 2. Other web failures, such as name resolution or connection failures, map to
                // 999.
                if (we.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
            catch (CommunicationException)
            {
                // FaultException derives from CommunicationException, so SOAP faults as well as
                // channel failures map to 2.
                CallExitCode(2);
            }
            catch (Exception)
            {
                // Catches everything else, including TimeoutException and a NullReferenceException
                // if responseState is null, and maps it to 999. The order of the catch blocks
                // keeps the more specific types above this one.
                CallExitCode(999);
            }

            // The reference starts empty and takes keyValue only when keyType is exactly "LRN",
            // compared case-sensitively.
            string refEntry = string.Empty;
            if (keyType.Equals("LRN"))
            {
                refEntry = keyValue;
            }
            
            // The first RefNumHEA4 element in document order, if present, overrides the LRN value.
            // For example, keyType "LRN" with keyValue "A1" gives "A1" when the tag is absent, and
            // "B2" when the file has RefNumHEA4 "B2".
            if (doc.GetElementsByTagName("RefNumHEA4").Count > 0)
                refEntry = doc.GetElementsByTagName("RefNumHEA4")[0].InnerText;

            // refDecl stays an empty string when the document has no DocNumHEA5 element.
            string refDecl = "";
            if (doc.GetElementsByTagName("DocNumHEA5").Count > 0)
                refDecl = doc.GetElementsByTagName("DocNumHEA5")[0].InnerText;

            // The Issuer distinguished name is split on every comma, so a quoted value containing
            // a comma would be split into pieces.
            string[] issuers = cert.Issuer.Split(new Char[] { ',' });
            string subjectCN = getCNFromCert(cert.Subject);

            string issuerName = string.Empty;
            foreach (var item in issuers)
            {
                // Splits each piece on "=", so a value that itself contains "=" keeps only the
                // text before its second "=".
                string[] s = item.Split(new Char[] { '=' });
                if (s[0].Trim().Equals("O"))
                {
                    // Takes the first O part and keeps its value as written. For example, issuer
                    // "CN=Root CA, O=Example Org" gives "Example Org", while an issuer without O
                    // leaves this empty.
                    issuerName = s[1];
                    break;
                }
            }

            // Combines the subject's CN and the issuer's O, separated by " ; ". For example,
            // "Signer Name ; Example Org".
            string IssuerCert = subjectCN + " ; " + issuerName;
            string ThumbprintCert = cert.Thumbprint;

            // resStatus is never assigned after this line, so an empty string is what
            // InsertResponseInDb receives.
            string resStatus = string.Empty;
            string strRefMes = string.Empty;
            string strRefCor = string.Empty;
            // The root element's qualified name, including any prefix, is recorded as the message
            // type.
            string messType = doc.DocumentElement.Name;
            // Message and correlation identifiers are taken from the first matching element each,
            // and stay empty when the tag is absent.
            XmlNodeList nl_mesIde = doc.GetElementsByTagName("MesIdeMES19");
            XmlNodeList nl_corIde = doc.GetElementsByTagName("CorIdeMES25");
            if (nl_mesIde.Count > 0)
                strRefMes = doc.GetElementsByTagName("MesIdeMES19")[0].InnerText;
            if (nl_corIde.Count > 0)
                strRefCor = doc.GetElementsByTagName("CorIdeMES25")[0].InnerText;

            string responseText = string.Empty;
            string referenceUuid = string.Empty;
            string responseStatusCode = string.Empty;
            // Only a non-null referenceUuid is copied; otherwise an empty string is stored.
            if (response.responseReference.referenceUuid != null)
                referenceUuid = response.responseReference.referenceUuid;

            // The response code and description are recorded as returned, so the row holds the
            // service's own text even when cExitCode is 7.
            if (response.responseState != null)
            {
                responseStatusCode = response.responseState.code.ToString();
                responseText = response.responseState.description;
            }

            //************WRITE SUBMISSION RESPONSE TO DATABASE********** 
            InsertResponseInDb(server, dbName, dbUser, dbPass, fakturaRb, datPresm, referenceUuid,
                responseStatusCode, KorLokId, KorRBR, KorLokRBR, resStatus, responseText, refEntry, refDecl, KorLiceRBR, username, traderID, messType, strRefMes, strRefCor, system, systemRole, ID_MetodCall, IssuerCert, ThumbprintCert, kasperV, CompNameCr, MacPhysAddrCr);
            // The database insert runs before the exit code is reported, so the row is written
            // first. The value passed is the one chosen in the try block.
            CallExitCode(cExitCode);
        }
        
    }
}
