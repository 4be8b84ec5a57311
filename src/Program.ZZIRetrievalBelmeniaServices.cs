/*
 * Queries remote SOAP services and turns each outcome into a process exit code through
 * CallExitCode. CallZZIRetrievalGetByKey builds a getByKey request from string options. When
 * messageDirection is "0" it fetches outgoing and then incoming messages, hands every returned
 * message to MessageParsingAndUpdate with one running order counter, and writes a history row
 * through InsertResponseInDb; otherwise it stores a single result with UpdateFakturi. The
 * CallBelmenia methods share one shape: add a certificate check to the process-wide
 * ServicePointManager callback, gather the certificate and local details, then either fetch rows
 * and upsert them or read rows from the database and submit them. Every method takes the same long
 * parameter list and uses only part of it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Data.SqlClient;

//чете от регистър
using Microsoft.Win32;
using System.Security.Principal;

namespace RenveLio
{
    partial class Program
    {
        #region methods

        #region call_ws
        /// <summary>
        /// Queries the ZZI retrieval service for one key. On normal completion it calls
        /// CallExitCode with 3, 5 or 6; in the two-pass branch, failed web calls call it with 2 or
        /// 999 from the catch blocks. keyType, messageDirection, system and systemRole are compared
        /// after ToUpper, so none of them may be null. messageType is compared as given.
        /// </summary>
        private static void CallZZIRetrievalGetByKey(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            ZZIRetrievalServiceReference.RetrievalDelegateClient service = new ZZIRetrievalServiceReference.RetrievalDelegateClient();
            // The credentials carry username and password as given. keyType is then picked from
            // the keyType string just below: "mrn" upper-cases to "MRN" and selects
            // KeyTypeEnum.MRN. Any text other than LRN, MRN, GRN or ARC sets nothing and leaves
            // keyType at the request type's initial value.
            ZZIRetrievalServiceReference.GetByKeyRequestType req_Tracking = new ZZIRetrievalServiceReference.GetByKeyRequestType
            {
                credentials = new ZZIRetrievalServiceReference.CredentialsType
                {
                    password = password,
                    username = username
                }
            };
            ///Структури за съхранение на параметрите за ДБ, аргументите и крайния статус на заявката
            DBData.Arguments DBArgs = new DBData.Arguments(keyValue, KorLokId, KorRBR, KorLokRBR, fakturaRb, datPresm, system, systemRole, username, KorLiceRBR, traderID, (short)ID_MetodCall, kasperV, CompNameCr, MacPhysAddrCr);
            // Each status starts at 0 and is set to 3, 5 or 6 only in the two-pass branch. In the
            // single-call branch both stay 0, which makes the final exit code 5.
            int end_status = 0, incomingStatus = 0, outgoingStatus = 0;
            // DBParams carries the connection values used by the message-processing and history
            // calls. The single-call branch passes the raw parameters to UpdateFakturi instead.
            DBData.DBParametars DBParams = new DBData.DBParametars(server, dbName, dbUser, dbPass);

            ///============= Сглобяване на заявката
            if (keyType.ToUpper() == "LRN")
                req_Tracking.keyType = ZZIRetrievalServiceReference.KeyTypeEnum.LRN;
            else if (keyType.ToUpper() == "MRN")
                req_Tracking.keyType = ZZIRetrievalServiceReference.KeyTypeEnum.MRN;
            else if (keyType.ToUpper() == "GRN")
                req_Tracking.keyType = ZZIRetrievalServiceReference.KeyTypeEnum.GRN;
            else if (keyType.ToUpper() == "ARC")
                req_Tracking.keyType = ZZIRetrievalServiceReference.KeyTypeEnum.ARC;

            req_Tracking.keyValue = keyValue;
            req_Tracking.traderID = traderID;
            req_Tracking.isXmlString = false;

            // A direction is specified here only for INCOMING or OUTGOING. The exact text "0"
            // selects the two-pass branch further down, which sets the direction itself. Any other
            // text leaves messageDirectionSpecified as it was.
            if (messageDirection.ToUpper() == "INCOMING")
            {
                req_Tracking.messageDirection = ZZIRetrievalServiceReference.MessageDirection.InComing;
                req_Tracking.messageDirectionSpecified = true;
            }
            else if(messageDirection.ToUpper() == "OUTGOING")
            {
                req_Tracking.messageDirection = ZZIRetrievalServiceReference.MessageDirection.OutGoing;
                req_Tracking.messageDirectionSpecified = true;
            }
            else if (messageDirection == "0")
            {
                req_Tracking.messageDirectionSpecified = false;
            }

            // The literal "0" means no message type filter, and messageType is then left unset on
            // the request.
            if (messageType != "0")
                req_Tracking.messageType = messageType;

            // An unrecognised system or systemRole leaves that request field at its initial value.
            // The raw strings are still kept in DBArgs and go on to the database unchanged.
            if (system.ToUpper() == "EXCISE")
                req_Tracking.system = ZZIRetrievalServiceReference.SystemsEnum.Excise;
            else if (system.ToUpper() == "EXPORT")
                req_Tracking.system = ZZIRetrievalServiceReference.SystemsEnum.Export;
            else if (system.ToUpper() == "GMS")
                req_Tracking.system = ZZIRetrievalServiceReference.SystemsEnum.GMS;
            else if (system.ToUpper() == "ICS")
                req_Tracking.system = ZZIRetrievalServiceReference.SystemsEnum.Ics;
            else if (system.ToUpper() == "IMPORT")
                req_Tracking.system = ZZIRetrievalServiceReference.SystemsEnum.Import;
            else if (system.ToUpper() == "MEOS")
                req_Tracking.system = ZZIRetrievalServiceReference.SystemsEnum.MEOS;
            else if (system.ToUpper() == "STORAGE")
                req_Tracking.system = ZZIRetrievalServiceReference.SystemsEnum.Storage;
            else if (system.ToUpper() == "TRANSIT")
                req_Tracking.system = ZZIRetrievalServiceReference.SystemsEnum.Transit;

            if (systemRole.ToUpper() == "DISPATCH")
                req_Tracking.systemRole = ZZIRetrievalServiceReference.SystemsRolesEnum.Dispatch;
            else if (systemRole.ToUpper() == "DESTINATION")
                req_Tracking.systemRole = ZZIRetrievalServiceReference.SystemsRolesEnum.Destination;
            else if (systemRole.ToUpper() == "OTHER")
                req_Tracking.systemRole = ZZIRetrievalServiceReference.SystemsRolesEnum.Other;

            // Two-pass branch: outgoing messages are fetched first, then the same request object
            // is sent again as incoming. One key therefore yields both sides of the exchange and a
            // combined status.
            if (messageDirection == "0")
            {
                req_Tracking.messageDirectionSpecified = true;
                req_Tracking.messageDirection = ZZIRetrievalServiceReference.MessageDirection.OutGoing;

                ///Заявка за получаване исторически данни от системата при всички случаи е за изходящи съобщения
                System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
                {
                    //приема само сертификат, който е преминал проверката
                    return err == SslPolicyErrors.None;
                };
                ZZIRetrievalServiceReference.GetByKeyResponseType rsp_Tracking = null;

                ///Извиква се заявката към системата и се обработва резултатът
                try
                {
                    rsp_Tracking = service.getByKey(req_Tracking);
                    // The outgoing reply is classified this way: any response code other than OK
                    // gives 6, OK with no localReference gives 3, and OK with a localReference
                    // gives 5. For example, code OK with localReference set gives outgoingStatus
                    // 5.
                    if (rsp_Tracking.responseState.code.ToString() != "OK")
                    {
                        outgoingStatus = 6;
                    }
                    else if (rsp_Tracking.retrievalResult.localReference == null && rsp_Tracking.responseState.code.ToString() == "OK")
                    {
                        outgoingStatus = 3;
                    }
                    else if (rsp_Tracking.retrievalResult.localReference != null && rsp_Tracking.responseState.code.ToString() == "OK")
                    {
                        outgoingStatus = 5;
                    }
                }
                catch (System.ServiceModel.CommunicationException)
                {
                    // Both catch blocks report exit code 2, so any failure of the first call,
                    // whether in communication or otherwise, maps to the same code.
                    CallExitCode(2);
                }
                catch (System.Exception)
                {
                    CallExitCode(2);
                }

                // The result and its messages array come from the first reply. The messages array
                // may be null, in which case the outgoing loop is skipped.
                ZZIRetrievalServiceReference.RetrievalResultType rsp_Tracking_Result = rsp_Tracking.retrievalResult;
                ZZIRetrievalServiceReference.MessageExchangeType[] nMessageArr = rsp_Tracking.retrievalResult.messages;
                ///Заявката беше уведомление до МФ, което е първо съобщение в системата (изходящо)
                int messageorder = 1;

                // UUID_returned holds the most recent reference UUID and feeds RespParams.
                // UUID_returned_print gathers both replies' UUIDs for the history row.
                string UUID_returned = string.Empty, UUID_returned_print = string.Empty;
                if (rsp_Tracking.referenceUuid != null)
                {
                    UUID_returned = rsp_Tracking.referenceUuid;
                    UUID_returned_print = UUID_returned;
                }
                string messageId = string.Empty, responseMessageId = string.Empty, messageType_Returned = string.Empty;
                // The stored rows for keyValue are loaded once, before either loop. The same list
                // instance is then passed to every MessageParsingAndUpdate call in both loops.
                List<DBData.WS_CDEPS_Fakturi_MessageType> WS_CDEPS_Fakturi_MessageType_Inst = GetAllByLRN(server, dbName, dbUser, dbPass, keyValue);
                // RespParams starts from the first reply's state, dates, latest UUID and
                // localReference. MRN is added only when messages were returned.
                DBData.ResponseParametars RespParams = new DBData.ResponseParametars(rsp_Tracking_Result.state, rsp_Tracking_Result.submissionDate, rsp_Tracking_Result.modificationDate, UUID_returned, rsp_Tracking_Result.localReference);

                ///Ако са върнати съобщения, те се обхождат в обратна хронологична последователност
                if (nMessageArr != null)
                {
                    ///================= Процес на обработка на съобщенията и вмъкването в базата    
                    XmlDocument xDoc_messages = new XmlDocument();
                    string message = string.Empty;
                    string mrn = string.Empty;
                    // A null reference becomes an empty MRN rather than null.
                    if (rsp_Tracking_Result.reference != null)
                        mrn = rsp_Tracking_Result.reference;
                    RespParams.MRN = mrn;
                    // messageorder keeps counting across both loops. For example, three outgoing
                    // messages at indices 2, 1 and 0 get orders 1, 2 and 3, and the first incoming
                    // message then gets order 4.
                    for (int i = nMessageArr.Count() - 1; i >= 0; i--)
                    {
                        // The same XmlDocument is reloaded for each message, so the xDoc_messages
                        // passed below always holds only the current message.
                        xDoc_messages.LoadXml(nMessageArr[i].Any.OuterXml);
                        XmlNodeList nodeListMessageId = xDoc_messages.GetElementsByTagName("MesIdeMES19");
                        XmlNodeList nodeListCorrelationId = xDoc_messages.GetElementsByTagName("CorIdeMES25");
                        // responseMessageId is set only on the first iteration, which handles the
                        // array's last element, and only when that element contains CorIdeMES25.
                        // Later iterations never replace it.
                        if (nodeListCorrelationId.Count > 0)
                            ///Ако са върнати няколко съобщения, то отговорът е за най-скорошното
                            if (i == nMessageArr.Count() - 1)
                                responseMessageId = nodeListCorrelationId[0].InnerText;
                        // message is reset for each element. An element without MesIdeMES19 then
                        // passes an empty string instead of the previous element's id.
                        message = string.Empty;
                        if (nodeListMessageId.Count > 0)
                        {
                            ///Ако са върнати няколко съобщения, то входен (case 2) е за най-скорошното
                            if (i == nMessageArr.Count() - 1)
                                messageId = nodeListMessageId[0].InnerText;
                            message = nodeListMessageId[0].InnerText;
                        }
                        string messageTypeCode = nMessageArr[i].Any.LocalName;
                        // messageType_Returned is overwritten on each pass. It ends with the local
                        // name of element 0, the last one handled, and that value is written to
                        // the history row.
                        messageType_Returned = nMessageArr[i].Any.LocalName;
                        DateTime date = nMessageArr[i].date;
                        string sXmlData = string.Empty;
                        // Null xmlData is passed on as an empty string.
                        if (nMessageArr[i].xmlData != null)
                            sXmlData = nMessageArr[i].xmlData;
                        
                        // The final argument is false for the outgoing messages and true in the
                        // incoming loop below.
                        MessageParsingAndUpdate(DBArgs, DBParams, RespParams, xDoc_messages, WS_CDEPS_Fakturi_MessageType_Inst, message, messageTypeCode, date, sXmlData, messageorder, false);
                        messageorder += 1;
                    }
                }

                ///Извършва се втора заявка за получаване на съобщения от системата. На този етап всички съобщения от системата по дадения акцизен документ вече са в ДБ
                ///Втората заявка се извършва за получаване статуса на документа и със съобщенията, за които не е върнат статус в първата заявка

                req_Tracking.messageDirection = ZZIRetrievalServiceReference.MessageDirection.InComing;
                // The request keeps messageDirectionSpecified true from the outgoing pass. Only
                // the direction changes; keyType, keyValue, traderID, system, systemRole and
                // credentials are sent again unchanged.
                ZZIRetrievalServiceReference.GetByKeyResponseType rspIn_Tracking = null;
                try
                {
                    rspIn_Tracking = service.getByKey(req_Tracking);
                    // The incoming reply is classified the same way as the outgoing one, and the
                    // result goes into incomingStatus: not OK gives 6, OK without localReference
                    // gives 3, and OK with it gives 5.
                    if (rspIn_Tracking.responseState.code.ToString() != "OK")
                    {
                        incomingStatus = 6;
                    }
                    else if (rspIn_Tracking.retrievalResult.localReference == null && rspIn_Tracking.responseState.code.ToString() == "OK")
                    {
                        incomingStatus = 3;
                    }
                    else if (rspIn_Tracking.retrievalResult.localReference != null && rspIn_Tracking.responseState.code.ToString() == "OK")
                    {
                        incomingStatus = 5;
                    }
                }
                catch (System.Net.WebException ex)
                {
                    // A WebException with ProtocolError status maps to exit code 2, and any other
                    // WebException to 999. A CommunicationException maps to 2 and anything else to
                    // 999.
                    if (ex.Status == WebExceptionStatus.ProtocolError)
                        CallExitCode(2);
                    else
                        CallExitCode(999);
                }
                catch (System.ServiceModel.CommunicationException)
                {
                    CallExitCode(2);
                }
                catch (System.Exception)
                {
                    CallExitCode(999);
                }
                ZZIRetrievalServiceReference.RetrievalResultType rspIn_Tracking_Result = rspIn_Tracking.retrievalResult;
                ZZIRetrievalServiceReference.MessageExchangeType[] nMessageIn_Arr = rspIn_Tracking.retrievalResult.messages;

                ///Отново се interpret по горната логика резултатите от заявката
                if (rspIn_Tracking.referenceUuid != null)
                {
                    // Both UUIDs are joined with " ; ". Replies with "a" and then "b" give "a ;
                    // b". If only the second reply has one, the result is " ; b".
                    UUID_returned = rspIn_Tracking.referenceUuid;
                    UUID_returned_print = UUID_returned_print + " ; " + UUID_returned;
                }
                // RespParams is rebuilt from the incoming reply, so the incoming loop stores the
                // second reply's state and dates, not the first reply's.
                RespParams = new DBData.ResponseParametars(rspIn_Tracking_Result.state, rspIn_Tracking_Result.submissionDate, rspIn_Tracking_Result.modificationDate, UUID_returned, rspIn_Tracking_Result.localReference);
                if (nMessageIn_Arr != null)
                {
                    XmlDocument xDoc_messages = new XmlDocument();
                    string message = string.Empty;
                    string mrn = string.Empty;
                    if (rspIn_Tracking_Result.reference != null)
                        mrn = rspIn_Tracking_Result.reference;
                    RespParams.MRN = mrn;
                    // Unlike the outgoing loop, this loop leaves messageId, responseMessageId and
                    // messageType_Returned unchanged, so the history row keeps the values taken
                    // from the outgoing messages.
                    for (int i = nMessageIn_Arr.Count() - 1; i >= 0; i--)
                    {
                        xDoc_messages.LoadXml(nMessageIn_Arr[i].Any.OuterXml);
                        XmlNodeList nodeListMessageId = xDoc_messages.GetElementsByTagName("MesIdeMES19");
                        message = string.Empty;
                        if (nodeListMessageId.Count > 0)
                        {
                            message = nodeListMessageId[0].InnerText;
                        }
                        string messageTypeCode = nMessageIn_Arr[i].Any.LocalName;
                        DateTime date = nMessageIn_Arr[i].date;
                        string sXmlData = string.Empty;
                        if (nMessageIn_Arr[i].xmlData != null)
                            sXmlData = nMessageIn_Arr[i].xmlData;

                        // messageorder continues from where the outgoing loop stopped.
                        MessageParsingAndUpdate(DBArgs, DBParams, RespParams, xDoc_messages, WS_CDEPS_Fakturi_MessageType_Inst, message, messageTypeCode, date, sXmlData, messageorder, true);
                        messageorder += 1;
                    }
                }

                ///Извършва се insert в таблицата се tracking history информация за горните заявки.
                string sLRN = string.Empty, sMRN = string.Empty, resStatus = string.Empty;
                // LRN and MRN for the history row come only from the first, outgoing reply.
                if (rsp_Tracking.retrievalResult.localReference != null)
                    sLRN = rsp_Tracking.retrievalResult.localReference;
                if (rsp_Tracking.retrievalResult.reference != null)
                    sMRN = rsp_Tracking.retrievalResult.reference;
                else
                {
                    // When the reply has no reference, keyValue fills whichever field keyType
                    // names. With keyType "MRN", keyValue K and localReference L, the result is
                    // sLRN L and sMRN K. With "LRN", keyValue replaces any localReference already
                    // copied. For GRN or ARC, both are emptied.
                    if (keyType.ToUpper().Equals("LRN"))
                        sLRN = keyValue;
                    else if (keyType.ToUpper().Equals("MRN"))
                        sMRN = keyValue;
                    else
                    {
                        sLRN = string.Empty;
                        sMRN = string.Empty;
                    }
                }

                ///========== Get the issuer name
                X509Certificate2 cert = GetCertificates(serialNumber);
                // The issuer name is split on commas, and the first part whose name trims to O
                // supplies the organisation. For example, "CN=X, O=Y, C=Z" gives the part " O=Y",
                // which splits into " O" and "Y", so searchedValue is "Y". A value that contains a
                // comma keeps only the text before it.
                string[] strArr = cert.Issuer.Split(new char[] { ',' });
                string cn = getCNFromCert(cert.Subject);
                var searchedValue = string.Empty;
                foreach (var str in strArr)
                {
                    var strSplitted = str.Split(new char[] { '=' });
                    if (strSplitted[0].Trim().Equals("O"))
                    {
                        searchedValue = strSplitted[1];
                        break;
                    }
                }
                // signInfo pairs the subject common name with the issuer organisation, as in "X ;
                // Y". When there is no O part it ends in " ; ".
                var signInfo = cn + " ; " + searchedValue;
                var certThumb = cert.Thumbprint;
                // The history row takes the response code and description from the first reply,
                // the joined UUIDs, and the message identifiers gathered in the outgoing loop.
                InsertResponseInDb(DBParams.Server, DBParams.Name, DBParams.User, DBParams.Password, DBArgs.FakturaRb, DBArgs.DatPresm, UUID_returned_print, rsp_Tracking.responseState.code.ToString(), DBArgs.KorLokId,
                    DBArgs.KorRBR, DBArgs.KorLokRBR, resStatus, rsp_Tracking.responseState.description, sLRN, sMRN, DBArgs.KorLiceRBR, DBArgs.Username, DBArgs.TraderID, messageType_Returned, messageId, responseMessageId, DBArgs.System, DBArgs.SystemRole, DBArgs.IDMetodCall, signInfo, certThumb, DBArgs.KasperV, DBArgs.CompNameCr, DBArgs.MacPhysAddrCr);
            }
            else
            {
                // Single-call branch: there is no try block, so an exception from getByKey or
                // UpdateFakturi leaves the method before CallExitCode runs. The state description
                // given to UpdateFakturi is always empty.
                ZZIRetrievalServiceReference.GetByKeyResponseType rsp_Tracking = service.getByKey(req_Tracking);
                ZZIRetrievalServiceReference.RetrievalResultType rsp_Tracking_Result = rsp_Tracking.retrievalResult;
                string stateDescription = string.Empty;
                UpdateFakturi(fakturaRb, datPresm, rsp_Tracking_Result.state, stateDescription, rsp_Tracking_Result.reference, rsp_Tracking_Result.submissionDate, rsp_Tracking_Result.modificationDate, dbUser, dbPass, server, dbName, KorLokId, KorRBR, KorLokRBR);
            }
            ///=============================== Връща код за изход към вика
            if (outgoingStatus == 3 && incomingStatus == 3)
                end_status = 3;     ///<= Има го в системата, но не е получено съобщение обработено от митническата администрация. код 3
            else if (outgoingStatus == 6 && incomingStatus == 6)
                end_status = 6;     ///<= Няма го в системата. код 6
            else
                end_status = 5;     ///<= Мога да го открия в системата.
            
            // 3 is chosen only when both passes gave 3, and 6 only when both gave 6; everything
            // else gives 5. Outgoing 5 with incoming 3 gives 5, and outgoing 6 with incoming 3
            // also gives 5. The single-call branch, with both statuses at 0, gives 5.
            CallExitCode(end_status);
        }
        /// <summary>
        /// Fetches user rows for the four location and company identifiers and upserts them with
        /// insertUpdateUsers. The exit code is 10 after a non-null response is stored and 11 for a
        /// null response. It is 2 for a WebException with ProtocolError status and 999 for any
        /// other exception, including one thrown while storing.
        /// </summary>
        private static void CallBelmeniaGetUserParam(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaRetrievalServiceReference.RetrievalServiceSoapClient service = new BelmeniaRetrievalServiceReference.RetrievalServiceSoapClient();

            // Adds a handler to the process-wide ServicePointManager callback. The handler accepts
            // a server certificate only when the TLS check reports no SslPolicyErrors.
            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                return err == SslPolicyErrors.None;
            };

            X509Certificate2 cert = GetCertificates(serialNumber);

            // The registry value, machine details and database version are gathered before the try
            // block. An exception from these calls is therefore not mapped to an exit code by this
            // method.
            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer computer = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaRetrievalServiceReference.stpGetUsersResult[] response = null;

            try
            {
                // Only the four numeric identifiers are passed to CallGetUsers.
                response = service.CallGetUsers(KorLokId, KorRBR, KorLokRBR, KorLiceRBR);

                // An empty array is not null, so it still reaches insertUpdateUsers and leads to
                // exit code 10.
                if (response != null)
                {
                    insertUpdateUsers(server, dbName, dbUser, dbPass, response);
                    CallExitCode(10);
                }
                else
                    CallExitCode(11);
            }
            catch (System.Net.WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
            catch (System.Exception)
            {
                CallExitCode(999);
            }
        }
        /// <summary>
        /// Fetches certificate rows for company KorRBR and upserts them with
        /// insertUpdateCertificates. The exit codes match CallBelmeniaGetUserParam: 10 when stored,
        /// 11 for a null response, 2 for a ProtocolError WebException and 999 otherwise.
        /// </summary>
        private static void CallBelmeniaGetCertParam(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaRetrievalServiceReference.RetrievalServiceSoapClient service = new BelmeniaRetrievalServiceReference.RetrievalServiceSoapClient();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                return err == SslPolicyErrors.None;
            };

            X509Certificate2 cert = GetCertificates(serialNumber);

            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer computer = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaRetrievalServiceReference.stpGetCertificatesResult[] response = null;

            try
            {
                // Only KorRBR scopes this request; the other identifiers are not sent.
                response = service.CallGetCertificates(KorRBR);

                if (response != null)
                {
                    insertUpdateCertificates(server, dbName, dbUser, dbPass, response);
                    CallExitCode(10);
                }
                else
                    CallExitCode(11);
            }
            catch (System.Net.WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
            catch (System.Exception)
            {
                CallExitCode(999);
            }
        }
        /// <summary>
        /// Reads the company's certificates from the local database and submits them one at a time,
        /// stopping at the first status other than 1. The last status decides the exit code: 1
        /// gives 10, 2 gives 999, 3 gives 14 and 4 gives 12. Any other value calls CallExitCode
        /// from neither branch.
        /// </summary>
        private static void CallBelmeniaSubmitCertParam(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient service = new BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                return err == SslPolicyErrors.None;
            };
            // status stays 0 when WS_Certs is empty, because the loop body never runs.
            int status = 0;

            X509Certificate2 cert = GetCertificates(serialNumber);

            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer computer = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            // getCertificates runs before the try block, so a database failure here is not turned
            // into an exit code by this method.
            BelmeniaSubmissionServiceReference.stpGetCertificatesResult[] WS_Certs = getCertificates(KorRBR, dbUser, dbPass, dbName, server);
            try
            {
                // A null WS_Certs makes foreach throw NullReferenceException inside the try block,
                // and the general catch maps that to 999.
                foreach (var certificate in WS_Certs)
                {
                    status = service.CallSubmitCertificate(certificate);
                    // Statuses 1, 1, 4 for three certificates stop the loop after the third and
                    // give exit code 12. Statuses 1, 3 stop after the second and give 14, and any
                    // later certificates are not sent.
                    if (status != 1)
                        break;
                }

                if (status == 1)
                    CallExitCode(10);
                else if (status == 2)
                    CallExitCode(999);
                else if (status == 3)
                    CallExitCode(14);
                else if (status == 4)
                    CallExitCode(12);
            }
            catch (System.Net.WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
            catch (System.Exception)
            {
                CallExitCode(999);
            }
        }
        /// <summary>
        /// Fetches the device configuration for the company, location and user, then stores its
        /// devices list and its MAC address list. Exit code 10 follows only when both stores
        /// finish. An exception in either is reported as 999, and a null response gives 11.
        /// </summary>
        private static void CallBelmeniaGetDeviceParam(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaRetrievalServiceReference.RetrievalServiceSoapClient service = new BelmeniaRetrievalServiceReference.RetrievalServiceSoapClient();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                return err == SslPolicyErrors.None;
            };

            X509Certificate2 cert = GetCertificates(serialNumber);

            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer computer = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaRetrievalServiceReference.DevicesConfiguration response = null;

            try
            {
                // username is the only string argument; the three numeric identifiers scope the
                // configuration.
                response = service.CallGetDeviceParam(KorRBR, KorLokRBR, KorLokId, username);

                if (response != null)
                {
                    // Devices are stored before MAC addresses. If insertUpdateDevices throws,
                    // insertUpdateMacAddress is never reached.
                    insertUpdateDevices(server, dbName, dbUser, dbPass, response.devices);
                    insertUpdateMacAddress(server, dbName, dbUser, dbPass, response.macAddress);
                    CallExitCode(10);
                }
                else
                    CallExitCode(11);
            }
            catch (System.Net.WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
            catch (System.Exception)
            {
                CallExitCode(999);
            }
        }
        /// <summary>
        /// Reads user-certificate rows for the four identifiers from the local database and submits
        /// them one at a time, stopping at the first status other than 1. Status values map to exit
        /// codes exactly as in CallBelmeniaSubmitCertParam.
        /// </summary>
        private static void CallBelmeniaSubmitUserParam(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient service = new BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                return err == SslPolicyErrors.None;
            };
            int status = 0;

            X509Certificate2 cert = GetCertificates(serialNumber);

            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer computer = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            // getUsers runs outside the try block. An exception there leaves this method without
            // an exit code being set.
            BelmeniaSubmissionServiceReference.stpGetUsersCDEPSCompanies_certResult[] WS_Users = getUsers(KorLokId, KorRBR, KorLokRBR, KorLiceRBR, dbUser, dbPass, dbName, server);
            try
            {
                // Each user is a separate call, so the users before a failing one are already
                // submitted when the loop breaks.
                foreach (var user in WS_Users)
                {
                    status = service.CallSubmitUsersCertificate(user);
                    if (status != 1)
                        break;
                }

                if (status == 1)
                    CallExitCode(10);
                else if (status == 2)
                    CallExitCode(999);
                else if (status == 3)
                    CallExitCode(14);
                else if (status == 4)
                    CallExitCode(12);
            }
            catch (System.Net.WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
            catch (System.Exception)
            {
                CallExitCode(999);
            }
        }
        /// <summary>
        /// Requests StavSIF rows for fakturaRb and datPresm, sending along the certificate details,
        /// registry value, machine details, exe_version and database version. The reply is upserted
        /// with insertUpdateStavki. The exit code is 10 when stored, 11 for a null reply, 2 for a
        /// ProtocolError WebException and 999 otherwise.
        /// </summary>
        private static void CallBelmeniaGetStavSIF(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaRetrievalServiceReference.RetrievalServiceSoapClient service = new BelmeniaRetrievalServiceReference.RetrievalServiceSoapClient();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                return err == SslPolicyErrors.None;
            };

            X509Certificate2 cert = GetCertificates(serialNumber);
            // The issuer is parsed as in CallZZIRetrievalGetByKey: the first comma-separated part
            // whose name trims to O gives issuerOrganization. It stays empty when there is no such
            // part.
            string[] certDetails = cert.Issuer.Split(new char[] { ',' });
            string cn = getCNFromCert(cert.Subject);
            string issuerOrganization = string.Empty;
            foreach (string cd in certDetails)
            {
                var Part = cd.Split(new char[] { '=' });
                if (Part[0].Trim().Equals("O"))
                {
                    issuerOrganization = Part[1];
                    break;
                }
            }
            // signInfo and certThumb are sent with the request alongside the other caller details.
            string signInfo = cn + " ; " + issuerOrganization;
            string certThumb = cert.Thumbprint;

            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer computer = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaRetrievalServiceReference.stpGetTblStavSIFResult[] response = null;

            try
            {
                // Arguments are positional and mostly ints and strings, so a swapped pair of
                // same-typed values would still compile. server, dbName and dbUser are sent, but
                // dbPass is not.
                response = service.CallGetStavSIFServiceBelmenia(server, dbName, dbUser, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, username, traderID, system, systemRole,
                                                       ID_MetodCall, signInfo, certThumb, kasperV, CompNameCr, MacPhysAddrCr, KeyLicUser.Value, computer.MashineName, computer.UserName, computer.IP_Address, exe_version,
                                                       computer.macAddress, computer.macType, sDBVersion, keyValue);

                if (response != null)
                {
                    insertUpdateStavki(server, dbName, dbUser, dbPass, response);
                    CallExitCode(10);
                }
                else
                    CallExitCode(11);
            }
            catch (System.Net.WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
            catch (System.Exception)
            {
                CallExitCode(999);
            }
        }
        /// <summary>
        /// Reads the StavSIF rows for fakturaRb and datPresm from the local database and sends them
        /// in one call, with the same caller details as CallBelmeniaGetStavSIF. Status 1 gives 10,
        /// 2 gives 999 and 4 gives 12. Status 3, or any other value, calls CallExitCode from
        /// neither branch.
        /// </summary>
        private static void CallBelmeniaSubmitStavSIF(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient service = new BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                return err == SslPolicyErrors.None;
            };
            int status = 0;

            X509Certificate2 cert = GetCertificates(serialNumber);
            string[] certDetails = cert.Issuer.Split(new char[] { ',' });
            string cn = getCNFromCert(cert.Subject);
            string issuerOrganization = string.Empty;
            foreach (string cd in certDetails)
            {
                var Part = cd.Split(new char[] { '=' });
                if (Part[0].Trim().Equals("O"))
                {
                    issuerOrganization = Part[1];
                    break;
                }
            }
            string signInfo = cn + " ; " + issuerOrganization;
            string certThumb = cert.Thumbprint;

            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer computer = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            // getStavSIF runs before the try block, so its failures are not mapped to an exit code
            // here.
            BelmeniaSubmissionServiceReference.StavSIFRA[] WS_Stavki = getStavSIF(dbUser, dbPass, dbName, server, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR);
            try
            {
                // All rows go in a single request, unlike the per-item loops used for certificate
                // and user submissions.
                status = service.CallSubmissionServiceStavSIFBelmenia(WS_Stavki, server, dbName, dbUser, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, username, traderID, system, systemRole,
                                                       ID_MetodCall, signInfo, certThumb, kasperV, CompNameCr, MacPhysAddrCr, KeyLicUser.Value, computer.MashineName, computer.UserName, computer.IP_Address, exe_version,
                                                       computer.macAddress, computer.macType, sDBVersion, keyValue);

                if (status == 1)
                    CallExitCode(10);
                else if (status == 2)
                    CallExitCode(999);
                else if (status == 4)
                    CallExitCode(12);
            }
            catch (System.Net.WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
            catch (System.Exception)
            {
                CallExitCode(999);
            }
        }
        /// <summary>
        /// Builds one DevicesConfiguration from the local devices and MAC address data and submits
        /// it for the company, location and user. Statuses 1, 2, 3 and 4 give exit codes 10, 999,
        /// 14 and 12.
        /// </summary>
        private static void CallBelmeniaSubmitDeviceParam(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient service = new BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                return err == SslPolicyErrors.None;
            };
            int status = 0;

            X509Certificate2 cert = GetCertificates(serialNumber);

            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer computer = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            // Both lists are read outside the try block. A failure in either read stops the method
            // before anything is sent.
            BelmeniaSubmissionServiceReference.DevicesConfiguration req_Devs = new BelmeniaSubmissionServiceReference.DevicesConfiguration();
            req_Devs.devices = getDevices(dbUser, dbPass, dbName, server);
            req_Devs.macAddress = getMacAddress(dbUser, dbPass, dbName, server);
            try
            {
                status = service.CallSubmitDeviceParam(req_Devs, KorRBR, KorLokRBR, KorLokId, username);

                if (status == 1)
                    CallExitCode(10);
                else if (status == 2)
                    CallExitCode(999);
                else if (status == 3)
                    CallExitCode(14);
                else if (status == 4)
                    CallExitCode(12);
            }
            catch (System.Net.WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
            catch (System.Exception)
            {
                CallExitCode(999);
            }
        }
        /// <summary>
        /// Fetches the companies, locations and orgUnits lists from the test retrieval client and
        /// upserts them in that order. Exit code 10 follows only after all three stores. A null
        /// reply gives 11, a ProtocolError WebException gives 2, and any other exception, including
        /// one from a store step, gives 999.
        /// </summary>
        private static void CallBelmeniaGetCompanieParam(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            ///Инициализира се web service client и request instance
            BelmeniaTestRetrievalServiceReference.TestRetrievalServiceSoapClient service = new BelmeniaTestRetrievalServiceReference.TestRetrievalServiceSoapClient();
            BelmeniaTestRetrievalServiceReference.GetByKeyRequestType req_Comp = new BelmeniaTestRetrievalServiceReference.GetByKeyRequestType();
            
            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                //приема само сертификат, който е преминал проверката
                return err == SslPolicyErrors.None;
            };

            ///Взима се сертификат от Certificate Store
            X509Certificate2 cert = GetCertificates(serialNumber);
            string[] certDetails = cert.Issuer.Split(new char[] { ',' });
            string cn = getCNFromCert(cert.Subject);
            string issuerOrganization = string.Empty;
            foreach (string cd in certDetails)
            {
                var Part = cd.Split(new char[] { '=' });
                if (Part[0].Trim().Equals("O"))
                {
                    issuerOrganization = Part[1];
                    break;
                }
            }
            string signInfo = cn + " ; " + issuerOrganization;
            string certThumb = cert.Thumbprint;

            ///Извличат се суроватите за заявката
            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer computer = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);

            BelmeniaTestRetrievalServiceReference.CompParametars compParams = null;

            try
            {
                compParams = service.CallGetCompanieParam(KorLokId, KorRBR, KorLokRBR);
                if (compParams != null)
                {
                    // A failure part-way leaves the earlier lists stored, and the later ones are
                    // not stored by this call.
                    insertUpdateComp(server, dbName, dbUser, dbPass, compParams.companies);
                    insertUpdateLoc(server, dbName, dbUser, dbPass, compParams.locations);
                    insertUpdateOU(server, dbName, dbUser, dbPass, compParams.orgUnits);

                    CallExitCode(10);
                }
                else
                    CallExitCode(11);
            }
            catch (System.Net.WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
            catch (System.Exception)
            {
                CallExitCode(999);
            }
        }
        /// <summary>
        /// Reads companies, locations and orgUnits from the local database and submits them as one
        /// CompParametars to the test submission client. Status 1 gives 10, 2 gives 999 and 4 gives
        /// 12. Other values, including 3, call CallExitCode from neither branch.
        /// </summary>
        private static void CallBelmeniaSubmitCompanieParam(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            ///Инициализира се web service client и request instance
            BelmeniaTestSubmissionServiceReference.TestSubmissionWebServiceSoapClient service = new BelmeniaTestSubmissionServiceReference.TestSubmissionWebServiceSoapClient();
            BelmeniaTestSubmissionServiceReference.SubmitRequestType req_Comp = new BelmeniaTestSubmissionServiceReference.SubmitRequestType();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                //приема само сертификат, който е преминал проверката
                return err == SslPolicyErrors.None;
            };

            int status = 0;
            ///Взима се сертификат от Certificate Store
            X509Certificate2 cert = GetCertificates(serialNumber);
            string[] certDetails = cert.Issuer.Split(new char[] { ',' });
            string cn = getCNFromCert(cert.Subject);
            string issuerOrganization = string.Empty;
            foreach (string cd in certDetails)
            {
                var Part = cd.Split(new char[] { '=' });
                if (Part[0].Trim().Equals("O"))
                {
                    issuerOrganization = Part[1];
                    break;
                }
            }
            string signInfo = cn + " ; " + issuerOrganization;
            string certThumb = cert.Thumbprint;

            ///Извличат се суроватите за заявката
            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer computer = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaTestSubmissionServiceReference.CompParametars req_Comps = new BelmeniaTestSubmissionServiceReference.CompParametars();
            // The leading numeric arguments of these three queries are the literal 1, while
            // KorRBR, KorLokRBR and KorLokId come from the caller. All three reads happen outside
            // the try block.
            req_Comps.companies = getCompanies(1, KorRBR, dbUser, dbPass, dbName, server);
            req_Comps.locations = getLocations(1, 1, KorRBR, KorLokRBR, dbUser, dbPass, dbName, server);
            req_Comps.orgUnits = getOrgUnits(1, 1, 1, KorLokId, KorRBR, KorLokRBR, dbUser, dbPass, dbName, server);
            try
            {
                status = service.CallSubmitCompanieParam(req_Comps);
                if (status == 1)  ///Всичко е успешно
                    CallExitCode(10);
                else if (status == 2)  ///Неуспешна заявка
                    CallExitCode(999);
                else if (status == 4)  ///Грешка в ДБ  
                    CallExitCode(12);
            }
            catch (System.Net.WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
            catch (System.Exception)
            {
                CallExitCode(999);
            }
        }
        /// <summary>
        /// Reads cost headers and cost items for fakturaRb and datPresm from the local database and
        /// submits both arrays in one call, together with the caller details. Status 1 gives 10, 2
        /// gives 999, 3 gives 11 and 4 gives 12. Any other status calls CallExitCode from neither
        /// branch.
        /// </summary>
        private static void CallBelmeniaSubmitCosts(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            ///Инициализира се web service client и request instance
            BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient service = new BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient();
            BelmeniaSubmissionServiceReference.SubmitRequestType req = new BelmeniaSubmissionServiceReference.SubmitRequestType();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                //приема само сертификат, който е преминал проверката
                return err == SslPolicyErrors.None;
            };
            int status = 0;
            ///Взима се сертификат от Certificate Store
            X509Certificate2 cert = GetCertificates(serialNumber);
            string[] certDetails = cert.Issuer.Split(new char[] { ',' });
            string cn = getCNFromCert(cert.Subject);
            string issuerOrganization = string.Empty;
            foreach (string cd in certDetails)
            {
                var Part = cd.Split(new char[] { '=' });
                if (Part[0].Trim().Equals("O"))
                {
                    issuerOrganization = Part[1];
                    break;
                }
            }
            string signInfo = cn + " ; " + issuerOrganization;
            string certThumb = cert.Thumbprint;

            ///Извличат се суроватите за заявката
            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer computer = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            // Headers and items are read separately and passed as two arguments. Both reads happen
            // outside the try block.
            BelmeniaSubmissionServiceReference.Costs[] WS_Costs = getCosts(dbUser, dbPass, dbName, server, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR);
            BelmeniaSubmissionServiceReference.CostsItems[] WS_CostsIt = getCostsItems(dbUser, dbPass, dbName, server, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR);
            try
            {
                status = service.CallSubmissionServiceCostsBelmenia(WS_Costs, WS_CostsIt, server, dbName, dbUser, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, username, traderID, system, systemRole,
                                                       ID_MetodCall, signInfo, certThumb, kasperV, CompNameCr, MacPhysAddrCr, KeyLicUser.Value, computer.MashineName, computer.UserName, computer.IP_Address, exe_version,
                                                       computer.macAddress, computer.macType, sDBVersion, keyValue);

                // Unlike the other submissions, status 3 maps to 11 here rather than 14.
                if (status == 1)  ///Всичко е успешно
                    CallExitCode(10);
                else if (status == 2)  ///Неуспешна заявка
                    CallExitCode(999);
                else if (status == 3)  ///Неуспешен парсинг
                    CallExitCode(11);
                else if (status == 4)  ///Грешка в ДБ  
                    CallExitCode(12);

            }
            catch (System.Net.WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
            catch (System.Exception)
            {
                CallExitCode(999);
            }
        }
        /// <summary>
        /// Requests cost data for keyValue, with the caller details, and stores head and items
        /// together through insertTrosociHeadItem. A reply missing head or items is treated like a
        /// null reply and gives 11. A stored reply gives 10 only when insertTrosociHeadItem returns
        /// true; a false result calls CallExitCode from neither branch.
        /// </summary>
        private static void CallBelmeniaGetCosts(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaRetrievalServiceReference.RetrievalServiceSoapClient costsService = new BelmeniaRetrievalServiceReference.RetrievalServiceSoapClient();
            BelmeniaRetrievalServiceReference.GetByKeyRequestType req = new BelmeniaRetrievalServiceReference.GetByKeyRequestType();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                //приема само сертификат, който е преминал проверката
                return err == SslPolicyErrors.None;
            };

            ///Взима се сертификат от Certificate Store
            X509Certificate2 cert = GetCertificates(serialNumber);
            string[] certDetails = cert.Issuer.Split(new char[] { ',' });
            string cn = getCNFromCert(cert.Subject);
            string issuerOrganization = string.Empty;
            foreach (string cd in certDetails)
            {
                var Part = cd.Split(new char[] { '=' });
                if (Part[0].Trim().Equals("O"))
                {
                    issuerOrganization = Part[1];
                    break;
                }
            }
            string signInfo = cn + " ; " + issuerOrganization;
            string certThumb = cert.Thumbprint;

            ///Извличат се суроватите за заявката
            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer computer = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaRetrievalServiceReference.CostsHI response = null;

            ///Обработват се подадената заявка и резултата й.
            try
            {
                // Uses the same argument layout as the StavSIF request, ending with keyValue.
                response = costsService.CallGetCostsServiceBelmenia(server, dbName, dbUser, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, username, traderID, system, systemRole,
                                                      ID_MetodCall, signInfo, certThumb, kasperV, CompNameCr, MacPhysAddrCr, KeyLicUser.Value, computer.MashineName, computer.UserName, computer.IP_Address, exe_version,
                                                      computer.macAddress, computer.macType, sDBVersion, keyValue); //keyValue е mrn номер за заявка

                // All three checks must pass before anything is stored. For example, a reply with
                // a head but null items gives 11 without touching the database.
                if (response != null && response.head != null && response.items != null)
                {
                    bool success = insertTrosociHeadItem(server, dbName, dbUser, dbPass, response);
                    ///Успех
                    if (success)
                        CallExitCode(10);
                }
                else
                    CallExitCode(11); ///код за грешка
            }
            catch (System.Net.WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else
                    CallExitCode(999);
            }
            catch (System.Exception)
            {
                CallExitCode(999);
            }
        }
        #endregion
        #endregion
    }
}
