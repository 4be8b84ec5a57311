/*
 * Sends a signed XML message to a submission web service, or reads a message history back from a
 * retrieval web service by key, and records each outcome in a database before passing a result
 * code to CallExitCode. On the submit path the file is read, parsed, signed with the certificate
 * picked by serial number, and copied to a fixed output folder. The signed text is then sent
 * together with registry, machine, certificate and database-version details, and references taken
 * from the signed XML are stored with the response. On the retrieval path, string arguments become
 * request enums. A direction of "0" queries outgoing and then incoming messages with one request
 * object, feeds every message to MessageParsingAndUpdate under a shared running number, and
 * inserts one summary row. Any other direction makes one call and updates the invoice row through
 * UpdateFakturi.
 */
using RenveLio.RetrievalServiceReference;
using RenveLio.BelmeniaSubmissionServiceReference;
using DBData;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Xml;

namespace RenveLio
{
    partial class Program
    {
        /// <summary>
        /// Submits one message file and stores the response. The exit code reflects the service's
        /// answer: 8 when the response code is "OK", 7 for any other code. Transport failures and a
        /// null response are routed to CallExitCode with their own codes inside the try block.
        /// </summary>
        private static void CallBelmeniaSubmissionServiceSubmit(string username, string password, string traderID, string filePath, string server, 
            string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string serialNumber, int KorLokId, int KorRBR, int KorLokRBR, 
            int KorLiceRBR, string system, string systemRole, int ID_MetodCall, string kasperV, string CompNameCr, string MacPhysAddrCr, string keyType, string keyValue)
        {
            // Stays 0 unless the submit call returns a response whose code can be read, so 0
            // reaches CallExitCode at the end only when neither branch below ran.
            int exitCode = 0;

            SubmissionWebServiceSoapClient submissionService = new SubmissionWebServiceSoapClient();
            SubmitRequestType submitRequest = new SubmitRequestType();
            
            // Fully qualified because both imported service references define a CredentialsType,
            // and this request needs the submission one.
            submitRequest.credentials = new RenveLio.BelmeniaSubmissionServiceReference.CredentialsType();
            submitRequest.credentials.password = password;
            submitRequest.credentials.username = username;
            // Marks the payload as XML text, which matches xmlContent being filled with the signed
            // document's InnerXml further down.
            submitRequest.isXmlString = true;
            
            submitRequest.traderID = traderID;

            // The whole file is read into one string before parsing, so LoadXml sees the complete
            // message.
            StreamReader reader = new StreamReader(filePath);
            string messageXmlAsString = reader.ReadToEnd();
            reader.Close();

            XmlDocument messageXml = new XmlDocument();
            messageXml.LoadXml(messageXmlAsString);

            // The last element of the split path is the bare file name, e.g. "D:\data\a.xml" gives
            // "a.xml", which names the copy written to the output folder.
            string[] splitfilepath = filePath.Split('\\');

            // Signing happens before the copy is written and before xmlContent is set, so both
            // carry the document as SignXml leaves it.
            X509Certificate2 certificate = GetCertificates(serialNumber);
            SignXml(messageXml, certificate);

            // File.WriteAllText replaces any earlier copy with the same file name in this folder.
            string outfile = @"C:\CDEPS\OUT\" + splitfilepath[splitfilepath.Count() - 1];
            File.WriteAllText(outfile, messageXml.InnerXml);

            submitRequest.xmlContent = messageXml.InnerXml;

            // The registry entry is looked up with KorLokId, and only its Value is sent with the
            // submit call.
            MyRegister username_registry = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);

            MyComputer myComputer = GetComputerValues();

            // The database version string is read with the same connection values and goes out as
            // the last argument of the submit call.
            string versionCDEPS = getDBVersion(dbUser, dbPass, server, dbName);

            // The loop takes the value of the first issuer component whose key is "O". For
            // example, "CN=Root, O=Org A, C=XX" splits into " O=Org A", the trimmed key matches,
            // and issuer becomes "Org A". If there is no O component, issuer stays empty.
            string[] issuerParts = certificate.Issuer.Split(',');
            string cn = getCNFromCert(certificate.Subject);
            string issuer = string.Empty;
            foreach(string sp in issuerParts)
            {
                string[] splitsp = sp.Split('=');
                if (splitsp[0].Trim().Equals("O"))
                {
                    issuer = splitsp[1];
                    break;
                }
            }

