/*
 * Five entry points call remote SOAP retrieval and submission services and turn each outcome into
 * a numeric code passed to CallExitCode. Each one first gathers the same identifying data: an
 * issuer label built from the signing certificate, its thumbprint, a per-user registry value for
 * KorLokId, machine details and the database version. These values travel with every service call
 * except the device-parameter lookup. Results are written back through database helpers: device
 * and MAC lists, cost records, a response log row (InsertResponseInDb) or per-message updates
 * (MessageParsingAndUpdate, UpdateFakturi). Network failures are mapped to code 2 for protocol or
 * communication errors and 999 otherwise.
 */
using RenveLio.BelmeniaTestRetrievalServiceReference;
using RenveLio.BelmeniaTestSubmissionServiceReference;
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Xml;

namespace RenveLio
{
    partial class Program
    {
        /// <summary>
        /// Fetches the device configuration for the location identified by KorRBR, KorLokRBR and
        /// KorLokId and stores it locally. Most parameters are accepted only so that this method
        /// has the same signature as its siblings. Only four values reach the service call.
        /// </summary>
        private static void CallBelmeniaTestGetDeviceParam(string username, string password, string traderID, string server, string dbName, string dbUser,
            string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType,
            string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV,
            string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            TestRetrievalServiceSoapClient service = new TestRetrievalServiceSoapClient();
            GetByKeyRequestType request = new GetByKeyRequestType();

            // The certificate is located by serial number. The loop below reads the issuer's
            // organisation attribute. For Issuer "CN=Root, O=Org, C=XX" the split on ',' gives "
            // O=Org", whose trimmed key is "O", so valOfO becomes "Org". If the value itself
            // contains '=', only the text before that sign is kept.
            X509Certificate2 cert = GetCertificates(serialNumber);
            var partsOfIssuer = cert.Issuer.Split(',');
            string commonName = getCNFromCert(cert.Subject);
            string valOfO = string.Empty;
            foreach (var issuer in partsOfIssuer)
            {
                var ap = issuer.Split('=');
                if (ap[0].Trim().Equals("O"))
                {
                    valOfO = ap[1];
                    break;
                }
            }

            // Pairs the subject's common name with the issuer's organisation. For subject CN
            // "User" and issuer O "Org" the result is "User ; Org". If no O attribute exists, the
            // label ends in " ; ".
            string IssuerCert = commonName + " ; " + valOfO;
            string ThumbprintCert = cert.Thumbprint;
            DBData.MyRegister value = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer computer = GetComputerValues();
            string DBVersion = getDBVersion(dbUser, dbPass, server, dbName);

            BelmeniaTestRetrievalServiceReference.DevicesConfiguration responseRes = null;
            try
            {
                // A non-null configuration is saved in two steps, devices first and then MAC
                // addresses, and then reported as code 10. A null reply gives code 11.
                responseRes = service.CallGetDeviceParam(KorRBR, KorLokRBR, KorLokId, username);
                if (responseRes != null)
                {
                    insertUpdateDevices(server, dbName, dbUser, dbPass, responseRes.devices);
                    insertUpdateMacAddress(server, dbName, dbUser, dbPass, responseRes.macAddress);
                    CallExitCode(10);
                }
                else
                {
                    CallExitCode(11);
                }
            }
            catch (WebException e)
            {
                // An HTTP-level failure (ProtocolError) is reported as 2. Any other transport
                // status, and any other exception type, is reported as 999.
                if (e.Status == WebExceptionStatus.ProtocolError)
                {
                    CallExitCode(2);
                }
                else
                {
                    CallExitCode(999);
                }
            }
            catch (Exception ex)
            {
                CallExitCode(999);
            }
        }

       
        /// <summary>
        /// Reads the cost header and item rows for one invoice from the database and sends them to
        /// the submission service. The service's integer reply is then translated into an exit
        /// code.
        /// </summary>
        private static void CallBelmeniaTestSubmitCosts(string username, string password, string traderID, string server, string dbName, string dbUser,
            string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType,
            string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV,
            string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            TestSubmissionWebServiceSoapClient service = new TestSubmissionWebServiceSoapClient();
            SubmitRequestType request = new SubmitRequestType();

            int kod = 0;

            X509Certificate2 cert = GetCertificates(serialNumber);
            var partsOfIssuer = cert.Issuer.Split(',');
            string commonName = getCNFromCert(cert.Subject);
            string valOfO = string.Empty;
            foreach (var issuer in partsOfIssuer)
            {
                var ap = issuer.Split('=');
                if (ap[0].Trim().Equals("O"))
                {
                    valOfO = ap[1];
                    break;
                }
            }

            string IssuerCert = commonName + " ; " + valOfO;
            string ThumbprintCert = cert.Thumbprint;
            DBData.MyRegister value = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer computer = GetComputerValues();
            string DBVersion = getDBVersion(dbUser, dbPass, server, dbName);

            // Headers and items are loaded by two separate queries using the same invoice and
            // location keys, fakturaRb, datPresm, KorLokId, KorRBR and KorLokRBR. Both arrays are
            // sent together in one call.
            Costs[] costs = getTestCosts(dbUser, dbPass, dbName, server, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR);
            CostsItems[] CostsItems = getTestCostsItems(dbUser, dbPass, dbName, server, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR);

            try
            {
                // The call carries the cost data plus the full audit set: database coordinates,
                // user and trader, certificate label and thumbprint, machine name, IP and MAC,
                // exe_version, the DB version and keyValue.
                kod = service.CallTestSubmissionServiceCostsBelmenia(costs, CostsItems, server, dbName, dbUser, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, username, traderID, system, systemRole, ID_MetodCall, IssuerCert, ThumbprintCert, kasperV, CompNameCr, MacPhysAddrCr, value.Value, computer.MashineName, computer.UserName, computer.IP_Address, exe_version, computer.macAddress, computer.macType, DBVersion, keyValue);

                // The service reply is translated as follows: 1 becomes 10, 2 becomes 999, 3
                // becomes 11 and 4 becomes 12. Any other value, including the initial 0, reaches
                // no CallExitCode call in this method.
                if (kod == 1)
                {
                    CallExitCode(10);
                }
                else if (kod == 2)
                {
                    CallExitCode(999);
                }
                else if (kod == 3)
                {
                    CallExitCode(11);
                }
                else if (kod == 4)
                {
                    CallExitCode(12);
                }
            }
            catch (WebException e)
            {
                if (e.Status == WebExceptionStatus.ProtocolError)
                {
                    CallExitCode(2);
                }
                else
                {
                    CallExitCode(999);
                }
            }
            catch (Exception ex)
            {
                CallExitCode(999);
            }
        }

