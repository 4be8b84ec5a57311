/*
 * Calls SOAP retrieval and submission services and reports outcomes by passing numeric codes to
 * CallExitCode. Every method first loads the certificate selected by serialNumber, builds a "CN ;
 * O" label from its subject and issuer, takes its thumbprint, and gathers a registry value,
 * machine details and the database version. CallBelmeniaRetrievalGetByKey builds a keyed retrieval
 * request, stores each returned message through MessageParsingAndUpdate and records the response
 * in the database. The Get methods pull certificates, users, StavSIF rows or company data and
 * write them locally, while the Submit methods read local rows and post them. Codes used are 10
 * for success, 11 for a null result, 2 for an HTTP protocol error, 999 for other failures, and 3,
 * 5, 6, 9, 12 and 14 for specific outcomes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.ServiceModel;
using System.Xml;
using System.Data.SqlClient;
using System.Net.Security;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using RenveLio.BelmeniaRetrievalServiceReference;

namespace RenveLio
{
    partial class Program
    {
        #region CDIP-NCTS
        /// <summary>
        /// With messageDirection "0" it makes one call, reads index 0 of the returned array as the
        /// outgoing response and index 1 as the incoming one, parses the messages of both into the
        /// database and records the response. With any other direction it makes one call and only
        /// updates the Fakturi row from index 0. The final code combines the two per-direction
        /// codes.
        /// </summary>
        static void CallBelmeniaRetrievalGetByKey(string username, string password, string traderID, string server,
           string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId,
            int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system,
            string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            RetrievalServiceSoapClient client = new RetrievalServiceSoapClient();
            GetByKeyRequestType request = new GetByKeyRequestType();
            // Username and password travel inside the request object itself.
            request.credentials = new CredentialsType();
            request.credentials.password = password;
            request.credentials.username = username;
            // Packs the call inputs into one object for MessageParsingAndUpdate; ID_MetodCall is
            // cast to short to match the Arguments field.
            DBData.Arguments arguments = new DBData.Arguments(keyValue, KorLokId, KorRBR, KorLokRBR, fakturaRb, datPresm, system, systemRole, username, KorLiceRBR, traderID,
                (short)ID_MetodCall, kasperV, CompNameCr, MacPhysAddrCr);

            // The per-direction codes stay 0 unless the messageDirection "0" path sets them; they
            // are combined into ExitCode at the end.
            int ExitCode = 0;
            int outgoingExitCode = 0;
            int incomingExitCode = 0;
            DBData.DBParametars dbParametars = new DBData.DBParametars(server, dbName, dbUser, dbPass);

            // The certificate's subject CN, issuer organization and thumbprint are sent with the
            // service call and stored with the response.
            X509Certificate2 CurrentCert = GetCertificates(serialNumber);
            // The issuer is split on commas and each piece on '='; the first piece whose trimmed
            // key is exactly "O" supplies the organization. Example: issuer "CN=Root CA,
            // O=ExampleOrg, C=XX" gives pieces "CN=Root CA", " O=ExampleOrg" and " C=XX"; the
            // second matches, so Curr_org becomes "ExampleOrg". Only the key is trimmed, and a
            // value that contains a comma is cut at that comma.
            string[] issuerParts = CurrentCert.Issuer.Split(',');
            string CN_OF_CERT = getCNFromCert(CurrentCert.Subject);
            string Curr_org = string.Empty;
            foreach (string c in issuerParts)
            {
                string[] c_arr2 = c.Split('=');
                if (c_arr2[0].Trim().Equals("O"))
                {
                    Curr_org = c_arr2[1];
                    break;
                }
            }
            // With no O part in the issuer, Curr_org stays empty and the label ends in " ; ".
            string CN_ORG = CN_OF_CERT + " ; " + Curr_org;
            string thumbprint = CurrentCert.Thumbprint;
            // Registry value read for this KorLokId; its Value is sent with the call.
            DBData.MyRegister TRegCurrentUser = getValueRegCurrentUser(userRoot, subkey_user_name,KorLokId);
            string DBVersion = getDBVersion(dbParametars.User, dbParametars.Password, dbParametars.Server, dbParametars.Name);

            DBData.MyComputer myComputer = GetComputerValues();
            // keyType is matched case-insensitively by upper-casing; a value other than LRN, MRN,
            // GRN or ARC leaves request.keyType at its initial value, and a null keyType throws
            // here, outside any try.
            if (keyType.ToUpper() == "LRN") request.keyType = KeyTypeEnum.LRN;
            else if (keyType.ToUpper() == "MRN") request.keyType = KeyTypeEnum.MRN;
            else if (keyType.ToUpper() == "GRN") request.keyType = KeyTypeEnum.GRN;
            else if (keyType.ToUpper() == "ARC") request.keyType = KeyTypeEnum.ARC;
            request.keyValue = keyValue;
            request.traderID = traderID;
            request.isXmlString = false;
            // Direction "0" first marks the direction as unspecified, but the later "0" branch
            // overrides this with OutGoing before the call; any other unmatched text leaves both
            // direction fields as the request started.
            if (messageDirection.ToUpper() == "INCOMING")
            {
                request.messageDirection = MessageDirection.InComing;
                request.messageDirectionSpecified = true;
            }
            else if (messageDirection.ToUpper() == "OUTGOING")
            {
                request.messageDirection = MessageDirection.OutGoing;
                request.messageDirectionSpecified = true;
            }
            else if (messageDirection == "0")
            {
                request.messageDirectionSpecified = false;
            }
            // The literal "0" means no message type filter, so request.messageType is left unset.
            if (messageType != "0")
                request.messageType = messageType;
            // System names map case-insensitively to SystemsEnum; an unmatched name leaves
            // request.system at its initial value.
            if (system.ToUpper() == "EXCISE")
                request.system = SystemsEnum.Excise;
            else if (system.ToUpper() == "EXPORT")
                request.system = SystemsEnum.Export;
            else if (system.ToUpper() == "GMS")
                request.system = SystemsEnum.GMS;
            else if (system.ToUpper() == "ICS")
                request.system = SystemsEnum.Ics;
            else if (system.ToUpper() == "IMPORT")
                request.system = SystemsEnum.Import;
            else if (system.ToUpper() == "MEOS")
                request.system = SystemsEnum.MEOS;
            else if (system.ToUpper() == "STORAGE")
                request.system = SystemsEnum.Storage;
            else if (system.ToUpper() == "TRANSIT")
                request.system = SystemsEnum.Transit;

            // Roles follow the same rule: an unmatched role leaves request.systemRole at its
            // initial value.
            if (systemRole.ToUpper() == "DISPATCH")
                request.systemRole = SystemsRolesEnum.Dispatch;
            else if (systemRole.ToUpper() == "DESTINATION")
                request.systemRole = SystemsRolesEnum.Destination;
            else if (systemRole.ToUpper() == "OTHER")
                request.systemRole = SystemsRolesEnum.Other;
            if (messageDirection == "0")
            {
                // Direction "0" takes this two-direction path; INCOMING, OUTGOING and every other
                // value go to the single-call branch below.
                request.messageDirectionSpecified = true;
                request.messageDirection = MessageDirection.OutGoing;
                // Accepts the server certificate only when the SSL policy reports no errors; the
                // handler is added with += to the process-wide ServicePointManager, so each method
                // in this file that runs adds one more.
                ServicePointManager.ServerCertificateValidationCallback +=
                    (c, e, i, a) => {
                        return a == SslPolicyErrors.None;
                    };
                GetByKeyResponseType[] collection = null;
                try
                {
                    // One call returns an array; the code that follows treats index 0 as the
                    // outgoing response and index 1 as the incoming response.
                    collection = client.CallRetrievalGetByKey(request, server,
                           dbName, dbUser, fakturaRb, datPresm, KorLokId,
                    KorRBR, KorLokRBR, KorLiceRBR,username, traderID, system,
                    systemRole, ID_MetodCall, CN_ORG, thumbprint, kasperV, CompNameCr, MacPhysAddrCr, TRegCurrentUser.Value, myComputer.MashineName,
                    myComputer.UserName, myComputer.IP_Address, exe_version, myComputer.macAddress, myComputer.macType, DBVersion);
                    // An empty array leads to code 9; a null array makes Enumerable.Any throw
                    // ArgumentNullException, which the general catch below turns into code 2.
                    if (!Enumerable.Any(collection))
                    {
                        CallExitCode(9);
                    }
                    // Outgoing code is 6 when the response state is not "OK", otherwise 3 when no
                    // local reference came back and 5 when one did. Example: state OK with
                    // localReference "L1" gives 5.
                    if (collection[0].responseState.code.ToString() != "OK")
                    {
                        outgoingExitCode = 6;
                    }
                    else if (collection[0].retrievalResult.localReference == null && collection[0].responseState.code.ToString() == "OK")
                    {
                        outgoingExitCode = 3;
                    }
                    else if (collection[0].retrievalResult.localReference != null && collection[0].responseState.code.ToString() == "OK")
                    {
                        outgoingExitCode = 5;
                    }
                }
                catch (CommunicationException ex)
                {
                    // A CommunicationException and every other exception both lead to code 2.
                    CallExitCode(2);
                }
                catch (Exception e)
                {
                    CallExitCode(2);
                }


                // Reads the outgoing result; a null messages array means no outgoing message is
                // parsed.
                RetrievalResultType retrievalResult = collection[0].retrievalResult;
                MessageExchangeType[] MessagesList = collection[0].retrievalResult.messages;
                // Running sequence number shared by the outgoing and incoming loops, so the
                // incoming numbering continues: three outgoing messages get 1, 2 and 3, and the
                // first incoming one gets 4.
                int PoradRbr = 1;
                string Reference = string.Empty;
                string respUUID = string.Empty;
                // A missing outgoing UUID leaves both Reference and respUUID empty.
                if (collection[0].referenceUuid != null)
                {
                    Reference = collection[0].referenceUuid;
                    respUUID = Reference;
                }
                string MessRefERNS39 = string.Empty;
                string CorMessRefERNS09 = string.Empty;
                string xmlName = string.Empty;

                // Existing rows for this key value, fetched once and passed to every
                // MessageParsingAndUpdate call in both loops.
                List<DBData.WS_CDEPS_Fakturi_MessageType> Sve_PorukiTypeList = GetAllByLRN(server, dbName, dbUser, dbPass, keyValue);
                // State, dates, UUID and local reference come from the outgoing result; MRN is
                // filled in below only when messages are present.
                DBData.ResponseParametars responseParametars = new DBData.ResponseParametars(retrievalResult.state
                                        , retrievalResult.submissionDate, retrievalResult.modificationDate
                                        , Reference, retrievalResult.localReference);
                if (MessagesList != null)
                {
                    // One XmlDocument is reused; LoadXml replaces its content on each iteration.
                    XmlDocument doc = new XmlDocument();
                    string MesIdeMES19 = string.Empty;
                    string MRN = string.Empty;
                    if (retrievalResult.reference != null)
                        MRN = retrievalResult.reference;
                    responseParametars.MRN = MRN;
                    // Walks the messages from last to first, so m == Count - 1 is the first
                    // iteration and the only one that sets MessRefERNS39 and CorMessRefERNS09.
                    // Example: with three messages, only the element at index 2 supplies them.
                    for (int m = MessagesList.Count() - 1; m >= 0; m--)
                    {
                        doc.LoadXml(MessagesList[m].Any.OuterXml);
                        XmlNodeList MesIdeMES19_List = doc.GetElementsByTagName("MesIdeMES19");
                        XmlNodeList CorIdeMES25_List = doc.GetElementsByTagName("CorIdeMES25");
                        // Only the first CorIdeMES25 element of the last message counts; the value
                        // is ignored in the other messages.
                        if (CorIdeMES25_List.Count > 0)
                            if (m == MessagesList.Count() - 1)
                                CorMessRefERNS09 = CorIdeMES25_List[0].InnerText;
                        // Reset for each message so a message without MesIdeMES19 does not inherit
                        // the previous message's value.
                        MesIdeMES19 = string.Empty;
                        if (MesIdeMES19_List.Count > 0)
                        {

                            if (m == MessagesList.Count() - 1)
                                MessRefERNS39 = MesIdeMES19_List[0].InnerText;
                            MesIdeMES19 = MesIdeMES19_List[0].InnerText;

                        }
                        string messageTypePara = MessagesList[m].Any.LocalName;
                        // After the loop xmlName holds the local name of the message at index 0,
                        // the last one visited; the incoming loop does not change it, and it is
                        // stored with the response.
                        xmlName = MessagesList[m].Any.LocalName;
                        DateTime messagedate = MessagesList[m].date;
                        string messagedataPara = string.Empty;
                        // A null xmlData is passed as an empty string.
                        if (MessagesList[m].xmlData != null)
                            messagedataPara = MessagesList[m].xmlData;
                        // The final argument is false here and true in the incoming loop; the same
                        // shared row list and running sequence number go to both.
                        MessageParsingAndUpdate(arguments, dbParametars, responseParametars, doc, Sve_PorukiTypeList, MesIdeMES19, messageTypePara, messagedate, messagedataPara, PoradRbr, false);
                        PoradRbr++;
                    }
                }
                // No second call is made; the incoming data is read from index 1 of the array
                // already returned.
                request.messageDirection = MessageDirection.InComing;
                // Needs at least two elements; otherwise indexing throws IndexOutOfRangeException,
                // which no catch in this method handles.
                GetByKeyResponseType incomingResponse = collection[1];
                // The incoming code follows the same 6/3/5 rule as the outgoing one.
                if (incomingResponse.responseState.code.ToString() != "OK")
                {
                    incomingExitCode = 6;
                }
                else if (incomingResponse.retrievalResult.localReference == null && incomingResponse.responseState.code.ToString() == "OK")
                {
                    incomingExitCode = 3;
                }
                else if (incomingResponse.retrievalResult.localReference != null && incomingResponse.responseState.code.ToString() == "OK")
                {
                    incomingExitCode = 5;
                }

                RetrievalResultType incomingRetrievalResult = collection[1].retrievalResult;
                MessageExchangeType[] incomingMessagesList = incomingResponse.retrievalResult.messages;
                // When present, the incoming UUID replaces Reference and is appended to respUUID:
                // "A" and "B" give "A ; B", and with no outgoing UUID the result is " ; B".
                if (incomingResponse.referenceUuid != null)
                {
                    Reference = incomingResponse.referenceUuid;
                    respUUID = respUUID + " ; " + Reference;
                }
                // When the incoming UUID is missing, Reference still holds the outgoing UUID, so
                // that value goes into the incoming parameters.
                DBData.ResponseParametars incomingResponseParametars = new DBData.ResponseParametars(incomingRetrievalResult.state,
                                            incomingRetrievalResult.submissionDate, incomingRetrievalResult.modificationDate, Reference,
                                            incomingRetrievalResult.localReference);
                if (incomingMessagesList != null)
                {
                    XmlDocument doc = new XmlDocument();
                    string MesIdeMES19 = string.Empty;
                    string MRN = string.Empty;
                    if (incomingRetrievalResult.reference != null)
                        MRN = incomingRetrievalResult.reference;
                    incomingResponseParametars.MRN = MRN;
                    // Only MesIdeMES19 is read here; CorIdeMES25 and xmlName keep what the
                    // outgoing loop set.
                    for (int m = incomingMessagesList.Count() - 1; m >= 0; m--)
                    {
                        doc.LoadXml(incomingMessagesList[m].Any.OuterXml);
                        XmlNodeList MesIdeMES19_List = doc.GetElementsByTagName("MesIdeMES19");
                        MesIdeMES19 = string.Empty;
                        if (MesIdeMES19_List.Count > 0)
                        {
                            MesIdeMES19 = MesIdeMES19_List[0].InnerText;
                        }
                        string LocalName = incomingMessagesList[m].Any.LocalName;
                        DateTime Datum = incomingMessagesList[m].date;
                        string XmlData = string.Empty;
                        if (incomingMessagesList[m].xmlData != null)
                            XmlData = incomingMessagesList[m].xmlData;
                        // PoradRbr continues from where the outgoing loop stopped.
                        MessageParsingAndUpdate(arguments, dbParametars, incomingResponseParametars, doc, Sve_PorukiTypeList, MesIdeMES19, LocalName, Datum, XmlData, PoradRbr, true);
                        PoradRbr++;
                    }
                }

                // Key values come from the outgoing result; when it has no reference, the value is
                // taken from keyValue according to keyType.
                string keyValueLRN, keyValueMRN;
                keyValueLRN = keyValueMRN = string.Empty;
                if (collection[0].retrievalResult.localReference != null)
                    keyValueLRN = collection[0].retrievalResult.localReference;
                if (collection[0].retrievalResult.reference != null)
                    keyValueMRN = collection[0].retrievalResult.reference;
                else
                {
                    // On this path an LRN key overwrites any localReference read above, and a
                    // keyType other than LRN or MRN clears both. Example: keyType "MRN", keyValue
                    // "M1", localReference "L1" and no reference give LRN "L1" and MRN "M1".
                    if (keyType.ToUpper().Equals("LRN"))
                    {
                        keyValueLRN = keyValue;
                    }
                    else if (keyType.ToUpper().Equals("MRN"))
                    {
                        keyValueMRN = keyValue;
                    }
                    else
                    {
                        keyValueLRN = string.Empty;
                        keyValueMRN = string.Empty;
                    }
                }
                // resStatus is always passed empty.
                string resStatus = string.Empty;
                // Stores the outgoing response code and description, both UUIDs joined in
                // respUUID, the key values, the last message's references and xmlName, and the
                // certificate label and thumbprint.
                InsertResponseInDb(dbParametars.Server, dbParametars.Name, dbParametars.User, dbParametars.Password, arguments.FakturaRb, arguments.DatPresm
                    , respUUID, collection[0].responseState.code.ToString(), arguments.KorLokId, arguments.KorRBR, arguments.KorLokRBR , resStatus, collection[0].responseState.description
                , keyValueLRN, keyValueMRN, arguments.KorLiceRBR, arguments.Username, arguments.TraderID, xmlName, MessRefERNS39, CorMessRefERNS09,
                 arguments.System, arguments.SystemRole, arguments.IDMetodCall,
                CN_ORG, thumbprint, arguments.KasperV, arguments.CompNameCr, arguments.MacPhysAddrCr);
            }
            else
            {
                // Single-direction path with no try/catch, so any exception from the call
                // propagates to the caller.
                GetByKeyResponseType[] collection = client.CallRetrievalGetByKey(request, server,
                   dbName, dbUser, fakturaRb, datPresm, KorLokId,
                    KorRBR, KorLokRBR, KorLiceRBR, username, traderID, system,
                   systemRole, ID_MetodCall, CN_ORG, thumbprint, kasperV, CompNameCr, MacPhysAddrCr, TRegCurrentUser.Value, myComputer.MashineName,
                 myComputer.UserName, myComputer.IP_Address, exe_version, myComputer.macAddress, myComputer.macType, DBVersion);

                // Only index 0 is read; the Fakturi row gets the returned state, reference and
                // dates with an empty state description.
                RetrievalResultType retrievalResult = collection[0].retrievalResult;
                string stateDescription = string.Empty;

                UpdateFakturi(fakturaRb, datPresm, retrievalResult.state, stateDescription, retrievalResult.reference, retrievalResult.submissionDate, retrievalResult.modificationDate,
                   dbUser, dbPass, server, dbName, KorLokId, KorRBR, KorLokRBR);

            }
            // Gives 3 only when both directions gave 3, 6 only when both gave 6, and 5 otherwise.
            // Example: outgoing 3 and incoming 5 give 5; on the single-call path both stay 0,
            // which also gives 5.
            if (incomingExitCode == 3 && outgoingExitCode == 3)
                ExitCode = 3;
            else if (incomingExitCode == 6 && outgoingExitCode == 6)
                ExitCode = 6;
            else
                ExitCode = 5;
            CallExitCode(ExitCode);
        }

        /// <summary>
        /// Fetches certificate rows for KorRBR from the test retrieval service and writes them with
        /// insertUpdateCertificates. Code 10 after writing, 11 when the service returns null; a
        /// WebException with ProtocolError status gives 2, and any other exception gives 999.
        /// </summary>
        static void CallBelmeniaTestGetCertParam(string username, string password, string traderID, string server,
          string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId,
          int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system,
            string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaTestRetrievalServiceReference.TestRetrievalServiceSoapClient client = new BelmeniaTestRetrievalServiceReference.TestRetrievalServiceSoapClient();
            // Same no-errors rule for the server certificate as in the keyed retrieval.
            ServicePointManager.ServerCertificateValidationCallback +=
                    (c, e, i, a) => {
                        return a == SslPolicyErrors.None;
                    };
            X509Certificate2 CurrentCert = GetCertificates(serialNumber);
            string[] issuerParts = CurrentCert.Issuer.Split(',');
            string CN_OF_CERT = getCNFromCert(CurrentCert.Subject);
            string Curr_org = string.Empty;
            foreach (string c in issuerParts)
            {
                string[] c_arr2 = c.Split('=');
                if (c_arr2[0].Trim().Equals("O"))
                {
                    Curr_org = c_arr2[1];
                    break;
                }
            }
            string CN_ORG = CN_OF_CERT + " ; " + Curr_org;
            string thumbprint = CurrentCert.Thumbprint;
            DBData.MyRegister TRegCurrentUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer myComputer = GetComputerValues();
            string DBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaTestRetrievalServiceReference.stpGetCertificatesResult[] certificates = null;
            try
            {
                // Only a null result gives code 11; an empty array still goes to
                // insertUpdateCertificates and yields 10.
                certificates = client.CallGetCertificates(KorRBR);
                if (certificates != null)
                {
                    insertUpdateCertificates(server, dbName, dbUser, dbPass, certificates);
                    CallExitCode(10);
                }
                else
                {
                    CallExitCode(11);
                }
            }
            catch (WebException ex)
            {
                // Only ProtocolError, a complete response that reports an HTTP-level error, maps
                // to 2; other statuses such as connection failures or timeouts map to 999.
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
            catch (Exception ex)
            {
                CallExitCode(999);
            }
        }
        /// <summary>
        /// Reads local certificate rows for KorRBR and submits them one at a time to the test
        /// submission service, stopping at the first result other than 1.
        /// </summary>
        static void CallBelmeniaTestSubmitCertParam(string username, string password, string traderID, string server,
          string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId,
            int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system,
            string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaTestSubmissionServiceReference.TestSubmissionWebServiceSoapClient client = new BelmeniaTestSubmissionServiceReference.TestSubmissionWebServiceSoapClient();
            ServicePointManager.ServerCertificateValidationCallback +=
                    (c, e, i, a) => {
                        return a == SslPolicyErrors.None;
                    };
            int intSubmit = 0;
            X509Certificate2 CurrentCert = GetCertificates(serialNumber);
            string[] issuerParts = CurrentCert.Issuer.Split(',');
            string CN_OF_CERT = getCNFromCert(CurrentCert.Subject);
            string Curr_org = string.Empty;
            foreach (string c in issuerParts)
            {
                string[] c_arr2 = c.Split('=');
                if (c_arr2[0].Trim().Equals("O"))
                {
                    Curr_org = c_arr2[1];
                    break;
                }
            }
            string CN_ORG = CN_OF_CERT + " ; " + Curr_org;
            string thumbprint = CurrentCert.Thumbprint;
            DBData.MyRegister TRegCurrentUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer myComputer = GetComputerValues();
            string DBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            // Read before the try, so an exception here gets no code; a null list makes the
            // foreach below throw inside the try, giving 999.
            BelmeniaTestSubmissionServiceReference.stpGetCertificatesResult[] CertList = getTestCertificates(KorRBR, dbUser, dbPass, dbName, server);
            try
            {
                // Stops at the first result that is not 1, so intSubmit ends as 1 when all items
                // were accepted, or as the first other result. Example: results 1, 1 and 4 stop at
                // the third item and give code 12.
                foreach (var certificate in CertList)
                {
                    intSubmit = client.CallSubmitCertificate(certificate);
                    if (intSubmit != 1)
                        break;
                }
                // A result of 1 gives 10, 2 gives 999, 4 gives 12 and 3 gives 14; any other value,
                // including the 0 left by an empty list, calls no exit code here.
                if (intSubmit == 1)
                {
                    CallExitCode(10);
                }
                else if (intSubmit == 2)
                {
                    CallExitCode(999);
                }
                else if (intSubmit == 4)
                {
                    CallExitCode(12);
                }
                else if (intSubmit == 3)
                {
                    CallExitCode(14);
                }
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
            catch (Exception ex)
            {
                CallExitCode(999);
            }
        }
        /// <summary>
        /// Fetches users for KorLokId, KorRBR, KorLokRBR and KorLiceRBR and writes them with
        /// insertUpdateUsers; the codes follow the same rules as the certificate fetch.
        /// </summary>
        static void CallBelmeniaTestGetUserParam(string username, string password, string traderID, string server,
  string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId,
           int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system,
            string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaTestRetrievalServiceReference.TestRetrievalServiceSoapClient client = new BelmeniaTestRetrievalServiceReference.TestRetrievalServiceSoapClient();
            ServicePointManager.ServerCertificateValidationCallback +=
                    (c, e, i, a) => {
                        return a == SslPolicyErrors.None;
                    };
            X509Certificate2 CurrentCert = GetCertificates(serialNumber);
            string[] issuerParts = CurrentCert.Issuer.Split(',');
            string CN_OF_CERT = getCNFromCert(CurrentCert.Subject);
            string Curr_org = string.Empty;
            foreach (string c in issuerParts)
            {
                string[] c_arr2 = c.Split('=');
                if (c_arr2[0].Trim().Equals("O"))
                {
                    Curr_org = c_arr2[1];
                    break;
                }
            }
            string CN_ORG = CN_OF_CERT + " ; " + Curr_org;
            string thumbprint = CurrentCert.Thumbprint;
            DBData.MyRegister TRegCurrentUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer myComputer = GetComputerValues();
            string DBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaTestRetrievalServiceReference.stpGetUsersResult[] users = null;
            try
            {
                // Only a null result gives 11; an empty array is still written and gives 10.
                users = client.CallGetUsers(KorLokId, KorRBR, KorLokRBR, KorLiceRBR);
                if (users != null)
                {
                    insertUpdateUsers(server, dbName, dbUser, dbPass, users);
                    CallExitCode(10);
                }
                else
                {
                    CallExitCode(11);
                }
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
            catch (Exception ex)
            {
                CallExitCode(999);
            }
        }
        /// <summary>
        /// Reads local user rows with getTestUsers and submits each with
        /// CallSubmitUsersCertificate, using the same stop-at-first-failure loop and code mapping
        /// as the certificate submission.
        /// </summary>
        static void CallBelmeniaTestSubmitUserParam(string username, string password, string traderID, string server,
 string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId,
          int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system,
            string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaTestSubmissionServiceReference.TestSubmissionWebServiceSoapClient client = new BelmeniaTestSubmissionServiceReference.TestSubmissionWebServiceSoapClient();
            ServicePointManager.ServerCertificateValidationCallback +=
                    (c, e, i, a) => {
                        return a == SslPolicyErrors.None;
                    };
            int intSubmit = 0;
            X509Certificate2 CurrentCert = GetCertificates(serialNumber);
            string[] issuerParts = CurrentCert.Issuer.Split(',');
            string CN_OF_CERT = getCNFromCert(CurrentCert.Subject);
            string Curr_org = string.Empty;
            foreach (string c in issuerParts)
            {
                string[] c_arr2 = c.Split('=');
                if (c_arr2[0].Trim().Equals("O"))
                {
                    Curr_org = c_arr2[1];
                    break;
                }
            }
            string CN_ORG = CN_OF_CERT + " ; " + Curr_org;
            string thumbprint = CurrentCert.Thumbprint;
            DBData.MyRegister TRegCurrentUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer myComputer = GetComputerValues();
            string DBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            // Read before the try, so an exception here gets no code; a null list makes the
            // foreach throw inside the try and gives 999.
            BelmeniaTestSubmissionServiceReference.stpGetUsersCDEPSCompanies_certResult[] UsersList = getTestUsers(KorLokId, KorRBR, KorLokRBR, KorLiceRBR, dbUser, dbPass, dbName, server);
            try
            {
                foreach (var user in UsersList)
                {
                    intSubmit = client.CallSubmitUsersCertificate(user);
                    if (intSubmit != 1)
                        break;
                }
                if (intSubmit == 1)
                {
                    CallExitCode(10);
                }
                else if (intSubmit == 2)
                {
                    CallExitCode(999);
                }
                else if (intSubmit == 4)
                {
                    CallExitCode(12);
                }
                else if (intSubmit == 3)
                {
                    CallExitCode(14);
                }
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
            catch (Exception ex)
            {
                CallExitCode(999);
            }
        }
        /// <summary>
        /// Fetches StavSIF rows and writes them with insertUpdateStavki; unlike the other Get
        /// methods, it sends the full call details, including the certificate label, thumbprint,
        /// registry value, machine details, database version and keyValue.
        /// </summary>
        static void CallBelmeniaTestGetStavSIF(string username, string password, string traderID, string server,
          string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId,
            int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system,
            string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaTestRetrievalServiceReference.TestRetrievalServiceSoapClient client = new BelmeniaTestRetrievalServiceReference.TestRetrievalServiceSoapClient();
            BelmeniaTestRetrievalServiceReference.GetByKeyRequestType request = new BelmeniaTestRetrievalServiceReference.GetByKeyRequestType();
            ServicePointManager.ServerCertificateValidationCallback +=
                    (c, e, i, a) => {
                        return a == SslPolicyErrors.None;
                    };
            X509Certificate2 CurrentCert = GetCertificates(serialNumber);
           
            string[] issuerParts = CurrentCert.Issuer.Split(',');
            string CN_OF_CERT = getCNFromCert(CurrentCert.Subject);
            string Curr_org = string.Empty;
            foreach (string c in issuerParts)
            {
                string[] c_arr2 = c.Split('=');
                if (c_arr2[0].Trim().Equals("O"))
                {
                    Curr_org = c_arr2[1];
                    break;
                }
            }
            string CN_ORG = CN_OF_CERT + " ; " + Curr_org;
            string thumbprint = CurrentCert.Thumbprint;
            DBData.MyRegister TRegCurrentUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer myComputer = GetComputerValues();
            string DBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaTestRetrievalServiceReference.stpGetTblStavSIFResult[] stavki = null;
            try
            {
                    // keyValue is passed last, after the same argument sequence used by the keyed
                    // retrieval call.
                    stavki =client.CallTestGetStavSIFServiceBelmenia(server,
                    dbName,dbUser,fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR,
                     username, traderID, system,
                   systemRole, ID_MetodCall, CN_ORG, thumbprint, kasperV, CompNameCr, MacPhysAddrCr, TRegCurrentUser.Value, myComputer.MashineName,
                 myComputer.UserName, myComputer.IP_Address, exe_version, myComputer.macAddress, myComputer.macType, DBVersion,keyValue);

                if (stavki != null)
                {
                    // Code 10 only when insertUpdateStavki returns true; on false this method sets
                    // no code.
                    bool Exit = insertUpdateStavki(server, dbName, dbUser, dbPass, stavki);
                    if (Exit)
                        CallExitCode(10);

                }
                else
                {
                    CallExitCode(11);
                }
            }
            
            catch(WebException ex)
            {
                // The same ProtocolError-to-2 and otherwise-999 split as in the other methods.
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }            
            catch (Exception ex)
            {
                CallExitCode(999);
            }
            
        }
        /// <summary>
        /// Reads rows with getTestStavSIF for fakturaRb, datPresm and the three Kor ids and submits
        /// them in a single call together with the full call details and keyValue.
        /// </summary>
        static void CallBelmeniaTestSubmitStavSIF(string username, string password, string traderID, string server,
     string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId,
       int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system,
        string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaTestSubmissionServiceReference.TestSubmissionWebServiceSoapClient client = new BelmeniaTestSubmissionServiceReference.TestSubmissionWebServiceSoapClient();
            BelmeniaTestSubmissionServiceReference.SubmitRequestType request = new BelmeniaTestSubmissionServiceReference.SubmitRequestType();
            
            ServicePointManager.ServerCertificateValidationCallback +=
                 (c, e, i, a) => {
                     return a == SslPolicyErrors.None;
                 };
            int intSubmit = 0;
            X509Certificate2 CurrentCert = GetCertificates(serialNumber);
            string[] issuerParts = CurrentCert.Issuer.Split(',');
            string CN_OF_CERT = getCNFromCert(CurrentCert.Subject);
            string Curr_org = string.Empty;
            foreach (string c in issuerParts)
            {
                string[] c_arr2 = c.Split('=');
                if (c_arr2[0].Trim().Equals("O"))
                {
                    Curr_org = c_arr2[1];
                    break;
                }
            }
            string CN_ORG = CN_OF_CERT + " ; " + Curr_org;
            string thumbprint = CurrentCert.Thumbprint;
            DBData.MyRegister TRegCurrentUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer myComputer = GetComputerValues();
            string DBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            // Read before the try, so an exception here gets no code.
            BelmeniaTestSubmissionServiceReference.StavSIFRA[] StavkiList = getTestStavSIF(dbUser, dbPass,dbName, server, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR);
            try
            {
                intSubmit = client.CallTestSubmissionServiceStavSIFBelmenia(StavkiList,
                       server, dbName, dbUser, fakturaRb, datPresm, KorLokId,
                   KorRBR, KorLokRBR, KorLiceRBR, username, traderID, system,
                    systemRole, ID_MetodCall, CN_ORG, thumbprint, kasperV, CompNameCr, MacPhysAddrCr, TRegCurrentUser.Value, myComputer.MashineName,
                     myComputer.UserName, myComputer.IP_Address, exe_version, myComputer.macAddress, myComputer.macType, DBVersion, keyValue);

                // A result of 1 gives 10, 2 gives 999 and 4 gives 12; there is no case for 3 here,
                // so 3 and any other value set no code.
                if (intSubmit == 1)
                {
                    CallExitCode(10);
                }
                else if (intSubmit == 2)
                {
                    CallExitCode(999);
                }
                else if (intSubmit == 4)
                {
                    CallExitCode(12);
                }
            }
           
            catch(WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }            
        
            catch (Exception ex)
            {
                CallExitCode(999);
            }
        }
        /// <summary>
        /// Assembles companies, locations and org units from the database into one CompParametars
        /// object and submits it in a single call.
        /// </summary>
        static void CallBelmeniaTestSubmitCompanieParam(string username, string password, string traderID, string server,
       string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId,
         int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system,
           string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaTestSubmissionServiceReference.TestSubmissionWebServiceSoapClient client = new BelmeniaTestSubmissionServiceReference.TestSubmissionWebServiceSoapClient();
            BelmeniaTestSubmissionServiceReference.SubmitRequestType request = new BelmeniaTestSubmissionServiceReference.SubmitRequestType();

            ServicePointManager.ServerCertificateValidationCallback +=
                 (c, e, i, a) => {
                     return a == SslPolicyErrors.None;
                 };
            int intSubmit = 0;
            X509Certificate2 CurrentCert = GetCertificates(serialNumber);
            string[] issuerParts = CurrentCert.Issuer.Split(',');
            string CN_OF_CERT = getCNFromCert(CurrentCert.Subject);
            string Curr_org = string.Empty;
            foreach (string c in issuerParts)
            {
                string[] c_arr2 = c.Split('=');
                if (c_arr2[0].Trim().Equals("O"))
                {
                    Curr_org = c_arr2[1];
                    break;
                }
            }
            string CN_ORG = CN_OF_CERT + " ; " + Curr_org;
            string thumbprint = CurrentCert.Thumbprint;
            DBData.MyRegister TRegCurrentUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer myComputer = GetComputerValues();
            string DBVersion = getDBVersion(dbUser, dbPass, server, dbName);

            BelmeniaTestSubmissionServiceReference.CompParametars compParams = new BelmeniaTestSubmissionServiceReference.CompParametars();
            // These three reads run before the try, so an exception from them gets no code; the
            // leading integer literals are passed exactly as written.
            compParams.companies = getCompanies(1, KorRBR,dbUser, dbPass, dbName, server);
            compParams.locations = getLocations(1, 1, KorRBR, KorLokRBR, dbUser, dbPass, dbName, server);
            compParams.orgUnits = getOrgUnits(1, 1,1, KorLokId, KorRBR, KorLokRBR, dbUser, dbPass, dbName, server);
            try
            {
                intSubmit = client.CallSubmitCompanieParam(compParams);
                // A result of 1 gives 10, 2 gives 999 and 4 gives 12; other values set no code.
                if (intSubmit == 1)
                {
                    CallExitCode(10);
                }
                else if (intSubmit == 2)
                {
                    CallExitCode(999);
                }
                else if (intSubmit == 4)
                {
                    CallExitCode(12);
                }
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
            
            
            catch (Exception ex)
            {
                CallExitCode(999);
            }
        }
        /// <summary>
        /// Fetches CompParametars for KorLokId, KorRBR and KorLokRBR and writes companies, then
        /// locations, then org units, each with its own insert/update helper.
        /// </summary>
        static void CallBelmeniaTestGetCompanieParam(string username, string password, string traderID, string server,
         string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId,
           int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system,
           string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaTestRetrievalServiceReference.TestRetrievalServiceSoapClient client = new BelmeniaTestRetrievalServiceReference.TestRetrievalServiceSoapClient();
            BelmeniaTestRetrievalServiceReference.GetByKeyRequestType request = new BelmeniaTestRetrievalServiceReference.GetByKeyRequestType();
            ServicePointManager.ServerCertificateValidationCallback +=
                    (c, e, i, a) => {
                        return a == SslPolicyErrors.None;
                    };
            X509Certificate2 CurrentCert = GetCertificates(serialNumber);
            string[] issuerParts = CurrentCert.Issuer.Split(',');
            string CN_OF_CERT = getCNFromCert(CurrentCert.Subject);
            string Curr_org = string.Empty;
            foreach (string c in issuerParts)
            {
                string[] c_arr2 = c.Split('=');
                if (c_arr2[0].Trim().Equals("O"))
                {
                    Curr_org = c_arr2[1];
                    break;
                }
            }
            string CN_ORG = CN_OF_CERT + " ; " + Curr_org;
            string thumbprint = CurrentCert.Thumbprint;
            DBData.MyRegister TRegCurrentUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer myComputer = GetComputerValues();
            string DBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaTestRetrievalServiceReference.CompParametars compParams = null;
            try
            {
                compParams = client.CallGetCompanieParam(KorLokId, KorRBR, KorLokRBR);
                // Only the container is checked for null; its three lists are passed on as
                // returned.
                if (compParams != null)
                {
                    insertUpdateComp(server, dbName, dbUser, dbPass, compParams.companies);
                    insertUpdateLoc(server, dbName, dbUser, dbPass, compParams.locations);
                    insertUpdateOU(server, dbName, dbUser, dbPass, compParams.orgUnits);
                    // Code 10 follows all three writes; an exception in any of them skips it and
                    // gives 999, or 2 for a ProtocolError WebException.
                    CallExitCode(10);

                }
                else
                {
                    CallExitCode(11);
                }
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
            
            catch (Exception ex)
            {
                CallExitCode(999);
            }
        }
        /// <summary>
        /// Reads the device list and MAC address from the database into a DevicesConfiguration and
        /// submits it with KorRBR, KorLokRBR, KorLokId and username.
        /// </summary>
        static void CallBelmeniaTestSubmitDeviceParam(string username, string password, string traderID, string server,
       string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId,
         int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system,
           string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaTestSubmissionServiceReference.TestSubmissionWebServiceSoapClient client = new BelmeniaTestSubmissionServiceReference.TestSubmissionWebServiceSoapClient();
            BelmeniaTestSubmissionServiceReference.SubmitRequestType request = new BelmeniaTestSubmissionServiceReference.SubmitRequestType();

            ServicePointManager.ServerCertificateValidationCallback +=
                (c, e, i, a) => {
                    return a == SslPolicyErrors.None;
                };
            int intSubmit = 0;
            X509Certificate2 CurrentCert = GetCertificates(serialNumber);
            string[] issuerParts = CurrentCert.Issuer.Split(',');
            string CN_OF_CERT = getCNFromCert(CurrentCert.Subject);
            string Curr_org = string.Empty;
            foreach (string c in issuerParts)
            {
                string[] c_arr2 = c.Split('=');
                if (c_arr2[0].Trim().Equals("O"))
                {
                    Curr_org = c_arr2[1];
                    break;
                }
            }
            string CN_ORG = CN_OF_CERT + " ; " + Curr_org;
            string thumbprint = CurrentCert.Thumbprint;
            DBData.MyRegister TRegCurrentUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer myComputer = GetComputerValues();
            string DBVersion = getDBVersion(dbUser, dbPass, server, dbName);

            BelmeniaTestSubmissionServiceReference.DevicesConfiguration DevConf = new BelmeniaTestSubmissionServiceReference.DevicesConfiguration();
            // Both reads run before the try, so an exception from them gets no code.
            DevConf.devices = getDevices(dbUser, dbPass, dbName, server);
            DevConf.macAddress = getMacAddress(dbUser, dbPass,dbName, server);
            try
            {
                intSubmit = client.CallSubmitDeviceParam(DevConf, KorRBR, KorLokRBR, KorLokId, username);
                // A result of 1 gives 10, 2 gives 999, 4 gives 12 and 3 gives 14; any other value
                // sets no code.
                if (intSubmit == 1)
                {
                    CallExitCode(10);
                }
                else if (intSubmit == 2)
                {
                    CallExitCode(999);
                }
                else if (intSubmit == 4)
                {
                    CallExitCode(12);
                }
                else if (intSubmit == 3)
                {
                    CallExitCode(14);
                }
            }
            catch(WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
           
            catch (Exception ex)
            {
                CallExitCode(999);
            }
        }

        #endregion

    }
}