            string thumbprint = certificate.Thumbprint;
            
            // Combines the subject CN and the issuer organisation with " ; ", e.g. "Signer ; Org
            // A", and is stored with the response.
            string comp_name_ret = cn + " ; " + issuer;

            SubmitResponseType result = null;
            try
            {
                // Besides the request, the client call receives the database connection values,
                // invoice keys, certificate summary and thumbprint, the caller's context strings,
                // and the registry and machine details gathered above.
                result = submissionService.CallSubmissionServiceSubmitBelmenia(submitRequest, server, dbName, dbUser, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR,
                        username, traderID, system, systemRole, ID_MetodCall, comp_name_ret, thumbprint, kasperV, CompNameCr, MacPhysAddrCr,
                        username_registry.Value, myComputer.MashineName, myComputer.UserName, myComputer.IP_Address, exe_version, myComputer.macAddress, myComputer.macType, versionCDEPS);

                if(result == null)
                {
                    // Code 9 marks an empty reply from the submit service.
                    CallExitCode(9); //odgovor od web service 'submit' e null
                }

                // The response code enum is compared through its string form, so only a code whose
                // name is exactly "OK" counts as success.
                if(result.responseState.code.ToString() != "OK")
                {
                    exitCode = 7;
                }
                else if(result.responseState.code.ToString() == "OK")
                {
                    exitCode = 8;
                }
            }
            catch (WebException w)
            {
                // An HTTP protocol error maps to 2, like a CommunicationException. Every other web
                // failure maps to 999.
                if (w.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2); //'submit' - web exceptions
                else
                    CallExitCode(999);
            }
            catch (CommunicationException c)
            {
                CallExitCode(2); //'submit' - CommunicationException od web service
            }
            catch (Exception ex)
            {
                // Any other exception during the call or the response check maps to 999.
                CallExitCode(999);
            }

            // The local reference starts as keyValue only when keyType is exactly "LRN". This
            // check is case-sensitive here, unlike in the retrieval method.
            string localReference = string.Empty;

            if (keyType.Equals("LRN"))
                localReference = keyValue;

            // A RefNumHEA4 element in the signed message takes precedence over keyValue, since
            // this assignment runs after the keyType check.
            if (messageXml.GetElementsByTagName("RefNumHEA4").Count > 0)
                localReference = messageXml.GetElementsByTagName("RefNumHEA4")[0].InnerText;

            // The first DocNumHEA5 element, if any, becomes the mrn stored with the response, and
            // empty otherwise.
            string mrn = "";
            if (messageXml.GetElementsByTagName("DocNumHEA5").Count > 0)
                mrn = messageXml.GetElementsByTagName("DocNumHEA5")[0].InnerText;

            string corIdeMes25 = string.Empty;
            string mesIdeMes19 = string.Empty;

            //Zemanje na IDE od porakata
            string XMLname = messageXml.DocumentElement.Name;
            // Only the first element of each name is used, and each value stays empty when its
            // element is absent. XMLname is the root element's name.
            XmlNodeList nodeListMesIdeMes19 = messageXml.GetElementsByTagName("MesIdeMES19");
            XmlNodeList nodeListCorIdeMes25 = messageXml.GetElementsByTagName("CorIdeMES25");
            if (nodeListMesIdeMes19.Count > 0)
                mesIdeMes19 = messageXml.GetElementsByTagName("MesIdeMES19")[0].InnerText;
            if (nodeListCorIdeMes25.Count > 0)
                corIdeMes25 = messageXml.GetElementsByTagName("CorIdeMES25")[0].InnerText;

            string err_description = string.Empty;
            string response_reference = string.Empty; //key_value
            string response_code = string.Empty;
            // referenceUuid is read from responseReference before responseState is checked, and
            // both values end up in the database row.
            if (result.responseReference.referenceUuid != null)
                response_reference = result.responseReference.referenceUuid;
            if (result.responseState != null)
            {
                response_code = result.responseState.code.ToString();
                err_description = result.responseState.description;
            }

            // The status argument is passed as an empty string, while the response code,
            // description, references and message identifiers come from the values gathered above.
            InsertResponseInDb(server, dbName, dbUser, dbPass, fakturaRb, datPresm, response_reference, response_code, KorLokId, KorRBR, KorLokRBR, string.Empty, err_description, localReference, mrn, KorLiceRBR, username, 
                traderID, XMLname, mesIdeMes19, corIdeMes25, system, systemRole, ID_MetodCall, comp_name_ret, thumbprint, kasperV, CompNameCr, MacPhysAddrCr);