        /// <summary>
        /// Asks the retrieval service for the cost head and items matching the given invoice and
        /// location. It stores them through insertTestTrosociHeadItem and reports the outcome as an
        /// exit code.
        /// </summary>
        private static void CallBelmeniaTestGetCosts(string username, string password, string traderID, string server, string dbName, string dbUser,
            string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType,
            string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV,
            string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            TestRetrievalServiceSoapClient service = new TestRetrievalServiceSoapClient();
            GetByKeyRequestType request = new GetByKeyRequestType();

            // The same certificate handling as in the device lookup: the subject's CN is joined
            // with the issuer's O value for the audit label sent with the call.
            X509Certificate2 cert = GetCertificates(serialNumber);
            var partsOfIssuer = cert.Issuer.Split(',');
            string commonName = getCNFromCert(cert.Subject);
            string valOfO = string.Empty;
            foreach (var issuer in partsOfIssuer)
            {
                var ap = issuer.Split('=');
                if (ap[0].Trim().Equals("O"))
                {
                    valOfO = ap[1];
                    break;
                }
            }

            string IssuerCert = commonName + " ; " + valOfO;
            string ThumbprintCert = cert.Thumbprint;
            DBData.MyRegister value = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer computer = GetComputerValues();
            string DBVersion = getDBVersion(dbUser, dbPass, server, dbName);

            CostsHI responseRes = null;
            try
            {
                responseRes = service.CallTestGetCostsServiceBelmenia(server, dbName, dbUser, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, username, traderID, system, systemRole, ID_MetodCall, IssuerCert, ThumbprintCert, kasperV, CompNameCr, MacPhysAddrCr, value.Value, computer.MashineName, computer.UserName, computer.IP_Address, exe_version, computer.macAddress, computer.macType, DBVersion, keyValue);
                // The reply counts as usable only when the response, its head and its items are
                // all non-null. If any of them is missing, the result is code 11.
                if (responseRes != null && responseRes.head != null && responseRes.items != null)
                {
                    // Code 10 is reported only when the insert returns true. A false result leaves
                    // this method without calling CallExitCode.
                    bool kod = insertTestTrosociHeadItem(server, dbName, dbUser, dbPass, responseRes);

                    if (kod)
                    {
                        CallExitCode(10);
                    }
                }
                else
                {
                    CallExitCode(11);
                }
            }
            catch (WebException e)
            {
                if (e.Status == WebExceptionStatus.ProtocolError)
                {
                    CallExitCode(2);
                }
                else
                {
                    CallExitCode(999);
                }
            }
            catch (Exception ex)
            {
                CallExitCode(999);
            }
        }

