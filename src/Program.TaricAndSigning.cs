/*
 * Sends a TARIC query to a remote SOAP calculation service, stores the parsed answer in the ITE
 * database tables, and signs XML documents with certificates from the current user's store.
 * CreateITORequest reads the query XML from a file, looks up the service URL and timeout in the
 * database, and posts the query inside a SOAP envelope. It then clears the ITE rows for the
 * document key and writes QINF, item, alert, measure, footnote, tax and certificate rows through
 * the Insert helpers. Results of the request-and-store phase are reported through CallExitCode as
 * numeric codes. SignXml attaches an enveloped XML-DSig signature carrying the certificate chain,
 * and GetCertificates finds a certificate by serial number.
 */
using System;
using System.Xml;
using System.Net;
using System.IO;
using System.Data;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.Xml;
using RenveLio;
using System.Security.Cryptography;
using System.Data.SqlClient;

namespace RenveLio
{
    partial class Program
    {
        /// <summary>
        /// Posts the query file to the service and writes the answer to the database. KorLokID,
        /// KorRBR, KorLokRBR, FakturaRB and the year of DatPresm together form the key passed to
        /// the delete procedure and to every insert helper, so all rows of one run share it.
        /// Failures before the try (URL lookup, reading the file, malformed input XML) are not
        /// mapped to exit codes here.
        /// </summary>
        public static void CreateITORequest(string filePath, int KorLokID, int KorRBR, int KorLokRBR, int FakturaRB, DateTime DatPresm, int KorLiceRBR, string server, string dbName, string dbUser, string dbPass, string ID_MetodCall)
        {

            //Pronalazenje ITO URL u tabeli za dar URL
            string itoUrl = getITOURL(server, dbName, dbUser, dbPass, ID_MetodCall);

            // Default result code for a successful run; it becomes 16 once any ALRT element is
            // seen and is passed to CallExitCode at the very end.
            int exitCode= 15;
            //Učitavamo izvornu datoteku
            StreamReader reader = new StreamReader(filePath);
            // The raw text is kept because it is inserted into the SOAP body unchanged; the parsed
            // document is not used further.
            string xmlStrIn = reader.ReadToEnd();
            reader.Close();
            // Parsing here makes a malformed input file throw before anything is sent or deleted.
            XmlDocument inputXmlDoc = new XmlDocument();
            inputXmlDoc.LoadXml(xmlStrIn);

            // Builds the login part of the connection string: the pair "0"/"0" selects Windows
            // authentication, and any other pair is used as a SQL login.
            string extraDbString = "Persist Security Info = True;";

            if (dbUser == "0" && dbPass == "0")

                extraDbString = "Integrated Security=True";

            else

                extraDbString = extraDbString + "  User ID = " + dbUser + "; Password =" + dbPass;


            // Example: server "srv", dbName "db", user and password both "0" give "Data Source
            // =srv; Initial Catalog = db;Integrated Security=True".
            string connectionString = "Data Source ="+ server + "; Initial Catalog = "+ dbName +";"+ extraDbString;

            // Everything from here on is covered by the catch blocks below, which turn web, SQL
            // and other errors into exit codes.
            try
            {


                // Creating the request only prepares it; no connection is made until
                // GetRequestStream is called.
                WebRequest request = WebRequest.Create(itoUrl);


                //****CITANJE CALC SERVICE PARAMETARA IZ DB*****


                string postAction = "http://bull.com.pl/calc/calcxml/calculate";

                // Wrap the request string.
                string xmlStrPostHeader =
                    @"<?xml version=""1.0"" encoding=""UTF - 8""?>
                <soapenv:Envelope xmlns:xsi = ""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd = ""http://www.w3.org/2001/XMLSchema"" xmlns:soapenv=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:calc=""http://bull.com.pl/calc"">
                    <soapenv:Header/>
                    <soapenv:Body>
                    <calc:calculate soapenv:encodingStyle =""http://schemas.xmlsoap.org/soap/encoding/"">
                    <TARIC_query xsi:type=""xsd:string""><![CDATA[";

                // The input file is placed inside a CDATA section, so its markup travels as one
                // string parameter instead of as part of the envelope's XML.
                string xmlStrPostEnd =
                    @"]]></TARIC_query>
                </calc:calculate>
                </soapenv:Body>
                </soapenv:Envelope>";

                // If the file itself contains the sequence that ends a CDATA section, the section
                // closes early and the envelope is no longer well formed.
                string xmlStrPost = xmlStrPostHeader + xmlStrIn + xmlStrPostEnd;

                SqlConnection cnTimeOut = new SqlConnection(connectionString);
                // The scalar function's result in the first row and first column is the request
                // timeout; it is converted with Convert.ToInt32 and so must be an integer string.
                string timeOutString = "SELECT dbo.[VratiTimeRequestResolve](1)";
                SqlCommand cmdTimeOut = new SqlCommand(timeOutString, cnTimeOut);
                SqlDataAdapter daTimeOut = new SqlDataAdapter(cmdTimeOut);
                DataTable dtTimeOut = new DataTable();

                // Fill opens and closes the connection on its own, so cnTimeOut needs no explicit
                // Open or Close.
                daTimeOut.Fill(dtTimeOut);
                int timeout = Convert.ToInt32(dtTimeOut.Rows[0][0].ToString());

                // ContentLength must be the UTF-8 byte count, not the character count, because
                // non-ASCII characters take more than one byte.
                byte[] buffer = System.Text.Encoding.UTF8.GetBytes(xmlStrPost);

                // Set the ContentType property of the WebRequest.
                request.ContentLength = buffer.Length;
                request.ContentType = "text/xml; charset=utf-8";
                // Set the request's method to POST.
                request.Method = "POST";
                // WebRequest.Timeout is in milliseconds, so the database value is read as
                // milliseconds.
                request.Timeout = timeout;



                // The service selects its operation from the SOAPAction header together with the
                // body element.
                request.Headers.Add("SOAPAction", postAction);



                // Get the request stream.
                Stream dataStream = request.GetRequestStream();
                // Write the data to the request stream.
                dataStream.Write(buffer, 0, buffer.Length);
                // Close the Stream object.
                dataStream.Close();
                // Get the response.
                WebResponse response = request.GetResponse();
                // GetResponse throws a WebException for HTTP error statuses, so reaching this line
                // means the server accepted the request.
                string statusDesc = ((HttpWebResponse)response).StatusDescription;


                // Get the stream containing content returned by the server.
                Stream responseStream = response.GetResponseStream();
                // Open the stream using a StreamReader for easy access.
                string responseFromServer = string.Empty;
                // Read the content.


                using (StreamReader responseReader = new StreamReader(responseStream, System.Text.Encoding.UTF8))
                {
                     // The response is read fully into a string so that it can be parsed as one
                     // XML document.
                     responseFromServer = responseReader.ReadToEnd();
                }
                //Obrada povratnih naziva XML-a
                XmlDocument xmlDoc = new XmlDocument();
                // Parsing the response before the delete below means an unreadable answer raises
                // an exception before existing ITE rows are removed.
                xmlDoc.LoadXml(responseFromServer);

                // The calculation result is the text of the first calculateReturn element; a
                // response without one is reported as code 999.
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("calculateReturn");
                if (nodeList.Count == 0) CallExitCode(999);


                //**********UPIS U BAZU ITE*************
                // Poziva se SP za brisanje zapisa ITE tabela
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    // Removes the previous ITE rows for this document key so that a repeated run
                    // replaces the stored results instead of adding duplicates.
                    using (SqlCommand cmd = new SqlCommand("spBrisiTabeliITE", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@KorLokID", SqlDbType.Int).Value = KorLokID;
                        cmd.Parameters.Add("@KorRBR", SqlDbType.Int).Value = KorRBR;
                        cmd.Parameters.Add("@KorLokRBR", SqlDbType.Int).Value = KorLokRBR;
                        cmd.Parameters.Add("@FakturaRB", SqlDbType.Int).Value = FakturaRB;
                        // The year is the only part of DatPresm used in the key.
                        cmd.Parameters.Add("@Godina", SqlDbType.Int).Value = DatPresm.Year;
                    
                        conn.Open();
                        cmd.ExecuteNonQuery();
                    }
                }


                XmlDocument outerXmlDoc = new XmlDocument();
                // The text of calculateReturn is itself an XML document and is parsed a second
                // time to reach the QINF and SAD elements.
                outerXmlDoc.LoadXml(nodeList[0].InnerText);

                XmlNodeList nodeQNFList = outerXmlDoc.GetElementsByTagName("QINF");


                // Sequence number of each QINF row, starting at 1 and increasing by one per QINF
                // element in document order.
                int naiRBR = 1;

                foreach (XmlNode node in nodeQNFList)
                {
                    // These values are reset for every QINF, so a QINF missing one of its children
                    // stores an empty string for it rather than the previous QINF's value.
                    string transac_id = string.Empty;
                    string transac_val = string.Empty;

                    string language_id = string.Empty;
                    string language_value = string.Empty;

                    string currency_id = string.Empty;
                    string currency_value = string.Empty;

            
                    XmlNodeList nodeQNF = node.ChildNodes;

                    // Each of transaction, language and currency must carry an Id attribute; when
                    // one is missing, the Attributes lookup returns null and the catch reports
                    // code 999.
                    foreach (XmlNode nodeQ in nodeQNF)
                    {
            
                        if (nodeQ.Name == "transaction")
                        {
                            transac_id = nodeQ.Attributes["Id"].Value;
                            transac_val = nodeQ.InnerText;
                        }
                        if (nodeQ.Name == "language"){
                            language_id = nodeQ.Attributes["Id"].Value;
                            language_value = nodeQ.InnerText;
                        }
                        if (nodeQ.Name == "currency")
                        {
                            currency_id  = nodeQ.Attributes["Id"].Value;
                            currency_value = nodeQ.InnerText;
                        }
                    }



                 
                    // Called once per QINF even if it has no recognised children.
                    InsertIteQnfInDb(server, dbName, dbUser, dbPass, KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, naiRBR, KorLiceRBR, transac_id, transac_val, language_id, language_value, currency_id, currency_value);
                    //postojeca metoda za insert u ITM_QNF
                    //dopuna stare metode sa KorLiceRBR
                    
                    naiRBR += 1;
                 }


                //ovde pocinje petlja koja prolazi kroz sve nodove SAD - v2.5
                XmlNodeList nodeListSAD = outerXmlDoc.GetElementsByTagName("SAD");
                // Each SAD element holds item elements; each item carries id and isExport
                // attributes and contains GDS, GEO, ALRT, MEA, duty and certificate children.
                foreach (XmlNode node in nodeListSAD)
                {


                    int i = 0;
                    int gdsInd = 0;

                    Double fullAmountDuties = 0.0;

                                  string itmIsExport="";
                                   string gdsNbr="";
                                   string gdsDescr="";
                                   string geoAreaID="";
                                   string geoAreaDescr="";

                                   // Certificate row counters. They are reset for each item, so
                                   // numbering starts again at 1 within every item.
                                   int missCertNo = 1;
                                   int unnCerNo = 1;
                                   int missErrCertNo = 1;
                    
                    
                    //Prolazed kroz decu SAD noda: ALRT, GDS, GEO
                    XmlNodeList nodeListSADChild = node.ChildNodes;
                    foreach (XmlNode nodeSadChild in nodeListSADChild)
                    {
                        //atributi SAD noda
                        i = int.Parse(nodeSadChild.Attributes["id"].Value);
                        int intItmID = i;
                        missCertNo = 1;
                        unnCerNo = 1;
                        missErrCertNo = 1;
                        // Resetting these values keeps an item that lacks GDS or GEO from
                        // inheriting the previous item's goods and area data.
                        gdsNbr = gdsDescr = geoAreaID = geoAreaDescr = "";
                        gdsInd = 0;
                        fullAmountDuties = 0.0;

                        itmIsExport = nodeSadChild.Attributes["isExport"].Value;


                        XmlNodeList nodeListGDS = nodeSadChild.ChildNodes;
                        foreach (XmlNode nodeGDS in nodeListGDS)
                        {
                            // Child names are matched exactly, and elements with other names are
                            // skipped.
                            if (nodeGDS.Name == "GDS")
                            {
                                gdsNbr = nodeGDS.Attributes["nbr"].Value;

                                XmlNodeList nodeGDSChilds = nodeGDS.ChildNodes;

                                foreach (XmlNode nodeGDSChild in nodeGDSChilds)
                                {
                                    if (nodeGDSChild.Name == "gds_descr")
                                    {
                                        gdsDescr = nodeGDSChild.InnerText;
                                    }
                                    else if (nodeGDSChild.Name == "gds_ind")
                                    {
                                        // gds_ind must be an integer string, or int.Parse throws
                                        // and the run ends with code 999.
                                        gdsInd = int.Parse(nodeGDSChild.InnerText);
                                    }
                                }

                            }
                            else if (nodeGDS.Name == "GEO")
                            {
                                XmlNodeList nodeGDSChilds = nodeGDS.ChildNodes;

                                foreach (XmlNode nodeGDSChild in nodeGDSChilds)
                                {
                                    if (nodeGDSChild.Name == "geo_area_id")
                                    {
                                        geoAreaID = nodeGDSChild.InnerText;
                                    }
                                    else if (nodeGDSChild.Name == "geo_area_descr")
                                    {
                                        geoAreaDescr = nodeGDSChild.InnerText;
                                    }
                                }
                               
                            }
                            else if (nodeGDS.Name == "ALRT")
                            {
                                // Alert values start at zero or empty for every ALRT element, so a
                                // missing child is stored as 0 or an empty string.
                                int alrt_Id = 0;
                                int alrt_level = 0;
                                int alrt_code = 0;
                                string alrt_text = string.Empty;

                                XmlNodeList nodeGDSChilds = nodeGDS.ChildNodes;
                                // Any alert in the response changes the final exit code from 15 to
                                // 16, even when the run otherwise succeeds.
                                exitCode = 16;

                                foreach (XmlNode nodeGDSChild in nodeGDSChilds)
                                {
                                    // The same id attribute of the ALRT element is read on every
                                    // pass; if ALRT has no children, alrt_Id stays 0.
                                    alrt_Id = int.Parse(nodeGDS.Attributes["id"].Value);

                                    if (nodeGDSChild.Name == "alrt_level")
                                    {
                                        alrt_level = int.Parse(nodeGDSChild.InnerText);
                                    }
                                    else if (nodeGDSChild.Name == "alrt_code")
                                    {
                                        alrt_code = int.Parse(nodeGDSChild.InnerText);

                                    }
                                    else if (nodeGDSChild.Name == "alrt_text")
                                    {
                                        alrt_text = nodeGDSChild.InnerText;

                                    }

                                }
                                // The alert row is written as soon as its element is processed,
                                // before the item row itself is inserted.
                                InsertIteItmAlrtDb(server, dbName, dbUser, dbPass, KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, intItmID, alrt_Id, alrt_level, alrt_code, alrt_text);
                            }
                            else if (nodeGDS.Name == "fullAmountDuties")
                            {
                               
                                // Parsed with the current culture's number format, so the decimal
                                // separator must match that culture.
                                fullAmountDuties = Double.Parse(nodeGDS.InnerText);
                                
                            }
                            else if (nodeGDS.Name == "missErrCerts")
                            {
                                string missCert = string.Empty;
                                XmlNodeList nodeGDSChilds = nodeGDS.ChildNodes;
                                foreach (XmlNode nodeGDSChild in nodeGDSChilds)
                                {
                                    if (nodeGDSChild.Name == "missCert")
                                    {
                                        // Each certificate text is followed by " ; "; the last
                                        // three characters are then cut off. Example: "A" and "B"
                                        // give "A ; B ; " and then "A ; B".
                                        missCert = missCert+ nodeGDSChild.InnerText + " ; ";

                                    }
                                }
                                // Assumes at least one missCert child; with none the string is
                                // empty, Substring gets a negative length and throws, and the run
                                // ends with code 999.
                                missCert= missCert.Substring(0, missCert.Length - 3);
                                // Each missErrCerts element becomes one row numbered 1, 2, …
                                // within the item.
                                InsertIteItmMissErrCertDb(server, dbName, dbUser, dbPass, KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, intItmID, missErrCertNo, missCert);
                                missErrCertNo = missErrCertNo + 1;
                            }
                            else if (nodeGDS.Name == "missCerts")
                            {
                                string missCert = string.Empty;
                                XmlNodeList nodeGDSChilds = nodeGDS.ChildNodes;
                                foreach (XmlNode nodeGDSChild in nodeGDSChilds)
                                {
                                    if (nodeGDSChild.Name == "missCert")
                                    {
                                        missCert = missCert + nodeGDSChild.InnerText + " ; ";

                                    }
                                }
                                // Same rule as for missErrCerts: an element without missCert
                                // children throws here.
                                missCert = missCert.Substring(0, missCert.Length - 3);
                                InsertIteItmMissCertDb(server, dbName, dbUser, dbPass, KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, intItmID, missCertNo, missCert);
                                missCertNo = missCertNo + 1;

                            }

                            else if (nodeGDS.Name == "unnCerts")
                            {
                                string unnCer = string.Empty;
                                XmlNodeList nodeGDSChilds = nodeGDS.ChildNodes;
                                foreach (XmlNode nodeGDSChild in nodeGDSChilds)
                                {
                                    if (nodeGDSChild.Name == "unnCer")
                                    {
                                        unnCer = unnCer + nodeGDSChild.InnerText + " ; ";

                                    }
                                }
                                // An unnCerts element without unnCer children also gives a
                                // negative length here and throws.
                                unnCer = unnCer.Substring(0, unnCer.Length - 3);
                                InsertIteItmUnnCertDb(server, dbName, dbUser, dbPass, KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, intItmID, unnCerNo, unnCer);
                                unnCerNo = unnCerNo + 1;
                            }
                            else if (nodeGDS.Name == "MEA")
                            {
                                // Measure attributes id, dispId, mtSerie and isSecurity are
                                // required; a missing one gives a null lookup and code 999.
                                int meaId = 0;
                                int order = 0;
                                string mtSerie = string.Empty;
                                string isSecurity = string.Empty;
                                string meaCode = string.Empty;
                                string meaShortDesc = string.Empty;
                                string meaHidden = string.Empty;

                                meaId=int.Parse(nodeGDS.Attributes["id"].Value);
                                order = int.Parse(nodeGDS.Attributes["dispId"].Value);
                                mtSerie = nodeGDS.Attributes["mtSerie"].Value;
                                isSecurity = nodeGDS.Attributes["isSecurity"].Value;

                                XmlNodeList nodeGDSChilds = nodeGDS.ChildNodes;

                                // These tax values are declared once per MEA and are not reset for
                                // each TAX or tax_element. An element that omits a field therefore
                                // reuses the value from the previous element of the same measure.
                                int taxElPrefix = 0;
                                double baseBrojilac = 0.0;
                                double rateStopa = 0.0;
                                double ammountKznVrednost = 0.0;
                                //Tax element order
                                int taxElOrder=0;
                                double displayRate = 0.0;
                                double displayBase = 0.0;
                                double displayAmount = 0.0;
                                //Sigla za taxBase
                                string baseSigle = string.Empty;
                                //Sigla za taxRate
                                string rateSigle = string.Empty;

                                string feeCode = string.Empty;

                                foreach (XmlNode taxIdNodeChild in nodeGDSChilds)
                                {

                                    // The measure row is written when mea_id is reached, so
                                    // footnote and tax rows that appear before mea_id are written
                                    // first.
                                    if (taxIdNodeChild.Name == "mea_id")
                                    {
                                        
                                        meaCode = taxIdNodeChild.Attributes["code"].Value;
                                        meaShortDesc = taxIdNodeChild.Attributes["shortDesc"].Value;
                                        meaHidden= taxIdNodeChild.Attributes["hidden"].Value;


                                        InsertIteItmMeaDb(server, dbName, dbUser, dbPass, KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, intItmID, meaId, order, mtSerie, isSecurity,  meaCode, meaShortDesc, meaHidden);
                                       
                                    }
                                    else if (taxIdNodeChild.Name == "FNT")
                                    {
                                        string fntCode = taxIdNodeChild.Attributes["code"].Value;
                                        // The footnote link is taken from the first child node of
                                        // FNT, whatever its name; an FNT without children throws.
                                        XmlNode fntLink=taxIdNodeChild.ChildNodes[0];
                                        string xlink=fntLink.InnerText;
                                        InsertIteItmMeaFntDb(server, dbName, dbUser, dbPass, KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, intItmID, meaId, fntCode, xlink);
                                    }
                                    else if (taxIdNodeChild.Name == "TAX")
                                    {
                                         // Without an id attribute, the prefix keeps the value
                                         // from an earlier TAX of this measure, or 0.
                                         if (taxIdNodeChild.Attributes["id"] != null)  taxElPrefix = int.Parse(taxIdNodeChild.Attributes["id"].Value); 
                                        

                                        XmlNodeList taxElNodeListChilds = taxIdNodeChild.ChildNodes;
                                        foreach (XmlNode taxElNodeChild in taxElNodeListChilds)
                                        {
                                            if (taxElNodeChild.Name == "tax_element")
                                            {
                                                

                                                if (taxElNodeChild.Attributes["nr"] != null) 
                                                {
                                                    // The first character of nr is dropped and the rest
                                                    // parsed as an integer. Example: "x3" gives 3; a
                                                    // value of one character leaves an empty string,
                                                    // which int.Parse rejects.
                                                    taxElOrder = int.Parse(taxElNodeChild.Attributes["nr"].Value.Substring(1));
                                                }
                                                else
                                                {
                                                    // A tax_element without nr is numbered 1.
                                                    taxElOrder = 1;
                                                }

                                                XmlNodeList taxElIDChilds = taxElNodeChild.ChildNodes;
                                                foreach (XmlNode taxElIDNodeChild in taxElIDChilds)
                                                {

                                                    if (taxElIDNodeChild.Name == "tax_base")
                                                    {
                                                        // Tax amounts use double.Parse with the current
                                                        // culture, like fullAmountDuties.
                                                        baseBrojilac = double.Parse(taxElIDNodeChild.InnerText);
                                                    }
                                                    else if (taxElIDNodeChild.Name == "tax_rate")
                                                    {
                                                        rateStopa = double.Parse(taxElIDNodeChild.InnerText);
                                                    }
                                                    else if (taxElIDNodeChild.Name == "tax_amount")
                                                    {
                                                        ammountKznVrednost = double.Parse(taxElIDNodeChild.InnerText);
                                                    }
                                                    else if(taxElIDNodeChild.Name =="fee_code")
                                                    {
                                                        feeCode = taxElIDNodeChild.InnerText; 
                                                    }
                                                    else if (taxElIDNodeChild.Name == "baseSigle")
                                                    {
                                                        baseSigle = taxElIDNodeChild.InnerText;
                                                    }
                                                    else if (taxElIDNodeChild.Name == "rateSigle")
                                                    {
                                                        rateSigle = taxElIDNodeChild.InnerText;
                                                    }
                                                    else if (taxElIDNodeChild.Name == "display_rate")
                                                    {
                                                        displayRate = Double.Parse(taxElIDNodeChild.InnerText);
                                                    }
                                                    else if (taxElIDNodeChild.Name == "display_base")
                                                    {
                                                        displayBase = Double.Parse(taxElIDNodeChild.InnerText);
                                                    }
                                                    else if (taxElIDNodeChild.Name == "display_amount")
                                                    {
                                                        displayAmount = Double.Parse(taxElIDNodeChild.InnerText);
                                                    }
                                                }

                                                // One tax row per tax_element, keyed by item,
                                                // measure id and element order.
                                                InsertIteItmMeaTaxDb(server, dbName, dbUser, dbPass, KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, intItmID, meaId, taxElOrder, baseBrojilac, rateStopa, ammountKznVrednost, feeCode, baseSigle, rateSigle, displayRate, displayBase, displayAmount, taxElPrefix);
                                              
                                            }
                                        }

                                    }
                                }


                            }
                             
                        }
                               
                        //Pozivanje SP za upis u tabelu ITM
                        InsertIteItmInDb(server, dbName, dbUser, dbPass, KorLokID, KorRBR, KorLokRBR, FakturaRB, DatPresm, intItmID, KorLiceRBR, i, itmIsExport, gdsNbr, gdsDescr, gdsInd, geoAreaID, geoAreaDescr, fullAmountDuties);
                        
                    }
                }
            }

            catch (WebException webException)
            {
                // HTTP error statuses and timeouts both map to code 2; every other web failure,
                // such as a DNS or connection error, maps to 999.
                if (webException.Status == WebExceptionStatus.ProtocolError)
                    CallExitCode(2);
                else if (webException.Status == WebExceptionStatus.Timeout)
                    CallExitCode(2);
                else
                    CallExitCode(999);



            }
            catch (SqlException DbException)
            {
                // Any SQL error, from the timeout query, the delete or an insert helper that lets
                // it propagate, is reported as a connection error code.
                CallExitCode((int)ExitCodes.errSqlConnection);
            }
            catch (Exception e)
            {
                // Parsing errors, missing attributes, null lookups and failed Substring calls all
                // end up here as code 999.
                CallExitCode(999);
            }
            // Reached after the try completes, and also after a catch block if CallExitCode
            // returns.
            CallExitCode(exitCode);
        }

        /// <summary>
        /// Adds an enveloped XML-DSig signature to xmlDoc in place and returns the same object. The
        /// signature covers the whole document and carries the certificate chain in KeyInfo so that
        /// a verifier can read the signer's certificates from the document itself. Any failure
        /// prints a message and calls CallExitCode(1).
        /// </summary>
        public static XmlDocument SignXml(XmlDocument xmlDoc, X509Certificate2 cert)
        {
            try
            {
  
                SignedXml signedXml = new SignedXml(xmlDoc);
                // Uses canonical XML without comments, so comments in the document are not covered
                // by the digest.
                signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigCanonicalizationUrl;
                signedXml.SigningKey = cert.PrivateKey;

                Reference reference = new Reference();
                // An empty Uri references the whole document that contains the signature.
                reference.Uri = string.Empty;
                // The enveloped transform removes the Signature element from the digest input, so
                // adding the signature afterwards does not change what was signed.
                XmlDsigEnvelopedSignatureTransform env = new XmlDsigEnvelopedSignatureTransform();
                reference.AddTransform(env);
                signedXml.AddReference(reference);

                signedXml.KeyInfo = new KeyInfo();
                // These casts expect the certificate keys to be of type RSACryptoServiceProvider;
                // other key types throw, and the catch reports code 1.
                RSACryptoServiceProvider rsaKey = (RSACryptoServiceProvider)(cert.PrivateKey);
                RSACryptoServiceProvider publicKey = (RSACryptoServiceProvider)cert.PublicKey.Key;

                X509Chain chain = new X509Chain();
                // The chain is built from the certificate and the system's stores; the Boolean
                // result of Build is not checked, so elements are added to KeyInfo whether or not
                // the chain validates.
                chain.Build(cert);

                foreach (X509ChainElement element in chain.ChainElements)
                {
                    // One X509Data clause per chain element, from the signing certificate up to
                    // the last one found, each with its subject name.
                    var keyInfoData = new KeyInfoX509Data(element.Certificate);
                    keyInfoData.AddSubjectName(element.Certificate.SubjectName.Name);
                    
                    signedXml.KeyInfo.AddClause(keyInfoData);
                }

                // Computes the digest of the referenced content and signs SignedInfo with
                // SigningKey; the key must be available at this point.
                signedXml.ComputeSignature();

                XmlElement xmlDigitalSignature = signedXml.GetXml();

                // GetXml returns an element owned by a different document, so it must be imported
                // before it can be appended; the signature becomes the last child of the root
                // element.
                xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(xmlDigitalSignature, true));
            }
            catch (Exception e)
            {
                            
                // The same message is printed for every kind of failure, followed by the
                // exception's own message.
                Console.WriteLine("File paths exception");
                Console.WriteLine(e.Message);
                CallExitCode(1);

            }

            // Returned even when signing failed, if CallExitCode returns.
            return xmlDoc;
        }

        /// <summary>
        /// Searches the current user's personal certificate store for a certificate with the given
        /// serial number and returns the first match.
        /// </summary>
        private static X509Certificate2 GetCertificates(string serialNumber)
        {
         

            // Without a store name, the constructor opens the personal ("My") store of the chosen
            // location.
            X509Store store = new X509Store(StoreLocation.CurrentUser);
            
            store.Open(OpenFlags.ReadOnly);

            X509Certificate2 cert = null;

            // Diagnostic output showing how many certificates were searched and for which serial.
            Console.WriteLine("Number of certificates in store " + store.Certificates.Count);
            Console.WriteLine("Looking for serialNumber " + serialNumber);

            foreach(X509Certificate2 c1 in store.Certificates)
            {
                // Exact string comparison: SerialNumber is an uppercase hexadecimal string without
                // spaces, so the argument must be written the same way.
                if(c1.SerialNumber==serialNumber)
                {
                    cert = c1;
                    break;
                }
            }

            // The store is closed before the result is checked, and the returned certificate
            // object stays usable.
            store.Close();
            // No match leads to exit code 1; if CallExitCode returns, null is returned.
            if (cert == null) CallExitCode(1);

            return cert;


        }



    }

}
