// Stand-in for the web services RenveLio calls over HTTP: the customs CDEPS services (submission, retrieval, time) and their
// ZZI and test twins, the Belmenia and Belmenia test services (.asmx), the TARIC calculation service (SOAP calc:calculate, at
// /calc as db/01-config.sql sets it) and the public-IP lookup http://icanhazip.com/ (reached in HTTP-proxy form: runs set http_proxy to this port).
// SOAP 1.1 as the program's generated clients send and read it, on 127.0.0.1 only; one state for all the services.
// Usage: WebServiceStandIn port inboxDir dataDir (as stubs/start.sh starts it).
// Credentials: WS_USERS="user:pass,..."; if it lists none, all are accepted.
// Inbox: every *.xml under inboxDir (read at each request) is a message customs sent back: its root element name is its type
// (CC016A rejection, CC028A acceptance, IMD65A, ...), its RefNumHEA4 the LRN and its DocNumHEA5 the MRN it belongs to, its date
// DatOfPreMES9 (yyMMdd or yyyyMMdd) + TimOfPreMES10 (HHmm), else the file's time.
// Kept state (declarations under their UUID, costs, tariff items, companies, devices, certificates, users): <dataDir>/state.json.
// Refusal for tests: a Belmenia data submission with "REFUSE" in any of its text fields is answered 4 (database error), nothing kept.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Row = System.Collections.Generic.Dictionary<string, string>;

class Refusal(string message) : Exception(message);

