/*
 * Sends customs messages to SOAP services and records the results in a database. The two submit
 * methods read an XML file, sign it with a certificate found by serial number, save a copy and
 * submit it. Each then stores the response, message references and certificate details through
 * InsertResponseInDb, and ends by passing an exit code to CallExitCode. The retrieval-by-key
 * method either updates one record through UpdateFakturi, or, when the direction is "0", queries
 * outgoing and then incoming messages. In that case it feeds each message to
 * MessageParsingAndUpdate and writes one summary row. Every network method builds a fresh client
 * proxy and a credentials object on each call, and getCNFromCert is shared by the submit and
 * retrieval paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

using RenveLio.TestRetrievalServiceReference;
using RenveLio.TestSubmissionServiceReference;
using RenveLio.TimeServiceReference;
using RenveLio.ZZISubmissionServiceReference;


namespace RenveLio
{
    partial class Program
    {
        /// <summary>
        /// Returns the value of the first CN entry in a comma-separated subject string, or a
        /// SERIALNUMBER value if one comes first. For example, "CN=Alpha, O=Beta" splits into
        /// "CN=Alpha" and " O=Beta", and the result is "Alpha".
        /// </summary>
        private static string getCNFromCert(string Subject)
        {
            string[] separateSubject = Subject.Split(',');
            string CN = string.Empty;
            foreach (string item in separateSubject)
            {
                // Only the key part is trimmed, so a value keeps any spaces that followed its '='
                // sign.
                string[] parameter = item.Split('=');
                if (parameter[0].Trim() == "CN")
                {
                    CN = parameter[1];
                    break;
                }
                else if (parameter[0].Trim() == "SERIALNUMBER" && parameter.Length > 2)
                {
                    // A SERIALNUMBER entry is used only when it holds at least two '=' signs, and
                    // then the text after the second one is returned: "SERIALNUMBER=A=B" gives
                    // "B". With a single '=', the loop moves on to the next entry.
                    CN = parameter[2];
                    break;
                }
            }
            // Stays empty when no entry matches, and callers then build an issuer text that starts
            // with " ; ".
            return CN;
        }

        /// <summary>
        /// Calls getUuids with the caller's credentials; the response is not kept, so the call's
        /// only effect is the request itself.
        /// </summary>
        private static void CallSubmissionServiceGetUuids(string userName, string password)
        {
            RenveLio.SubmissionServiceReference.SubmissionPortTypeClient oProxy = new RenveLio.SubmissionServiceReference.SubmissionPortTypeClient();
            RenveLio.SubmissionServiceReference.GetUuidsRequestType _request = new RenveLio.SubmissionServiceReference.GetUuidsRequestType();
            _request.credentials = new RenveLio.SubmissionServiceReference.CredentialsType();
            _request.credentials.password = password;
            _request.credentials.username = userName;
            oProxy.getUuids(_request);
        }

        /// <summary>
        /// Requests one message by its reference UUID, asking for the content as an XML string; the
        /// response is discarded.
        /// </summary>
        private static void CallSubmissionServiceGetByUuid(string refUuid, string userName, string password, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, int KorLokId, int KorRBR, int KorLokRBR)
        {
            RenveLio.SubmissionServiceReference.SubmissionPortTypeClient oProxy = new RenveLio.SubmissionServiceReference.SubmissionPortTypeClient();
            RenveLio.SubmissionServiceReference.GetByUuidRequestType _request = new RenveLio.SubmissionServiceReference.GetByUuidRequestType();
            _request.credentials = new RenveLio.SubmissionServiceReference.CredentialsType();
            _request.credentials.password = password;
            _request.credentials.username = userName;
            _request.isXmlString = true;
            _request.referenceUuid = refUuid;

            oProxy.getByUuid(_request);
        }

        /// <summary>
        /// Returns the timestamp string from the time service, using a new client proxy on each
        /// call.
        /// </summary>
        private static string CallTimeService()
        {
            TimeServiceImplClient _proxy = new TimeServiceImplClient();
            return _proxy.getTimeStamp();
        }

        private static void CallRefDataService()
        {
            RenveLio.RefDataServiceReference.RefDataPortTypeClient oProxy = new RenveLio.RefDataServiceReference.RefDataPortTypeClient();
            RenveLio.RefDataServiceReference.RefDataRequest _request = new RenveLio.RefDataServiceReference.RefDataRequest();
            _request.credentials = new RenveLio.RefDataServiceReference.CredentialsType();
            _request.credentials.password = "<password>";
            _request.credentials.username = "testuser";

        }

        /// <summary>
        /// Queries incoming export dispatch messages for one fixed trader and a fixed date window,
        /// then counts the result and message arrays locally.
        /// </summary>
        private static void CallRetrievalGetByDate()
        {
            RenveLio.RetrievalServiceReference.RetrievalPortTypeClient oProxy = new RenveLio.RetrievalServiceReference.RetrievalPortTypeClient();
            RenveLio.RetrievalServiceReference.GetByDateRequestType _request = new RenveLio.RetrievalServiceReference.GetByDateRequestType();
            _request.credentials = new RenveLio.RetrievalServiceReference.CredentialsType();
            _request.credentials.password = "<password>";
            _request.credentials.username = "testuser";
            _request.dateFrom = new DateTime(2017, 11, 1);
            _request.dateTo = new DateTime(2019, 12, 31);
            _request.isXmlString = true;
            _request.messageDirection = RenveLio.RetrievalServiceReference.MessageDirection.InComing;
            _request.system = RenveLio.RetrievalServiceReference.SystemsEnum.Export;
            _request.systemRole = RenveLio.RetrievalServiceReference.SystemsRolesEnum.Dispatch;
            _request.traderID = "MK0000000000001";
            RenveLio.RetrievalServiceReference.GetByDateResponseType response = oProxy.getByDate(_request);

            int retrievalResultCount = response.retrievalResults.Count();
            int messageCount = response.messages.Count();
        }

        /// <summary>
        /// Submits one XML file to the test submission service and logs the outcome. The order is:
        /// read and parse the file, sign it, save a copy, send it, set an exit code, store the
        /// response and certificate data, then call CallExitCode.
        /// </summary>
        private static void CallTestSubmissionServiceSubmit(string username, string password, string traderID, string filePath, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string serialNumber, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string system, string systemRole, int ID_MetodCall, string kasperV, string CompNameCr, string MacPhysAddrCr, string keyType, string keyValue)
        {

            int exitCode = 0;
            RenveLio.TestSubmissionServiceReference.SubmissionPortTypeClient oProxy = new RenveLio.TestSubmissionServiceReference.SubmissionPortTypeClient();
            RenveLio.TestSubmissionServiceReference.SubmitRequestType _request = new RenveLio.TestSubmissionServiceReference.SubmitRequestType();
            _request.credentials = new RenveLio.TestSubmissionServiceReference.CredentialsType();
            _request.credentials.password = password;
            _request.credentials.username = username;
            _request.isXmlString = true;
            _request.traderID = traderID;

            // The file is read whole and parsed before any network call, so a missing file or
            // malformed XML fails here and nothing is sent.
            StreamReader sr = new StreamReader(filePath);
            string xmlData = sr.ReadToEnd();
            sr.Close();
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(xmlData);
            // Splitting on backslashes keeps only the file name for the saved copy:
            // "dir\sub\msg.xml" gives "msg.xml".
            String[] ArrayFullPath = filePath.Split('\\');
            // The certificate chosen by serial number is used both to sign and, later, to fill in
            // the issuer and thumbprint columns.
            X509Certificate2 certForSigning = GetCertificates(serialNumber);

            // InnerXml is read after SignXml, so whatever SignXml changes in the document goes
            // into both the saved copy and the request.
            SignXml(xml, certForSigning);
            string path = @"C:\CDEPS\OUT\" + ArrayFullPath[ArrayFullPath.Count() - 1];
            System.IO.File.WriteAllText(path, xml.InnerXml);
            _request.xmlContent = xml.InnerXml;

            // The handler accepts a server certificate only when there are no SSL policy errors.
            // The callback is static and process-wide, and += adds one more handler on every call.
            ServicePointManager.ServerCertificateValidationCallback += (object s, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) => { return sslPolicyErrors == SslPolicyErrors.None; };
            RenveLio.TestSubmissionServiceReference.SubmitResponseType response = null;
            try
            {

                response = oProxy.submit(_request);

                // A reply that is not "OK" gives exit code 7, and an "OK" reply gives 8. The code
                // is only passed to CallExitCode after the database insert at the end.
                if (response.responseState.code.ToString() != "OK")
                    exitCode = 7;
                else if (response.responseState.code.ToString() == "OK")
                    exitCode = 8;
            }
            catch (WebException wex)
            {
                // An HTTP protocol error maps to code 2 and any other web failure to 999. WCF
                // communication errors also map to 2, and any remaining exception to 999.
                if (wex.Status == WebExceptionStatus.ProtocolError)
                {
                    CallExitCode(2);
                }

                else
                {
                    CallExitCode(999);
                }
            }
            catch (System.ServiceModel.CommunicationException comex)
            {
                CallExitCode(2);
            }
            catch (Exception ex)
            {
                CallExitCode(999);
            }

            // The LRN comes from keyValue only when keyType is exactly "LRN" (this match is
            // case-sensitive), and a RefNumHEA4 element in the file overrides it.
            string LRNCDeps = string.Empty;
            if (keyType.Equals("LRN"))
                LRNCDeps = keyValue;
            if (xml.GetElementsByTagName("RefNumHEA4").Count > 0)
                LRNCDeps = xml.GetElementsByTagName("RefNumHEA4")[0].InnerText;

            string docNum = "";
            if (xml.GetElementsByTagName("DocNumHEA5").Count > 0)
                docNum = xml.GetElementsByTagName("DocNumHEA5")[0].InnerText;

            // The issuer's O entry is used as the company name. A subject of "CN=Alpha" and an
            // issuer containing " O=Beta" give IssuerCert "Alpha ; Beta".
            String[] ArrayIssuer = certForSigning.Issuer.Split(',');
            string CNCert = getCNFromCert(certForSigning.Subject);

            string CompanyName = string.Empty;

            foreach (string item in ArrayIssuer)
            {
                string[] nameValue = item.Split('=');
                if (nameValue[0].Trim().Equals("O"))
                {
                    CompanyName = nameValue[1];
                    break;
                }
            }
            string IssuerCert = CNCert + " ; " + CompanyName;
            string ThumbprintCert = certForSigning.Thumbprint;
            string resStatus = string.Empty;
            string messageReferenceForDB = "";
            // The root element name of the submitted file is stored as the message type.
            string xmlFirstNode = xml.DocumentElement.Name;
            XmlNodeList MesIdeMES19 = xml.GetElementsByTagName("MesIdeMES19");
            XmlNodeList CorIdeMES25 = xml.GetElementsByTagName("CorIdeMES25");


            string LocalMessageReference = string.Empty;
            // MesIdeMES19 supplies the local message reference and CorIdeMES25 the correlation
            // reference; either stays empty when its element is absent.
            if (MesIdeMES19.Count > 0)
                LocalMessageReference = xml.GetElementsByTagName("MesIdeMES19")[0].InnerText;
            if (CorIdeMES25.Count > 0)
                messageReferenceForDB = xml.GetElementsByTagName("CorIdeMES25")[0].InnerText;

            string referenceUuid = string.Empty;
            string stateResult = string.Empty;
            string stateDescription = string.Empty;
            // The returned reference UUID and the state code and description go into the record;
            // resStatus is always stored empty.
            if (response.responseReference.referenceUuid != null)
                referenceUuid = response.responseReference.referenceUuid;
            if (response.responseState != null)
            {
                stateResult = response.responseState.code.ToString();
                stateDescription = response.responseState.description;
            }

            // The database row is written before CallExitCode, so the outcome is recorded whatever
            // that call then does.
            InsertResponseInDb(server, dbName, dbUser, dbPass, fakturaRb, datPresm, referenceUuid, stateResult,
                KorLokId, KorRBR, KorLokRBR, resStatus, stateDescription, LRNCDeps, docNum, KorLiceRBR, username,
                traderID, xmlFirstNode, LocalMessageReference, messageReferenceForDB, system, systemRole, ID_MetodCall,
                IssuerCert, ThumbprintCert, kasperV, CompNameCr, MacPhysAddrCr);

            CallExitCode(exitCode);
        }

        /// <summary>
        /// Retrieves messages by key from the test retrieval service. With messageDirection "0",
        /// both directions are queried and each message is parsed and stored. With any other
        /// direction, one query updates a single record through UpdateFakturi. Both paths finish by
        /// combining the per-direction results into one exit code.
        /// </summary>
        private static void CallTestRetrievalGetByKey(string username, string password, string traderID, string server, string dbName,
            string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR,
            string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV,
            string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            RenveLio.TestRetrievalServiceReference.RetrievalPortTypeClient oProxy = new RenveLio.TestRetrievalServiceReference.RetrievalPortTypeClient();
            RenveLio.TestRetrievalServiceReference.GetByKeyRequestType _request = new RenveLio.TestRetrievalServiceReference.GetByKeyRequestType();
            _request.credentials = new RenveLio.TestRetrievalServiceReference.CredentialsType();
            _request.credentials.password = password;
            _request.credentials.username = username;

            // ID_MetodCall is narrowed to short; because the cast is unchecked by default, a value
            // outside the short range wraps around instead of failing.
            DBData.Arguments arguments = new DBData.Arguments(keyValue, KorLokId, KorRBR, KorLokRBR, fakturaRb, datPresm, system, systemRole, username,
                KorLiceRBR, traderID, (short)ID_MetodCall, kasperV, CompNameCr, MacPhysAddrCr);
            int exitCodeOutgoing = 0;
            int exitCodeIncoming = 0;
            int exitCode = 0;

            DBData.DBParametars DBParametars = new DBData.DBParametars(server, dbName, dbUser, dbPass);

            // Key types are compared without regard to case. An unrecognised type leaves keyType
            // at its enum default.
            if (keyType.ToUpper() == "LRN")
                _request.keyType = RenveLio.TestRetrievalServiceReference.KeyTypeEnum.LRN;
            else if (keyType.ToUpper() == "MRN")
                _request.keyType = RenveLio.TestRetrievalServiceReference.KeyTypeEnum.MRN;
            else if (keyType.ToUpper() == "GRN")
                _request.keyType = RenveLio.TestRetrievalServiceReference.KeyTypeEnum.GRN;
            if (keyType.ToUpper() == "ARC")
                _request.keyType = RenveLio.TestRetrievalServiceReference.KeyTypeEnum.ARC;
            _request.keyValue = keyValue;
            _request.traderID = traderID;

            _request.isXmlString = false;

            // "INCOMING" and "OUTGOING" set the direction and mark it as specified, while "0"
            // leaves it unspecified for now; any other text leaves both fields untouched.
            if (messageDirection.ToUpper() == "INCOMING")
            {
                _request.messageDirection = RenveLio.TestRetrievalServiceReference.MessageDirection.InComing;
                _request.messageDirectionSpecified = true;
            }
            else if (messageDirection.ToUpper() == "OUTGOING")
            {
                _request.messageDirection = RenveLio.TestRetrievalServiceReference.MessageDirection.OutGoing;
                _request.messageDirectionSpecified = true;
            }
            else if (messageDirection == "0")
            {
                _request.messageDirectionSpecified = false;
            }

            // "0" stands for no message type, so the field is left unset.
            if (messageType != "0")
                _request.messageType = messageType;

            // System and role names are matched case-insensitively, and a name that matches none
            // of them leaves the enum at its default.
            if (system.ToUpper() == "EXCISE")
                _request.system = RenveLio.TestRetrievalServiceReference.SystemsEnum.Excise;
            else if (system.ToUpper() == "EXPORT")
                _request.system = RenveLio.TestRetrievalServiceReference.SystemsEnum.Export;
            else if (system.ToUpper() == "GMS")
                _request.system = RenveLio.TestRetrievalServiceReference.SystemsEnum.GMS;
            else if (system.ToUpper() == "ICS")
                _request.system = RenveLio.TestRetrievalServiceReference.SystemsEnum.Ics;
            else if (system.ToUpper() == "IMPORT")
                _request.system = RenveLio.TestRetrievalServiceReference.SystemsEnum.Import;
            else if (system.ToUpper() == "MEOS")
                _request.system = RenveLio.TestRetrievalServiceReference.SystemsEnum.MEOS;
            else if (system.ToUpper() == "STORAGE")
                _request.system = RenveLio.TestRetrievalServiceReference.SystemsEnum.Storage;
            else if (system.ToUpper() == "TRANSIT")
                _request.system = RenveLio.TestRetrievalServiceReference.SystemsEnum.Transit;

            if (systemRole.ToUpper() == "DISPATCH")
                _request.systemRole = RenveLio.TestRetrievalServiceReference.SystemsRolesEnum.Dispatch;
            else if (systemRole.ToUpper() == "DESTINATION")
                _request.systemRole = RenveLio.TestRetrievalServiceReference.SystemsRolesEnum.Destination;
            else if (systemRole.ToUpper() == "OTHER")
                _request.systemRole = RenveLio.TestRetrievalServiceReference.SystemsRolesEnum.Other;


            // "0" means both directions: the same request object is first sent as outgoing and
            // then changed to incoming and sent again.
            if (messageDirection == "0")
            {
                _request.messageDirectionSpecified = true;
                _request.messageDirection = RenveLio.TestRetrievalServiceReference.MessageDirection.OutGoing;

                ServicePointManager.ServerCertificateValidationCallback += (object s, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) => { return sslPolicyErrors == SslPolicyErrors.None; };
                RenveLio.TestRetrievalServiceReference.GetByKeyResponseType response = null;
                try
                {
                    response = oProxy.getByKey(_request);
                    // For each direction: a reply that is not OK gives 6, OK with no local
                    // reference gives 3, and OK with a local reference gives 5.
                    if (response.responseState.code.ToString() != "OK")
                    {
                        exitCodeOutgoing = 6;
                    }

                    else
                    {
                        if (response.retrievalResult.localReference == null && (response.responseState.code.ToString() == "OK"))
                        {
                            exitCodeOutgoing = 3;
                        }
                        else if (response.retrievalResult.localReference != null && (response.responseState.code.ToString() == "OK"))
                        {
                            exitCodeOutgoing = 5;
                        }
                    }
                }
                catch (System.ServiceModel.CommunicationException comex)
                {
                    CallExitCode(2);
                }
                catch (Exception ex)
                {
                    CallExitCode(2);
                }


                // The messages array is read from the outgoing result; a null array skips parsing
                // but still allows the final summary row.
                RenveLio.TestRetrievalServiceReference.RetrievalResultType RetrievalResult = response.retrievalResult;
                RenveLio.TestRetrievalServiceReference.MessageExchangeType[] Messages = response.retrievalResult.messages;


                //PrviEvent:
                int MesIndex = 1;

                // referenceUuids collects the UUIDs of both queries, for example "u1 ; u2". If
                // only the incoming query returns one, it becomes " ; u2".
                string referenceUuid = string.Empty;
                string referenceUuids = string.Empty;
                if (response.referenceUuid != null)
                {
                    referenceUuid = response.referenceUuid;
                    referenceUuids = referenceUuid;
                }
                string MessageRef = string.Empty;
                string MesIdeForSearch = string.Empty;
                string xmlType = string.Empty;

                // The stored messages for this key are loaded once and passed to every
                // MessageParsingAndUpdate call in both passes.
                List<DBData.WS_CDEPS_Fakturi_MessageType> allByLRNMessages = GetAllByLRN(server, dbName, dbUser, dbPass, keyValue);


                // The state, the dates, the UUID and the local reference from the outgoing result
                // are passed with every outgoing message.
                DBData.ResponseParametars responseParametars = new DBData.ResponseParametars(RetrievalResult.state, RetrievalResult.submissionDate,
                    RetrievalResult.modificationDate, referenceUuid, RetrievalResult.localReference);
                if (Messages != null)
                {
                    XmlDocument xml = new XmlDocument();
                    string MesIde = string.Empty;

                    string MRN = string.Empty;
                    if (RetrievalResult.reference != null)
                        MRN = RetrievalResult.reference;
                    responseParametars.MRN = MRN;
                    // Messages are walked from the last array element to the first, while MesIndex
                    // counts up. With three messages, elements 2, 1 and 0 get indexes 1, 2 and 3.
                    for (int i = Messages.Count() - 1; i >= 0; i--)
                    {
                        // One XmlDocument is reused, and LoadXml replaces its content on each
                        // pass.
                        xml.LoadXml(Messages[i].Any.OuterXml);
                        XmlNodeList MesIdeMES19 = xml.GetElementsByTagName("MesIdeMES19");
                        XmlNodeList CorIdeMES25 = xml.GetElementsByTagName("CorIdeMES25");
                        // MessageRef and MesIdeForSearch are taken only from the last array
                        // element, which is the first one processed; later elements do not change
                        // them.
                        if (CorIdeMES25.Count > 0)
                            if (i == Messages.Count() - 1)
                                MessageRef = CorIdeMES25[0].InnerText;
                        MesIde = string.Empty;
                        if (MesIdeMES19.Count > 0)
                        {
                            if (i == Messages.Count() - 1)
                                MesIdeForSearch = MesIdeMES19[0].InnerText;
                            MesIde = MesIdeMES19[0].InnerText;
                        }
                        string xmlFirstNode = Messages[i].Any.LocalName;
                        // xmlType is overwritten on every pass, so after the loop it holds the
                        // local name of element 0, and that value goes into the summary row.
                        xmlType = Messages[i].Any.LocalName;
                        DateTime date = Messages[i].date;
                        string XmlData = string.Empty;
                        if (Messages[i].xmlData != null)
                            XmlData = Messages[i].xmlData;

                        // The false flag marks these calls as the outgoing pass.
                        MessageParsingAndUpdate(arguments, DBParametars, responseParametars, xml, allByLRNMessages, MesIde, xmlFirstNode, date, XmlData, MesIndex, false);

                        MesIndex++;
                    }

                }


                //DrugiEvent:
                _request.messageDirection = RenveLio.TestRetrievalServiceReference.MessageDirection.InComing;

                // The request now carries the incoming direction; all other fields are still the
                // same as in the outgoing query.
                RenveLio.TestRetrievalServiceReference.GetByKeyResponseType incomingResponse = null;
                try
                {
                    incomingResponse = oProxy.getByKey(_request);
                    // The incoming exit code follows the same 6/3/5 rules as the outgoing one.
                    if (incomingResponse.responseState.code.ToString() != "OK")
                    {
                        exitCodeIncoming = 6;
                    }

                    else
                    {
                        if (incomingResponse.retrievalResult.localReference == null && (incomingResponse.responseState.code.ToString() == "OK"))
                        {
                            exitCodeIncoming = 3;
                        }
                        else if (incomingResponse.retrievalResult.localReference != null && (incomingResponse.responseState.code.ToString() == "OK"))
                        {
                            exitCodeIncoming = 5;
                        }
                    }
                }
                catch (System.Net.WebException wex)
                {
                    if (wex.Status == WebExceptionStatus.ProtocolError)
                    {
                        CallExitCode(2);

                    }

                    else
                    {
                        CallExitCode(999);
                    }
                }
                catch (System.ServiceModel.CommunicationException comex)
                {
                    CallExitCode(2);
                }
                catch (Exception ex)
                {
                    CallExitCode(999);
                }


                RenveLio.TestRetrievalServiceReference.RetrievalResultType incomingRetrievalResult = incomingResponse.retrievalResult;
                RenveLio.TestRetrievalServiceReference.MessageExchangeType[] incomingMessages = incomingResponse.retrievalResult.messages;


                // referenceUuid is reused. When the incoming reply has no UUID, the outgoing one
                // is passed on in the incoming parameters.
                if (incomingResponse.referenceUuid != null)
                {
                    referenceUuid = incomingResponse.referenceUuid;
                    referenceUuids = referenceUuids + " ; " + referenceUuid;
                }

                DBData.ResponseParametars incomingResponseParametars = new DBData.ResponseParametars(incomingRetrievalResult.state, incomingRetrievalResult.submissionDate,
                     incomingRetrievalResult.modificationDate, referenceUuid, incomingRetrievalResult.localReference);
                if (incomingMessages != null)
                {
                    XmlDocument xml = new XmlDocument();
                    string MesIde = string.Empty;

                    string MRN = string.Empty;
                    if (incomingRetrievalResult.reference != null)
                        MRN = incomingRetrievalResult.reference;
                    incomingResponseParametars.MRN = MRN;
                    // Incoming messages are also read from the last element to the first; only
                    // their MesIdeMES19 value is extracted here.
                    for (int i = incomingMessages.Count() - 1; i >= 0; i--)
                    {
                        xml.LoadXml(incomingMessages[i].Any.OuterXml);
                        XmlNodeList MesIdeMES19 = xml.GetElementsByTagName("MesIdeMES19");
                        MesIde = string.Empty;
                        if (MesIdeMES19.Count > 0)
                        {
                            MesIde = MesIdeMES19[0].InnerText;
                        }
                        string xmlFirstNode = incomingMessages[i].Any.LocalName;
                        DateTime date = incomingMessages[i].date;
                        string XmlData = string.Empty;
                        if (incomingMessages[i].xmlData != null)
                            XmlData = incomingMessages[i].xmlData;

                        // The true flag marks the incoming pass. MesIndex continues from the
                        // outgoing count, so after three outgoing messages the first incoming one
                        // gets index 4.
                        MessageParsingAndUpdate(arguments, DBParametars, incomingResponseParametars, xml, allByLRNMessages, MesIde, xmlFirstNode, date, XmlData, MesIndex, true);

                        MesIndex++;
                    }

                }


                //Konecna procedura:             
                string localReference = string.Empty;
                string mrn = string.Empty;
                string resStatus = string.Empty;

                // The local reference and the MRN for the summary row come from the outgoing
                // result.
                if (response.retrievalResult.localReference != null)
                    localReference = response.retrievalResult.localReference;
                if (response.retrievalResult.reference != null)
                    mrn = response.retrievalResult.reference;
                else
                {
                    // When the outgoing result has no MRN, keyValue fills the LRN or the MRN
                    // depending on keyType. For any other key type, both are cleared, even a local
                    // reference taken from the result.
                    if (keyType.ToUpper().Equals("LRN"))
                        localReference = keyValue;
                    else if (keyType.ToUpper().Equals("MRN"))
                        mrn = keyValue;
                    else
                    {
                        localReference = string.Empty;
                        mrn = string.Empty;
                    }
                }
                // The certificate is looked up by serial number here only to fill in the issuer
                // text and thumbprint. The issuer text is built the same way as in the submit
                // methods.
                X509Certificate2 certForSigning = GetCertificates(serialNumber);
                String[] ArrayIssuer = certForSigning.Issuer.Split(',');
                string CNCert = getCNFromCert(certForSigning.Subject);

                string CompanyName = string.Empty;

                foreach (string item in ArrayIssuer)
                {
                    string[] nameValue = item.Split('=');
                    if (nameValue[0].Trim().Equals("O"))
                    {
                        CompanyName = nameValue[1];
                        break;
                    }
                }
                string IssuerCert = CNCert + " ; " + CompanyName;
                string ThumbprintCert = certForSigning.Thumbprint;

                // The summary uses the outgoing reply's state and description, the combined UUIDs,
                // and the outgoing MesIdeMES19 and CorIdeMES25 references. The MRN goes in the
                // position where the submit methods pass the document number.
                InsertResponseInDb(DBParametars.Server, DBParametars.Name, DBParametars.User, DBParametars.Password, arguments.FakturaRb, arguments.DatPresm, referenceUuids, response.responseState.code.ToString(), arguments.KorLokId, arguments.KorRBR,
                    arguments.KorLokRBR, resStatus, response.responseState.description, localReference,
                     mrn, arguments.KorLiceRBR, arguments.Username, arguments.TraderID, xmlType, MesIdeForSearch, MessageRef, arguments.System,
                     arguments.SystemRole, arguments.IDMetodCall, IssuerCert, ThumbprintCert, arguments.KasperV, arguments.CompNameCr, arguments.MacPhysAddrCr);
            }
            else
            {
                // With a single direction there is one query and no exception handling. Its result
                // updates the record with an empty state description.
                RenveLio.TestRetrievalServiceReference.GetByKeyResponseType response = oProxy.getByKey(_request);
                RenveLio.TestRetrievalServiceReference.RetrievalResultType RetrievalResult = response.retrievalResult;

                string stateDescription = string.Empty;

                UpdateFakturi(fakturaRb, datPresm, RetrievalResult.state, stateDescription, RetrievalResult.reference, RetrievalResult.submissionDate,
                    RetrievalResult.modificationDate, dbUser, dbPass, server, dbName, KorLokId, KorRBR, KorLokRBR);
            }

            // The two direction codes are combined: both 3 gives 3, both 6 gives 6, and every
            // other pair gives 5. A single-direction call leaves both at 0, so it always ends with
            // 5.
            if (exitCodeIncoming == 3 && exitCodeOutgoing == 3)
                exitCode = 3;
            else if (exitCodeIncoming == 6 && exitCodeOutgoing == 6)
                exitCode = 6;
            else
                exitCode = 5;
            CallExitCode(exitCode);

        }


        /// <summary>
        /// Submits one XML file through the ZZI submission client, following the same steps and
        /// exit codes as CallTestSubmissionServiceSubmit.
        /// </summary>
        private static void CallZZISubmissionServiceSubmit(string username, string password, string traderID, string filePath, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string serialNumber, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string system, string systemRole, int ID_MetodCall, string kasperV, string CompNameCr, string MacPhysAddrCr, string keyType, string keyValue)
        {

            int exitCode = 0;

            // Only the client type differs from the test submission path; the request fields are
            // filled in the same way.
            RenveLio.ZZISubmissionServiceReference.SubmissionDelegateClient oProxy = new RenveLio.ZZISubmissionServiceReference.SubmissionDelegateClient();
            RenveLio.ZZISubmissionServiceReference.SubmitRequestType _request = new RenveLio.ZZISubmissionServiceReference.SubmitRequestType();
            _request.credentials = new RenveLio.ZZISubmissionServiceReference.CredentialsType();
            _request.credentials.password = password;
            _request.credentials.username = username;
            _request.isXmlString = true;
            _request.traderID = traderID;

            StreamReader sr = new StreamReader(filePath);
            string xmlData = sr.ReadToEnd();
            sr.Close();
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(xmlData);
            String[] ArrayFullPath = filePath.Split('\\');
            X509Certificate2 certForSigning = GetCertificates(serialNumber);

            // InnerXml is read after SignXml, so whatever SignXml changes in the document goes
            // into both the saved copy and the request.
            SignXml(xml, certForSigning);

            string path = @"C:\CDEPS\OUT\" + ArrayFullPath[ArrayFullPath.Count() - 1];
            System.IO.File.WriteAllText(path, xml.InnerXml);


            _request.xmlContent = xml.InnerXml;

            // Adds one more process-wide handler that accepts a server certificate only when there
            // are no SSL policy errors.
            ServicePointManager.ServerCertificateValidationCallback += (object s, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) => { return sslPolicyErrors == SslPolicyErrors.None; };
            RenveLio.ZZISubmissionServiceReference.SubmitResponseType response = null;

            try
            {
                response = oProxy.submit(_request);

                // 7 marks a reply that is not OK and 8 an OK one. The code is only passed to
                // CallExitCode after the record is stored.
                if (response.responseState.code.ToString() != "OK")
                    exitCode = 7;

                else if (response.responseState.code.ToString() == "OK")
                    exitCode = 8;

            }

            catch (WebException wex)
            {
                // Exceptions are mapped as in the test submit: a protocol error or WCF
                // communication error gives 2, and anything else gives 999.
                if (wex.Status == WebExceptionStatus.ProtocolError)
                {
                    CallExitCode(2);
                }

                else
                {
                    CallExitCode(999);
                }
            }
            catch (System.ServiceModel.CommunicationException comex)
            {
                CallExitCode(2);
            }
            catch (Exception ex)
            {
                CallExitCode(999);
            }

            // The LRN comes from keyValue only when keyType is exactly "LRN", and a RefNumHEA4
            // element in the file overrides it.
            string LRNCDeps = string.Empty;
            if (keyType.Equals("LRN"))
                LRNCDeps = keyValue;
            if (xml.GetElementsByTagName("RefNumHEA4").Count > 0)
                LRNCDeps = xml.GetElementsByTagName("RefNumHEA4")[0].InnerText;

            string docNum = "";
            if (xml.GetElementsByTagName("DocNumHEA5").Count > 0)
                docNum = xml.GetElementsByTagName("DocNumHEA5")[0].InnerText;

            String[] ArrayIssuer = certForSigning.Issuer.Split(',');
            string CNCert = getCNFromCert(certForSigning.Subject);

            string CompanyName = string.Empty;

            foreach (string item in ArrayIssuer)
            {
                string[] nameValue = item.Split('=');
                if (nameValue[0].Trim().Equals("O"))
                {
                    CompanyName = nameValue[1];
                    break;
                }
            }
            string IssuerCert = CNCert + " ; " + CompanyName;
            string ThumbprintCert = certForSigning.Thumbprint;
            string resStatus = string.Empty;
            string messageReferenceForDB = "";
            // The root element name and the MesIdeMES19 and CorIdeMES25 values from the signed
            // document go into the record.
            string xmlFirstNode = xml.DocumentElement.Name;
            XmlNodeList MesIdeMES19 = xml.GetElementsByTagName("MesIdeMES19");
            XmlNodeList CorIdeMES25 = xml.GetElementsByTagName("CorIdeMES25");


            string LocalMessageReference = string.Empty;
            if (MesIdeMES19.Count > 0)
                LocalMessageReference = xml.GetElementsByTagName("MesIdeMES19")[0].InnerText;
            if (CorIdeMES25.Count > 0)
                messageReferenceForDB = xml.GetElementsByTagName("CorIdeMES25")[0].InnerText;

            string referenceUuid = string.Empty;
            string stateResult = string.Empty;
            string stateDescription = string.Empty;
            if (response.responseReference.referenceUuid != null)
                referenceUuid = response.responseReference.referenceUuid;
            if (response.responseState != null)
            {
                stateResult = response.responseState.code.ToString();
                stateDescription = response.responseState.description;
            }

            // The record is written before CallExitCode receives the exit code worked out from the
            // reply.
            InsertResponseInDb(server, dbName, dbUser, dbPass, fakturaRb, datPresm, referenceUuid, stateResult,
                KorLokId, KorRBR, KorLokRBR, resStatus, stateDescription, LRNCDeps, docNum, KorLiceRBR, username,
                traderID, xmlFirstNode, LocalMessageReference, messageReferenceForDB, system, systemRole, ID_MetodCall,
                IssuerCert, ThumbprintCert, kasperV, CompNameCr, MacPhysAddrCr);
            CallExitCode(exitCode);

        }



    }
}
