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
        private static void CallZZIRetrievalGetByKey(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            ZZIRetrievalServiceReference.RetrievalDelegateClient insTracking = new ZZIRetrievalServiceReference.RetrievalDelegateClient();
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
            int end_status = 0, end_status1 = 0, end_status2 = 0;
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

            if (messageType != "0")
                req_Tracking.messageType = messageType;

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
                    rsp_Tracking = insTracking.getByKey(req_Tracking);
                    if (rsp_Tracking.responseState.code.ToString() != "OK")
                    {
                        end_status2 = 6;
                    }
                    else if (rsp_Tracking.retrievalResult.localReference == null && rsp_Tracking.responseState.code.ToString() == "OK")
                    {
                        end_status2 = 3;
                    }
                    else if (rsp_Tracking.retrievalResult.localReference != null && rsp_Tracking.responseState.code.ToString() == "OK")
                    {
                        end_status2 = 5;
                    }
                }
                catch (System.ServiceModel.CommunicationException)
                {
                    CallExitCode(2);
                }
                catch (System.Exception)
                {
                    CallExitCode(2);
                }

                ZZIRetrievalServiceReference.RetrievalResultType req_Tracking_Result = rsp_Tracking.retrievalResult;
                ZZIRetrievalServiceReference.MessageExchangeType[] nMessageArr = rsp_Tracking.retrievalResult.messages;
                ///Заявката беше уведомление до МФ, което е първо съобщение в системата (изходящо)
                int messageorder = 1;

                string UUID_returned = string.Empty, UUID_returned_print = string.Empty;
                if (rsp_Tracking.referenceUuid != null)
                {
                    UUID_returned = rsp_Tracking.referenceUuid;
                    UUID_returned_print = UUID_returned;
                }
                string messageId = string.Empty, responseMessageId = string.Empty, messageType_Returned = string.Empty;
                List<DBData.WS_CDEPS_Fakturi_MessageType> WS_CDEPS_Fakturi_MessageType_Inst = GetAllByLRN(server, dbName, dbUser, dbPass, keyValue);
                DBData.ResponseParametars RespParams = new DBData.ResponseParametars(req_Tracking_Result.state, req_Tracking_Result.submissionDate, req_Tracking_Result.modificationDate, UUID_returned, req_Tracking_Result.localReference);

                ///Ако са върнати съобщения, те се обхождат в обратна хронологична последователност
                if (nMessageArr != null)
                {
                    ///================= Процес на обработка на съобщенията и вмъкването в базата    
                    XmlDocument xDoc_messages = new XmlDocument();
                    string message = string.Empty;
                    string mrn = string.Empty;
                    if (req_Tracking_Result.reference != null)
                        mrn = req_Tracking_Result.reference;
                    RespParams.MRN = mrn;
                    for (int i = nMessageArr.Count() - 1; i >= 0; i--)
                    {
                        xDoc_messages.LoadXml(nMessageArr[i].Any.OuterXml);
                        XmlNodeList nodeListMessageId = xDoc_messages.GetElementsByTagName("MesIdeMES19");
                        XmlNodeList nodeListReceiverId = xDoc_messages.GetElementsByTagName("CorIdeMES25");
                        if (nodeListReceiverId.Count > 0)
                            ///Ако са върнати няколко съобщения, то отговорът е за най-скорошното
                            if (i == nMessageArr.Count() - 1)
                                responseMessageId = nodeListReceiverId[0].InnerText;
                        if (nodeListMessageId.Count > 0)
                        {
                            ///Ако са върнати няколко съобщения, то входен (case 2) е за най-скорошното
                            if (i == nMessageArr.Count() - 1)
                                messageId = nodeListMessageId[0].InnerText;
                            message = nodeListMessageId[0].InnerText;
                        }
                        string sDataType = nMessageArr[i].Any.LocalName;
                        messageType_Returned = nMessageArr[i].Any.LocalName;
                        DateTime date = nMessageArr[i].date;
                        string sXmlData = string.Empty;
                        if (nMessageArr[i].xmlData != null)
                            sXmlData = nMessageArr[i].xmlData;
                        
                        MessageParsingAndUpdate(DBArgs, DBParams, RespParams, xDoc_messages, WS_CDEPS_Fakturi_MessageType_Inst, message, sDataType, date, sXmlData, messageorder, false);
                        messageorder += 1;
                    }
                }

                ///Извършва се втора заявка за получаване на съобщения от системата. На този етап всички съобщения от системата по дадения акцизен документ вече са в ДБ
                ///Втората заявка се извършва за получаване статуса на документа и със съобщенията, за които не е върнат статус в първата заявка

                req_Tracking.messageDirection = ZZIRetrievalServiceReference.MessageDirection.InComing;
                ZZIRetrievalServiceReference.GetByKeyResponseType rspIn_Tracking = null;
                try
                {
                    rspIn_Tracking = insTracking.getByKey(req_Tracking);
                    if (rspIn_Tracking.responseState.code.ToString() != "OK")
                    {
                        end_status1 = 6;
                    }
                    else if (rspIn_Tracking.retrievalResult.localReference == null && rspIn_Tracking.responseState.code.ToString() == "OK")
                    {
                        end_status1 = 3;
                    }
                    else if (rspIn_Tracking.retrievalResult.localReference != null && rspIn_Tracking.responseState.code.ToString() == "OK")
                    {
                        end_status1 = 5;
                    }
                }
                catch (System.Net.WebException ex)
                {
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
                    UUID_returned = rspIn_Tracking.referenceUuid;
                    UUID_returned_print = UUID_returned_print + " ; " + UUID_returned;
                }
                RespParams = new DBData.ResponseParametars(rspIn_Tracking_Result.state, rspIn_Tracking_Result.submissionDate, rspIn_Tracking_Result.modificationDate, UUID_returned, rspIn_Tracking_Result.localReference);
                if (nMessageIn_Arr != null)
                {
                    XmlDocument xDoc_messages = new XmlDocument();
                    string message = string.Empty;
                    string mrn = string.Empty;
                    if (rspIn_Tracking_Result.reference != null)
                        mrn = rspIn_Tracking_Result.reference;
                    RespParams.MRN = mrn;
                    for (int i = nMessageIn_Arr.Count() - 1; i >= 0; i--)
                    {
                        xDoc_messages.LoadXml(nMessageIn_Arr[i].Any.OuterXml);
                        XmlNodeList nodeListMessageId = xDoc_messages.GetElementsByTagName("MesIdeMES19");
                        if (nodeListMessageId.Count > 0)
                        {
                            message = nodeListMessageId[0].InnerText;
                        }
                        string sDataType = nMessageIn_Arr[i].Any.LocalName;
                        DateTime date = nMessageIn_Arr[i].date;
                        string sXmlData = string.Empty;
                        if (nMessageIn_Arr[i].xmlData != null)
                            sXmlData = nMessageIn_Arr[i].xmlData;

                        MessageParsingAndUpdate(DBArgs, DBParams, RespParams, xDoc_messages, WS_CDEPS_Fakturi_MessageType_Inst, message, sDataType, date, sXmlData, messageorder, true);
                        messageorder += 1;
                    }
                }

                ///Извършва се insert в таблицата се tracking history информация за горните заявки.
                string sLRN = string.Empty, sMRN = string.Empty, Acc_Doc_Type_Sender = string.Empty;
                if (rsp_Tracking.retrievalResult.localReference != null)
                    sLRN = rsp_Tracking.retrievalResult.localReference;
                if (rsp_Tracking.retrievalResult.reference != null)
                    sMRN = rsp_Tracking.retrievalResult.reference;
                else
                {
                    if (keyType.Equals("LRN"))
                        sLRN = keyValue;
                    else if (keyType.Equals("MRN"))
                        sMRN = keyValue;
                    else
                    {
                        sLRN = string.Empty;
                        sMRN = string.Empty;
                    }
                }

                ///========== Get the issuer name
                X509Certificate2 certPool = GetCertificates(serialNumber);
                string[] strArr = certPool.Issuer.Split(new char[] { ',' });
                string cn = getCNFromCert(certPool.Subject);
                var searchedValue = string.Empty;
                foreach (var str in strArr)
                {
                    var strSplitted = str.Split(new char[] { '=' });
                    if (strSplitted[0].ToString().Trim().Equals("O"))
                    {
                        searchedValue = strSplitted[1].ToString();
                        break;
                    }
                }
                var signInfo = cn + " ; " + searchedValue;
                var certThumb = certPool.Thumbprint;
                InsertResponseInDb(DBParams.Server, DBParams.Name, DBParams.User, DBParams.Password, DBArgs.FakturaRb, DBArgs.DatPresm, UUID_returned_print, rsp_Tracking.responseState.code.ToString(), DBArgs.KorLokId,
                    DBArgs.KorRBR, DBArgs.KorLokRBR, Acc_Doc_Type_Sender, rsp_Tracking.responseState.description, sLRN, sMRN, DBArgs.KorLiceRBR, DBArgs.Username, DBArgs.TraderID, messageType_Returned, messageId, responseMessageId, DBArgs.System, DBArgs.SystemRole, DBArgs.IDMetodCall, signInfo, certThumb, DBArgs.KasperV, DBArgs.CompNameCr, DBArgs.MacPhysAddrCr);
            }
            else
            {
                ZZIRetrievalServiceReference.GetByKeyResponseType rsp_Tracking = insTracking.getByKey(req_Tracking);
                ZZIRetrievalServiceReference.RetrievalResultType req_Tracking_Result = rsp_Tracking.retrievalResult;
                string Acc_Doc_Type_Sender = string.Empty;
                UpdateFakturi(fakturaRb, datPresm, req_Tracking_Result.state, Acc_Doc_Type_Sender, req_Tracking_Result.reference, req_Tracking_Result.submissionDate, req_Tracking_Result.modificationDate, dbUser, dbPass, server, dbName, KorLokId, KorRBR, KorLokRBR);
            }
            ///=============================== Връща код за изход към вика
            if (end_status2 == 3 && end_status1 == 3)
                end_status = 3;     ///<= Има го в системата, но не е получено съобщение обработено от митническата администрация. код 3
            else if (end_status2 == 6 && end_status1 == 6)
                end_status = 6;     ///<= Няма го в системата. код 6
            else
                end_status = 5;     ///<= Мога да го открия в системата.
            
            CallExitCode(end_status);
        }
        private static void CallBelmeniaGetUserParam(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaRetrievalServiceReference.RetrievalServiceSoapClient insUsers = new BelmeniaRetrievalServiceReference.RetrievalServiceSoapClient();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                return err == SslPolicyErrors.None;
            };

            X509Certificate2 certPool = GetCertificates(serialNumber);

            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer KasperCompInfo = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaRetrievalServiceReference.stpGetUsersResult[] req_Result = null;

            try
            {
                req_Result = insUsers.CallGetUsers(KorLokId, KorRBR, KorLokRBR, KorLiceRBR);

                if (req_Result != null)
                {
                    insertUpdateUsers(server, dbName, dbUser, dbPass, req_Result);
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
        private static void CallBelmeniaGetCertParam(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaRetrievalServiceReference.RetrievalServiceSoapClient insCert = new BelmeniaRetrievalServiceReference.RetrievalServiceSoapClient();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                return err == SslPolicyErrors.None;
            };

            X509Certificate2 certPool = GetCertificates(serialNumber);

            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer KasperCompInfo = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaRetrievalServiceReference.stpGetCertificatesResult[] req_Result = null;

            try
            {
                req_Result = insCert.CallGetCertificates(KorRBR);

                if (req_Result != null)
                {
                    insertUpdateCertificates(server, dbName, dbUser, dbPass, req_Result);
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
        private static void CallBelmeniaSubmitCertParam(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient insCert = new BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                return err == SslPolicyErrors.None;
            };
            int status = 0;

            X509Certificate2 certPool = GetCertificates(serialNumber);

            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer KasperCompInfo = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaSubmissionServiceReference.stpGetCertificatesResult[] WS_Certs = getCertificates(KorRBR, dbUser, dbPass, dbName, server);
            try
            {
                foreach (var certificate in WS_Certs)
                {
                    status = insCert.CallSubmitCertificate(certificate);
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
        private static void CallBelmeniaGetDeviceParam(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaRetrievalServiceReference.RetrievalServiceSoapClient insDev = new BelmeniaRetrievalServiceReference.RetrievalServiceSoapClient();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                return err == SslPolicyErrors.None;
            };

            X509Certificate2 certPool = GetCertificates(serialNumber);

            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer KasperCompInfo = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaRetrievalServiceReference.DevicesConfiguration req_Result = null;

            try
            {
                req_Result = insDev.CallGetDeviceParam(KorRBR, KorLokRBR, KorLokId, username);

                if (req_Result != null)
                {
                    insertUpdateDevices(server, dbName, dbUser, dbPass, req_Result.devices);
                    insertUpdateMacAddress(server, dbName, dbUser, dbPass, req_Result.macAddress);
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
        private static void CallBelmeniaSubmitUserParam(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient insUsers = new BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                return err == SslPolicyErrors.None;
            };
            int status = 0;

            X509Certificate2 certPool = GetCertificates(serialNumber);

            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer KasperCompInfo = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaSubmissionServiceReference.stpGetUsersCDEPSCompanies_certResult[] WS_Users = getUsers(KorLokId, KorRBR, KorLokRBR, KorLiceRBR, dbUser, dbPass, dbName, server);
            try
            {
                foreach (var user in WS_Users)
                {
                    status = insUsers.CallSubmitUsersCertificate(user);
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
        private static void CallBelmeniaGetStavSIF(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaRetrievalServiceReference.RetrievalServiceSoapClient insStav = new BelmeniaRetrievalServiceReference.RetrievalServiceSoapClient();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                return err == SslPolicyErrors.None;
            };

            X509Certificate2 certPool = GetCertificates(serialNumber);
            string[] certDetails = certPool.Issuer.Split(new char[] { ',' });
            string cn = getCNFromCert(certPool.Subject);
            string issuerMail = string.Empty;
            foreach (string cd in certDetails)
            {
                var Part = cd.Split(new char[] { '=' });
                if (Part[0].ToString().Trim().Equals("O"))
                {
                    issuerMail = Part[1].ToString();
                    break;
                }
            }
            string signInfo = cn + " ; " + issuerMail;
            string certThumb = certPool.Thumbprint;

            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer KasperCompInfo = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaRetrievalServiceReference.stpGetTblStavSIFResult[] req_Result = null;

            try
            {
                req_Result = insStav.CallGetStavSIFServiceBelmenia(server, dbName, dbUser, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, username, traderID, system, systemRole,
                                                       ID_MetodCall, signInfo, certThumb, kasperV, CompNameCr, MacPhysAddrCr, KeyLicUser.Value, KasperCompInfo.MashineName, KasperCompInfo.UserName, KasperCompInfo.IP_Address, exe_version,
                                                       KasperCompInfo.macAddress, KasperCompInfo.macType, sDBVersion, keyValue);

                if (req_Result != null)
                {
                    insertUpdateStavki(server, dbName, dbUser, dbPass, req_Result);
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
        private static void CallBelmeniaSubmitStavSIF(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient insStav = new BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                return err == SslPolicyErrors.None;
            };
            int status = 0;

            X509Certificate2 certPool = GetCertificates(serialNumber);
            string[] certDetails = certPool.Issuer.Split(new char[] { ',' });
            string cn = getCNFromCert(certPool.Subject);
            string issuerMail = string.Empty;
            foreach (string cd in certDetails)
            {
                var Part = cd.Split(new char[] { '=' });
                if (Part[0].ToString().Trim().Equals("O"))
                {
                    issuerMail = Part[1].ToString();
                    break;
                }
            }
            string signInfo = cn + " ; " + issuerMail;
            string certThumb = certPool.Thumbprint;

            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer KasperCompInfo = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaSubmissionServiceReference.StavSIFRA[] WS_Stavki = getProductionStavSIF(dbUser, dbPass, dbName, server, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR);
            try
            {
                status = insStav.CallSubmissionServiceStavSIFBelmenia(WS_Stavki, server, dbName, dbUser, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, username, traderID, system, systemRole,
                                                       ID_MetodCall, signInfo, certThumb, kasperV, CompNameCr, MacPhysAddrCr, KeyLicUser.Value, KasperCompInfo.MashineName, KasperCompInfo.UserName, KasperCompInfo.IP_Address, exe_version,
                                                       KasperCompInfo.macAddress, KasperCompInfo.macType, sDBVersion, keyValue);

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
        private static void CallBelmeniaSubmitDeviceParam(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient insDev = new BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                return err == SslPolicyErrors.None;
            };
            int status = 0;

            X509Certificate2 certPool = GetCertificates(serialNumber);

            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer KasperCompInfo = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaSubmissionServiceReference.DevicesConfiguration req_Devs = new BelmeniaSubmissionServiceReference.DevicesConfiguration();
            req_Devs.devices = getDevices(dbUser, dbPass, dbName, server);
            req_Devs.macAddress = getMacAddress(dbUser, dbPass, dbName, server);
            try
            {
                status = insDev.CallSubmitDeviceParam(req_Devs, KorRBR, KorLokRBR, KorLokId, username);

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
        private static void CallBelmeniaGetCompanieParam(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            ///Инициализира се web service client и request instance
            BelmeniaTestRetrievalServiceReference.TestRetrievalServiceSoapClient insComp = new BelmeniaTestRetrievalServiceReference.TestRetrievalServiceSoapClient();
            BelmeniaTestRetrievalServiceReference.GetByKeyRequestType req_Comp = new BelmeniaTestRetrievalServiceReference.GetByKeyRequestType();
            
            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                //приема само сертификат, който е преминал проверката
                return err == SslPolicyErrors.None;
            };

            ///Взима се сертификат от Certificate Store
            X509Certificate2 certPool = GetCertificates(serialNumber);
            string[] certDetails = certPool.Issuer.Split(new char[] { ',' });
            string cn = getCNFromCert(certPool.Subject);
            string issuerMail = string.Empty;
            foreach (string cd in certDetails)
            {
                var Part = cd.Split(new char[] { '=' });
                if (Part[0].ToString().Trim().Equals("O"))
                {
                    issuerMail = Part[1].ToString();
                    break;
                }
            }
            string signInfo = cn + " ; " + issuerMail;
            string certThumb = certPool.Thumbprint;

            ///Извличат се суроватите за заявката
            string username3 = username;
            string traderID2 = traderID;
            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer KasperCompInfo = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);

            BelmeniaTestRetrievalServiceReference.CompParametars VariotraCompanieInfo = null;

            try
            {
                VariotraCompanieInfo = insComp.CallGetCompanieParam(KorLokId, KorRBR, KorLokRBR);
                if (VariotraCompanieInfo != null)
                {
                    insertUpdateComp(server, dbName, dbUser, dbPass, VariotraCompanieInfo.companies);
                    insertUpdateLoc(server, dbName, dbUser, dbPass, VariotraCompanieInfo.locations);
                    insertUpdateOU(server, dbName, dbUser, dbPass, VariotraCompanieInfo.orgUnits);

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
        private static void CallBelmeniaSubmitCompanieParam(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            ///Инициализира се web service client и request instance
            BelmeniaTestSubmissionServiceReference.TestSubmissionWebServiceSoapClient insComp = new BelmeniaTestSubmissionServiceReference.TestSubmissionWebServiceSoapClient();
            BelmeniaTestSubmissionServiceReference.SubmitRequestType req_Comp = new BelmeniaTestSubmissionServiceReference.SubmitRequestType();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                //приема само сертификат, който е преминал проверката
                return err == SslPolicyErrors.None;
            };

            int status = 0;
            ///Взима се сертификат от Certificate Store
            X509Certificate2 certPool = GetCertificates(serialNumber);
            string[] certDetails = certPool.Issuer.Split(new char[] { ',' });
            string cn = getCNFromCert(certPool.Subject);
            string issuerMail = string.Empty;
            foreach (string cd in certDetails)
            {
                var Part = cd.Split(new char[] { '=' });
                if (Part[0].ToString().Trim().Equals("O"))
                {
                    issuerMail = Part[1].ToString();
                    break;
                }
            }
            string signInfo = cn + " ; " + issuerMail;
            string certThumb = certPool.Thumbprint;

            ///Извличат се суроватите за заявката
            string username3 = username;
            string traderID2 = traderID;
            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer KasperCompInfo = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaTestSubmissionServiceReference.CompParametars req_Comps = new BelmeniaTestSubmissionServiceReference.CompParametars();
            req_Comps.companies = getCompanies(1, KorRBR, dbUser, dbPass, dbName, server);
            req_Comps.locations = geLocations(1, 1, KorRBR, KorLokRBR, dbUser, dbPass, dbName, server);
            req_Comps.orgUnits = getOrgUnits(1, 1, 1, KorLokId, KorRBR, KorLokRBR, dbUser, dbPass, dbName, server);
            try
            {
                status = insComp.CallSubmitCompanieParam(req_Comps);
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
        private static void CallBelmeniaSubmitCosts(string username, string password, string traderID, string server, string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, int ID_MetodCall, string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            ///Инициализира се web service client и request instance
            BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient ins = new BelmeniaSubmissionServiceReference.SubmissionWebServiceSoapClient();
            BelmeniaSubmissionServiceReference.SubmitRequestType req = new BelmeniaSubmissionServiceReference.SubmitRequestType();

            System.Net.ServicePointManager.ServerCertificateValidationCallback += delegate (Object c, X509Certificate e, X509Chain i, SslPolicyErrors err)
            {
                //приема само сертификат, който е преминал проверката
                return err == SslPolicyErrors.None;
            };
            int status = 0;
            ///Взима се сертификат от Certificate Store
            X509Certificate2 certPool = GetCertificates(serialNumber);
            string[] certDetails = certPool.Issuer.Split(new char[] { ',' });
            string cn = getCNFromCert(certPool.Subject);
            string issuerMail = string.Empty;
            foreach (string cd in certDetails)
            {
                var Part = cd.Split(new char[] { '=' });
                if (Part[0].ToString().Trim().Equals("O"))
                {
                    issuerMail = Part[1].ToString();
                    break;
                }
            }
            string signInfo = cn + " ; " + issuerMail;
            string certThumb = certPool.Thumbprint;

            ///Извличат се суроватите за заявката
            string username3 = username;
            string traderID2 = traderID;
            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer KasperCompInfo = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaSubmissionServiceReference.Costs[] WS_Costs = getCosts(dbUser, dbPass, dbName, server, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR);
            BelmeniaSubmissionServiceReference.CostsItems[] WS_CostsIt = getCostsItems(dbUser, dbPass, dbName, server, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR);
            try
            {
                status = ins.CallSubmissionServiceCostsBelmenia(WS_Costs, WS_CostsIt, server, dbName, dbUser, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, username, traderID, system, systemRole,
                                                       ID_MetodCall, signInfo, certThumb, kasperV, CompNameCr, MacPhysAddrCr, KeyLicUser.Value, KasperCompInfo.MashineName, KasperCompInfo.UserName, KasperCompInfo.IP_Address, exe_version,
                                                       KasperCompInfo.macAddress, KasperCompInfo.macType, sDBVersion, keyValue);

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
            X509Certificate2 certPool = GetCertificates(serialNumber);
            string[] certDetails = certPool.Issuer.Split(new char[] { ',' });
            string cn = getCNFromCert(certPool.Subject);
            string issuerMail = string.Empty;
            foreach (string cd in certDetails)
            {
                var Part = cd.Split(new char[] { '=' });
                if (Part[0].ToString().Trim().Equals("O"))
                {
                    issuerMail = Part[1].ToString();
                    break;
                }
            }
            string signInfo = cn + " ; " + issuerMail;
            string certThumb = certPool.Thumbprint;

            ///Извличат се суроватите за заявката
            string username3 = username;
            string traderID2 = traderID;
            DBData.MyRegister KeyLicUser = getValueRegCurrentUser(userRoot, subkey_user_name, KorLokId);
            DBData.MyComputer KasperCompInfo = GetComputerValues();
            string sDBVersion = getDBVersion(dbUser, dbPass, server, dbName);
            BelmeniaRetrievalServiceReference.CostsHI req_costs = null;

            ///Обработват се подадената заявка и резултата й.
            try
            {
                req_costs = costsService.CallGetCostsServiceBelmenia(server, dbName, dbUser, fakturaRb, datPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, username, traderID, system, systemRole,
                                                      ID_MetodCall, signInfo, certThumb, kasperV, CompNameCr, MacPhysAddrCr, KeyLicUser.Value, KasperCompInfo.MashineName, KasperCompInfo.UserName, KasperCompInfo.IP_Address, exe_version,
                                                      KasperCompInfo.macAddress, KasperCompInfo.macType, sDBVersion, keyValue); //keyValue е mrn номер за заявка

                if (req_costs.head != null && req_costs.items != null)
                {
                    bool success = insertTrosociHeadItem(server, dbName, dbUser, dbPass, req_costs);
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