static class WS
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly XNamespace Env = "http://schemas.xmlsoap.org/soap/envelope/", Xsi = "http://www.w3.org/2001/XMLSchema-instance",
        Sub = "http://cdeps.externaldomain.services.ws/submission", Com = "http://cdeps.externaldomain.services.ws/common",
        Ret = "http://cdeps.externaldomain.services.ws/retrieval", Bel = "https://cdeps.belmenia.com.mk/",
        CalcOp = "http://bull.com.pl/calc", Calc = "http://bull.com.pl/calc/calcxml";
    static string Inbox, Data;
    static readonly Dictionary<string, string> Users = new();
    static Dictionary<string, List<Row>> T = new();
    static readonly object Lk = new();

    static void Log(string s) { lock (Lk) Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ", Inv) + s); }

    static async Task Main(string[] args)
    {
        int port = int.Parse(args[0]);
        Inbox = Path.GetFullPath(args[1]);
        Data = Path.GetFullPath(args[2]);
        Directory.CreateDirectory(Inbox);
        Directory.CreateDirectory(Data);
        foreach (var u in (Environment.GetEnvironmentVariable("WS_USERS") ?? "").Split(',').Select(x => x.Trim()).Where(x => x.IndexOf(':') > 0))
            Users[u[..u.IndexOf(':')]] = u[(u.IndexOf(':') + 1)..];
        var stateFile = Path.Combine(Data, "state.json");
        if (File.Exists(stateFile)) T = JsonSerializer.Deserialize<Dictionary<string, List<Row>>>(File.ReadAllText(stateFile));
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Log($"web-service stand-in on 127.0.0.1:{port}; inbox {Inbox}; data {Data}; {Users.Count} user(s) listed");
        while (true)
        {
            var c = await listener.AcceptTcpClientAsync();
            _ = Task.Run(() => Serve(c));
        }
    }

    // ---------------------------------------------------------------- HTTP
    sealed class In(Stream s)
    {
        readonly byte[] b = new byte[16384];
        int p, n;
        async Task<bool> Fill() { if (p < n) return true; p = 0; n = await s.ReadAsync(b); return n > 0; }
        public async Task<string> Line()
        {
            var sb = new StringBuilder();
            while (await Fill()) { char ch = (char)b[p++]; if (ch == '\n') return sb.ToString().TrimEnd('\r'); sb.Append(ch); }
            return sb.Length > 0 ? sb.ToString() : null;
        }
        public async Task<byte[]> Bytes(int count)
        {
            var r = new byte[count];
            for (int o = 0, k; o < count && await Fill(); o += k, p += k) { k = Math.Min(count - o, n - p); Array.Copy(b, p, r, o, k); }
            return r;
        }
    }

    static async Task Serve(TcpClient c)
    {
        using (c)
            try
            {
                var s = c.GetStream();
                var r = new In(s);
                var line = await r.Line();
                if (string.IsNullOrEmpty(line)) return;
                var parts = line.Split(' ');
                var h = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                for (string x; !string.IsNullOrEmpty(x = await r.Line());)
                    if (x.IndexOf(':') > 0) h[x[..x.IndexOf(':')].Trim()] = x[(x.IndexOf(':') + 1)..].Trim();
                if (h.TryGetValue("Expect", out var expect) && expect.Contains("100"))
                    await s.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
                byte[] body = [];
                // Only a Content-Length body or a chunked body is read. Chunk trailers are not
                // read, and any other body is treated as empty.
                if (h.TryGetValue("Content-Length", out var cl)) body = await r.Bytes(int.Parse(cl));
                else if (h.TryGetValue("Transfer-Encoding", out var te) && te.Contains("chunked"))
                {
                    var ms = new MemoryStream();
                    for (int n; (n = Convert.ToInt32((await r.Line()).Split(';')[0].Trim(), 16)) > 0; await r.Line()) ms.Write(await r.Bytes(n));
                    body = ms.ToArray();
                }
                var ip = ((IPEndPoint)c.Client.RemoteEndPoint).Address.ToString();
                var (status, type, text) = Handle(parts[0], parts.Length > 1 ? parts[1] : "/", h, Encoding.UTF8.GetString(body), ip);
                var bytes = Encoding.UTF8.GetBytes(text);
                var reason = status == 200 ? "OK" : status == 404 ? "Not Found" : "Internal Server Error";
                // HTTP/1.1 connections persist by default, but here each connection serves exactly
                // one request and is then closed, as the Connection: close header announces. Any
                // status other than 200 or 404 is labelled Internal Server Error.
                await s.WriteAsync(Encoding.ASCII.GetBytes($"HTTP/1.1 {status} {reason}\r\nContent-Type: {type}\r\nContent-Length: {bytes.Length}\r\nConnection: close\r\n\r\n"));
                await s.WriteAsync(bytes);
            }
            catch (Exception e) { Log("connection: " + e.Message); }
    }

    static (int, string, string) Handle(string method, string target, Dictionary<string, string> h, string body, string ip)
    {
        string host = h.GetValueOrDefault("Host", ""), path = target;
        if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase)) { var u = new Uri(target); host = u.Host; path = u.AbsolutePath; }
        // The answer is the remote address of this connection, whatever the method or path. Since
        // the listener binds only to loopback, this is always a loopback address, never the public
        // address the real icanhazip.com reports. In proxy form nothing is forwarded.
        if (host.Split(':')[0].Equals("icanhazip.com", StringComparison.OrdinalIgnoreCase))
        {
            Log($"{method} http://icanhazip.com/ (public-IP lookup) -> {ip}");
            return (200, "text/plain", ip + "\n");
        }
        if (method != "POST") return (404, "text/plain", "RenveLio web-service stand-in: POST SOAP 1.1 requests to the service paths\n");
        XElement op;
        try { op = XElement.Parse(NoDecl(body)).Elements().First(e => e.Name.LocalName == "Body").Elements().First(); }
        catch (Exception e) { Log($"POST {path}: not a SOAP envelope: {e.Message}"); return Fault("Client", "The request is not a SOAP 1.1 envelope: " + e.Message); }
        try
        {
            var (xml, note) = Dispatch(op);
            Log($"POST {path} {op.Name.LocalName}: {note}");
            return (200, "text/xml; charset=utf-8", xml);
        }
        catch (Refusal e) { Log($"POST {path} {op.Name.LocalName}: fault {e.Message}"); return Fault("Client", e.Message); }
        catch (Exception e) { Log($"POST {path} {op.Name.LocalName}: server fault {e}"); return Fault("Server", e.Message); }
    }

    static string Soap(params object[] content) => "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
        new XElement(Env + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Env), new XElement(Env + "Body", content)).ToString(SaveOptions.DisableFormatting);

    static (int, string, string) Fault(string code, string message) => (500, "text/xml; charset=utf-8",
        Soap(new XElement(Env + "Fault", new XElement("faultcode", "s:" + code), new XElement("faultstring", message))));

    // ---------------------------------------------------------------- helpers
    static bool Has(string s) => !string.IsNullOrWhiteSpace(s);
    static string NoDecl(string s) => Regex.Replace(s.TrimStart('\uFEFF'), @"^\s*<\?xml[^>]*\?>", "");
    static bool Nil(XElement e) => e.Attribute(Xsi + "nil")?.Value == "true";
    static XElement P(XElement x, string name) => x?.Elements().FirstOrDefault(e => !Nil(e) && e.Name.LocalName.Equals(name, StringComparison.OrdinalIgnoreCase));
    static string V(XElement x, string name) => P(x, name)?.Value;
    static XElement Desc(XElement x, string name) => x?.DescendantsAndSelf().FirstOrDefault(e => e.Name.LocalName == name);
    static string First(XElement x, string name) => Desc(x, name)?.Value?.Trim();
    static string D(DateTime d) => d.ToString("yyyy-MM-ddTHH:mm:ss", Inv);
    static string Now() => D(DateTime.Now);
    static DateTime Dt(string s) => DateTime.Parse(s, Inv, DateTimeStyles.None);
    static List<Row> Tab(string t) => T.TryGetValue(t, out var l) ? l : T[t] = new();
    static void Save() => File.WriteAllText(Path.Combine(Data, "state.json"), JsonSerializer.Serialize(T, new JsonSerializerOptions { WriteIndented = true }));
    static string Auth(XElement request)
    {
        var cred = P(request, "credentials");
        return Users.Count == 0 || (Users.TryGetValue(V(cred, "username") ?? "", out var pw) && pw == V(cred, "password")) ? null : "FailedAuthenticationError";
    }
    static XElement State(XNamespace holder, string code, string description) =>
        new(holder + "responseState", new XElement(Com + "code", code), new XElement(Com + "description", description));

    // ---------------------------------------------------------------- dispatch
    static (string, string) Dispatch(XElement op)
    {
        string n = op.Name.LocalName;
        XNamespace ns = op.Name.Namespace;
        switch (n)
        {
            case "calculate": return Taric(op);
            case "getTimeStamp":
                var now = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz", Inv);
                return (Soap(new XElement(ns + "getTimeStampResponse", new XElement(ns + "return", now))), now);
            case "submitRequest":
                var s = Submit(op);
                return (Soap(new XElement(ns + "submitResponse", SubmitResult(s))), $"{s.code} {s.uuid}");
            case "getByKeyRequest":
                var k = ByKey(op, null);
                return (Soap(new XElement(ns + "getByKeyResponse", k)), ((XElement)k[0]).Value);
            case "getByDateRequest":
                var d = ByDate(op);
                return (Soap(new XElement(ns + "getByDateResponse", d)), ((XElement)d[0]).Value);
        }
        // Belmenia and Belmenia test (.asmx, wrapped): <Op><param/>...</Op> -> <OpResponse><OpResult>...</OpResult></OpResponse>
        // Like an .asmx service, each knows the types of its own schema only (its namespace, the Belmenia data one, XML Schema):
        // a record whose xsi:type names a type of any other namespace is answered with a fault.
        foreach (var a in op.Descendants().Select(e => e.Attribute(Xsi + "type")).Where(a => a != null))
        {
            var tns = a.Value.Contains(':') ? a.Parent.GetNamespaceOfPrefix(a.Value[..a.Value.IndexOf(':')]) : a.Parent.GetDefaultNamespace();
            if (tns != ns && tns != Bel && tns != "http://www.w3.org/2001/XMLSchema")
                throw new Refusal($"{n}: type {a.Value} ({tns}) is not of this service's schema");
        }
        object result = n.Replace("CallTest", "Call") switch
        {
            "CallSubmissionServiceSubmitBelmenia" => SubmitResult(Submit(P(op, "requestType"))),
            "CallRetrievalGetByKey" => new[] { "OutGoing", "InComing" }.Select(dir => new XElement(ns + "GetByKeyResponseType", ByKey(P(op, "requestType"), dir))).ToArray(),
            "CallSubmissionServiceCostsBelmenia" => SubmitCosts(op),
            "CallGetCostsServiceBelmenia" => GetCosts(op),
            "CallSubmissionServiceStavSIFBelmenia" => SubmitRows(op, "stavki", "tariffItems", "KorRBR", "StavSIF"),
            "CallGetStavSIFServiceBelmenia" => List(ns, "stpGetTblStavSIFResult", StavSpec, Match("tariffItems", op, "KorRBR")),
            "CallSubmitCompanieParam" => SubmitCompanies(P(op, "compPara")),
            "CallGetCompanieParam" => GetCompanies(op),
            "CallSubmitDeviceParam" => SubmitDevices(op),
            "CallGetDeviceParam" => GetDevices(op),
            "CallSubmitCertificate" => SubmitRow(P(op, "certificate"), "SerialNumber", "certificates", "KorRBR", "SerialNumber"),
            "CallGetCertificates" => List(ns, "stpGetCertificatesResult", CertSpec, Match("certificates", op, "KorRBR")),
            "CallSubmitUsersCertificate" => SubmitRow(P(op, "certificate"), "UserName", "users", "KorRBR", "KorLokID", "KorLokRBR", "KorLiceRBR", "UserName"),
            "CallGetUsers" => List(ns, "stpGetUsersResult", UserSpec, Match("users", op, "KorRBR", "KorLokID", "KorLokRBR", "KorLiceRBR")),
            _ => throw new Refusal($"operation {n} is not offered by this stand-in"),
        };
        var note = result switch { null => "null", int i => i.ToString(), XElement[] a => $"{a.Length} element(s)", _ => "answered" };
        return (Soap(new XElement(ns + n + "Response", result == null ? null : new XElement(ns + n + "Result", result))), note);
    }

    // ---------------------------------------------------------------- declarations
    static (string code, string description, string uuid) Submit(XElement q)
    {
        if (q == null) return ("UnspecifiedError", "the request carries no submit request", null);
        if (Auth(q) is string err) return (err, $"user '{V(P(q, "credentials"), "username")}' is not known or the password is wrong", null);
        var trader = V(q, "traderID");
        if (!Has(trader)) return ("InvalidTraderIDError", "traderID is missing", null);
        var xml = V(q, "xmlContent") ?? "";
        XElement doc;
        try { doc = XElement.Parse(NoDecl(xml)); }
        catch (Exception e) { return ("XMLSchemaError", "xmlContent is not well-formed XML: " + e.Message, null); }
        var r = new Row
        {
            ["uuid"] = Guid.NewGuid().ToString(), ["lrn"] = First(doc, "RefNumHEA4") ?? "", ["mrn"] = First(doc, "DocNumHEA5") ?? "",
            ["type"] = doc.Name.LocalName, ["trader"] = trader, ["date"] = Now(), ["xml"] = xml,
        };
        lock (Lk) { Tab("declarations").Add(r); Save(); }
        return ("OK", $"{r["type"]} with LRN {r["lrn"]} received and queued for processing", r["uuid"]);
    }

    static object[] SubmitResult((string code, string description, string uuid) s) =>
    [
        State(Sub, s.code, s.description),
        new XElement(Sub + "responseReference", s.uuid == null ? null : new XElement(Sub + "referenceUuid", s.uuid)),
    ];

    record Msg(string Lrn, string Mrn, string Type, DateTime Date, string Xml, bool In, string Uuid);

    // Submitted declarations of the trader (outgoing) and the inbox (incoming), oldest first.
    static List<Msg> Messages(string trader)
    {
        var l = new List<Msg>();
        lock (Lk)
            foreach (var d in Tab("declarations").Where(d => !Has(trader) || d["trader"] == trader))
                l.Add(new Msg(d["lrn"], d["mrn"], d["type"], Dt(d["date"]), d["xml"], false, d["uuid"]));
        foreach (var f in Directory.Exists(Inbox) ? Directory.EnumerateFiles(Inbox, "*.xml", SearchOption.AllDirectories).Order() : Enumerable.Empty<string>())
            try
            {
                var x = XElement.Load(f);
                var date = File.GetLastWriteTime(f);
                if (Has(First(x, "DatOfPreMES9")) && DateTime.TryParseExact(First(x, "DatOfPreMES9") + (First(x, "TimOfPreMES10") ?? "0000"),
                        ["yyMMddHHmm", "yyyyMMddHHmm"], Inv, DateTimeStyles.None, out var t)) date = t;
                l.Add(new Msg(First(x, "RefNumHEA4") ?? "", First(x, "DocNumHEA5") ?? "", x.Name.LocalName, date, x.ToString(SaveOptions.DisableFormatting), true, null));
            }
            catch (Exception e) { Log($"inbox file {f} skipped: {e.Message}"); }
        return l.OrderBy(m => m.Date).ToList();
    }

    // State after the newest message: by the number in its type (CC016A, IMD16A -> 16), "Submitted" if the trader's own.
    static readonly Dictionary<int, string> States = new()
    {
        [9] = "Cancelled", [16] = "Rejected", [28] = "Accepted", [29] = "Released", [51] = "NotReleased", [60] = "UnderControl", [65] = "Assessed", [99] = "Exited",
    };
    static string StateOf(List<Msg> g)
    {
        foreach (var m in Enumerable.Reverse(g))
        {
            if (!m.In) return "Submitted";
            if (int.TryParse(Regex.Match(m.Type, @"\d+").Value, out var no) && States.TryGetValue(no % 100, out var s)) return s;
        }
        return "Received";
    }

    static XElement MessageElement(Msg m) => new(Ret + "messages", new XElement(Ret + "date", D(m.Date)), new XElement(Ret + "xmlData", m.Xml), XElement.Parse(NoDecl(m.Xml)));

    // g: every message of the declaration (state, dates, MRN); sel: the ones asked for (localReference only when there are some).
    static XElement Result(string name, List<Msg> g, List<Msg> sel) => new(Ret + name,
        sel.Count > 0 ? new XElement(Ret + "localReference", g.Select(m => m.Lrn).FirstOrDefault(Has) ?? "") : null,
        (g.Where(m => m.In).Select(m => m.Mrn).LastOrDefault(Has) ?? g.Select(m => m.Mrn).LastOrDefault(Has)) is string mrn ? new XElement(Ret + "reference", mrn) : null,
        new XElement(Ret + "state", StateOf(g)),
        new XElement(Ret + "submissionDate", D((g.FirstOrDefault(m => !m.In) ?? g[0]).Date)),
        new XElement(Ret + "modificationDate", D(g[^1].Date)),
        sel.Select(MessageElement));

    static object[] ByKey(XElement q, string dir)
    {
        object[] Empty(string code, string description) =>
            [State(Ret, code, description),
             new XElement(Ret + "retrievalResult", new XElement(Ret + "submissionDate", Now()), new XElement(Ret + "modificationDate", Now()))];
        if (q == null) return Empty("UnspecifiedError", "the request carries no getByKey request");
        if (Auth(q) is string err) return Empty(err, $"user '{V(P(q, "credentials"), "username")}' is not known or the password is wrong");
        string kt = V(q, "keyType"), key = V(q, "keyValue")?.Trim() ?? "", type = V(q, "messageType");
        dir ??= V(q, "messageDirection");
        if (kt != "LRN" && kt != "MRN") return Empty("NotApplicableKeyTypeError", $"key type {kt} does not apply here: LRN or MRN");
        var all = Messages(V(q, "traderID"));
        var hit = all.Where(m => key != "" && (kt == "LRN" ? m.Lrn : m.Mrn) == key).ToList();
        if (hit.Count == 0) return Empty("UnknownUuidReference", $"nothing is known for {kt} {key}");
        var lrns = hit.Select(m => m.Lrn).Where(Has).ToHashSet();
        var mrns = all.Where(m => m.In && lrns.Contains(m.Lrn)).Select(m => m.Mrn).Append(kt == "MRN" ? key : null).Where(Has).ToHashSet();
        var g = all.Where(m => lrns.Contains(m.Lrn) || mrns.Contains(m.Mrn)).ToList();
        var sel = g.Where(m => (dir == null || m.In == (dir == "InComing")) && (!Has(type) || m.Type == type)).ToList();
        var uuid = g.LastOrDefault(m => !m.In)?.Uuid;
        return
        [
            State(Ret, "OK", $"{sel.Count} {dir ?? "all"} message(s) for {kt} {key}"),
            uuid == null ? null : new XElement(Ret + "referenceUuid", uuid),
            Result("retrievalResult", g, sel),
        ];
    }

    static object[] ByDate(XElement q)
    {
        if (Auth(q) is string err) return [State(Ret, err, $"user '{V(P(q, "credentials"), "username")}' is not known or the password is wrong")];
        DateTime from = Dt(V(q, "dateFrom")), to = Dt(V(q, "dateTo"));
        if (from > to) return [State(Ret, "InvalidPeriodError", "dateFrom is after dateTo")];
        var dir = V(q, "messageDirection");
        var all = Messages(V(q, "traderID"));
        var sel = all.Where(m => m.Date >= from && m.Date <= to && (dir == null || m.In == (dir == "InComing"))).ToList();
        string Key(Msg m) => Has(m.Lrn) ? m.Lrn : m.Mrn;
        return
        [
            State(Ret, "OK", $"{sel.Count} message(s) from {D(from)} to {D(to)}"),
            sel.GroupBy(Key).Select(gr => Result("retrievalResults", all.Where(m => Key(m) == gr.Key).ToList(), gr.ToList())),
            sel.Select(MessageElement),
        ];
    }

    // ---------------------------------------------------------------- Belmenia data
    // Field lists (name:type; s string, i int, l long, d double, b bool, t date) of the types the gets return, in their order.
    const string CostsSpec = "FakturaRb:i DatPresm:t LRN:s MRN:s RefBr:s Dekla1:s Dekla2:s Dekla3:s KomRB:s Komintent:s KomintentAdr:s KomintentMesto:s " +
        "Komintent4Red:s KomintentDB:s StrFirmaRBr:i IsprIzvSN:s IsprIzvAdr:s IsprIzv3Red:s IsprIzv4Red:s PrijCarS:s CarOESN_PrijCarS:s IzlCarS:s " +
        "CarOESN_IzlCarS:s PretDokAWB:s Naimenovanie:s FinBanZak:i FinBanZakD:t TranspGS:s PsredN:s PrevSredRegP:s PrevSredZemjaP:s ParitetS:s ParitetN:s " +
        "ParitetMesto:s ParitetMestoS:s VredValS:s ValutaNaziv:s VaziZa:i KursVal:d NetoVk:d TrosFakVk:d FaktVredVK:d KoletiBr:i BrutoTezVk:d VkNaimen:i " +
        "NTRS:s NPlakNTPN:s ZemjaNamS:s ZemjaIzvS:s ZemjaPotN:s ZemjaNapS:s ZemjaTrgS:s RegBrS:s RegBr:s RegBrD:t UtvBrS:s UtvBr:s UtvBrD:t ResBr1:s " +
        "ResBr1D:t ResBr1N:s ResBr2:s ResBr2D:t ResBr2N:s ResBr3:s ResBr3D:t ResBr3N:s Utvrdeno:b PominalaGranica:b KontBr:s KontBrD:t Zakluceno:b " +
        "Zastapuvanje:s ZastapuvanjeSped:s";
    const string Ids = "CompaniesID:i LocationsID:i OrgUnitsID:i UsersID:i KorLokID:i KorRBR:i KorLokRBR:i KorLiceRBR:i ";
    const string HeadSpec = "ID:l DeclarationID:l LogsID:l TrosociHeadDateIns:t " + Ids + CostsSpec + " FaktDA_NE:b StateRec:s CallDateTime:t TrosociHead_TS:t";
    const string ItemSpec = "ID:l DeclarationID:l LogsID:l TrosociHeadID:l TrosociItemDateIns:t " + Ids + "FakturaRB:i DatPresm:t LRN:s TrosokRBr:i " +
        "tblStavSIFID:l StavRBR:s StavSIF:s TrosokVredDEN:d GrSubjBr:s TrosokFirma:s TrosokFirmaDB:s TrosokFirmaNaziv:s TrosokDokBr:s TrosokDokD:t StavNAZ:s " +
        "VredValS:s StateRec:s CallDateTime:t TrosociItem_TS:t";
    const string StavSpec = "KorRBR:i StavRBR:s StavSIF:s StafTip:s StavNAZ:s StavEdNabCena:d StavEdCena:d StavDDV:d StavNAZAng:s StavTip2:s StavDef:b isActive:b iKodStrMak:i";
    const string CertSpec = "ID:i KorRBR:i SerialNumber:s Thumbprint:s Subject:s Issuer:s EffectiveDate:t ExpirationDate:t IsActive:b";
    const string UserSpec = "ID:i KorLokID:i KorRBR:i KorLokRBR:i KorLiceRBR:i UserName:s CertSerialNumber:s IsActive:b";
    const string CompSpec = "ID:i KorRBR:i TraderID:s Name:s Address:s AddressPostal:s PostalCode:s Cyty:s IsActive:b " +
        "Companies_desc:s UserName_cr:s UserName_ch:s Companies_dat_cr:t Companies_dat_ch:t Companies_TS:t";
    const string LocSpec = "ID:i KorRBR:i CompaniesID:i KorLokRBR:i Name:s IsActive:b " +
        "Locations_desc:s LokationCode:s UserName_cr:s UserName_ch:s Locations_dat_cr:t Locations_dat_ch:t Locations_TS:t";
    const string OrgSpec = "ID:i KorRBR:i CompaniesID:i LocationsID:i KorLokID:i KorLokRBR:i KorLokRBBR_1:i Name:s IsActive:b OrgUnitCode:s KorLoz:s OrgUnits_desc:s " +
        "KorLoz_1:s Location:s SqlServer:s SqlDatabase:s SqlDatabase2:s SqlUser:s SqlPassword:s UserName_cr:s UserName_ch:s OrgUnits_dat_cr:t OrgUnits_dat_ch:t OrgUnits_TS:t";
    const string DevSpec = "ID:i CompaniesID:i LocationsID:i KorRBR:i KorLokRBR:i IsActive:b UserName:s Password:s " +
        "Devices_desc:s UserName_cr:s UserName_ch:s Devices_TS:t Devices_dat_cr:t Devices_dat_ch:t";
    const string MacSpec = "ID:i DevicesID:i CompaniesID:i LocationsID:i KorRBR:i KorLokRBR:i MacPhysAddrNo:i MacPhysAddr:s IsActive:b TranspName:s " +
        "DevicesMacAddress_desc:s UserName_cr:s UserName_ch:s DevicesMacAddress_dat_cr:t DevicesMacAddress_dat_ch:t DevicesMacAddress_TS:t";

    static Row Flat(XElement e) { var r = new Row(); foreach (var c in e.Elements().Where(c => !Nil(c) && !c.HasElements)) r[c.Name.LocalName] = c.Value; return r; }
    static List<Row> Rows(XElement array) => array?.Elements().Where(e => !Nil(e)).Select(Flat).ToList() ?? [];
    static bool Refused(IEnumerable<Row> rows) => rows.Any(r => r.Values.Any(v => v.Contains("REFUSE")));
    static string Get(Row r, string k) => r.GetValueOrDefault(k) is string v && Has(v) ? v : "0";

    // An object of a returned type: every field of its spec, taken from the kept row (or from extra), missing ones filled: "" / 0 /
    // false / for dates (none, or before 1900, which SQL Server refuses) the time it was kept for service stamps, else 1900-01-01.
    static XElement Obj(XNamespace ns, string name, string spec, Row r, Func<string, string> extra = null) => new(ns + name,
        spec.Split(' ').Select(f =>
        {
            string n = f[..^2], v = extra?.Invoke(n) ?? r.GetValueOrDefault(n);
            return new XElement(Bel + n, f[^1] switch
            {
                's' => v ?? "",
                'b' => v == "true" || v == "1" ? "true" : "false",
                't' => DateTime.TryParse(v, Inv, DateTimeStyles.None, out var d) && d.Year >= 1900 ? v
                    : Regex.IsMatch(n, "_TS$|DateIns$|^CallDateTime$|_dat_") ? r.GetValueOrDefault("_stored") ?? Now() : "1900-01-01T00:00:00",
                _ => Has(v) ? v : "0",
            });
        }));

    static XElement[] List(XNamespace ns, string item, string spec, List<Row> rows) => rows.Count == 0 ? null : rows.Select(r => Obj(ns, item, spec, r)).ToArray();

    // Kept rows whose given keys equal the call's parameters of the same name (a parameter 0 matches any).
    static List<Row> Match(string table, XElement op, params string[] keys)
    {
        var wanted = keys.ToDictionary(k => k, k => Has(V(op, k)) ? V(op, k).Trim() : "0");
        lock (Lk) return Tab(table).Where(r => keys.All(k => wanted[k] == "0" || Get(r, k) == wanted[k])).ToList();
    }

    // A row without its ID (0) gets the one of the row it replaces, else a new one, as the service's database would give it.
    static void Upsert(string table, Row r, string[] keys)
    {
        r["_stored"] = Now();
        var t = Tab(table);
        var old = t.FirstOrDefault(x => keys.All(k => Get(x, k) == Get(r, k)));
        if (r.ContainsKey("ID") && Get(r, "ID") == "0")
            r["ID"] = old != null ? Get(old, "ID") : (t.Select(x => long.TryParse(Get(x, "ID"), out var i) ? i : 0).DefaultIfEmpty(0).Max() + 1).ToString();
        t.RemoveAll(x => keys.All(k => Get(x, k) == Get(r, k)));
        t.Add(r);
    }

    // Submissions answer 1 done, 2 request without its key, 3 nothing (usable) submitted, 4 refused ("REFUSE" in a text field).
    static int Keep(List<(string table, List<Row> rows, string[] keys)> sets)
    {
        if (sets.All(s => s.rows.Count == 0)) return 3;
        if (Refused(sets.SelectMany(s => s.rows))) return 4;
        lock (Lk) { foreach (var (table, rows, keys) in sets) foreach (var r in rows) Upsert(table, r, keys); Save(); }
        return 1;
    }

    static int SubmitRows(XElement op, string param, string table, params string[] keys)
    {
        var rows = Rows(P(op, param));
        foreach (var r in rows.Where(r => Get(r, "KorRBR") == "0")) r["KorRBR"] = V(op, "KorRBR") ?? "0";
        return Keep([(table, rows, keys)]);
    }

    static int SubmitRow(XElement e, string required, string table, params string[] keys) =>
        e == null || !Has(Flat(e).GetValueOrDefault(required)) ? 3 : Keep([(table, [Flat(e)], keys)]);

    static int SubmitCompanies(XElement cp) => Keep([("companies", Rows(P(cp, "companies")), ["KorRBR", "ID"]),
        ("locations", Rows(P(cp, "locations")), ["KorRBR", "ID"]), ("orgUnits", Rows(P(cp, "orgUnits")), ["KorRBR", "ID"])]);

    static XElement[] GetCompanies(XElement op)
    {
        var companies = Match("companies", op, "KorRBR");
        return companies.Count == 0 ? null :
        [
            new XElement(Bel + "companies", companies.Select(r => Obj(Bel, "stpGetCompaniesResult", CompSpec, r))),
            new XElement(Bel + "locations", Match("locations", op, "KorRBR", "KorLokRBR").Select(r => Obj(Bel, "stpGetLocationsResult", LocSpec, r))),
            new XElement(Bel + "orgUnits", Match("orgUnits", op, "KorRBR", "KorLokRBR", "KorLokID").Select(r => Obj(Bel, "stpGetOrgUnitsResult", OrgSpec, r))),
        ];
    }

    static int SubmitDevices(XElement op)
    {
        var dc = P(op, "devicesConf");
        List<Row> devices = Rows(P(dc, "devices")), macs = Rows(P(dc, "macAddress"));
        foreach (var r in devices.Concat(macs))
            foreach (var k in new[] { "KorRBR", "KorLokRBR" }.Where(k => Get(r, k) == "0")) r[k] = V(op, k) ?? "0";
        return Keep([("devices", devices, ["KorRBR", "KorLokRBR", "UserName"]), ("macAddresses", macs, ["KorRBR", "KorLokRBR", "MacPhysAddr"])]);
    }

    static XElement[] GetDevices(XElement op)
    {
        List<Row> devices = Match("devices", op, "KorRBR", "KorLokRBR"), macs = Match("macAddresses", op, "KorRBR", "KorLokRBR");
        return devices.Count + macs.Count == 0 ? null :
        [
            new XElement(Bel + "devices", devices.Select(r => Obj(Bel, "stpGetDevicesResult", DevSpec, r))),
            new XElement(Bel + "macAddress", macs.Select(r => Obj(Bel, "stpGetDevicesMacAddressResult", MacSpec, r))),
        ];
    }

    // Costs are kept per KorRBR and LRN (the last parameter; else the LRN of the first row), the call's Kor* keys on every row.
    static int SubmitCosts(XElement op)
    {
        List<Row> heads = Rows(P(op, "costs")), items = Rows(P(op, "costsItem"));
        if (heads.Count == 0) return 3;
        if (Refused(heads.Concat(items))) return 4;
        var key = Has(V(op, "LRN")) ? V(op, "LRN").Trim() : heads[0].GetValueOrDefault("LRN");
        if (!Has(key)) return 2;
        string kor = V(op, "KorRBR") ?? "0", now = Now();
        lock (Lk)
        {
            long id = Tab("costsHeads").Concat(Tab("costsItems")).Select(r => long.Parse(Get(r, "ID"))).DefaultIfEmpty(0).Max();
            foreach (var t in new[] { "costsHeads", "costsItems" }) Tab(t).RemoveAll(r => r["_key"] == key && Get(r, "KorRBR") == kor);
            foreach (var r in heads.Concat(items))
            {
                r["_key"] = key; r["_stored"] = now; r["ID"] = (++id).ToString(); r["TrosociHeadID"] = heads[0]["ID"];
                foreach (var k in new[] { "KorLokID", "KorRBR", "KorLokRBR", "KorLiceRBR" }) r[k] = V(op, k) ?? "0";
            }
            Tab("costsHeads").AddRange(heads);
            Tab("costsItems").AddRange(items);
            Save();
        }
        return 1;
    }

    static XElement[] GetCosts(XElement op)
    {
        string key = V(op, "LRN")?.Trim(), kor = V(op, "KorRBR") ?? "0";
        lock (Lk)
        {
            var heads = Tab("costsHeads").Where(r => Get(r, "KorRBR") == kor && Has(key) && (r["_key"] == key || r.GetValueOrDefault("LRN") == key || r.GetValueOrDefault("MRN") == key)).ToList();
            if (heads.Count == 0) return [];   // a CostsHI with neither head nor items
            var keys = heads.Select(r => r["_key"]).ToHashSet();
            var items = Tab("costsItems").Where(r => Get(r, "KorRBR") == kor && keys.Contains(r["_key"])).ToList();
            string IdOf(string table, Row r, params string[] ks) => Tab(table).LastOrDefault(x => ks.All(k => Get(x, k) == Get(r, k)))?.GetValueOrDefault("ID");
            string Common(string n, Row r) => n switch
            {
                "DeclarationID" => (Tab("declarations").FindLastIndex(d => d["lrn"] == r.GetValueOrDefault("LRN")) + 1).ToString(),
                "CompaniesID" => IdOf("companies", r, "KorRBR"),
                "LocationsID" => IdOf("locations", r, "KorRBR", "KorLokRBR"),
                "OrgUnitsID" => IdOf("orgUnits", r, "KorRBR", "KorLokRBR", "KorLokID"),
                "UsersID" => IdOf("users", r, "KorRBR", "KorLiceRBR"),
                "StateRec" => "I",
                _ => null,
            };
            return
            [
                new XElement(Bel + "head", heads.Select(r => Obj(Bel, "TrosociHead", HeadSpec, r, n => n == "FaktDA_NE"
                    ? (double.TryParse(r.GetValueOrDefault("FaktVredVK"), Inv, out var v) && v > 0).ToString().ToLowerInvariant() : Common(n, r)))),
                new XElement(Bel + "items", items.Select(r => Obj(Bel, "TrosociItem", ItemSpec, r, n => n switch
                {
                    "GrSubjBr" => int.TryParse(r.GetValueOrDefault("GrSubjBr"), out var ch) && ch > 0 ? ((char)ch).ToString() : "",
                    "tblStavSIFID" => (Tab("tariffItems").FindIndex(s => Get(s, "KorRBR") == kor && s.GetValueOrDefault("StavSIF") == r.GetValueOrDefault("StavSIF")) + 1).ToString(),
                    _ => Common(n, r),
                }))),
            ];
        }
    }

    // ---------------------------------------------------------------- TARIC calculation
    // Rates by HS chapter (first two digits of the commodity code): duty % of the customs value, specific duty MKD per kg net,
    // VAT % of (customs value + duty + additional expenses), document the goods need (N853: veterinary entry document).
    // Unknown chapter: an alert (level 2, code 100), no duty, VAT 18%. Preference code 3xx: duty 0. Export procedure (10, 11, 21,
    // 22, 23, 31): no taxes. Values in the SAD's currency (CUR) are converted to the answer's (QINF) by the Fx table. All amounts are
    // whole denars: the program parses them with double.Parse under its mk-MK culture, where "." is the group separator.
    static readonly Dictionary<string, (string Descr, double Duty, double PerKg, double Vat, string Doc)> Rates = new()
    {
        ["02"] = ("Meat and edible meat offal", 20, 30, 5, "N853"), ["04"] = ("Dairy produce; eggs; honey", 15, 0, 5, "N853"),
        ["08"] = ("Edible fruit and nuts", 10, 0, 5, null), ["09"] = ("Coffee, tea, mate and spices", 5, 0, 5, null),
        ["22"] = ("Beverages, spirits and vinegar", 25, 0, 18, null), ["30"] = ("Pharmaceutical products", 0, 0, 5, null),
        ["39"] = ("Plastics and articles thereof", 5, 0, 18, null), ["61"] = ("Apparel, knitted or crocheted", 15, 0, 18, null),
        ["62"] = ("Apparel, not knitted or crocheted", 15, 0, 18, null), ["64"] = ("Footwear", 12, 0, 18, null),
        ["84"] = ("Machinery and mechanical appliances", 2, 0, 18, null), ["85"] = ("Electrical machinery and equipment", 3, 0, 18, null),
        ["87"] = ("Vehicles other than railway", 10, 0, 18, null), ["94"] = ("Furniture, bedding, lamps", 5, 0, 18, null),
    };
    static readonly Dictionary<string, double> Fx = new() { ["MKD"] = 1, ["EUR"] = 61.5, ["USD"] = 57, ["CHF"] = 64, ["GBP"] = 72 };
    static readonly Dictionary<string, string> Countries = new()
    {
        ["CN"] = "China", ["DE"] = "Germany", ["IT"] = "Italy", ["GR"] = "Greece", ["BG"] = "Bulgaria", ["RS"] = "Serbia", ["TR"] = "Turkey", ["US"] = "United States",
    };

    static string F(double x) => Math.Round(x, MidpointRounding.AwayFromZero).ToString("0", Inv);
    static double Num(string s) => !Has(s) ? 0 : double.TryParse(s.Trim().Replace(',', '.'), NumberStyles.Float, Inv, out var v) ? v : throw new Refusal($"TARIC_query: '{s}' is not a number");
    static XElement C(string name, params object[] content) => new(Calc + name, content);

    static XElement Tax(int nr, double @base, double rate, double amount, string fee, string baseSigle, string rateSigle) =>
        C("tax_element", new XAttribute("nr", "E" + nr), C("tax_base", F(@base)), C("tax_rate", F(rate)), C("tax_amount", F(amount)), C("fee_code", fee),
          C("baseSigle", baseSigle), C("rateSigle", rateSigle), C("display_rate", F(rate)), C("display_base", F(@base)), C("display_amount", F(amount)));

    static XElement Mea(int id, string serie, string code, string text, params XElement[] taxes) =>
        C("MEA", new XAttribute("id", id), new XAttribute("dispId", id), new XAttribute("mtSerie", serie), new XAttribute("isSecurity", "false"),
          C("mea_id", new XAttribute("code", code), new XAttribute("shortDesc", text), new XAttribute("hidden", "false")), C("TAX", new XAttribute("id", id), taxes));

    static (string, string) Taric(XElement calculate)
    {
        var text = Desc(calculate, "TARIC_query")?.Value;
        if (!Has(text)) throw new Refusal("calculate carries no TARIC_query");
        XElement q;
        try { q = XElement.Parse(NoDecl(text.Trim())); }
        catch (Exception e) { throw new Refusal("TARIC_query is not XML: " + e.Message); }
        var sad = Desc(q, "SAD") ?? throw new Refusal("TARIC_query has no SAD");
        var qinf = Desc(q, "QINF");
        string Q(string n, string def) => Desc(qinf, n)?.Attribute("Id")?.Value ?? (Has(First(qinf, n)) ? First(qinf, n) : def);
        string tr = Q("transaction", "T1"), lang = Q("language", "EN"), cur = Q("currency", "MKD").ToUpperInvariant();
        var vcur = (First(Desc(sad, "CUR"), "currency") ?? cur).ToUpperInvariant();
        if (!Fx.ContainsKey(cur) || !Fx.ContainsKey(vcur)) throw new Refusal($"TARIC_query: unknown currency {vcur} / {cur}");
        double fx = Fx[vcur] / Fx[cur], total = 0;
        var items = new List<XElement>();
        foreach (var it in sad.Descendants().Where(e => e.Name.LocalName == "ITM"))
        {
            string nbr = (Desc(it, "GDS")?.Attribute("nbr")?.Value ?? "").Trim(), geo = First(it, "geo_area_id") ?? "";
            string proc = First(it, "eu_proc_code") ?? "", pref = First(it, "pref_code") ?? "";
            double value = Num(First(it, "customs_value")) * fx, extra = Num(First(it, "additional_expenses")) * fx, kg = Num(First(it, "net_weight"));
            var docs = it.Descendants().Where(e => e.Name.LocalName == "doc_id").Select(e => e.Value.Trim()).Where(Has).ToList();
            bool known = nbr.Length >= 2 && Rates.ContainsKey(nbr[..2]), export = Regex.IsMatch(proc, "^(10|11|21|22|23|31)"), preferential = pref.StartsWith('3');
            var rate = known ? Rates[nbr[..2]] : ("Commodity code not in the tariff", 0, 0, 18, null);
            var x = new List<object>
            {
                new XAttribute("id", int.TryParse(it.Attribute("id")?.Value, out var n) ? n : items.Count + 1), new XAttribute("isExport", export ? "true" : "false"),
                C("GDS", new XAttribute("nbr", nbr), C("gds_descr", rate.Descr), C("gds_ind", known ? 1 : 0)),
                C("GEO", C("geo_area_id", geo), C("geo_area_descr", Countries.GetValueOrDefault(geo, geo))),
            };
            if (!known)
                x.Add(C("ALRT", new XAttribute("id", 1), C("alrt_level", 2), C("alrt_code", 100),
                    C("alrt_text", $"Commodity code '{nbr}' is not in the tariff: no duty measure applied")));
            double duty = 0, vat = 0;
            if (!export)
            {
                double dutyRate = preferential ? 0 : rate.Duty, perKg = preferential ? 0 : rate.PerKg;
                duty = Math.Round(value * dutyRate / 100 + kg * perKg, MidpointRounding.AwayFromZero);
                var taxes = new List<XElement> { Tax(1, value, dutyRate, value * dutyRate / 100, "A00", cur, "%") };
                if (perKg > 0) taxes.Add(Tax(2, kg, perKg, kg * perKg, "A00", "KGM", cur + "/KGM"));
                if (known) x.Add(Mea(1, "C", preferential ? "142" : "103", preferential ? "Tariff preference" : "Third country duty", taxes.ToArray()));
                double vatBase = value + duty + extra;
                vat = Math.Round(vatBase * rate.Vat / 100, MidpointRounding.AwayFromZero);
                x.Add(Mea(2, "V", "VAT", "Value added tax", Tax(1, vatBase, rate.Vat, vat, "B00", cur, "%")));
                if (rate.Doc != null && !docs.Contains(rate.Doc)) x.Add(C("missCerts", C("missCert", rate.Doc)));
                var bad = docs.Where(d => !Regex.IsMatch(d, "^[A-Z0-9]{4}$")).ToList();
                if (bad.Count > 0) x.Add(C("missErrCerts", bad.Select(d => C("missCert", d))));
                var unneeded = docs.Except(bad).Where(d => d != rate.Doc).ToList();
                if (unneeded.Count > 0) x.Add(C("unnCerts", unneeded.Select(d => C("unnCer", d))));
            }
            x.Add(C("fullAmountDuties", F(duty + vat)));
            total += duty + vat;
            items.Add(C("ITM", x.ToArray()));
        }
        var answer = C("TARIC_answer", new XAttribute("id", q.Attribute("id")?.Value ?? "SADSCREEN"),
            C("QINF", C("transaction", new XAttribute("Id", tr), tr), C("language", new XAttribute("Id", lang), lang), C("currency", new XAttribute("Id", cur), cur)),
            C("SAD", items));
        var xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + new XElement(Env + "Envelope", new XAttribute(XNamespace.Xmlns + "soapenv", Env),
            new XAttribute(XNamespace.Xmlns + "xsi", Xsi), new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"),
            new XElement(Env + "Body", new XElement(CalcOp + "calculateResponse", new XAttribute(XNamespace.Xmlns + "ns1", CalcOp),
                new XAttribute(Env + "encodingStyle", "http://schemas.xmlsoap.org/soap/encoding/"),
                new XElement("calculateReturn", new XAttribute(Xsi + "type", "xsd:string"), answer.ToString(SaveOptions.DisableFormatting))))).ToString(SaveOptions.DisableFormatting);
        return (xml, $"{items.Count} item(s), {F(total)} {cur} due");
    }
}