        /// <summary>
        /// Signs an XML message file with the certificate and keeps a copy of the signed text. It
        /// then submits the message to the submission service and records the outcome in the
        /// response table. The exit code is 7 for a non-OK reply and 8 for OK.
        /// </summary>
        private static void CallBelmeniaTestSubmissionServiceSubmit(string username, string password, string traderID, string filePath, string server,
            string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string serialNumber,
            int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string system, string systemRole, int ID_MetodCall, string kasperV,
            string CompNameCr, string MacPhysAddrCr, string keyType, string keyValue)
        {
            int kod = 0;
            TestSubmissionWebServiceSoapClient service = new TestSubmissionWebServiceSoapClient();
            SubmitRequestType request = new SubmitRequestType();
            // The credentials, trader ID and isXmlString = true tell the service that xmlContent
            // carries the message as a string rather than as a structured object.
            request.credentials = new CredentialsType();
            request.credentials.password = password;
            request.credentials.username = username;
            request.isXmlString = true;
            request.traderID = traderID;
            StreamReader _reader = new StreamReader(filePath);
            string readStr = _reader.ReadToEnd();
            _reader.Close();
            XmlDocument xmlDoc = new XmlDocument();
            // LoadXml throws if the file is not well-formed XML. This happens before the
            // certificate lookup and before any network call.
            xmlDoc.LoadXml(readStr);
            string[] words = filePath.Split('\\');

            X509Certificate2 cert = GetCertificates(serialNumber);

            // The signature is applied to xmlDoc in place. The copy written to disk and the
            // submitted content are both taken from the signed document, so signing must come
            // before both.
            SignXml(xmlDoc, cert);

            // Only the file name after the last backslash is kept. For example, "D:\in\msg.xml"
            // becomes "C:\CDEPS\OUT\msg.xml". A path without backslashes is used whole as the file
            // name.
            string newPath = @"C:\CDEPS\OUT\" + words[words.Count() - 1];
            File.WriteAllText(newPath, xmlDoc.InnerXml);
            request.xmlContent = xmlDoc.InnerXml;
            DBData.MyRegister value = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer computer = GetComputerValues();
            string DBVersion = getDBVersion(dbUser, dbPass, server, dbName);

            var partsOfIssuer = cert.Issuer.Split(',');
            string commonName = getCNFromCert(cert.Subject);
            string valOfO = string.Empty;
            foreach (var issuer in partsOfIssuer)
            {
                var ap = issuer.Split('=');
                if (ap[0].Trim().Equals("O"))
                {
                    valOfO = ap[1];
                    break;
                }
            }

            string IssuerCert = commonName + " ; " + valOfO;
            string ThumbprintCert = cert.Thumbprint;

            SubmitResponseType response = null;
            try
            {
                // The signed request goes out together with the audit set. The responseState code
                // is compared as text: "OK" sets kod to 8, and anything else sets it to 7.
                response = service.CallTestSubmissionServiceSubmitBelmenia(request, server, dbName, dbUser, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, username, traderID, system, systemRole, ID_MetodCall, IssuerCert, ThumbprintCert, kasperV, CompNameCr, MacPhysAddrCr, value.Value, computer.MashineName, computer.UserName, computer.IP_Address, exe_version, computer.macAddress, computer.macType, DBVersion);

                if (response == null)
                {
                    CallExitCode(9);
                }

                if (response.responseState.code.ToString() != "OK")
                {
                    kod = 7;
                }
                else if (response.responseState.code.ToString() == "OK")
                {
                    kod = 8;
                }
            }
            catch (WebException e)
            {
                if (e.Status == WebExceptionStatus.ProtocolError)
                {
                    CallExitCode(2);
                }
                else
                {
                    CallExitCode(999);
                }
            }
            catch (CommunicationException communicationException)
            {
                CallExitCode(2);
            }
            catch (Exception)
            {
                CallExitCode(999);
            }


            // The local reference number starts as keyValue only when keyType is exactly "LRN";
            // this comparison is case-sensitive here. A RefNumHEA4 element in the signed message
            // overrides it.
            string lrn = string.Empty;
            if (keyType.Equals("LRN")) lrn = keyValue;
            if (xmlDoc.GetElementsByTagName("RefNumHEA4").Count > 0) lrn = xmlDoc.GetElementsByTagName("RefNumHEA4")[0].InnerText;

            string docNum = "";
            // The document number comes from the first DocNumHEA5 element. It stays empty when the
            // message has no such element.
            if (xmlDoc.GetElementsByTagName("DocNumHEA5").Count > 0) docNum = xmlDoc.GetElementsByTagName("DocNumHEA5")[0].InnerText;
            
            string resStatus = string.Empty, MesIdeMES19 = string.Empty, CorIdeMES25 = string.Empty;
            // The root element name records which message type was sent. MesIdeMES19 and
            // CorIdeMES25 supply its own message ID and the correlation ID, each from the first
            // matching element or left empty.
            string nodeName = xmlDoc.DocumentElement.Name;
            XmlNodeList nodeListMessageId = xmlDoc.GetElementsByTagName("MesIdeMES19");
            XmlNodeList corIdeMES25 = xmlDoc.GetElementsByTagName("CorIdeMES25");
            if (nodeListMessageId.Count > 0) MesIdeMES19 = xmlDoc.GetElementsByTagName("MesIdeMES19")[0].InnerText;
            if (corIdeMES25.Count > 0) CorIdeMES25 = xmlDoc.GetElementsByTagName("CorIdeMES25")[0].InnerText;

            string errorText = string.Empty, referenceUuid = string.Empty, responseResponseStateCode = string.Empty;

            // The reference UUID, the state code and its description are copied into locals, which
            // default to empty, before being logged.
            if (response.responseReference.referenceUuid != null) referenceUuid = response.responseReference.referenceUuid;
            if (response.responseState != null)
            {
                responseResponseStateCode = response.responseState.code.ToString();
                errorText = response.responseState.description;
            }

            // resStatus is always empty at this point. The row links the reply to the invoice and
            // location keys, the message identifiers and the audit values.
            InsertResponseInDb(server, dbName, dbUser, dbPass, fakturaRb, datPresm, referenceUuid, responseResponseStateCode, KorLokId, KorRBR,
                KorLokRBR, resStatus, errorText, lrn, docNum, KorLiceRBR, username, traderID, nodeName, MesIdeMES19, CorIdeMES25, system, systemRole, ID_MetodCall, IssuerCert, ThumbprintCert, kasperV, CompNameCr, MacPhysAddrCr);

            // kod is 0, 7 or 8 here: 0 only when no assignment was reached in the try block.
            CallExitCode(kod);
        }

