/*
 * Retrieves the messages stored under one key (such as an LRN or MRN) from the retrieval web
 * service and mirrors them into the local database. When messageDirection is "0", two calls are
 * made with the same request object: first for outgoing messages, then for incoming ones. Each
 * message is parsed as XML, saved to disk and checked against rows already stored for the same
 * document, and only unmatched rows are inserted. Incoming messages also feed error tables and,
 * for the IMD65A type, header and goods-item tax tables. A summary row that includes
 * signing-certificate details is then written, and an exit code derived from both calls is passed
 * to CallExitCode; for any other messageDirection, a single call only updates the status row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using RenveLio.RetrievalServiceReference;

namespace RenveLio
{
    partial class Program
    {
        /// <summary>
        /// The username and password become the service credentials, and server, dbName, dbUser and
        /// dbPass are passed to every database helper. fakturaRb, datPresm, KorLokId, KorRBR and
        /// KorLokRBR form the document key that every duplicate check compares against. kasperV,
        /// CompNameCr, MacPhysAddrCr and ID_MetodCall are passed through unchanged to each insert.
        /// serialNumber selects the certificate whose details go into the final summary row.
        /// </summary>
        private static void CallRetrievalGetByKey1(string username, string password, string traderID, string server,
        string dbName, string dbUser, string dbPass, int fakturaRb, DateTime datPresm, string keyValue, int KorLokId, int KorRBR, 
        int KorLokRBR, string keyType, string messageDirection, string messageType, string system, string systemRole, int KorLiceRBR, 
        int ID_MetodCall,
        string kasperV, string serialNumber, string CompNameCr, string MacPhysAddrCr)
        {
            //deklaracii za promenlivi za da se vodat logovi
            string NamEX17 = string.Empty;
            // These header-derived values are declared once for the whole method and are not reset
            // between messages. A message that lacks, for example, a TRACONCE1 element therefore
            // carries the previous message's NamCE17 into its insert.
            string NamCE17 = string.Empty;
            string CouOfDisCodHEA55 = string.Empty;
            string IdeOfMeaOfTraCroHEA85 = string.Empty;
            string RefNumERT1 = string.Empty;
            string RefNumEXT1 = string.Empty;
            int TotGroMasHEA307 = 0;
            int TotNumOfIteHEA305 = 0;
            int TotNumOfPacHEA306 = 0;
            // Each of the two retrieval passes records its outcome here: outExitCode for the
            // outgoing pass and exitCode for the incoming pass. They stay 0 if a pass never sets
            // them, for example in the single-call branch, and they are combined into one code at
            // the end of the method.
            int outExitCode = 0;
            int exitCode = 0;

            // One client and one request object serve both calls in the two-pass branch. The
            // second call reuses this request after only its direction has been changed, so every
            // other field set below applies to both calls.
            RetrievalPortTypeClient serviceClient = new RetrievalPortTypeClient();
            GetByKeyRequestType request = new GetByKeyRequestType();

            request.credentials = new CredentialsType();
            request.credentials.password = password;
            request.credentials.username = username;

            // The key type is matched case-insensitively against four names. Any other value
            // leaves keyType at its default enum value, and the request is sent with that default.
            if (keyType.ToUpper() == "LRN")
            {
                request.keyType = KeyTypeEnum.LRN;
            }

            if (keyType.ToUpper() == "MRN")
            {
                request.keyType = KeyTypeEnum.MRN;
            }

            if (keyType.ToUpper() == "GRN")
            {
                request.keyType = KeyTypeEnum.GRN;
            }

            if (keyType.ToUpper() == "ARC")
            {
                request.keyType = KeyTypeEnum.ARC;
            }

            // The key value and trader ID are sent as given. isXmlString is false, so each message
            // comes back as an XML element in Any rather than as a string; the parsing below reads
            // only Any.
            request.keyValue = keyValue;
            request.traderID = traderID;
            request.isXmlString = false;

            // Only "INCOMING" and "OUTGOING" (in any case) set an explicit direction. "0" is a
            // sentinel: the flag is cleared here, and the same sentinel later selects the two-pass
            // branch, which sets the direction itself.
            if (messageDirection.ToUpper() == "INCOMING")
            {
                request.messageDirection = MessageDirection.InComing;
                request.messageDirectionSpecified = true;
            }

            if (messageDirection.ToUpper() == "OUTGOING")
            {
                request.messageDirection = MessageDirection.OutGoing;
                request.messageDirectionSpecified = true;
            }

            if (messageDirection == "0")
            {
                request.messageDirectionSpecified = false;
            }

            // "0" means no message-type filter, so messageType is left unset on the request.
            if (messageType != "0")
            {
                request.messageType = messageType;
            }

            // The system names are matched case-insensitively when building the request. The
            // date-extraction blocks further down compare system and systemRole case-sensitively
            // against values such as "Import" and "Other", so "IMPORT" selects the Import system
            // here but matches none of those blocks.
            if (system.ToUpper() == "EXCISE")
            {
                request.system = SystemsEnum.Excise;
            }

            if (system.ToUpper() == "EXPORT")
            {
                request.system = SystemsEnum.Export;
            }

            if (system.ToUpper() == "GMS")
            {
                request.system = SystemsEnum.GMS;
            }

            if (system.ToUpper() == "ICS")
            {
                request.system = SystemsEnum.Ics;
            }

            if (system.ToUpper() == "IMPORT")
            {
                request.system = SystemsEnum.Import;
            }

            if (system.ToUpper() == "MEOS")
            {
                request.system = SystemsEnum.MEOS;
            }

            // isStorage decides whether status updates go to the ED tables (UpdateED,
            // UpdateEDMrnDate) or to the Fakturi tables. Only the "STORAGE" system sets it.
            bool isStorage = false;
            if (system.ToUpper() == "STORAGE")
            {
                request.system = SystemsEnum.Storage;
                isStorage = true;
            }
            if (system.ToUpper() == "TRANSIT")
            {
                request.system = SystemsEnum.Transit;
            }

            // The system role is matched case-insensitively. An unknown value leaves systemRole at
            // its default.
            if (systemRole.ToUpper() == "DISPATCH")
            {
                request.systemRole = SystemsRolesEnum.Dispatch;
            }

            if (systemRole.ToUpper() == "DESTINATION")
            {
                request.systemRole = SystemsRolesEnum.Destination;
            }

            if (systemRole.ToUpper() == "OTHER")
            {
                request.systemRole = SystemsRolesEnum.Other;
            }

            // In the two-pass branch, the flag cleared earlier is set again, and the first call
            // asks for outgoing messages. The direction is switched to incoming before the second
            // call.
            if (messageDirection == "0")
            {
                request.messageDirectionSpecified = true;
                request.messageDirection = MessageDirection.OutGoing;
                // This handler is added to the process-wide ServicePointManager callback each time
                // this branch runs. It accepts a server certificate only when the SSL policy check
                // reports no errors.
                ServicePointManager.ServerCertificateValidationCallback +=
                (object c, X509Certificate e, X509Chain i, SslPolicyErrors sslPolicyErrors) =>
                {
                    return sslPolicyErrors == SslPolicyErrors.None;
                };

                GetByKeyResponseType response = null;

                try
                {
                    // The outgoing pass is scored as follows: a response code other than OK gives
                    // 6; OK with no local reference gives 3; OK with a local reference gives 5.
                    response = serviceClient.getByKey(request);

                    if (response.responseState.code.ToString() != "OK")
                    {
                        outExitCode = 6;
                    }
                    else
                    {
                        if (response.retrievalResult.localReference == null)
                        {
                            if (response.responseState.code.ToString() == "OK")
                            {
                                outExitCode = 3;
                            }
                        }
                        else
                        {
                            if (response.responseState.code.ToString() == "OK")
                            {
                                outExitCode = 5;
                            }
                        }
                    }



                }
                catch (Exception e)
                {
                    // Any exception from the outgoing call, or from reading its response, passes 2
                    // to CallExitCode. In that case response may still be null for the code that
                    // follows.
                    CallExitCode(2);
                }



                // From here on, retRes holds the outgoing result. Its localReference is also used
                // as the lookup key for the error and IMD65A tables in the incoming loop.
                var retRes = response.retrievalResult;

                MessageExchangeType[] messageExType = response.retrievalResult.messages;
                // count numbers the messages across both loops. It starts at 1 and is incremented
                // once per message, so with three outgoing messages those get 1, 2 and 3, and the
                // first incoming message gets 4. It is stored as MessageTypeNo and is part of the
                // duplicate check.
                int count = 1;

                string referenceUuid = "";
                string mrefUuid = "";
                // mrefUuid collects the reference UUIDs of both calls for the summary row.
                // referenceUuid holds the UUID of the current call and is passed to each insert.
                if (response.referenceUuid != null)
                {
                    referenceUuid = response.referenceUuid;
                    mrefUuid = referenceUuid;
                }


                string Elem_MessageType = string.Empty;
                string Elem_MesIdeMES19 = string.Empty;
                string Elem_CorIdeMES25 = string.Empty;
                // Existing rows are loaded once, by the outgoing local reference, before either
                // loop runs. Rows inserted during this run are therefore not in the list, and both
                // loops compare against the same snapshot.
                List<DBData.WS_CDEPS_Fakturi_MessageType> existingMessages = GetAllByLRN(server, dbName, dbUser, dbPass, retRes.localReference);

                if (messageExType != null)
                {
                    // Messages are walked from the last array index down to 0, so the last message
                    // in the array gets the lowest count value.
                    for (int i = messageExType.Count() - 1; i >= 0; i--)
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(messageExType[i].Any.OuterXml);
                        // The first MesIdeMES19 element in the message is taken as its identifier.
                        // A message without one makes the indexer return null, and reading
                        // InnerText then throws.
                        XmlNode ideNode = doc.GetElementsByTagName("MesIdeMES19")[0];

                        // On every pass, the message type is read from element 0 while the two IDs
                        // come from the current message. Because the loop ends at index 0, all
                        // three values describe message 0 once the loop finishes, and that is what
                        // the summary row receives.
                        Elem_MessageType = messageExType[0].Any.LocalName;
                        Elem_MesIdeMES19 = doc.GetElementsByTagName("MesIdeMES19")[0].InnerText;
                        Elem_CorIdeMES25 = doc.GetElementsByTagName("CorIdeMES25")[0].InnerText;


                        // A message counts as already stored when every key field, the running
                        // number, the message ID, the root element name and the message date
                        // match. Both dates are compared as strings formatted to whole seconds, so
                        // differences below one second are ignored.
                        List<DBData.WS_CDEPS_Fakturi_MessageType> existing = existingMessages.Where(
                                       c => c.KorLokID == KorLokId
                                         && c.KorRBR == KorRBR
                                         && c.MessageTypeNo == count
                                         && c.KorLokRBR == KorLokRBR
                                         && c.FakturaRB == fakturaRb
                                         && c.DatPresm.ToString("yyyy-MM-dd HH:mm:ss") == datPresm.ToString("yyyy-MM-dd HH:mm:ss")
                                         && c.MesIdeMES19 == ideNode.InnerText
                                         && c.MessageType == messageExType[i].Any.LocalName
                                         && c.MessagesDate.ToString("yyyy-MM-dd HH:mm:ss") == messageExType[i].date.ToString("yyyy-MM-dd HH:mm:ss")
                                   ).ToList();


                        XmlNodeList corIdeMES25Nodes = doc.GetElementsByTagName("CorIdeMES25");
                        string corIdeMES25 = string.Empty;


                        // SelectNodes with a bare name finds only direct children of the root
                        // element. A HEADER nested deeper is not read, and the totals keep their
                        // earlier values. Convert.ToInt32 throws on text that is not an integer.
                        XmlNodeList xmlHeader = doc.DocumentElement.SelectNodes("HEADER");
                        foreach (XmlNode node in xmlHeader)
                        {
                            TotGroMasHEA307 = Convert.ToInt32(node["TotGroMasHEA307"].InnerText);
                            TotNumOfIteHEA305 = Convert.ToInt32(node["TotNumOfIteHEA305"].InnerText);
                            TotNumOfPacHEA306 = Convert.ToInt32(node["TotNumOfPacHEA306"].InnerText);
                            IdeOfMeaOfTraCroHEA85 = node["IdeOfMeaOfTraCroHEA85"].InnerText;
                            CouOfDisCodHEA55 = node["CouOfDisCodHEA55"].InnerText;

                            // When CouOfDisCodHEA55 is present but empty, CouOfProCodHEA777 is
                            // used instead. That element must then exist, otherwise the indexer
                            // returns null and the read throws.
                            if (CouOfDisCodHEA55.Equals(""))
                                CouOfDisCodHEA55 = node["CouOfProCodHEA777"].InnerText;
                        }

                        XmlNodeList xmlTRAEXPEX1 = doc.DocumentElement.SelectNodes("TRAEXPEX1");
                        foreach (XmlNode node in xmlTRAEXPEX1)
                        {
                            NamEX17 = node["NamEX17"].InnerText;
                        }


                        XmlNodeList xmlTRACONCO1 = doc.DocumentElement.SelectNodes("TRACONCO1");
                        foreach (XmlNode node in xmlTRACONCO1)
                        {
                            // NamCO17 is used only while NamEX17 is still empty. Because NamEX17
                            // persists across messages, a value set by an earlier message blocks
                            // this fallback.
                            if (NamEX17.Equals(""))
                                NamEX17 = node["NamCO17"].InnerText;
                        }

                        XmlNodeList xmlTRACONCE1 = doc.DocumentElement.SelectNodes("TRACONCE1");
                        foreach (XmlNode node in xmlTRACONCE1)
                        {
                            NamCE17 = node["NamCE17"].InnerText;
                        }

                        XmlNodeList xmlCUSOFFEXIEXT = doc.DocumentElement.SelectNodes("CUSOFFEXIEXT");
                        foreach (XmlNode node in xmlCUSOFFEXIEXT)
                        {
                            RefNumERT1 = node["RefNumERT1"].InnerText;
                            RefNumEXT1 = node["RefNumEXT1"].InnerText;
                        }

                        XmlNodeList xmlENTCUSOFF = doc.DocumentElement.SelectNodes("ENTCUSOFF");
                        foreach (XmlNode node in xmlENTCUSOFF)
                        {
                            // EnCusOffRefNum01 fills RefNumERT1 only when no earlier CUSOFFEXIEXT,
                            // in this message or a previous one, has set a non-empty value.
                            if (RefNumERT1.Equals(""))
                                RefNumERT1 = node["EnCusOffRefNum01"].InnerText;
                        }


                        // CorIdeMES25 is optional for this variable; it stays empty when the
                        // message has none.
                        if (corIdeMES25Nodes.Count > 0)
                        {
                            corIdeMES25 = corIdeMES25Nodes[0].InnerText;
                        }

                        XmlElement root = doc.DocumentElement;
                        // Both dates default to the current time, and the two flags record whether
                        // either was actually read from the message. The MrnDate updates below run
                        // only when at least one flag is set.
                        System.DateTime acceptanceDate = System.DateTime.Now;
                        System.DateTime arrivalDateTime = System.DateTime.Now;
                        bool ImDopAccept = false;
                        bool ImDopArrive = false;

                        // The acceptance date is taken only for this system, role and root-element
                        // combination. The comparison is case-sensitive, as noted for the request
                        // mapping.
                        if (system == "Import" && systemRole == "Other" && root.LocalName == "IMD28A")
                        {
                            XmlNode accRootNodeimp = doc.GetElementsByTagName("AccDatHEA158")[0];
                            string accRootNodeValueimp = accRootNodeimp.InnerText;
                            // AccDatHEA158 is read as year from characters 0–3, month from 4–5,
                            // and day from everything after index 6. An eight-digit yyyyMMdd value
                            // therefore splits into year, month and day. Non-digit text makes
                            // int.Parse throw, and an impossible month or day makes the DateTime
                            // constructor throw.
                            int dayEximp = int.Parse(accRootNodeValueimp.Substring(6));
                            int monthEximp = int.Parse(accRootNodeValueimp.Substring(4, 2));
                            int yearEximp = int.Parse(accRootNodeValueimp.Substring(0, 4));
                            acceptanceDate = new DateTime(yearEximp, monthEximp, dayEximp);
                            ImDopAccept = true;
                        }

                        if (system == "Export" && systemRole == "Dispatch" && root.LocalName == "CC528A")
                        {
                            XmlNode accRootNodeexp = doc.GetElementsByTagName("AccDatHEA158")[0];
                            string accRootNodeValueexp = accRootNodeexp.InnerText;
                            int dayExexp = int.Parse(accRootNodeValueexp.Substring(6));
                            int monthExexp = int.Parse(accRootNodeValueexp.Substring(4, 2));
                            int yearExexp = int.Parse(accRootNodeValueexp.Substring(0, 4));
                            acceptanceDate = new DateTime(yearExexp, monthExexp, dayExexp);
                            ImDopAccept = true;
                        }

                        if (system == "Storage" && systemRole == "Other" && root.LocalName == "ENT28A")
                        {
                            // DecRegDatTimHEA115 uses the same yyyyMMdd prefix, but here the day
                            // is taken as exactly two characters, so any time digits that follow
                            // are dropped. The incoming loop reads the hour and minute from the
                            // same element.
                            XmlNode accRootNodestor = doc.GetElementsByTagName("DecRegDatTimHEA115")[0];
                            string accRootNodeValuestor = accRootNodestor.InnerText;
                            int dayExstor = int.Parse(accRootNodeValuestor.Substring(6, 2));
                            int monthExstor = int.Parse(accRootNodeValuestor.Substring(4, 2));
                            int yearExstor = int.Parse(accRootNodeValuestor.Substring(0, 4));
                            acceptanceDate = new DateTime(yearExstor, monthExstor, dayExstor);
                            ImDopAccept = true;
                        }

                        if (system == "Import" && systemRole == "Other" && (root.LocalName == "IMD29A" || root.LocalName == "IMD16A" || root.LocalName == "IMD51A"))
                        {
                            // The arrival date comes from the first element named "date" anywhere
                            // in the message. It is read as year at 0–3, month at 5–6 and day at
                            // 8–9, which fits a yyyy-MM-dd layout with separators at indexes 4 and
                            // 7; the time is set to midnight.
                            XmlNode arrRootNodeimp = doc.GetElementsByTagName("date")[0];
                            string arrRootNodeValueimp = arrRootNodeimp.InnerText;
                            int dayEximp = int.Parse(arrRootNodeValueimp.Substring(8, 2));
                            int monthEximp = int.Parse(arrRootNodeValueimp.Substring(5, 2));
                            int yearEximp = int.Parse(arrRootNodeValueimp.Substring(0, 4));
                            arrivalDateTime = new DateTime(yearEximp, monthEximp, dayEximp, 0, 0, 0);
                            ImDopArrive = true;
                        }

                        if (system == "Export" && systemRole == "Dispatch" && (root.LocalName == "CC599A" || root.LocalName == "CC529A" || root.LocalName == "CC516A" || root.LocalName == "CC551A"))
                        {
                            XmlNode arrRootNodeexp = doc.GetElementsByTagName("date")[0];
                            string arrRootNodeValueexp = arrRootNodeexp.InnerText;
                            int dayExexp = int.Parse(arrRootNodeValueexp.Substring(8, 2));
                            int monthExexp = int.Parse(arrRootNodeValueexp.Substring(5, 2));
                            int yearExexp = int.Parse(arrRootNodeValueexp.Substring(0, 4));
                            arrivalDateTime = new DateTime(yearExexp, monthExexp, dayExexp, 0, 0, 0);
                            ImDopArrive = true;
                        }

                        if (system == "Storage" && systemRole == "Other" && (root.LocalName == "ENT30" || root.LocalName == "ENT29A" || root.LocalName == "ENT16A"))
                        {
                            XmlNode arrRootNode = doc.GetElementsByTagName("date")[0];
                            string arrRootNodeValue = arrRootNode.InnerText;
                            int dayEx = int.Parse(arrRootNodeValue.Substring(8, 2));
                            int monthEx = int.Parse(arrRootNodeValue.Substring(5, 2));
                            int yearEx = int.Parse(arrRootNodeValue.Substring(0, 4));
                            arrivalDateTime = new DateTime(yearEx, monthEx, dayEx, 0, 0, 0);
                            ImDopArrive = true;
                        }

                        // Each message is written to the IN folder under its root element name and
                        // message ID. File.WriteAllText replaces an existing file, so retrieving
                        // the same message again overwrites it. The folder must exist, or the
                        // write throws.
                        string xmlFileName = @"C:\CDEPS\IN\CDEPS-" + messageExType[i].Any.LocalName + "-" + ideNode.InnerText + ".xml";
                        File.WriteAllText(xmlFileName, messageExType[i].Any.OuterXml);

                        string reff = string.Empty;
                        // The MRN-style reference is sent as an empty string when the service
                        // returns none.
                        if (retRes.reference != null)
                        {
                            reff = retRes.reference;
                        }

                        // In the outgoing loop, an unmatched message is only inserted. A matched
                        // message is not re-inserted but triggers the status update and, when a
                        // date was found, the date update.
                        if (existing.Count == 0)
                        {
                            InsertMessages(server, dbName, dbUser, dbPass, KorLokId, KorRBR, KorLokRBR, fakturaRb, datPresm, retRes.localReference,
                                messageExType[i].Any.LocalName, count, messageExType[i].date, retRes.state, "", reff,
                                retRes.submissionDate, retRes.modificationDate, retRes.messages[i].date, retRes.messages[i].xmlData, KorLiceRBR,
                                username, referenceUuid, DateTime.Now, traderID, system, systemRole, ideNode.InnerText, corIdeMES25,
                                NamEX17, NamCE17, TotGroMasHEA307, TotNumOfIteHEA305, TotNumOfPacHEA306, IdeOfMeaOfTraCroHEA85, CouOfDisCodHEA55, RefNumERT1,
                                RefNumEXT1, ID_MetodCall, kasperV, CompNameCr, MacPhysAddrCr);
                        }
                        else
                        {
                            // For storage, the ED status row is updated; for every other system,
                            // the Fakturi row is updated. Both take the outgoing result's state,
                            // reference and submission and modification dates.
                            if (isStorage)
                            {
                                UpdateED(fakturaRb, datPresm, retRes.state, "", reff,
                                retRes.submissionDate, retRes.modificationDate, dbUser, dbPass, server, dbName, KorLokId, KorRBR, KorLokRBR);

                                // Both flags are passed so the helper can tell which of the two
                                // dates is real; the other still holds the current time.
                                if (ImDopAccept || ImDopArrive)
                                {
                                    UpdateEDMrnDate(fakturaRb, arrivalDateTime, datPresm, acceptanceDate,
                                   dbUser, dbPass, server, dbName, ImDopArrive, ImDopAccept);
                                }
                            }
                            else
                            {
                                UpdateFakturi(fakturaRb, datPresm, retRes.state, "", reff,
                                retRes.submissionDate, retRes.modificationDate, dbUser, dbPass, server, dbName, KorLokId, KorRBR, KorLokRBR);

                                if (ImDopAccept || ImDopArrive)
                                {
                                    UpdateFakturiMrnDate(fakturaRb, arrivalDateTime, datPresm, acceptanceDate,
                                    dbUser, dbPass, server, dbName, ImDopArrive, ImDopAccept);
                                }
                            }


                        }

                        // count advances even for messages that were already stored, so the
                        // numbering stays aligned with array position on every run.
                        count++;
                    }
                }


                // Only the direction changes. Credentials, key, system, role and message-type
                // filter stay as set for the outgoing call.
                request.messageDirection = MessageDirection.InComing;

                GetByKeyResponseType responseIn = null;


                try
                {
                    // The incoming pass is scored with the same rules as the outgoing one (6, 3 or
                    // 5) and stores its result in exitCode.
                    responseIn = serviceClient.getByKey(request);
                    if (responseIn.responseState.code.ToString() != "OK")
                    {
                        exitCode = 6;
                    }
                    else
                    {
                        if (responseIn.retrievalResult.localReference == null)
                        {
                            if (responseIn.responseState.code.ToString() == "OK")
                            {
                                exitCode = 3;
                            }

                        }
                        else
                        {
                            if (responseIn.responseState.code.ToString() == "OK")
                            {
                                exitCode = 5;
                            }
                        }
                    }



                }
                catch (System.Net.WebException forbidden)
                {
                    // A WebException with ProtocolError status, such as an HTTP error response,
                    // passes 2 to CallExitCode. Any other WebException, or any other exception,
                    // passes 999.
                    if (forbidden.Status == System.Net.WebExceptionStatus.ProtocolError)
                        CallExitCode(2);
                    else
                        CallExitCode(999);
                }
                catch (Exception e)
                {
                    CallExitCode(999);
                }

                var retResIn = responseIn.retrievalResult;



                MessageExchangeType[] messageExTypeIn = responseIn.retrievalResult.messages;

                // The incoming UUID is appended after " ; ". If the outgoing call returned none,
                // mrefUuid becomes " ; " followed by the incoming UUID.
                if (responseIn.referenceUuid != null
                    )
                {
                    referenceUuid = responseIn.referenceUuid;
                    mrefUuid = mrefUuid + " ; " + referenceUuid;
                }

                if (messageExTypeIn != null)
                {
                    // Like the outgoing loop, this walks from the last index down to 0 and
                    // continues the same count sequence.
                    for (int i = messageExTypeIn.Count() - 1; i >= 0; i--)
                    {

                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(messageExTypeIn[i].Any.OuterXml);
                        XmlNode ideNode = doc.GetElementsByTagName("MesIdeMES19")[0];
                        // This is the same duplicate test as in the outgoing loop, run against the
                        // same snapshot loaded before either loop.
                        List<DBData.WS_CDEPS_Fakturi_MessageType> existing = existingMessages.Where(
                        c => c.KorLokID == KorLokId
                         && c.KorRBR == KorRBR
                         && c.KorLokRBR == KorLokRBR
                         && c.MessageTypeNo == count
                         && c.FakturaRB == fakturaRb
                         && c.DatPresm.ToString("yyyy-MM-dd HH:mm:ss") == datPresm.ToString("yyyy-MM-dd HH:mm:ss")
                         && c.MesIdeMES19 == ideNode.InnerText
                         && c.MessageType == messageExTypeIn[i].Any.LocalName
                         && c.MessagesDate.ToString("yyyy-MM-dd HH:mm:ss") == messageExTypeIn[i].date.ToString("yyyy-MM-dd HH:mm:ss")
                        ).ToList();



                        XmlNodeList corIdeMES25Nodes = doc.GetElementsByTagName("CorIdeMES25");
                        // All node lists are collected first and then processed. The header, name
                        // and office values follow the same rules and fallbacks as in the outgoing
                        // loop and are stored in the same method-level variables.
                        XmlNodeList xmlHeader = doc.DocumentElement.SelectNodes("HEADER");
                        XmlNodeList xmlTRAEXPEX1 = doc.DocumentElement.SelectNodes("TRAEXPEX1");
                        XmlNodeList xmlTRACONCO1 = doc.DocumentElement.SelectNodes("TRACONCO1");
                        XmlNodeList xmlCUSOFFEXIEXT = doc.DocumentElement.SelectNodes("CUSOFFEXIEXT");
                        XmlNodeList xmlTRACONCE1 = doc.DocumentElement.SelectNodes("TRACONCE1");
                        XmlNodeList xmlENTCUSOFF = doc.DocumentElement.SelectNodes("ENTCUSOFF");


                        string corIdeMES25 = string.Empty;
                        foreach (XmlNode node in xmlHeader)
                        {
                            TotGroMasHEA307 = Convert.ToInt32(node["TotGroMasHEA307"].InnerText);
                            TotNumOfIteHEA305 = Convert.ToInt32(node["TotNumOfIteHEA305"].InnerText);
                            TotNumOfPacHEA306 = Convert.ToInt32(node["TotNumOfPacHEA306"].InnerText);
                            IdeOfMeaOfTraCroHEA85 = node["IdeOfMeaOfTraCroHEA85"].InnerText;
                            CouOfDisCodHEA55 = node["CouOfDisCodHEA55"].InnerText;

                            if (CouOfDisCodHEA55.Equals(""))
                                CouOfDisCodHEA55 = node["CouOfProCodHEA777"].InnerText;
                        }

                        foreach (XmlNode node in xmlTRAEXPEX1)
                        {
                            NamEX17 = node["NamEX17"].InnerText;
                        }

                        foreach (XmlNode node in xmlTRACONCO1)
                        {
                            if (NamEX17.Equals(""))
                                NamEX17 = node["NamCO17"].InnerText;
                        }

                        foreach (XmlNode node in xmlTRACONCE1)
                        {
                            NamCE17 = node["NamCE17"].InnerText;
                        }

                        foreach (XmlNode node in xmlCUSOFFEXIEXT)
                        {
                            RefNumERT1 = node["RefNumERT1"].InnerText;
                            RefNumEXT1 = node["RefNumEXT1"].InnerText;
                        }

                        foreach (XmlNode node in xmlENTCUSOFF)
                        {
                            if (RefNumERT1.Equals(""))
                                RefNumERT1 = node["EnCusOffRefNum01"].InnerText;
                        }





                        if (corIdeMES25Nodes.Count > 0)
                        {
                            corIdeMES25 = corIdeMES25Nodes[0].InnerText;
                        }




                        XmlElement root = doc.DocumentElement;
                        System.DateTime acceptanceDate = System.DateTime.Now;
                        System.DateTime arrivalDateTime = System.DateTime.Now;
                        bool ImDopAccept = false;
                        bool ImDopArrive = false;

                        // In the incoming loop, the acceptance date is read for IMD28A or CC528A
                        // roots regardless of system or role. The day again takes everything after
                        // index 6.
                        if (root.LocalName == "IMD28A" || root.LocalName == "CC528A")
                        {
                            XmlNode accRootNode = doc.GetElementsByTagName("AccDatHEA158")[0];
                            string accRootNodeValue = accRootNode.InnerText;
                            int dayEx = int.Parse(accRootNodeValue.Substring(6));
                            int monthEx = int.Parse(accRootNodeValue.Substring(4, 2));
                            int yearEx = int.Parse(accRootNodeValue.Substring(0, 4));
                            acceptanceDate = new DateTime(yearEx, monthEx, dayEx);
                            ImDopAccept = true;
                        }


                        // Here DecRegDatTimHEA115 is read with its time: hour at 8–9 and minute at
                        // 10–11, so a yyyyMMddHHmm value gives an acceptance time with seconds set
                        // to zero. A value shorter than twelve characters makes Substring throw.
                        if (root.LocalName == "ENT28A")
                        {
                            XmlNode enAccRootNode = doc.GetElementsByTagName("DecRegDatTimHEA115")[0];
                            string enAccRootNodeValue = enAccRootNode.InnerText;
                            int minuteEx = int.Parse(enAccRootNodeValue.Substring(10, 2));
                            int hourEx = int.Parse(enAccRootNodeValue.Substring(8, 2));
                            int dayEx = int.Parse(enAccRootNodeValue.Substring(6, 2));
                            int monthEx = int.Parse(enAccRootNodeValue.Substring(4, 2));
                            int yearEx = int.Parse(enAccRootNodeValue.Substring(0, 4));
                            acceptanceDate = new DateTime(yearEx, monthEx, dayEx, hourEx, minuteEx, 0);
                            ImDopAccept = true;
                        }

                        // The arrival-date rules are the same three case-sensitive system, role
                        // and root-name combinations as in the outgoing loop.
                        if (system == "Import" && systemRole == "Other" && (root.LocalName == "IMD29A" || root.LocalName == "IMD16A" || root.LocalName == "IMD51A"))
                        {
                            XmlNode arrRootNode = doc.GetElementsByTagName("date")[0];
                            string arrRootNodeValue = arrRootNode.InnerText;
                            int dayEx = int.Parse(arrRootNodeValue.Substring(8, 2));
                            int monthEx = int.Parse(arrRootNodeValue.Substring(5, 2));
                            int yearEx = int.Parse(arrRootNodeValue.Substring(0, 4));
                            arrivalDateTime = new DateTime(yearEx, monthEx, dayEx, 0, 0, 0);
                            ImDopArrive = true;
                        }

                        if (system == "Export" && systemRole == "Dispatch" && (root.LocalName == "CC599A" || root.LocalName == "CC529A" || root.LocalName == "CC516A" || root.LocalName == "CC551A"))
                        {
                            XmlNode arrRootNodeexp = doc.GetElementsByTagName("date")[0];
                            string arrRootNodeValueexp = arrRootNodeexp.InnerText;
                            int dayExexp = int.Parse(arrRootNodeValueexp.Substring(8, 2));
                            int monthExexp = int.Parse(arrRootNodeValueexp.Substring(5, 2));
                            int yearExexp = int.Parse(arrRootNodeValueexp.Substring(0, 4));
                            arrivalDateTime = new DateTime(yearExexp, monthExexp, dayExexp, 0, 0, 0);
                            ImDopArrive = true;
                        }

                        if (system == "Storage" && systemRole == "Other" && (root.LocalName == "ENT30" || root.LocalName == "ENT29A" || root.LocalName == "ENT16A"))
                        {
                            XmlNode arrRootNode = doc.GetElementsByTagName("date")[0];
                            string arrRootNodeValue = arrRootNode.InnerText;
                            int dayEx = int.Parse(arrRootNodeValue.Substring(8, 2));
                            int monthEx = int.Parse(arrRootNodeValue.Substring(5, 2));
                            int yearEx = int.Parse(arrRootNodeValue.Substring(0, 4));
                            arrivalDateTime = new DateTime(yearEx, monthEx, dayEx, 0, 0, 0);
                            ImDopArrive = true;
                        }

                        string xmlFileName = @"C:\CDEPS\IN\CDEPS-" + messageExTypeIn[i].Any.LocalName + "-" + ideNode.InnerText + ".xml";
                        File.WriteAllText(xmlFileName, messageExTypeIn[i].Any.OuterXml);

                        // In the incoming loop, an unmatched message first updates the status row
                        // (and the dates, if any were found) and is then inserted. A message that
                        // is already stored causes no update at all, which is the reverse of the
                        // outgoing loop.
                        if (existing.Count == 0)
                        {
                            string reff = string.Empty;
                            if (retResIn.reference != null)
                                reff = retResIn.reference;

                            if (isStorage)
                            {
                                UpdateED(fakturaRb, datPresm, retResIn.state, "", reff,
                                retResIn.submissionDate, retResIn.modificationDate, dbUser, dbPass, server, dbName, KorLokId, KorRBR, KorLokRBR);

                                if (ImDopAccept || ImDopArrive)
                                {
                                    UpdateEDMrnDate(fakturaRb, arrivalDateTime, datPresm, acceptanceDate,
                                   dbUser, dbPass, server, dbName, ImDopArrive, ImDopAccept);
                                }
                            }
                            else
                            {
                                UpdateFakturi(fakturaRb, datPresm, retResIn.state, "", reff,
                                retResIn.submissionDate, retResIn.modificationDate, dbUser, dbPass, server, dbName, KorLokId, KorRBR, KorLokRBR);

                                if (ImDopAccept || ImDopArrive)
                                {
                                    UpdateFakturiMrnDate(fakturaRb, arrivalDateTime, datPresm, acceptanceDate,
                                    dbUser, dbPass, server, dbName, ImDopArrive, ImDopAccept);
                                }
                            }



                            // Incoming rows are stored with the incoming call's referenceUuid and
                            // state but with the shared count, so their MessageTypeNo values
                            // follow those of the outgoing messages.
                            InsertMessages(server, dbName, dbUser, dbPass, KorLokId, KorRBR, KorLokRBR, fakturaRb, datPresm, retResIn.localReference,
                                messageExTypeIn[i].Any.LocalName, count, messageExTypeIn[i].date, retResIn.state, "", reff,
                                retResIn.submissionDate, retResIn.modificationDate, retResIn.messages[i].date, retResIn.messages[i].xmlData,
                                KorLiceRBR, username, referenceUuid, DateTime.Now, traderID, system, systemRole, ideNode.InnerText,
                                corIdeMES25, NamEX17, NamCE17, TotGroMasHEA307, TotNumOfIteHEA305, TotNumOfPacHEA306,
                                IdeOfMeaOfTraCroHEA85, CouOfDisCodHEA55, RefNumERT1, RefNumEXT1, ID_MetodCall, kasperV, CompNameCr, MacPhysAddrCr);

                        }

                        // A message containing any FUNERRER1 element is treated as an error
                        // message. It gets one error header row and one item row per FUNERRER1,
                        // each written only if it is not already stored.
                        XmlNodeList erNode = doc.GetElementsByTagName("FUNERRER1");
                        if (erNode.Count > 0)
                        {
                            XmlNode ideNodeErr = doc.GetElementsByTagName("MesIdeMES19")[0];
                            string MesIdeMES19 = ideNodeErr.InnerText;
                            // Unlike the message loop above, this read assumes CorIdeMES25 is
                            // present and throws if it is missing.
                            string CorIdeMES25 = doc.GetElementsByTagName("CorIdeMES25")[0].InnerText;

                            // The rejection date defaults to today when DecRejDatHEA159 is absent.
                            // When present, it is parsed with the same yyyyMMdd positions as the
                            // acceptance date.
                            DateTime DecRejDatHEA159 = DateTime.Today;
                            XmlNodeList DecRejDatHEA159node = doc.GetElementsByTagName("DecRejDatHEA159");
                            if (DecRejDatHEA159node.Count > 0)
                            {
                                string DecRejDatHEA159String = DecRejDatHEA159node[0].InnerText;
                                int dayEx = int.Parse(DecRejDatHEA159String.Substring(6));
                                int monthEx = int.Parse(DecRejDatHEA159String.Substring(4, 2));
                                int yearEx = int.Parse(DecRejDatHEA159String.Substring(0, 4));
                                DecRejDatHEA159 = new DateTime(yearEx, monthEx, dayEx);
                            }

                            string reff = "";

                            // Existing error headers are looked up by the outgoing result's local
                            // reference and matched on message type, message ID, the document key
                            // and the message date to the second.
                            List<DBData.WS_CDEPS_Fakturi_Mess16_Head> resErrHead = GetAllErrsByLRN(server, dbName, dbUser, dbPass, retRes.localReference);
                            List<DBData.WS_CDEPS_Fakturi_Mess16_Head> resHead1 = resErrHead.Where(
                                   c => c.MessageType == messageExTypeIn[i].Any.LocalName && c.MesIdeMES19 == MesIdeMES19
                                   && c.KorLokID == KorLokId && c.KorRBR == KorRBR
                                   && c.KorLokRBR == KorLokRBR && c.FakturaRB == fakturaRb
                                   && c.DatPresm.ToString("yyyy-MM-dd HH:mm:ss") == datPresm.ToString("yyyy-MM-dd HH:mm:ss")
                                   && c.MessagesDate.ToString("yyyy-MM-dd HH:mm:ss") == messageExTypeIn[i].date.ToString("yyyy-MM-dd HH:mm:ss")).ToList();

                            if (resHead1.Count == 0)
                            {
                                InsertErrors(server, dbName, dbUser, dbPass, KorLokId, KorRBR, KorLokRBR, fakturaRb, datPresm, retResIn.localReference,
                                messageExTypeIn[i].Any.LocalName, count, messageExTypeIn[i].date, retResIn.state, "", reff, retResIn.submissionDate, retResIn.modificationDate,
                                messageExTypeIn[i].date, "", KorLiceRBR, username, referenceUuid, DateTime.Now, traderID, system, systemRole, MesIdeMES19, CorIdeMES25, DecRejDatHEA159,
                                ID_MetodCall, kasperV, CompNameCr, MacPhysAddrCr);
                            }

                            // errNo numbers the FUNERRER1 elements of this message from 1 in
                            // document order. Together with the error texts, it identifies an item
                            // in the duplicate check.
                            int errNo = 1;
                            foreach (XmlNode node in erNode)
                            {
                                XmlNodeList errLists = node.ChildNodes;

                                int errType11 = 0;
                                string errPoiEr12 = string.Empty;
                                string ErrReaER13 = string.Empty;
                                string OriAttValER14 = string.Empty;
                                string ErrdesFUNERRMES = string.Empty;
                                DateTime ErrInsDat = DateTime.Today;

                                // Only direct children with these five names are read; any other
                                // child is ignored. ErrTypER11 must be an integer, or int.Parse
                                // throws.
                                foreach (XmlNode errItem in errLists)
                                {
                                    if (errItem.Name == "ErrTypER11") { errType11 = int.Parse(errItem.InnerText); }
                                    if (errItem.Name == "ErrPoiER12") { errPoiEr12 = errItem.InnerText; }
                                    if (errItem.Name == "ErrReaER13") { ErrReaER13 = errItem.InnerText; }
                                    if (errItem.Name == "OriAttValER14") { OriAttValER14 = errItem.InnerText; }
                                    if (errItem.Name == "ErrdesFUNERRMES") { ErrdesFUNERRMES = errItem.InnerText; }
                                }

                                // The stored error items are fetched again for every FUNERRER1
                                // element, so each check sees the database as it is at that
                                // moment, including items inserted earlier in this loop.
                                List<DBData.WS_CDEPS_Fakturi_Mess16_Item> resErrItem = GetAllErrItemsByLRN(server, dbName, dbUser, dbPass, retRes.localReference);
                                List<DBData.WS_CDEPS_Fakturi_Mess16_Item> resItem1 = resErrItem.Where(
                                       c => c.KorLokID == KorLokId
                                         && c.KorRBR == KorRBR
                                         && c.KorLokRBR == KorLokRBR
                                         && c.FakturaRB == fakturaRb
                                         && c.DatPresm.ToString("yyyy-MM-dd HH:mm:ss") == datPresm.ToString("yyyy-MM-dd HH:mm:ss")
                                         && c.MesIdeMES19 == MesIdeMES19
                                         && c.ErrdesFUNERRMES == ErrdesFUNERRMES
                                         && c.FUNERRER1_No == errNo
                                         && c.MessageType == messageExTypeIn[i].Any.LocalName
                                         && c.ErrPoiER12 == errPoiEr12
                                         && c.OriAttValER14 == OriAttValER14
                                         && c.ErrReaER13 == ErrReaER13
                                         && c.MessagesDate.ToString("yyyy-MM-dd HH:mm:ss") == messageExTypeIn[i].date.ToString("yyyy-MM-dd HH:mm:ss")
                                         && c.errTypeER11 == errType11
                                ).ToList();

                                // An item is inserted only when no stored row matches all of its
                                // key fields, its number and all four error texts.
                                if (resItem1.Count == 0)
                                {
                                    InsertErrorItems(server, dbName, dbUser, dbPass, KorLokId, KorRBR, KorLokRBR, fakturaRb, datPresm, retResIn.localReference,
                                        messageExTypeIn[i].Any.LocalName, count, messageExTypeIn[i].date, retResIn.state, "", reff, retResIn.submissionDate, retResIn.modificationDate,
                                        messageExTypeIn[i].date, "", KorLiceRBR, username, referenceUuid, DateTime.Now, traderID, system, systemRole, MesIdeMES19, CorIdeMES25, DecRejDatHEA159,
                                        errType11, errPoiEr12, ErrReaER13, OriAttValER14, ErrdesFUNERRMES, ErrInsDat, errNo, ID_MetodCall, kasperV, CompNameCr, MacPhysAddrCr);
                                }

                                errNo++;
                            }
                        }

                        XmlElement root65 = doc.DocumentElement;
                        // IMD65A messages additionally produce one header row and one item row for
                        // each tax entry of each goods item.
                        if (root65.LocalName == "IMD65A")
                        {
                            List<DBData.WS_CDEPS_Fakturi_Mess65_Head> res65Head = GetAll65HeadByLRN(server, dbName, dbUser, dbPass, retRes.localReference);
                            XmlNode ideNodeErr = doc.GetElementsByTagName("MesIdeMES19")[0];
                            string MesIdeMES19 = ideNodeErr.InnerText;

                            List<DBData.WS_CDEPS_Fakturi_Mess65_Head> res65Head1 = res65Head.Where(
                                  c => c.KorLokID == KorLokId
                                    && c.KorRBR == KorRBR
                                    && c.KorLokRBR == KorLokRBR
                                    && c.FakturaRB == fakturaRb
                                    && c.MessageType == messageExTypeIn[i].Any.LocalName
                                    && c.MesIdeMES19 == MesIdeMES19
                                    && c.DatPresm.ToString("yyyy-MM-dd HH:mm:ss") == datPresm.ToString("yyyy-MM-dd HH:mm:ss")
                                    && c.MessagesDate.ToString("yyyy-MM-dd HH:mm:ss") == messageExTypeIn[i].date.ToString("yyyy-MM-dd HH:mm:ss")
                                    ).ToList();

                            string CorIdeMES25 = string.Empty;
                            XmlNodeList CorIdeMES25List = doc.GetElementsByTagName("CorIdeMES25");
                            if (CorIdeMES25List.Count > 0)
                            {
                                CorIdeMES25 = CorIdeMES25List[0].InnerText;
                            }

                            //Take data for header
                            XmlNode accRootNode = doc.GetElementsByTagName("AccDatHEA158")[0];
                            string accRootNodeValue = accRootNode.InnerText;
                            // The acceptance date uses the yyyyMMdd positions described above, and
                            // the element is required here, so its absence throws.
                            int day = int.Parse(accRootNodeValue.Substring(6));
                            int month = int.Parse(accRootNodeValue.Substring(4, 2));
                            int year = int.Parse(accRootNodeValue.Substring(0, 4));

                            DateTime accDate = new DateTime(year, month, day);

                            // The grand total tax is parsed with the invariant culture, so
                            // "1234.50" reads as 1234.5 on every machine. A comma decimal
                            // separator fails to parse.
                            Double vat = double.Parse(doc.GetElementsByTagName("GraTotTaxAmoHEA1")[0].InnerText, System.Globalization.CultureInfo.InvariantCulture);

                            // The header and item rows use the incoming reference, or an empty
                            // string when the service returns none.
                            string mrn = "";
                            if (retResIn.reference != null)
                            {
                                mrn = retResIn.reference;
                            }

                            // All of these name, address and identifier elements are required: a
                            // missing one makes the indexer return null, and reading InnerText
                            // throws.
                            string SimNamCE17 = doc.GetElementsByTagName("NamCE17")[0].InnerText;

                            string SimPosCodCE123 = string.Empty;

                            string SimStrAndNumCE122 = doc.GetElementsByTagName("StrAndNumCE122")[0].InnerText;
                            string SimCitCE124 = doc.GetElementsByTagName("CitCE124")[0].InnerText;
                            string SimCouCE125 = doc.GetElementsByTagName("CouCE125")[0].InnerText;
                            string SimTINCE159 = doc.GetElementsByTagName("TINCE159")[0].InnerText;

                            string SimNamTRE1 = doc.GetElementsByTagName("NamTRE1")[0].InnerText;
                            string SimStrAndNumTRE1 = doc.GetElementsByTagName("StrAndNumTRE1")[0].InnerText;
                            string SimPosCodTRE1 = doc.GetElementsByTagName("PosCodTRE1")[0].InnerText;
                            string SimCitTRE1 = doc.GetElementsByTagName("CitTRE1")[0].InnerText;
                            string SimCouCodTRE1 = doc.GetElementsByTagName("CouCodTRE1")[0].InnerText;
                            string SimTINTRE1 = doc.GetElementsByTagName("TINTRE1")[0].InnerText;

                            // NADLNGCE and TRAREPLNG are optional and default to empty strings.
                            string SimNADLNGCE = string.Empty;
                            XmlNodeList SimNADLNGCEnode = doc.GetElementsByTagName("NADLNGCE");
                            if (SimNADLNGCEnode.Count > 0)
                            {
                                SimNADLNGCE = SimNADLNGCEnode[0].InnerText;
                            }

                            string SimTRAREPLNG = string.Empty;
                            XmlNodeList SimTRAREPLNGnode = doc.GetElementsByTagName("TRAREPLNG");
                            if (SimTRAREPLNGnode.Count > 0)
                            {
                                SimTRAREPLNG = SimTRAREPLNGnode[0].InnerText;
                            }

                            string RefNumIMPCUSOFF = doc.GetElementsByTagName("RefNumIMPCUSOFF")[0].InnerText;


                            // headTs is taken once before the header insert and passed as its
                            // timestamp.
                            System.DateTime headTs = System.DateTime.Now;

                            // The header is inserted only if no row with the same document key,
                            // message type, message ID and message date (to the second) already
                            // exists.
                            if (res65Head1.Count == 0)
                            {
                                Insert65Head(server, dbName, dbUser, dbPass, KorLokId, KorRBR, KorLokRBR, fakturaRb, datPresm, retResIn.localReference,
                                    messageExTypeIn[i].Any.LocalName, count, messageExTypeIn[i].date, retResIn.state, "", mrn, retResIn.submissionDate, retResIn.modificationDate,
                                    messageExTypeIn[i].date, "", KorLiceRBR, username, referenceUuid, DateTime.Now, traderID, system, systemRole, MesIdeMES19, CorIdeMES25, accDate, vat,
                                    SimNamCE17, SimStrAndNumCE122, SimPosCodCE123, SimCitCE124, SimCouCE125, SimNADLNGCE, SimTINCE159,
                                    SimNamTRE1, SimStrAndNumTRE1, SimPosCodTRE1, SimCitTRE1, SimCouCodTRE1, SimTRAREPLNG, SimTINTRE1, RefNumIMPCUSOFF, headTs,
                                    ID_MetodCall, kasperV, CompNameCr, MacPhysAddrCr);
                            }

                            //take rows
                            XmlNodeList GOOITEGDSnodes = doc.GetElementsByTagName("GOOITEGDS");
                            // Existing goods-item rows are loaded once per IMD65A message, before
                            // any item is inserted. A repeated goods-item number and tax type
                            // within the same message therefore does not match the snapshot, and
                            // both entries are inserted.
                            List<DBData.WS_CDEPS_Fakturi_Mess65_Item> res65Item = GetAll65ItemByLRN(server, dbName, dbUser, dbPass, retRes.localReference);
                            foreach (XmlNode GOOITEGDSnode in GOOITEGDSnodes)
                            {
                                XmlNodeList ListGOOITEGDSnode = GOOITEGDSnode.ChildNodes;

                                // These values are reset for every GOOITEGDS. TryParse leaves 0
                                // when the text does not parse.
                                int IteNumGDS7 = 0;
                                Double CusValAmoGDI1 = 0;

                                // taxNo counts the TXINFO children of the current goods item from
                                // 1. A goods item with two TXINFO elements gives rows with taxNo 1
                                // and 2.
                                int taxNo = 0;
                                foreach (XmlNode GOOITEGDSnodeItem in ListGOOITEGDSnode)
                                {
                                    // IteNumGDS7 and CusValAmoGDI1 are read as they appear among
                                    // the children, so a TXINFO placed before them is stored with
                                    // the values they had at that point: 0, or nothing yet parsed.
                                    if (GOOITEGDSnodeItem.Name == "IteNumGDS7") { int.TryParse(GOOITEGDSnodeItem.InnerText, out IteNumGDS7); }
                                    if (GOOITEGDSnodeItem.Name == "CusValAmoGDI1") { double.TryParse(GOOITEGDSnodeItem.InnerText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out CusValAmoGDI1); }

                                    // Each TXINFO child gives one tax row. Its tax type and amount
                                    // are read from its own children, with the amount parsed as a
                                    // float in the invariant culture.
                                    if (GOOITEGDSnodeItem.Name == "TXINFO")
                                    {
                                        XmlNodeList txnodeItems = GOOITEGDSnodeItem.ChildNodes;
                                        string tXtypetax = string.Empty;
                                        float TXAmountTax = 0;
                                        foreach (XmlNode TXINFOItem in txnodeItems)
                                        {
                                            if (TXINFOItem.Name == "TXtypetax") { tXtypetax = TXINFOItem.InnerText; }
                                            if (TXINFOItem.Name == "TXAmountTax") { float.TryParse(TXINFOItem.InnerText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out TXAmountTax); }
                                        }

                                        taxNo++;

                                        // A tax row is a duplicate when the document key, message
                                        // type, message ID, message date, goods-item number and
                                        // tax type all match.
                                        List<DBData.WS_CDEPS_Fakturi_Mess65_Item> res65Item1 = res65Item.Where(
                                           c => c.KorLokID == KorLokId
                                            && c.KorRBR == KorRBR
                                            && c.KorLokRBR == KorLokRBR
                                            && c.FakturaRB == fakturaRb
                                            && c.MessageType == messageExTypeIn[i].Any.LocalName
                                            && c.MesIdeMES19 == MesIdeMES19
                                            && c.DatPresm.ToString("yyyy-MM-dd HH:mm:ss") == datPresm.ToString("yyyy-MM-dd HH:mm:ss")
                                            && c.MessagesDate.ToString("yyyy-MM-dd HH:mm:ss") == messageExTypeIn[i].date.ToString("yyyy-MM-dd HH:mm:ss")
                                            && c.IteNumGDS7 == IteNumGDS7
                                            && c.TXtypetax == tXtypetax).ToList();

                                        if (res65Item1.Count == 0)
                                        {
                                            Insert65Item(server, dbName, dbUser, dbPass, KorLokId, KorRBR, KorLokRBR, fakturaRb, datPresm, retResIn.localReference,
                                                messageExTypeIn[i].Any.LocalName, count, messageExTypeIn[i].date, retResIn.state, "", mrn, retResIn.submissionDate, retResIn.modificationDate,
                                                messageExTypeIn[i].date, "", KorLiceRBR, username, referenceUuid, DateTime.Now, traderID, system, systemRole, MesIdeMES19, CorIdeMES25, accDate, vat, IteNumGDS7, CusValAmoGDI1,
                                                tXtypetax, TXAmountTax, DateTime.Now, ID_MetodCall, taxNo, kasperV, CompNameCr, MacPhysAddrCr);
                                        }
                                    }
                                }
                            }
                        }



                        // count advances once per incoming message, whichever tables the message
                        // touched.
                        count++;
                    }
                }

                // The LRN and MRN for the summary row come from the outgoing response. When it has
                // no MRN, they fall back to keyValue according to keyType: for an LRN key, sLRN
                // becomes keyValue; for an MRN key, sMRN does; otherwise both are cleared.
                string sMRN = string.Empty;
                string sLRN = string.Empty;

                if (response.retrievalResult.localReference != null)
                    sLRN = response.retrievalResult.localReference;

                if (response.retrievalResult.reference != null)
                    sMRN = response.retrievalResult.reference;
                else
                {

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

                // The certificate is chosen by serialNumber. Its issuer is split on commas into
                // name=value parts, and the first part whose name trims to "O" provides the
                // organization. For an issuer "CN=A, O=B, C=D", the part " O=B" gives "B". If
                // there is no O part, certIssuer stays empty.
                X509Certificate2 crt = GetCertificates(serialNumber);
                string[] issuer = crt.Issuer.Split(',');
                string certSub = getCNFromCert(crt.Subject);
                string certIssuer = string.Empty;

                foreach (string tuple in issuer)
                {
                    string[] tupleData = tuple.Split('=');
                    if (tupleData[0].Trim().Equals("O"))
                    {
                        certIssuer = tupleData[1];
                        break;
                    }
                }
                // The summary stores the value getCNFromCert returns for the subject, then " ; ",
                // then the issuer organization, together with the certificate thumbprint.
                string signInfo = certSub + " ; " + certIssuer;
                string thumbprint = crt.Thumbprint;

                // One summary row is written per run. It uses the outgoing response's code and
                // description, the combined UUIDs, and the message type and IDs left over from
                // message 0 of the outgoing loop.
                InsertResponseInDb(server, dbName, dbUser, dbPass
                , fakturaRb, datPresm, mrefUuid, response.responseState.code.ToString(), KorLokId, KorRBR, KorLokRBR, "", response.responseState.description,
                    sLRN, sMRN, KorLiceRBR, username, traderID, Elem_MessageType, Elem_MesIdeMES19, Elem_CorIdeMES25, system, systemRole, ID_MetodCall, signInfo, thumbprint, kasperV, CompNameCr, MacPhysAddrCr);

            }

            else
            {
                // For any messageDirection other than "0", a single call is made with the
                // direction chosen above, and only the Fakturi status row is updated. No messages
                // are saved, and both pass codes stay 0.
                var ret = serviceClient.getByKey(request).retrievalResult;
                UpdateFakturi(fakturaRb, datPresm, ret.state, "", ret.reference, ret.submissionDate, ret.modificationDate, dbUser, dbPass, server, dbName, KorLokId, KorRBR, KorLokRBR);
            }



            // The codes are combined into one: 3 only if both passes gave 3, 6 only if both gave
            // 6, and 5 otherwise. For example, an outgoing 5 with an incoming 3 gives 5, and the
            // single-call branch, where both codes are 0, also gives 5.
            if ((outExitCode == 3) && (exitCode == 3))
            {
                CallExitCode(3);
            }
            else
            {
                if ((outExitCode == 6) && (exitCode == 6))
                {
                    CallExitCode(6);
                }
                else
                {
                    CallExitCode(5);
                }
            }
        }
    }
}