            // Passes 7 or 8 from the response check, or 0 when neither was set.
            CallExitCode(exitCode);
        }

        /// <summary>
        /// Retrieves messages for one key and records them. The "0" direction branch runs outgoing
        /// and incoming queries and combines their outcomes. Every other direction makes a single
        /// call that only updates the invoice row. The final exit code is derived from both
        /// per-direction codes.
        /// </summary>
        private static void CallRetrievalGetByKey(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, 
            string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV,
            string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            RetrievalPortTypeClient retrievalSrv = new RetrievalPortTypeClient();
            GetByKeyRequestType getByKeyRequest = new GetByKeyRequestType();
            getByKeyRequest.credentials = new RenveLio.RetrievalServiceReference.CredentialsType();
            getByKeyRequest.credentials.password = password;
            getByKeyRequest.credentials.username = username;

            // Bundles the caller context for MessageParsingAndUpdate and the final insert. The
            // cast to Int16 wraps values outside its range in an unchecked context.
            Arguments arg = new Arguments(keyValue, KorLokId, KorRBR,  KorLokRBR,  fakturaRb,  datPresm,  system,  systemRole,  username, KorLiceRBR,  traderID,  (Int16)ID_MetodCall, kasperV, CompNameCr, MacPhysAddrCr);
            // Each direction records 6 when the response code is not "OK", 3 for "OK" without a
            // local reference, or 5 for "OK" with one. These are combined into exitcode_final at
            // the end.
            int incomingExitCode = 0;
            int outgoingExitCode = 0;
            int exitcode_final = 0;

            DBParametars dbParametars = new DBParametars(server, dbName, dbUser, dbPass);

            // The key type is matched case-insensitively. A value other than LRN, MRN, GRN or ARC
            // leaves keyType unset by this code.
            if (keyType.ToUpper() == "LRN")
                getByKeyRequest.keyType = KeyTypeEnum.LRN;
            else if (keyType.ToUpper() == "MRN")
                getByKeyRequest.keyType = KeyTypeEnum.MRN;
            else if (keyType.ToUpper() == "GRN")
                getByKeyRequest.keyType = KeyTypeEnum.GRN;
            else if (keyType.ToUpper() == "ARC")
                getByKeyRequest.keyType = KeyTypeEnum.ARC;
            getByKeyRequest.keyValue = keyValue;
            getByKeyRequest.traderID = traderID;
            getByKeyRequest.isXmlString = false;

            // "INCOMING" and "OUTGOING" (any case) select one direction. "0" first clears the
            // flag, and the branch further down then queries both directions. Any other value
            // leaves the flag as it was.
            if (messageDirection.ToUpper() == "INCOMING")
            {
                getByKeyRequest.messageDirection = MessageDirection.InComing;
                getByKeyRequest.messageDirectionSpecified = true;
            }
            else if (messageDirection.ToUpper() == "OUTGOING")
            {
                getByKeyRequest.messageDirection = MessageDirection.OutGoing;
                getByKeyRequest.messageDirectionSpecified = true;
            }
            else if(messageDirection == "0")
            {
                getByKeyRequest.messageDirectionSpecified = false;
            }

            // "0" means no message type filter. Any other string is passed through unchanged.
            if (messageType != "0")
                getByKeyRequest.messageType = messageType;

            // System names are matched case-insensitively, and an unknown name leaves system unset
            // by this code.
            if(system.ToUpper() == "EXCISE")
                getByKeyRequest.system = RenveLio.RetrievalServiceReference.SystemsEnum.Excise;
            else if(system.ToUpper() == "EXPORT")
                getByKeyRequest.system = RenveLio.RetrievalServiceReference.SystemsEnum.Export;
            else if(system.ToUpper() == "GMS")
                getByKeyRequest.system = RenveLio.RetrievalServiceReference.SystemsEnum.GMS;
            else if(system.ToUpper() == "ICS")
                getByKeyRequest.system = RenveLio.RetrievalServiceReference.SystemsEnum.Ics;
            else if(system.ToUpper() == "IMPORT")
                getByKeyRequest.system = RenveLio.RetrievalServiceReference.SystemsEnum.Import;
            else if(system.ToUpper() == "MEOS")
                getByKeyRequest.system = RenveLio.RetrievalServiceReference.SystemsEnum.MEOS;
            else if(system.ToUpper() == "STORAGE")
                getByKeyRequest.system = RenveLio.RetrievalServiceReference.SystemsEnum.Storage;
            else if(system.ToUpper() == "TRANSIT")
                getByKeyRequest.system = RenveLio.RetrievalServiceReference.SystemsEnum.Transit;

            if(systemRole.ToUpper() == "DISPATCH")
                getByKeyRequest.systemRole = SystemsRolesEnum.Dispatch;
            else if(systemRole.ToUpper() == "DESTINATION")
                getByKeyRequest.systemRole = SystemsRolesEnum.Destination;
            else if (systemRole.ToUpper() == "OTHER")
                getByKeyRequest.systemRole = SystemsRolesEnum.Other;

            // The "0" mode overrides the flag cleared earlier: it asks for outgoing messages
            // first, then reuses the same request for incoming ones.
            if (messageDirection == "0")
            {
                getByKeyRequest.messageDirectionSpecified = true;
                getByKeyRequest.messageDirection = MessageDirection.OutGoing;
                GetByKeyResponseType getByKeyResponse = null;

                try
                {
                    getByKeyResponse = retrievalSrv.getByKey(getByKeyRequest);
                    // Code 6 when the response is not "OK", 3 when it is "OK" but carries no local
                    // reference, 5 when it is "OK" with one.
                    if (getByKeyResponse.responseState.code.ToString() != "OK")
                    {
                        outgoingExitCode = 6; //'getByKey' - response code != 'OK'
                    }
                    else if (getByKeyResponse.retrievalResult.localReference == null && getByKeyResponse.responseState.code.ToString() == "OK")
                    {
                        outgoingExitCode = 3;
                    }
                    else if (getByKeyResponse.retrievalResult.localReference != null && getByKeyResponse.responseState.code.ToString() == "OK")
                    {
                        outgoingExitCode = 5;
                    }
                }
                catch (CommunicationException c)
                {
                    CallExitCode(2); //'getByKey' - CommunicationException od web service
                }
                catch (Exception ex)
                {
                    CallExitCode(2);
                }

                // The outgoing result feeds the ResponseParametars, the message loop and the
                // references stored at the end.
                RetrievalResultType result = getByKeyResponse.retrievalResult;

                var messageResponse = getByKeyResponse.retrievalResult.messages;

                // Running number shared by both loops. With 3 outgoing and 2 incoming messages,
                // outgoing indexes 2, 1, 0 get 1, 2, 3 and the incoming ones get 4 and 5.
                int rb_pp = 1;

                string response_reference = string.Empty;
                // Collects both reference UUIDs joined by " ; ", e.g. "u1 ; u2". If only the
                // incoming UUID exists, the result is " ; u2".
                string response_reference_all = string.Empty;

                if (getByKeyResponse.referenceUuid != null)
                {
                    response_reference = getByKeyResponse.referenceUuid;
                    response_reference_all = response_reference;
                }

                string mesIdeMes19 = string.Empty;
                string corIdeMes25 = string.Empty;
                string xmlName = string.Empty;



                //zemanje na sp za lokalna logika
                List<WS_CDEPS_Fakturi_MessageType> listMessages = GetAllByLRN(server, dbName, dbUser, dbPass, keyValue);

                // Built from the outgoing result. MRN is set only when messages exist.
                ResponseParametars responseParametars = new ResponseParametars(result.state,
                        result.submissionDate, result.modificationDate, response_reference, result.localReference);

                if(messageResponse != null)
                {
                    var doc = new XmlDocument();
                    string messageMesIdeMES19 = string.Empty;
                    string mrn = string.Empty;
                    if (result.reference != null)
                        mrn = result.reference;

                    responseParametars.MRN = mrn;
                    // Walks the messages from the last index down to 0. Method-level mesIdeMes19
                    // and corIdeMes25 are taken only from the last-index message, which is handled
                    // first.
                    for (int i = messageResponse.Count() - 1; i >= 0; i--)
                    {
                        doc.LoadXml(messageResponse[i].Any.OuterXml);

                        XmlNodeList nodeListMesIdeMes19 = doc.GetElementsByTagName("MesIdeMES19");
                        XmlNodeList nodeListCorIdeMes25 = doc.GetElementsByTagName("CorIdeMES25");

                        if(nodeListCorIdeMes25.Count > 0)
                            if(i == messageResponse.Count() - 1)
                                corIdeMes25 = nodeListCorIdeMes25[0].InnerText;

                        // Reset for each message, so a message without MesIdeMES19 is passed with
                        // an empty identifier rather than the previous one.
                        messageMesIdeMES19 = string.Empty;
                        if (nodeListMesIdeMes19.Count > 0)
                        {
                            if (i == messageResponse.Count() - 1)
                                mesIdeMes19 = nodeListMesIdeMes19[0].InnerText;

                            messageMesIdeMES19 = nodeListMesIdeMes19[0].InnerText;
                        }

                        string XmlName = messageResponse[i].Any.LocalName;

                        // xmlName keeps the value from the last message handled, which is index 0
                        // of the outgoing list. The incoming loop does not change it.
                        xmlName = messageResponse[i].Any.LocalName;

                        DateTime message_date = messageResponse[i].date;
                        string message_xml = string.Empty;
                        // A null xmlData is passed on as an empty string.
                        if (messageResponse[i].xmlData != null)
                            message_xml = messageResponse[i].xmlData;

                        // The final false marks these as outgoing messages, while the incoming
                        // loop passes true.
                        MessageParsingAndUpdate(arg, dbParametars, responseParametars, doc, listMessages, messageMesIdeMES19, XmlName, message_date, message_xml, rb_pp, false);

                        rb_pp++;
                    }
                }

                // Only the direction changes, so the key, trader, system, role and type filters
                // stay the same as in the outgoing query.
                getByKeyRequest.messageDirection = MessageDirection.InComing;

                GetByKeyResponseType incomingGetByKeyResponse = null;

                try
                {
                    incomingGetByKeyResponse = retrievalSrv.getByKey(getByKeyRequest);

                    if (incomingGetByKeyResponse.responseState.code.ToString() != "OK")
                    {
                        incomingExitCode = 6; //'getByKey' - response code != 'OK'
                    }
                    else if (incomingGetByKeyResponse.retrievalResult.localReference == null && incomingGetByKeyResponse.responseState.code.ToString() == "OK")
                    {
                        incomingExitCode = 3;
                    }
                    else if (incomingGetByKeyResponse.retrievalResult.localReference != null && incomingGetByKeyResponse.responseState.code.ToString() == "OK")
                    {
                        incomingExitCode = 5;
                    }
                }
                catch (WebException w)
                {
                    if (w.Status == WebExceptionStatus.ProtocolError)
                        CallExitCode(2); //'getByKey' - web exceptions
                    else
                        CallExitCode(999);
                }
                catch (CommunicationException c)
                {
                    CallExitCode(2); //'getByKey' - CommunicationException od web service
                }
                catch (Exception ex)
                {
                    CallExitCode(999);
                }

                // result now points at the incoming result, so the incoming MRN and
                // ResponseParametars come from the incoming response.
                result = incomingGetByKeyResponse.retrievalResult;

                var incomingMessageResponse = incomingGetByKeyResponse.retrievalResult.messages;

                // If the incoming UUID is null, response_reference keeps the outgoing value and
                // the joined string is left unchanged.
                if (incomingGetByKeyResponse.referenceUuid != null)
                {
                    response_reference = incomingGetByKeyResponse.referenceUuid;
                    response_reference_all = response_reference_all + " ; " + response_reference;
                }

                ResponseParametars incomingResponseParametars = new ResponseParametars(result.state,
                        result.submissionDate, result.modificationDate, response_reference, result.localReference);

                // Same per-message handling as the outgoing loop, except the method-level
                // identifiers and xmlName are left as the outgoing loop set them.
                if (incomingMessageResponse != null)
                {
                    var doc2 = new XmlDocument();
                    string messageMesIdeMES19 = string.Empty;
                    string mrn = string.Empty;
                    if (result.reference != null)
                        mrn = result.reference;

                    incomingResponseParametars.MRN = mrn;
                    for (int i = incomingMessageResponse.Count() - 1; i >= 0; i--)
                    {
                        doc2.LoadXml(incomingMessageResponse[i].Any.OuterXml);

                        XmlNodeList nodeListMesIdeMes19 = doc2.GetElementsByTagName("MesIdeMES19");

                        messageMesIdeMES19 = string.Empty;
                        if (nodeListMesIdeMes19.Count > 0)
                        {
                            messageMesIdeMES19 = nodeListMesIdeMes19[0].InnerText;
                        }

                        string XmlName = incomingMessageResponse[i].Any.LocalName;
                        DateTime message_date = incomingMessageResponse[i].date;
                        string message_xml = string.Empty;
                        if (incomingMessageResponse[i].xmlData != null)
                            message_xml = incomingMessageResponse[i].xmlData;

                        MessageParsingAndUpdate(arg, dbParametars, incomingResponseParametars, doc2, listMessages, messageMesIdeMES19, XmlName, message_date, message_xml, rb_pp, true);

                        rb_pp++;
                    }
                }

                // The stored references come from the outgoing response. Without an outgoing
                // reference, an LRN key becomes the local reference and an MRN key the response
                // reference, replacing any outgoing localReference. Other key types store both as
                // empty.
                string localReference = string.Empty;
                response_reference = string.Empty;
                if (getByKeyResponse.retrievalResult.localReference != null)
                    localReference = getByKeyResponse.retrievalResult.localReference;
                if (getByKeyResponse.retrievalResult.reference != null)
                    response_reference = getByKeyResponse.retrievalResult.reference;
                else
                {
                    if (keyType.ToUpper().Equals("LRN"))
                    {
                        localReference = keyValue;
                    }
                    else if (keyType.ToUpper().Equals("MRN"))
                    {
                        response_reference = keyValue;
                    }
                    else
                    {
                        localReference = string.Empty;
                        response_reference = string.Empty;
                    }
                }

                // The certificate is used here only for its CN, issuer organisation and
                // thumbprint, parsed the same way as in the submit method.
                X509Certificate2 certificate = GetCertificates(serialNumber);

                string[] issuerParts = certificate.Issuer.Split(',');
                string cn = getCNFromCert(certificate.Subject);
                string issuer = string.Empty;
                foreach (string sp in issuerParts)
                {
                    string[] splitsp = sp.Split('=');
                    if (splitsp[0].Trim().Equals("O"))
                    {
                        issuer = splitsp[1];
                        break;
                    }
                }

                string thumbprint = certificate.Thumbprint;
                string comp_name_ret = cn + " ; " + issuer;
                string resStatus = string.Empty;

                // The row records the outgoing response code and description, the joined UUIDs,
                // and the identifiers from the outgoing message at the last index.
                InsertResponseInDb(dbParametars.Server, dbParametars.Name, dbParametars.User, dbParametars.Password, arg.FakturaRb, arg.DatPresm, response_reference_all, getByKeyResponse.responseState.code.ToString(), arg.KorLokId, arg.KorRBR, arg.KorLokRBR, 
                    resStatus, getByKeyResponse.responseState.description, localReference, response_reference, arg.KorLiceRBR, arg.Username, arg.TraderID, xmlName, mesIdeMes19, corIdeMes25, arg.System, arg.SystemRole, arg.IDMetodCall, comp_name_ret, thumbprint, arg.KasperV, arg.CompNameCr, arg.MacPhysAddrCr);
            }
            else
            {
                // The single-direction path has no exception handling of its own. It writes the
                // state, reference and dates to the invoice row with an empty state description.
                var getByKeyResponse = retrievalSrv.getByKey(getByKeyRequest);
                var result = getByKeyResponse.retrievalResult;
                string stateDescription = string.Empty;
                UpdateFakturi(fakturaRb, datPresm, result.state, stateDescription, result.reference, result.submissionDate, result.modificationDate, dbUser, dbPass, server, dbName, KorLokId, KorRBR, KorLokRBR);
            }

            // 3 only when both directions returned 3, and 6 only when both returned 6; any other
            // mix gives 5. For example, outgoing 3 with incoming 5 gives 5, and the
            // single-direction path leaves both at 0, which also gives 5.
            if (incomingExitCode == 3 && outgoingExitCode == 3)
                exitcode_final = 3;
            else if (incomingExitCode == 6 && outgoingExitCode == 6)
                exitcode_final = 6;
            else
                exitcode_final = 5;

            CallExitCode(exitcode_final);
        }
    }
}
