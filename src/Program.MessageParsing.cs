/*
 * Pulls header totals, party names, office references and dates out of a received XML message and
 * saves a copy of the XML to disk. It then records the message in the database unless a matching
 * row already exists, and updates the related invoice or ED record's state, MRN and dates. For
 * incoming messages it also stores FUNERRER1 error blocks as one head row plus numbered item rows.
 * For IMD29A and IMD65A roots it also writes tax data for each goods item. Each insert first
 * checks for existing rows on the argument keys, message id, type and timestamps, so reprocessing
 * the same message adds no rows, but the update calls run on every call.
 */
using DBData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Globalization;

namespace RenveLio
{
    partial class Program
    {
        /// <summary>
        /// Припрема, парсирање и записи на добиени пораки
        /// </summary>
        /// <param name="arg">DBData.Arguments</param>
        /// <param name="DB">DBData.DBParametars</param>
        /// <param name="response">DBData.ResponseParametars</param>
        /// <param name="messXML">XmlDocument</param>
        /// <param name="existingMessages">List<DBData.WS_CDEPS_Fakturi_MessageType></param>
        /// <param name="MesIdeMES19">string</param>
        /// <param name="MessageType">string</param>
        /// <param name="MessagesDate">DateTime</param>
        /// <param name="XMLData">string</param>
        /// <param name="messageTypeNo">int</param>
        /// <param name="InComing">bool</param>
        private static void MessageParsingAndUpdate(DBData.Arguments arg, DBData.DBParametars DB, DBData.ResponseParametars response, XmlDocument messXML,
            List<DBData.WS_CDEPS_Fakturi_MessageType> existingMessages,
            string MesIdeMES19, string MessageType, DateTime MessagesDate, string XMLData,
            int messageTypeNo, bool InComing)
        {
            // These defaults are what gets stored when the message has no HEADER, party or office
            // sections: zero counts and empty strings, never nulls.
            int TotGroMasHEA307 = 0;
            int TotNumOfIteHEA305 = 0, TotNumOfPacHEA306 = 0;
            string IdeOfMeaOfTraCroHEA85 = string.Empty;
            string CouOfDisCodHEA55 = string.Empty;
            string NamEX = string.Empty;
            string NamCE = string.Empty;
            string EnCusOffRefNum01 = string.Empty;
            string RefNumEXT1 = string.Empty;

            // Narrows the caller's preloaded message rows to those with the same argument keys,
            // message id, type and message time. Both timestamps are compared as text formatted to
            // whole seconds, so times that differ only in milliseconds count as the same message.
            // An empty result is what later lets InsertMessages run.
            List<DBData.WS_CDEPS_Fakturi_MessageType> existing = existingMessages.Where(c => c.LRN == arg.KeyValue && c.KorLokID == arg.KorLokId && c.KorRBR == arg.KorRBR && c.KorLokRBR == arg.KorLokRBR && c.MessageTypeNo == messageTypeNo && c.FakturaRB == arg.FakturaRb
                                             && c.DatPresm.ToString("yyyy-MM-dd HH:mm:ss") == arg.DatPresm.ToString("yyyy-MM-dd HH:mm:ss") && c.MesIdeMES19 == MesIdeMES19 && c.MessageType == MessageType
                                             && c.MessagesDate.ToString("yyyy-MM-dd HH:mm:ss") == MessagesDate.ToString("yyyy-MM-dd HH:mm:ss"))
                                             .ToList();
            // GetElementsByTagName searches every descendant, so CorIdeMES25 is found wherever it
            // sits; only the first match is used further down.
            XmlNodeList corIdeMES25 = messXML.GetElementsByTagName("CorIdeMES25");
            // SelectNodes with a bare name matches only direct children of the root. With several
            // HEADER elements each pass overwrites the values, so the last one wins; with none,
            // the defaults stay.
            XmlNodeList NewListHEADER = messXML.DocumentElement.SelectNodes("HEADER");
            foreach (XmlNode node in NewListHEADER)
            {
                // Each named child must be present: the XmlNode indexer returns null for a missing
                // element, and reading InnerText then throws. Convert.ToInt32 also throws on text
                // that is not an integer.
                TotGroMasHEA307 = Convert.ToInt32(node["TotGroMasHEA307"].InnerText);
                TotNumOfIteHEA305 = Convert.ToInt32(node["TotNumOfIteHEA305"].InnerText);
                TotNumOfPacHEA306 = Convert.ToInt32(node["TotNumOfPacHEA306"].InnerText);
                IdeOfMeaOfTraCroHEA85 = node["IdeOfMeaOfTraCroHEA85"].InnerText;
                CouOfDisCodHEA55 = node["CouOfDisCodHEA55"].InnerText;
                // When CouOfDisCodHEA55 is present but empty, CouOfProCodHEA777 from the same
                // HEADER is stored in its place, so that element must exist in this case.
                if (CouOfDisCodHEA55.Equals(""))
                    CouOfDisCodHEA55 = node["CouOfProCodHEA777"].InnerText;
            }

            XmlNodeList NewListTRAEXPEX1 = messXML.DocumentElement.SelectNodes("TRAEXPEX1");
            foreach (XmlNode node in NewListTRAEXPEX1)
            {
                NamEX = node["NamEX17"].InnerText;
            }

            XmlNodeList NewListTRACONCO1 = messXML.DocumentElement.SelectNodes("TRACONCO1");
            foreach (XmlNode node in NewListTRACONCO1)
            {
                // TRAEXPEX1 is read first, so NamCO17 is only a fallback. It fills NamEX only when
                // no NamEX17 text was found, and once one TRACONCO1 has filled it, later ones are
                // skipped.
                if (NamEX.Equals(""))
                    NamEX = node["NamCO17"].InnerText;
            }

            XmlNodeList NewListTRACONCE1 = messXML.DocumentElement.SelectNodes("TRACONCE1");
            foreach (XmlNode node in NewListTRACONCE1)
            {
                NamCE = node["NamCE17"].InnerText;
            }

            XmlNodeList NewListCUSOFFEXIEXT = messXML.DocumentElement.SelectNodes("CUSOFFEXIEXT");
            foreach (XmlNode node in NewListCUSOFFEXIEXT)
            {
                // RefNumERT1 takes priority for EnCusOffRefNum01, and the ENTCUSOFF loop below
                // only fills it if this left it empty. Both RefNumERT1 and RefNumEXT1 must exist
                // in every CUSOFFEXIEXT.
                EnCusOffRefNum01 = node["RefNumERT1"].InnerText;
                RefNumEXT1 = node["RefNumEXT1"].InnerText;
            }

            XmlNodeList NewListENTCUSOFF = messXML.DocumentElement.SelectNodes("ENTCUSOFF");
            foreach (XmlNode node in NewListENTCUSOFF)
            {
                // Same first-fill rule as NamEX: only an empty reference is replaced, so the first
                // non-empty EnCusOffRefNum01 sticks.
                if (EnCusOffRefNum01.Equals(""))
                    EnCusOffRefNum01 = node["EnCusOffRefNum01"].InnerText;
            }

            // stateDescription is never assigned after this, so every insert and update below
            // receives an empty string for it.
            string stateDescription = string.Empty;
            string CorIdeMES25 = string.Empty;
            if (corIdeMES25.Count > 0)
            {
                CorIdeMES25 = corIdeMES25[0].InnerText;
            }

            XmlElement xRoot = messXML.DocumentElement;
            // Both dates start as the current time. The isAccDatHEA158 and isDateTime flags, not
            // these values, tell the update calls whether a date was actually read from the
            // message.
            DateTime AccDatHEA158 = DateTime.Now, Date = DateTime.Now;
            bool isAccDatHEA158 = false, isDateTime = false;
            // For IMD28A and CC528A roots, AccDatHEA158 is read as compact digits: characters 0-3
            // give the year, 4-5 the month, and everything from index 6 on the day, which yields a
            // date at midnight. Text too short to reach index 6, or with non-digits, makes
            // Substring or int.Parse throw.
            if (xRoot.LocalName == "IMD28A" || xRoot.LocalName == "CC528A")
            {
                XmlNodeList AccDatHEA = messXML.GetElementsByTagName("AccDatHEA158");
                if (AccDatHEA.Count > 0)
                {
                    string acceptedDate = AccDatHEA[0].InnerText;
                    int day = int.Parse(acceptedDate.Substring(6));
                    int month = int.Parse(acceptedDate.Substring(4, 2));
                    int year = int.Parse(acceptedDate.Substring(0, 4));
                    AccDatHEA158 = new DateTime(year, month, day);

                    isAccDatHEA158 = true;
                }
            }

            // DecRegDatTimHEA115 packs date and time together: year at 0-3, month 4-5, day 6-7,
            // hour 8-9, minute 10-11, with seconds set to zero. It needs at least twelve
            // characters, otherwise Substring throws.
            if (xRoot.LocalName == "ENT28A")
            {
                XmlNodeList DecRegDatTimHEA115 = messXML.GetElementsByTagName("DecRegDatTimHEA115");
                if (DecRegDatTimHEA115.Count > 0)
                {
                    string acceptedDate = DecRegDatTimHEA115[0].InnerText;
                    int minute = int.Parse(acceptedDate.Substring(10, 2));
                    int hour = int.Parse(acceptedDate.Substring(8, 2));
                    int day = int.Parse(acceptedDate.Substring(6, 2));
                    int month = int.Parse(acceptedDate.Substring(4, 2));
                    int year = int.Parse(acceptedDate.Substring(0, 4));
                    AccDatHEA158 = new DateTime(year, month, day, hour, minute, 0);

                    isAccDatHEA158 = true;
                }
            }

            // The date element is read as dashed text: year from 0-3, month from 5-6, day from
            // 8-9, skipping the separators at positions 4 and 7. The time is midnight. This block
            // and the two below parse the same way and differ only in the System, SystemRole and
            // root names they accept, compared case-sensitively.
            if (arg.System == "Import" && arg.SystemRole == "Other" && (xRoot.LocalName == "IMD29A" || xRoot.LocalName == "IMD16A" || xRoot.LocalName == "IMD51A"))
            {
                XmlNodeList dateNodes = messXML.GetElementsByTagName("date");
                if (dateNodes.Count > 0)
                {
                    string _date = dateNodes[0].InnerText;
                    int day = int.Parse(_date.Substring(8, 2));
                    int month = int.Parse(_date.Substring(5, 2));
                    int year = int.Parse(_date.Substring(0, 4));
                    Date = new DateTime(year, month, day, 0, 0, 0);

                    isDateTime = true;
                }
            }

            // Each of the three date blocks requires a different arg.System value, so at most one
            // of them runs for a message.
            if (arg.System == "Export" && arg.SystemRole == "Dispatch" && (xRoot.LocalName == "CC599A" || xRoot.LocalName == "CC529A" || xRoot.LocalName == "CC516A" || xRoot.LocalName == "CC551A"))
            {
                XmlNodeList dateNodes = messXML.GetElementsByTagName("date");
                if (dateNodes.Count > 0)
                {
                    string _date = dateNodes[0].InnerText;
                    int day = int.Parse(_date.Substring(8, 2));
                    int month = int.Parse(_date.Substring(5, 2));
                    int year = int.Parse(_date.Substring(0, 4));
                    Date = new DateTime(year, month, day, 0, 0, 0);

                    isDateTime = true;
                }
            }

            if (arg.System == "Storage" && arg.SystemRole == "Other" && (xRoot.LocalName == "ENT30" || xRoot.LocalName == "ENT29A" || xRoot.LocalName == "ENT16A"))
            {
                XmlNodeList dateNodes = messXML.GetElementsByTagName("date");
                if (dateNodes.Count > 0)
                {
                    string _date = dateNodes[0].InnerText;
                    int day = int.Parse(_date.Substring(8, 2));
                    int month = int.Parse(_date.Substring(5, 2));
                    int year = int.Parse(_date.Substring(0, 4));
                    Date = new DateTime(year, month, day, 0, 0, 0);

                    isDateTime = true;
                }
            }


            // A file with the same root name and message id is overwritten, so reprocessing a
            // message replaces its copy instead of adding one. The write happens before any
            // database work, and WriteAllText throws if the folder does not exist.
            string filepath = @"C:\CDEPS\IN\" + @"CDEPS-" + xRoot.LocalName + "-" + MesIdeMES19 + ".xml";
            System.IO.File.WriteAllText(filepath, messXML.OuterXml);

            // Only the insert depends on the duplicate check. The updates below run on every call,
            // so repeated processing refreshes the state fields without adding message rows.
            if (existing.Count == 0)
            {
                InsertMessages(DB.Server, DB.Name, DB.User, DB.Password, arg.KorLokId, arg.KorRBR, arg.KorLokRBR, arg.FakturaRb, arg.DatPresm,
                    response.LocalReference, MessageType, messageTypeNo, DateTime.Now, response.State, stateDescription, response.MRN, response.SubmissionDate, response.ModificationDate,
                    MessagesDate, XMLData, arg.KorLiceRBR, arg.Username, response.referenceUUID, DateTime.Now, arg.TraderID, arg.System, arg.SystemRole, MesIdeMES19, CorIdeMES25,
                    NamEX, NamCE, TotGroMasHEA307, TotNumOfIteHEA305, TotNumOfPacHEA306, IdeOfMeaOfTraCroHEA85, CouOfDisCodHEA55, EnCusOffRefNum01, RefNumEXT1, arg.IDMetodCall
                    , arg.KasperV, arg.CompNameCr, arg.MacPhysAddrCr);
            }

            // Upper-casing makes this test case-insensitive, unlike the exact "Storage" test
            // above. Every other System value takes the Fakturi branch.
            if (arg.System.ToUpper() == "STORAGE")
            {
                UpdateED(arg.FakturaRb, arg.DatPresm, response.State, stateDescription, response.MRN, response.SubmissionDate, response.ModificationDate, DB.User, DB.Password, DB.Server, DB.Name, arg.KorLokId, arg.KorRBR, arg.KorLokRBR);

                // The date update runs only when at least one date was actually parsed. Both flags
                // are passed so the callee can tell which of Date and AccDatHEA158 holds real
                // data.
                if (isAccDatHEA158 || isDateTime)
                    UpdateEDMrnDate(arg.FakturaRb, Date, arg.DatPresm, AccDatHEA158, DB.User, DB.Password, DB.Server, DB.Name, isDateTime, isAccDatHEA158);
            }
            else
            {
                UpdateFakturi(arg.FakturaRb, arg.DatPresm, response.State, stateDescription, response.MRN, response.SubmissionDate, response.ModificationDate, DB.User, DB.Password, DB.Server, DB.Name, arg.KorLokId, arg.KorRBR, arg.KorLokRBR);

                if (isAccDatHEA158 || isDateTime)
                    UpdateFakturiMrnDate(arg.FakturaRb, Date, arg.DatPresm, AccDatHEA158, DB.User, DB.Password, DB.Server, DB.Name, isDateTime, isAccDatHEA158);
            }

            // Error rows and goods-item tax rows are written only for incoming messages; other
            // calls end after the state update.
            if (InComing)
            {
                // Every FUNERRER1 anywhere in the document counts. With none, no error head or
                // error items are written.
                XmlNodeList funErrer = messXML.GetElementsByTagName("FUNERRER1");
                if (funErrer.Count > 0)
                {
                    // Falls back to today's date when DecRejDatHEA159 is absent. When it is
                    // present, it uses the same compact year-month-day layout as AccDatHEA158.
                    DateTime decRejDate = DateTime.Today;
                    XmlNodeList DecRejDatHEA = messXML.GetElementsByTagName("DecRejDatHEA159");
                    if (DecRejDatHEA.Count > 0)
                    {
                        string rejectedDate = DecRejDatHEA[0].InnerText;
                        int day = int.Parse(rejectedDate.Substring(6));
                        int month = int.Parse(rejectedDate.Substring(4, 2));
                        int year = int.Parse(rejectedDate.Substring(0, 4));
                        decRejDate = new DateTime(year, month, day);
                    }

                    // Head rows are fetched with arg.KeyValue, then filtered on the same keys as
                    // the message check, including seconds-precision timestamps, so each message
                    // gets one head row however many error blocks it carries.
                    List<DBData.WS_CDEPS_Fakturi_Mess16_Head> all16Head = GetAllErrsByLRN(DB.Server, DB.Name, DB.User, DB.Password, arg.KeyValue);
                    List<DBData.WS_CDEPS_Fakturi_Mess16_Head> existing16Head = all16Head.Where(c => c.LRN == arg.KeyValue && c.MesIdeMES19 == MesIdeMES19 && c.KorLokID == arg.KorLokId && c.KorRBR == arg.KorRBR && c.KorLokRBR == arg.KorLokRBR && c.FakturaRB == arg.FakturaRb
                                                    && c.DatPresm.ToString("yyyy-MM-dd HH:mm:ss") == arg.DatPresm.ToString("yyyy-MM-dd HH:mm:ss") && c.MessagesDate.ToString("yyyy-MM-dd HH:mm:ss") == MessagesDate.ToString("yyyy-MM-dd HH:mm:ss")
                                                    && c.MessageType == MessageType).ToList();

                    if (existing16Head.Count == 0)
                    {
                        InsertErrors(DB.Server, DB.Name, DB.User, DB.Password, arg.KorLokId, arg.KorRBR, arg.KorLokRBR, arg.FakturaRb, arg.DatPresm, response.LocalReference, MessageType, messageTypeNo,
                           DateTime.Now, response.State, stateDescription, response.MRN, response.SubmissionDate, response.ModificationDate, MessagesDate, XMLData, arg.KorLiceRBR, arg.Username,
                           response.referenceUUID, DateTime.Now, arg.TraderID, arg.System, arg.SystemRole, MesIdeMES19, CorIdeMES25, decRejDate, arg.IDMetodCall, arg.KasperV, arg.CompNameCr, arg.MacPhysAddrCr);
                    }

                    // errNo numbers the error blocks in document order starting at 1 and is stored
                    // as FUNERRER1_No. The item duplicate check matches on it, so a re-run pairs
                    // each block with its earlier row by position. For example, three FUNERRER1
                    // blocks get numbers 1, 2 and 3.
                    int errNo = 1;
                    foreach (XmlNode node in funErrer)
                    {
                        XmlNodeList erNode = node.ChildNodes;
                        int ErrTypER11 = 0;
                        string ErrPoiER12 = string.Empty, ErrReaER13 = string.Empty, OriAttValER14 = string.Empty, ErrdesFUNERRMES = string.Empty;
                        // OriAttrDateER15 is never read from the message, so every error item row
                        // gets today's date.
                        DateTime OriAttrDateER15 = DateTime.Today;
                        // Only direct children with these exact names are read, and other children
                        // are ignored. A missing one keeps its default of 0 or an empty string.
                        // ErrTypER11, when present, must be an integer or int.Parse throws.
                        foreach (XmlNode erItem in erNode)
                        {
                            if (erItem.Name == "ErrTypER11")
                            {
                                ErrTypER11 = int.Parse(erItem.InnerText);
                            }
                            if (erItem.Name == "ErrPoiER12")
                            {
                                ErrPoiER12 = erItem.InnerText;
                            }
                            if (erItem.Name == "ErrReaER13")
                            {
                                ErrReaER13 = erItem.InnerText;
                            }
                            if (erItem.Name == "OriAttValER14")
                            {
                                OriAttValER14 = erItem.InnerText;
                            }
                            if (erItem.Name == "ErrdesFUNERRMES")
                            {
                                ErrdesFUNERRMES = erItem.InnerText;
                            }
                        }

                        // The item rows are fetched again for each error block, then filtered on
                        // the message keys plus errNo.
                        List<DBData.WS_CDEPS_Fakturi_Mess16_Item> all16Items = GetAllErrItemsByLRN(DB.Server, DB.Name, DB.User, DB.Password, arg.KeyValue);
                        List<DBData.WS_CDEPS_Fakturi_Mess16_Item> existing16Items = all16Items.Where(c => c.LRN == arg.KeyValue && c.KorLokID == arg.KorLokId && c.KorRBR == arg.KorRBR && c.KorLokRBR == arg.KorLokRBR && c.FakturaRB == arg.FakturaRb
                                                        && c.DatPresm.ToString("yyyy-MM-dd HH:mm:ss") == arg.DatPresm.ToString("yyyy-MM-dd HH:mm:ss") && c.MesIdeMES19 == MesIdeMES19
                                                        && c.FUNERRER1_No == errNo
                                                        && c.MessageType == MessageType
                                                        && c.MessagesDate.ToString("yyyy-MM-dd HH:mm:ss") == MessagesDate.ToString("yyyy-MM-dd HH:mm:ss")).ToList();
                        if (existing16Items.Count == 0)
                        {
                            InsertErrorItems(DB.Server, DB.Name, DB.User, DB.Password, arg.KorLokId, arg.KorRBR, arg.KorLokRBR, arg.FakturaRb, arg.DatPresm, response.LocalReference, MessageType, messageTypeNo,
                              DateTime.Now, response.State, stateDescription, response.MRN, response.SubmissionDate, response.ModificationDate, MessagesDate, XMLData, arg.KorLiceRBR, arg.Username,
                              response.referenceUUID, DateTime.Now, arg.TraderID, arg.System, arg.SystemRole, MesIdeMES19, CorIdeMES25, decRejDate,
                              ErrTypER11, ErrPoiER12, ErrReaER13, OriAttValER14, ErrdesFUNERRMES, OriAttrDateER15, errNo, arg.IDMetodCall, arg.KasperV, arg.CompNameCr, arg.MacPhysAddrCr);
                        }

                        // errNo increments whether or not a row was inserted, so numbers stay tied
                        // to block positions.
                        errNo++;
                    }
                }

                // For IMD29A roots, each CALTAXGOD tax block of every goods item goes to
                // UpdateItem65; this branch never inserts rows.
                if (messXML.DocumentElement.LocalName == "IMD29A")
                {
                    XmlNodeList GOOITEGDS = messXML.GetElementsByTagName("GOOITEGDS");

                    foreach (XmlNode node in GOOITEGDS)
                    {
                        int IteNumGDS7 = 0, taxNo = 0;
                        // Loading the item into its own XmlDocument limits the tag searches below
                        // to this GOOITEGDS, so they cannot pick up IteNumGDS7 or CALTAXGOD from
                        // other items.
                        XmlDocument d = new XmlDocument();
                        d.LoadXml(node.OuterXml);
                        XmlNodeList CALTAXGOD = d.GetElementsByTagName("CALTAXGOD");
                        XmlNodeList IteNumGDS = d.GetElementsByTagName("IteNumGDS7");
                        // TryParse leaves IteNumGDS7 at 0 when the element is missing or not an
                        // integer, so such items are updated under item number 0.
                        if (IteNumGDS.Count > 0)
                            int.TryParse(IteNumGDS[0].InnerText, out IteNumGDS7);

                        foreach (XmlNode caltaxgod in CALTAXGOD)
                        {
                            XmlNodeList erDentali = caltaxgod.ChildNodes;
                            // taxNo restarts at 0 for each goods item and becomes 1, 2, and so on
                            // for its tax blocks in document order; it tells UpdateItem65 which
                            // tax line to change. An item with two CALTAXGOD blocks sends taxNo 1,
                            // then 2.
                            taxNo++;
                            string MetOfPayCTX = string.Empty, TypOfTaxCTX = string.Empty;
                            float TaxBasCTX = 0, RatOfTaxCTX = 0;
                            foreach (XmlNode erItem in erDentali)
                            {
                                // With invariant culture a period is the decimal separator
                                // whatever the machine's regional settings, so "12.5" parses as
                                // 12.5. A comma-formatted or empty value throws.
                                if (erItem.Name == "RatOfTaxCTX1")
                                    RatOfTaxCTX = float.Parse(erItem.InnerText, CultureInfo.InvariantCulture);
                                else if (erItem.Name == "TaxBasCTX1")
                                    TaxBasCTX = float.Parse(erItem.InnerText, CultureInfo.InvariantCulture);
                                else if (erItem.Name == "MetOfPayCTX1")
                                    MetOfPayCTX = erItem.InnerText;
                                else if (erItem.Name == "TypOfTaxCTX1")
                                    TypOfTaxCTX = erItem.InnerText;
                            }

                            UpdateItem65(DB.Server, DB.Name, DB.User, DB.Password, arg.KorLokId, arg.KorRBR, arg.KorLokRBR, arg.FakturaRb, arg.DatPresm,
                                response.LocalReference, IteNumGDS7, taxNo, TypOfTaxCTX, MetOfPayCTX, TaxBasCTX, RatOfTaxCTX);
                        }
                    }
                }

                // For IMD65A roots one head row and per-item tax rows are written, each behind its
                // own duplicate check.
                if (messXML.DocumentElement.LocalName == "IMD65A")
                {
                    double GraTotTaxAmoHEA1 = 0;
                    string NamCE3 = string.Empty, StrAndNumCE3 = string.Empty, PosCodCE3 = string.Empty, CitCE3 = string.Empty, CouCE3 = string.Empty, TINCE3 = string.Empty,
                        NamTRE3 = string.Empty, StrAndNumTRE3 = string.Empty, PosCodTRE3 = string.Empty,
                        CitTRE3 = string.Empty, CouCodTRE3 = string.Empty, NADLNGCE3 = string.Empty, TRAREPLNG3 = string.Empty, RefNumIMPCUSOFF = string.Empty, TINTRE3 = string.Empty;
                    // AccDate stays DateTime.MinValue when the message has no AccDatHEA158, unlike
                    // AccDatHEA158 above, which defaults to the current time.
                    DateTime AccDate = default(DateTime), DateCreation = DateTime.Now;
                    List<DBData.WS_CDEPS_Fakturi_Mess65_Head> all65Head = GetAll65HeadByLRN(DB.Server, DB.Name, DB.User, DB.Password, arg.KeyValue);
                    // Unlike the other checks in this method, this one compares both timestamps
                    // only to the minute, so messages seconds apart count as one.
                    List<DBData.WS_CDEPS_Fakturi_Mess65_Head> existing65Head = all65Head.Where(c => c.KorLokID == arg.KorLokId && c.KorRBR == arg.KorRBR && c.KorLokRBR == arg.KorLokRBR && c.FakturaRB == arg.FakturaRb &&
                                                    c.MessageType == MessageType && c.MesIdeMES19 == MesIdeMES19
                                                    && c.DatPresm.ToString("yyyy-MM-dd HH:mm") == arg.DatPresm.ToString("yyyy-MM-dd HH:mm")
                                                    && c.MessagesDate.ToString("yyyy-MM-dd HH:mm") == MessagesDate.ToString("yyyy-MM-dd HH:mm")).ToList();
                    // Same compact year-month-day layout as above. The value is parsed again here
                    // for the head and item rows.
                    XmlNodeList AccDatHEA = messXML.GetElementsByTagName("AccDatHEA158");
                    if (AccDatHEA.Count > 0)
                    {
                        int day = int.Parse(AccDatHEA[0].InnerText.Substring(6));
                        int month = int.Parse(AccDatHEA[0].InnerText.Substring(4, 2));
                        int year = int.Parse(AccDatHEA[0].InnerText.Substring(0, 4));
                        AccDate = new DateTime(year, month, day);
                    }

                    // Each search covers the whole document and only the first match is kept.
                    // Missing elements leave empty strings, or 0 for the total.
                    XmlNodeList GraTotTaxAmoHEA = messXML.GetElementsByTagName("GraTotTaxAmoHEA1");
                    XmlNodeList NamCE17 = messXML.GetElementsByTagName("NamCE17");
                    XmlNodeList StrAndNumCE = messXML.GetElementsByTagName("StrAndNumCE122");
                    XmlNodeList PosCodCE = messXML.GetElementsByTagName("PosCodCE123");
                    XmlNodeList CitCE = messXML.GetElementsByTagName("CitCE124");
                    XmlNodeList CouCE = messXML.GetElementsByTagName("CouCE125");
                    XmlNodeList TINCE = messXML.GetElementsByTagName("TINCE159");
                    XmlNodeList NamTRE = messXML.GetElementsByTagName("NamTRE1");
                    XmlNodeList StrAndNumTRE = messXML.GetElementsByTagName("StrAndNumTRE1");
                    XmlNodeList PosCodTRE = messXML.GetElementsByTagName("PosCodTRE1");
                    XmlNodeList CitTRE = messXML.GetElementsByTagName("CitTRE1");
                    XmlNodeList CouCodTRE = messXML.GetElementsByTagName("CouCodTRE1");
                    XmlNodeList NADLNGCE = messXML.GetElementsByTagName("NADLNGCE");
                    XmlNodeList TRAREPLNG = messXML.GetElementsByTagName("TRAREPLNG");
                    XmlNodeList RefNumIMPCUSOFF1 = messXML.GetElementsByTagName("RefNumIMPCUSOFF");
                    XmlNodeList TINTRE = messXML.GetElementsByTagName("TINTRE1");
                    XmlNodeList GOOITEGDS = messXML.GetElementsByTagName("GOOITEGDS");

                    if (GraTotTaxAmoHEA.Count > 0)
                    {
                        // Parsed with invariant culture: an unparsable total throws, while an
                        // absent one stays 0.
                        GraTotTaxAmoHEA1 = double.Parse(GraTotTaxAmoHEA[0].InnerText, CultureInfo.InvariantCulture);
                    }

                    if (NamCE17.Count > 0)
                        NamCE3 = NamCE17[0].InnerText;
                    if (StrAndNumCE.Count > 0)
                        StrAndNumCE3 = StrAndNumCE[0].InnerText;
                    if (PosCodCE.Count > 0)
                        PosCodCE3 = PosCodCE[0].InnerText;
                    if (CitCE.Count > 0)
                        CitCE3 = CitCE[0].InnerText;
                    if (CouCE.Count > 0)
                        CouCE3 = CouCE[0].InnerText;
                    if (TINCE.Count > 0)
                        TINCE3 = TINCE[0].InnerText;
                    if (NamTRE.Count > 0)
                        NamTRE3 = NamTRE[0].InnerText;
                    if (StrAndNumTRE.Count > 0)
                        StrAndNumTRE3 = StrAndNumTRE[0].InnerText;
                    if (PosCodTRE.Count > 0)
                        PosCodTRE3 = PosCodTRE[0].InnerText;
                    if (CitTRE.Count > 0)
                        CitTRE3 = CitTRE[0].InnerText;
                    if (CouCodTRE.Count > 0)
                        CouCodTRE3 = CouCodTRE[0].InnerText;
                    if (TINTRE.Count > 0)
                        TINTRE3 = TINTRE[0].InnerText;
                    if (NADLNGCE.Count > 0)
                        NADLNGCE3 = NADLNGCE[0].InnerText;
                    if (TRAREPLNG.Count > 0)
                        TRAREPLNG3 = TRAREPLNG[0].InnerText;
                    if (RefNumIMPCUSOFF1.Count > 0)
                        RefNumIMPCUSOFF = RefNumIMPCUSOFF1[0].InnerText;

                    // The head row is inserted at most once per message. AccDate and
                    // GraTotTaxAmoHEA1 are also repeated on every item row below.
                    if (existing65Head.Count == 0)
                    {
                        Insert65Head(DB.Server, DB.Name, DB.User, DB.Password, arg.KorLokId, arg.KorRBR, arg.KorLokRBR, arg.FakturaRb, arg.DatPresm,
                            response.LocalReference, MessageType, messageTypeNo, DateTime.Now, response.State, stateDescription, response.MRN, response.SubmissionDate, response.ModificationDate,
                            MessagesDate, XMLData, arg.KorLiceRBR, arg.Username, response.referenceUUID, DateTime.Now, arg.TraderID, arg.System, arg.SystemRole, MesIdeMES19, CorIdeMES25,
                            AccDate, GraTotTaxAmoHEA1, NamCE3, StrAndNumCE3, PosCodCE3, CitCE3, CouCE3, NADLNGCE3, TINCE3, NamTRE3, StrAndNumTRE3, PosCodTRE3, CitTRE3, CouCodTRE3, TRAREPLNG3, TINTRE3, RefNumIMPCUSOFF, DateCreation, arg.IDMetodCall
                            , arg.KasperV, arg.CompNameCr, arg.MacPhysAddrCr);
                    }

                    // The item rows are fetched once before the loop and not refreshed, so the
                    // duplicate check sees only rows stored before this call.
                    List<DBData.WS_CDEPS_Fakturi_Mess65_Item> all65Item = GetAll65ItemByLRN(DB.Server, DB.Name, DB.User, DB.Password, arg.KeyValue);
                    foreach (XmlNode node in GOOITEGDS)
                    {
                        XmlNodeList erNode = node.ChildNodes;

                        int IteNumGDS7 = 0, taxNo = 0;
                        double CusValAmoGDI1 = 0;
                        // Children are handled in document order, so IteNumGDS7 and CusValAmoGDI1
                        // must come before TXINFO inside a goods item to reach its rows. Otherwise
                        // their defaults of 0 are stored.
                        foreach (XmlNode erItem in erNode)
                        {
                            if (erItem.Name == "IteNumGDS7")
                            {
                                int.TryParse(erItem.InnerText, out IteNumGDS7);
                            }

                            if (erItem.Name == "CusValAmoGDI1")
                            {
                                double.TryParse(erItem.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out CusValAmoGDI1);
                            }

                            // Each TXINFO child gives at most one item row. Its duplicate key adds
                            // the item number and TXtypetax to the message keys.
                            if (erItem.Name == "TXINFO")
                            {
                                XmlNodeList caltaxgod = erItem.ChildNodes;
                                string TXtypetax = string.Empty;
                                float TXAmountTax = 0;
                                foreach (XmlNode erDentali in caltaxgod)
                                {
                                    if (erDentali.Name == "TXtypetax")
                                    {
                                        TXtypetax = erDentali.InnerText;
                                    }

                                    if (erDentali.Name == "TXAmountTax")
                                    {
                                        // Unlike the TryParse calls above, this float.Parse throws
                                        // on bad text. An absent TXAmountTax stays 0.
                                        TXAmountTax = float.Parse(erDentali.InnerText, CultureInfo.InvariantCulture);
                                    }
                                }

                                List<DBData.WS_CDEPS_Fakturi_Mess65_Item> existing65Item = all65Item.Where(c => c.KorLokID == arg.KorLokId && c.KorRBR == arg.KorRBR && c.KorLokRBR == arg.KorLokRBR && c.FakturaRB == arg.FakturaRb &&
                                                        c.DatPresm.ToString("yyyy-MM-dd HH:mm") == arg.DatPresm.ToString("yyyy-MM-dd HH:mm") && c.LRN == arg.KeyValue && c.MessageType == MessageType
                                                        && c.MessagesDate.ToString("yyyy-MM-dd HH:mm") == MessagesDate.ToString("yyyy-MM-dd HH:mm") && c.MesIdeMES19 == MesIdeMES19
                                                        && c.IteNumGDS7 == IteNumGDS7 && c.TXtypetax == TXtypetax).ToList();

                                if (existing65Item.Count == 0)
                                {
                                    // taxNo counts only rows actually inserted for this goods
                                    // item. If TXINFO type A was stored on an earlier run and type
                                    // B is new, B is stored with taxNo 1.
                                    taxNo++;
                                    Insert65Item(DB.Server, DB.Name, DB.User, DB.Password, arg.KorLokId, arg.KorRBR, arg.KorLokRBR, arg.FakturaRb, arg.DatPresm,
                                    response.LocalReference, MessageType, messageTypeNo, DateTime.Now, response.State, stateDescription, response.MRN, response.SubmissionDate, response.ModificationDate,
                                    MessagesDate, XMLData, arg.KorLiceRBR, arg.Username, response.referenceUUID, DateTime.Now, arg.TraderID, arg.System, arg.SystemRole, MesIdeMES19, CorIdeMES25,
                                    AccDate, GraTotTaxAmoHEA1, IteNumGDS7, CusValAmoGDI1, TXtypetax, TXAmountTax, DateTime.Now, arg.IDMetodCall, taxNo
                                    , arg.KasperV, arg.CompNameCr, arg.MacPhysAddrCr);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