        /// <summary>
        /// Retrieves messages by key (LRN, MRN, GRN or ARC) from the retrieval service. When
        /// messageDirection is "0", both result sets in the reply are processed and logged and
        /// their codes are combined. Otherwise the invoice row is updated from the first result's
        /// state, reference and dates.
        /// </summary>
        private static void CallBelmeniaTestRetrievalGetByKey(string username, string password, string traderID, string server, string dbName, string dbUser,
            string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType,
            string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV,
            string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            TestRetrievalServiceSoapClient service = new TestRetrievalServiceSoapClient();
            GetByKeyRequestType request = new GetByKeyRequestType();
            request.credentials = new CredentialsType();
            request.credentials.password = password;
            request.credentials.username = username;

            // arguments and dbParam bundle the call's keys and database coordinates for
            // MessageParsingAndUpdate and the final InsertResponseInDb call.
            DBData.Arguments arguments = new DBData.Arguments(keyValue, KorLokId, KorRBR, KorLokRBR, fakturaRb, datPresm, system, systemRole, username, KorLiceRBR, traderID, (short)ID_MetodCall, kasperV, CompNameCr, MacPhysAddrCr);
            int kod = 0;
            // kod holds the outcome of the first result set and kodDipl the second. kodTotal
            // combines them after both branches.
            int kodDipl = 0;
            int kodTotal = 0;

            DBData.DBParametars dbParam = new DBData.DBParametars(server, dbName, dbUser, dbPass);
            X509Certificate2 cert = GetCertificates(serialNumber);
            var partsOfIssuer = cert.Issuer.Split(',');
            string commonName = getCNFromCert(cert.Subject);
            string valOfO = string.Empty;
            foreach (var issuer in partsOfIssuer)
            {
                var ap = issuer.Split('=');
                if (ap[0].Trim().Equals("O"))
                {
                    valOfO = ap[1];
                    break;
                }
            }

            string IssuerCert = commonName + " ; " + valOfO;
            string ThumbprintCert = cert.Thumbprint;
            DBData.MyRegister value = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            string DBVersion = getDBVersion(dbParam.User, dbParam.Password, dbParam.Server, dbParam.Name);
            DBData.MyComputer computer = GetComputerValues();

            // Key type, system and system role are matched case-insensitively. An unmatched text
            // leaves that field at whatever value the request object was created with.
            if (keyType.ToUpper() == "LRN")
                request.keyType = KeyTypeEnum.LRN;
            else if (keyType.ToUpper() == "MRN")
                request.keyType = KeyTypeEnum.MRN;
            else if (keyType.ToUpper() == "GRN")
                request.keyType = KeyTypeEnum.GRN;
            else if (keyType.ToUpper() == "ARC")
                request.keyType = KeyTypeEnum.ARC;
            request.keyValue = keyValue;
            request.traderID = traderID;
            request.isXmlString = false;
            // "INCOMING" and "OUTGOING" set the direction and mark it as specified. The value "0"
            // clears the flag here, and the branch below changes it again.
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
            // A messageType of "0" means no filter, so the field is left unset.
            if (messageType != "0")
                request.messageType = messageType;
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
            if (systemRole.ToUpper() == "DISPATCH")
                request.systemRole = SystemsRolesEnum.Dispatch;
            else if (systemRole.ToUpper() == "DESTINATION")
                request.systemRole = SystemsRolesEnum.Destination;
            else if (systemRole.ToUpper() == "OTHER")
                request.systemRole = SystemsRolesEnum.Other;

            // The "0" mode sends the request marked OutGoing. The code expects at least two
            // results: element 0 is processed first, then element 1 (the Dipl variables) with the
            // final flag set to true.
            if (messageDirection == "0")
            {
                request.messageDirectionSpecified = true;
                request.messageDirection = MessageDirection.OutGoing;

                GetByKeyResponseType[] response = null;
                try
                {
                    response = service.CallRetrievalGetByKey(request, server, dbName, dbUser, fakturaRb, datPresm,
                        KorLokId, KorRBR, KorLokRBR, KorLiceRBR, username, traderID, system, systemRole, ID_MetodCall, IssuerCert,
                        ThumbprintCert, kasperV, CompNameCr, MacPhysAddrCr, value.Value, computer.MashineName, computer.UserName, computer.IP_Address,
                        exe_version, computer.macAddress, computer.macType, DBVersion);

                    if (!response.Any())
                    {
                        CallExitCode(9);
                    }

                    // Each result set is classified the same way: a non-OK state gives 6, OK
                    // without localReference gives 3, and OK with localReference gives 5.
                    if (response[0].responseState.code.ToString() != "OK")
                    {
                        kod = 6;
                    }
                    else if (response[0].retrievalResult.localReference == null && response[0].responseState.code.ToString() == "OK")
                    {
                        kod = 3;
                    }
                    else if (response[0].retrievalResult.localReference != null && response[0].responseState.code.ToString() == "OK")
                    {
                        kod = 5;
                    }
                }
                catch (CommunicationException communicationException)
                {
                    CallExitCode(2);
                }
                catch (Exception ex)
                {

                    CallExitCode(2);
                }
               
                RetrievalResultType returnRetrievalResult = response[0].retrievalResult;
                MessageExchangeType[] messageExchangeTypes = response[0].retrievalResult.messages;
                int indexMessages = 1;
                string referenceUuid = string.Empty;
                string respUUID = string.Empty;
                // respUUID gathers the reference UUIDs of both result sets. For example, "u1" and
                // "u2" become "u1 ; u2" for the log row.
                if (response[0].referenceUuid != null)
                {
                    referenceUuid = response[0].referenceUuid;
                    respUUID = referenceUuid;
                }

                string messageId = string.Empty;
                string corIde = string.Empty;
                string nodeName = string.Empty;

                // Existing invoice rows are looked up by keyValue whatever the keyType is. The
                // list is shared by the processing of both result sets.
                var listFakturiType = GetAllByLRN(server, dbName, dbUser, dbPass, keyValue);

                // Holds the first result's state, dates, UUID and local reference. The MRN is
                // added below, only when messages exist.
                DBData.ResponseParametars responseParam = new DBData.ResponseParametars(returnRetrievalResult.state, returnRetrievalResult.submissionDate, returnRetrievalResult.modificationDate, referenceUuid, returnRetrievalResult.localReference);

                if (messageExchangeTypes != null)
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    string MesIde = string.Empty;
                    string returnRetrievalReference = string.Empty;
                    if (returnRetrievalResult.reference != null) returnRetrievalReference = returnRetrievalResult.reference;
                    responseParam.MRN = returnRetrievalReference;
                    // Messages are walked from last to first, so the last array element gets
                    // indexMessages 1. With three messages, elements 2, 1 and 0 get 1, 2 and 3.
                    for (int i = messageExchangeTypes.Count() - 1; i >= 0; i--)
                    {

                        // One XmlDocument is reloaded per message. Each message is parsed from its
                        // Any element's outer XML, while xmlData is passed separately and defaults
                        // to empty.
                        xmlDoc.LoadXml(messageExchangeTypes[i].Any.OuterXml);
                        XmlNodeList nodeListMessageId = xmlDoc.GetElementsByTagName("MesIdeMES19");
                        XmlNodeList corIdeMES25 = xmlDoc.GetElementsByTagName("CorIdeMES25");
                        // The correlation ID and message ID for the log row come only from the
                        // last array element, the first one processed. nodeName is overwritten on
                        // every pass and ends as the local name of element 0.
                        if (corIdeMES25.Count > 0) if (i == messageExchangeTypes.Count() - 1) corIde = corIdeMES25[0].InnerText;

                        MesIde = string.Empty;
                        if (nodeListMessageId.Count > 0)
                        {
                            if (i == messageExchangeTypes.Count() - 1) messageId = nodeListMessageId[0].InnerText;
                            MesIde = nodeListMessageId[0].InnerText;
                        }

                        string MessageTypeCode = messageExchangeTypes[i].Any.LocalName;
                        nodeName = messageExchangeTypes[i].Any.LocalName;
                        DateTime MessageTypedate = messageExchangeTypes[i].date;
                        string MessageXMLData = string.Empty;

                        if (messageExchangeTypes[i].xmlData != null) MessageXMLData = messageExchangeTypes[i].xmlData;

                        MessageParsingAndUpdate(arguments, dbParam, responseParam, xmlDoc, listFakturiType, MesIde, MessageTypeCode, MessageTypedate, MessageXMLData, indexMessages, false);

                        indexMessages++;
                    }
                }

                // This assignment happens after the service call, so it does not affect the reply
                // already received.
                request.messageDirection = MessageDirection.InComing;

                // The second result set is classified with the same 3/5/6 rules into kodDipl.
                GetByKeyResponseType responseDipl = response[1];
                if (responseDipl.responseState.code.ToString() != "OK")
                {
                    kodDipl = 6;
                }
                else if (responseDipl.retrievalResult.localReference == null && responseDipl.responseState.code.ToString() == "OK")
                {
                    kodDipl = 3;
                }
                else if (responseDipl.retrievalResult.localReference != null && responseDipl.responseState.code.ToString() == "OK")
                {
                    kodDipl = 5;
                }

                RetrievalResultType returnRetrievalResultDipl = response[1].retrievalResult;
                messageExchangeTypes = responseDipl.retrievalResult.messages;

                // When the second result has no UUID, referenceUuid still holds the first one's.
                // That value then goes into responseParamDipl.
                if (responseDipl.referenceUuid != null)
                {
                    referenceUuid = responseDipl.referenceUuid;
                    respUUID += (" ; " + referenceUuid);
                }

                DBData.ResponseParametars responseParamDipl = new DBData.ResponseParametars(returnRetrievalResultDipl.state, returnRetrievalResultDipl.submissionDate, returnRetrievalResultDipl.modificationDate, referenceUuid, returnRetrievalResultDipl.localReference);
                if (messageExchangeTypes != null)
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    string MesIde = string.Empty;
                    string returnRetrievalReferenceDipl = string.Empty;
                    if (returnRetrievalResultDipl.reference != null) returnRetrievalReferenceDipl = returnRetrievalResultDipl.reference;
                    responseParamDipl.MRN = returnRetrievalReferenceDipl;
                    // indexMessages continues from the first loop. If the first set had three
                    // messages, the second set's last element is numbered 4.
                    for (int i = messageExchangeTypes.Count() - 1; i >= 0; i--)
                    {
                        xmlDoc.LoadXml(messageExchangeTypes[i].Any.OuterXml);
                        XmlNodeList nodeListMessageId = xmlDoc.GetElementsByTagName("MesIdeMES19");
                        MesIde = string.Empty;
                        if (nodeListMessageId.Count > 0)
                        {
                            MesIde = nodeListMessageId[0].InnerText;
                        }

                        string MessageTypeCode = messageExchangeTypes[i].Any.LocalName;
                        DateTime MessageTypedate = messageExchangeTypes[i].date;
                        string MessageXMLData = string.Empty;
                        if (messageExchangeTypes[i].xmlData != null) MessageXMLData = messageExchangeTypes[i].xmlData;

                        MessageParsingAndUpdate(arguments, dbParam, responseParamDipl, xmlDoc, listFakturiType, MesIde, MessageTypeCode, MessageTypedate, MessageXMLData, indexMessages, true);

                        indexMessages++;
                    }
                }

                // lrn and mrn come from the first result. Only when its reference is null does
                // keyValue stand in according to keyType. For example, keyType "mrn" with keyValue
                // "X" gives mrn "X".
                string lrn = string.Empty, mrn = string.Empty;
                if (response[0].retrievalResult.localReference != null) lrn = response[0].retrievalResult.localReference;
                if (response[0].retrievalResult.reference != null) mrn = response[0].retrievalResult.reference;
                else
                {
                    if (keyType.ToUpper().Equals("LRN")) lrn = keyValue;
                    else if (keyType.ToUpper().Equals("MRN")) mrn = keyValue;
                    else
                    {
                        lrn = string.Empty;
                        mrn = string.Empty;
                    }
                }

                string resStatus = string.Empty;

                // The log row uses the first result's state code and description. mrn fills the
                // slot that the submit method fills with docNum.
                InsertResponseInDb(dbParam.Server, dbParam.Name, dbParam.User, dbParam.Password, arguments.FakturaRb, arguments.DatPresm, respUUID, response[0].responseState.code.ToString(), arguments.KorLokId, arguments.KorRBR, arguments.KorLokRBR, resStatus, response[0].responseState.description, lrn, mrn, arguments.KorLiceRBR, arguments.Username, arguments.TraderID, nodeName, messageId, corIde, arguments.System, arguments.SystemRole, arguments.IDMetodCall, IssuerCert, ThumbprintCert, arguments.KasperV, arguments.CompNameCr, arguments.MacPhysAddrCr);
            }
            else
            {
                // Single-direction mode makes one call with no try block, so a failure here leaves
                // the method by exception. Only the first result is used.
                GetByKeyResponseType[] responseMessByKey = service.CallRetrievalGetByKey(request, server, dbName, dbUser, fakturaRb, datPresm,
                        KorLokId, KorRBR, KorLokRBR, KorLiceRBR, username, traderID, system, systemRole, ID_MetodCall, IssuerCert,
                        ThumbprintCert, kasperV, CompNameCr, MacPhysAddrCr, value.Value, computer.MashineName, computer.UserName, computer.IP_Address,
                        exe_version, computer.macAddress, computer.macType, DBVersion);

                RetrievalResultType responseResult = responseMessByKey[0].retrievalResult;

                string stateDescription = string.Empty;

                // The invoice row takes the state, reference and submission and modification
                // dates. The state description is passed as empty.
                UpdateFakturi(fakturaRb, datPresm, responseResult.state, stateDescription, responseResult.reference, responseResult.submissionDate, responseResult.modificationDate, dbUser, dbPass, server, dbName, KorLokId, KorRBR, KorLokRBR);
            }
            // kodTotal is 3 only when both sets gave 3, and 6 only when both gave 6; any other mix
            // gives 5. In single-direction mode both codes stay 0, so the result is 5.
            if (kodDipl == 3 && kod == 3)
                kodTotal = 3;
            else if (kodDipl == 6 && kod == 6)
                kodTotal = 6;
            else
                kodTotal = 5;

            CallExitCode(kodTotal);
        }

    }
}
