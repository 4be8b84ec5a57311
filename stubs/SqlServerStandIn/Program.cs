// Stand-in for Microsoft SQL Server: speaks TDS 7.x (what Mono's SqlClient sends) on 127.0.0.1 and hands each request to PostgreSQL.
// Login user/password -> PostgreSQL role; Initial Catalog -> database; SQL batch -> its text ([name] quoting removed);
// RPC "dbo.spX" with @A,@B -> SELECT * FROM dbo.spX(a => $1, b => $2); sp_executesql -> the statement with its @parameters.
// Port: the first argument. PostgreSQL: 127.0.0.1, port env PGPORT (default 54329).
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

static class StandIn
{
    public static int PgPort = 54329;
    public static void Log(string s) => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + s);

    static void Main(string[] args)
    {
        int port = int.Parse(args[0]);
        if (int.TryParse(Environment.GetEnvironmentVariable("PGPORT"), out var q)) PgPort = q;
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Log($"SQL Server stand-in listening on 127.0.0.1:{port}, PostgreSQL at 127.0.0.1:{PgPort}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>Builds a TDS token stream (little-endian).</summary>
sealed class TdsWriter
{
    public readonly MemoryStream S = new();
    public void U8(int v) => S.WriteByte((byte)v);
    public void U16(int v) { U8(v); U8(v >> 8); }
    public void U32(uint v) { U16((int)(v & 0xFFFF)); U16((int)(v >> 16)); }
    public void I32(int v) => U32((uint)v);
    public void U64(ulong v) { U32((uint)v); U32((uint)(v >> 32)); }
    public void Bytes(byte[] b) => S.Write(b, 0, b.Length);
    public void BVar(string s) { s ??= ""; if (s.Length > 255) s = s[..255]; U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVar(string s) { s ??= ""; if (s.Length > 8000) s = s[..8000]; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void Append(TdsWriter o) => o.S.WriteTo(S);

    public void Token(byte tok, Action<TdsWriter> body)
    {
        var b = new TdsWriter(); body(b);
        U8(tok); U16((int)b.S.Length); b.S.WriteTo(S);
    }
    // tok: 0xFD DONE, 0xFE DONEPROC, 0xFF DONEINPROC; status: 0x01 more, 0x02 error, 0x10 count, 0x20 attention
    public void Done(int tok, int status, int curCmd, long rows) { U8(tok); U16(status); U16(curCmd); U64((ulong)Math.Max(rows, 0)); }
    public void Error(int number, int cls, string msg) => Token(0xAA, b =>
    {
        b.I32(number); b.U8(1); b.U8(cls); b.UsVar(msg); b.BVar("RENVELIO-STANDIN"); b.BVar(""); b.I32(1);
    });
    public void Env(int type, string nv, string ov) => Token(0xE3, b => { b.U8(type); b.BVar(nv); b.BVar(ov); });
    public void EnvBytes(int type, byte[] nv, byte[] ov) => Token(0xE3, b => { b.U8(type); b.U8(nv.Length); b.Bytes(nv); b.U8(ov.Length); b.Bytes(ov); });
}

/// <summary>One TDS parameter of an RPC request: its name (without '@'), TDS type and value (null for NULL).</summary>
sealed class Arg
{
    public string Name; public byte TdsType; public int MaxLen; public bool Output; public object Value; public NpgsqlDbType PgType;
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public NpgsqlParameter ToNpgsql(bool typed, bool named)
    {
        var p = named ? new NpgsqlParameter { ParameterName = Name } : new NpgsqlParameter();
        if (typed) { p.NpgsqlDbType = PgType; p.Value = Value ?? DBNull.Value; }
        else { p.NpgsqlDbType = NpgsqlDbType.Unknown; p.Value = Value == null ? DBNull.Value : ToText(Value); }
        return p;
    }

    // Text that PostgreSQL reads back into whatever type the context wants (sent with type "unknown").
    static string ToText(object v) => v switch
    {
        bool b => b ? "1" : "0",
        DateTime dt => dt.ToString("yyyy-MM-dd HH:mm:ss.ffffff", Inv),
        DateTimeOffset dto => dto.ToString("yyyy-MM-dd HH:mm:ss.ffffffzzz", Inv),
        byte[] bytes => "\\x" + Convert.ToHexString(bytes),
        IFormattable f => f.ToString(null, Inv),
        _ => v.ToString(),
    };
}

/// <summary>Reads request payloads (little-endian).</summary>
sealed class TdsReader
{
    readonly byte[] d; public int Pos;
    public TdsReader(byte[] data, int pos = 0) { d = data; Pos = pos; }
    public bool More => Pos < d.Length;
    public byte Peek => d[Pos];
    public byte U8() => d[Pos++];
    public ushort U16() { var v = BitConverter.ToUInt16(d, Pos); Pos += 2; return v; }
    public uint U32() { var v = BitConverter.ToUInt32(d, Pos); Pos += 4; return v; }
    public int I32() => (int)U32();
    public ulong U64() { var v = BitConverter.ToUInt64(d, Pos); Pos += 8; return v; }
    public byte[] Bytes(int n) { var b = new byte[n]; Array.Copy(d, Pos, b, 0, n); Pos += n; return b; }
    public string Ucs2(int chars) { var s = Encoding.Unicode.GetString(d, Pos, chars * 2); Pos += chars * 2; return s; }
    public string BVar() => Ucs2(U8());
    public void SkipAllHeaders() { if (d.Length >= 4) { uint total = BitConverter.ToUInt32(d, 0); if (total >= 4 && total <= d.Length) Pos = (int)total; } }

    public byte[] Plp()
    {
        ulong total = U64();
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (uint n; (n = U32()) != 0; Pos += (int)n) ms.Write(d, Pos, (int)n);
        return ms.ToArray();
    }

    static readonly DateTime Base1900 = new(1900, 1, 1);

    /// <summary>Reads one RPC parameter: name, status, TYPE_INFO and value.</summary>
    public Arg Param()
    {
        var a = new Arg { Name = BVar().TrimStart('@') };
        a.Output = (U8() & 1) != 0;
        byte t = a.TdsType = U8();
        switch (t)
        {
            // fixed-length types
            case 0x30: a.Value = Fixed(0x26, 1); break;   // INT1
            case 0x34: a.Value = Fixed(0x26, 2); break;   // INT2
            case 0x38: a.Value = Fixed(0x26, 4); break;   // INT4
            case 0x7F: a.Value = Fixed(0x26, 8); break;   // INT8
            case 0x32: a.Value = Fixed(0x68, 1); break;   // BIT
            case 0x3B: a.Value = Fixed(0x6D, 4); break;   // FLT4
            case 0x3E: a.Value = Fixed(0x6D, 8); break;   // FLT8
            case 0x3A: a.Value = Fixed(0x6F, 4); break;   // DATETIM4
            case 0x3D: a.Value = Fixed(0x6F, 8); break;   // DATETIME
            case 0x7A: a.Value = Fixed(0x6E, 4); break;   // MONEY4
            case 0x3C: a.Value = Fixed(0x6E, 8); break;   // MONEY
            // byte-length types
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E: case 0x24:
                { a.MaxLen = U8(); int len = U8(); a.Value = len == 0 ? null : Fixed(t, len); break; }
            case 0x6A: case 0x6C: // DECIMALN, NUMERICN
                {
                    a.MaxLen = U8(); U8(); int scale = U8(); int len = U8();
                    if (len == 0) break;
                    bool neg = U8() == 0; var mag = new BigInteger(Bytes(len - 1), isUnsigned: true);
                    a.Value = (neg ? -1m : 1m) * decimal.Parse(mag.ToString(), CultureInfo.InvariantCulture) / (decimal)Math.Pow(10, scale);
                    break;
                }
            case 0x28: { int len = U8(); if (len > 0) a.Value = DateTime.MinValue.AddDays(Int24()); break; } // DATEN
            case 0x29: case 0x2A: case 0x2B: // TIMEN, DATETIME2N, DATETIMEOFFSETN
                {
                    int scale = U8(); int len = U8();
                    if (len == 0) break;
                    int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    var tb = new byte[8]; Array.Copy(Bytes(tlen), tb, tlen);
                    var time = TimeSpan.FromTicks((long)BitConverter.ToUInt64(tb, 0) * (long)Math.Pow(10, 7 - scale));
                    if (t == 0x29) { a.Value = time; break; }
                    var dt = DateTime.MinValue.AddDays(Int24()).Add(time);
                    if (t == 0x2B) { short off = (short)U16(); a.Value = new DateTimeOffset(dt, TimeSpan.Zero).ToOffset(TimeSpan.FromMinutes(off)).DateTime; }
                    else a.Value = dt;
                    break;
                }
            // ushort-length types
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
                {
                    a.MaxLen = U16();
                    bool isChar = t is 0xA7 or 0xAF or 0xE7 or 0xEF;
                    if (isChar) Bytes(5); // collation
                    byte[] raw;
                    if (a.MaxLen == 0xFFFF) raw = Plp();
                    else { int len = U16(); raw = len == 0xFFFF ? null : Bytes(len); }
                    a.Value = raw == null ? null : !isChar ? raw : t is 0xE7 or 0xEF ? Encoding.Unicode.GetString(raw) : Encoding.Latin1.GetString(raw);
                    break;
                }
            // long-length types: TEXT, NTEXT, IMAGE
            case 0x23: case 0x63: case 0x22:
                {
                    a.MaxLen = I32();
                    if (t != 0x22) Bytes(5);
                    int len = I32();
                    if (len >= 0) { var raw = Bytes(len); a.Value = t == 0x63 ? Encoding.Unicode.GetString(raw) : t == 0x23 ? Encoding.Latin1.GetString(raw) : raw; }
                    break;
                }
            case 0xF1: // XML
                {
                    if (U8() != 0) { BVar(); BVar(); Ucs2(U16()); }
                    var raw = Plp(); a.Value = raw == null ? null : Encoding.Unicode.GetString(raw);
                    break;
                }
            default: throw new NotSupportedException($"TDS parameter type 0x{t:X2} of @{a.Name}");
        }
        a.PgType = t switch
        {
            0x30 or 0x34 => NpgsqlDbType.Smallint,
            0x38 => NpgsqlDbType.Integer,
            0x7F => NpgsqlDbType.Bigint,
            0x26 => a.MaxLen switch { 1 or 2 => NpgsqlDbType.Smallint, 8 => NpgsqlDbType.Bigint, _ => NpgsqlDbType.Integer },
            0x32 or 0x68 => NpgsqlDbType.Boolean,
            0x3B => NpgsqlDbType.Real,
            0x3E or 0x6D => NpgsqlDbType.Double,
            0x7A or 0x3C or 0x6E or 0x6A or 0x6C => NpgsqlDbType.Numeric,
            0x3A or 0x3D or 0x6F or 0x2A or 0x2B => NpgsqlDbType.Timestamp,
            0x28 => NpgsqlDbType.Date,
            0x29 => NpgsqlDbType.Time,
            0xA5 or 0xAD or 0x22 => NpgsqlDbType.Bytea,
            _ => NpgsqlDbType.Text,
        };
        if (a.Value is byte b1) a.Value = (short)b1;
        if (a.Value is Guid g) a.Value = g.ToString();
        if (a.PgType == NpgsqlDbType.Text && a.Value != null && a.Value is not string) a.Value = a.Value.ToString();
        return a;
    }

    int Int24() { int v = d[Pos] | d[Pos + 1] << 8 | d[Pos + 2] << 16; Pos += 3; return v; }

    // Value of a byte-length type (INTN, BITN, FLTN, DATETIMN, MONEYN, GUID) of the given data length.
    object Fixed(byte t, int len)
    {
        switch (t)
        {
            case 0x26: return len switch { 1 => (object)U8(), 2 => (short)U16(), 4 => I32(), _ => (long)U64() };
            case 0x68: return U8() != 0;
            case 0x6D: return len == 4 ? BitConverter.ToSingle(Bytes(4)) : BitConverter.ToDouble(Bytes(8));
            case 0x6F:
                if (len == 4) { int days = U16(), mins = U16(); return Base1900.AddDays(days).AddMinutes(mins); }
                { int days = I32(); uint t300 = U32(); return Base1900.AddDays(days).AddMilliseconds(Math.Round(t300 * 10 / 3.0)); }
            case 0x6E:
                if (len == 4) return I32() / 10000m;
                { long hi = I32(); long lo = U32(); return (hi << 32 | lo) / 10000m; }
            case 0x24: return new Guid(Bytes(16));
        }
        throw new NotSupportedException($"TDS type 0x{t:X2}");
    }
}

/// <summary>One client connection: one thread, one PostgreSQL connection.</summary>
sealed class Session
{
    readonly TcpClient client;
    readonly NetworkStream ns;
    NpgsqlConnection pg;
    int packetSize = 4096;
    byte packetId;
    bool inTransaction;
    long transactionId;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    static readonly string[] SpecialProcs = { null, "sp_cursor", "sp_cursoropen", "sp_cursorprepare", "sp_cursorexecute", "sp_cursorprepexec",
        "sp_cursorunprepare", "sp_cursorfetch", "sp_cursoroption", "sp_cursorclose", "sp_executesql", "sp_prepare", "sp_execute",
        "sp_prepexec", "sp_prepexecrpc", "sp_unprepare" };

    public Session(TcpClient c) { client = c; ns = c.GetStream(); client.NoDelay = true; }

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, status, data) = ReadMessage();
                if (data == null) break;
                var w = new TdsWriter();
                if ((status & 0x18) != 0) ResetConnection();
                switch (type)
                {
                    case 18: Prelogin(w); break;
                    case 16: if (!Login(data, w)) { Send(w); return; } break;
                    case 1: Batch(data, w); break;
                    case 3: Rpc(data, w); break;
                    case 14: TransactionRequest(data, w); break;
                    // The previous request has already run to completion before the next packet is
                    // read, so an attention cannot interrupt anything as it would on SQL Server.
                    // It is only acknowledged with a DONE carrying the attention bit.
                    case 6: w.Done(0xFD, 0x20, 0, 0); break; // attention
                    default: w.Error(50000, 16, $"TDS packet type {type} not supported by the stand-in"); w.Done(0xFD, 0x02, 0, 0); break;
                }
                Send(w);
            }
        }
        catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
        catch (Exception e) { StandIn.Log("session failed: " + e); }
        finally { pg?.Dispose(); client.Close(); }
    }

    // ---------- transport ----------

    bool ReadExact(byte[] buf, int n)
    {
        for (int got = 0; got < n;) { int r = ns.Read(buf, got, n - got); if (r <= 0) return false; got += r; }
        return true;
    }

    (int type, int status, byte[] data) ReadMessage()
    {
        var body = new MemoryStream(); var h = new byte[8]; int type = 0, status = 0, first = -1;
        while (true)
        {
            if (!ReadExact(h, 8)) return (0, 0, null);
            type = h[0]; if (first < 0) first = h[1];
            int len = h[2] << 8 | h[3];
            var b = new byte[len - 8];
            if (!ReadExact(b, b.Length)) return (0, 0, null);
            body.Write(b);
            if ((h[1] & 1) != 0) break;
        }
        status = first;
        return (type, status, body.ToArray());
    }

    void Send(TdsWriter w, int type = 4)
    {
        var data = w.S.ToArray(); int max = packetSize - 8, off = 0;
        if (data.Length == 0) return;
        do
        {
            int n = Math.Min(max, data.Length - off); bool last = off + n >= data.Length;
            var p = new byte[n + 8];
            p[0] = (byte)type; p[1] = (byte)(last ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[6] = ++packetId;
            Array.Copy(data, off, p, 8, n);
            ns.Write(p, 0, p.Length); off += n;
        } while (off < data.Length);
    }

    // ---------- PRELOGIN / LOGIN7 ----------

    static void Prelogin(TdsWriter w)
    {
        // options: VERSION(6), ENCRYPTION(1)=ENCRYPT_NOT_SUP, INSTOPT(1), THREADID(0), MARS(1); 5*5 bytes of headers + terminator
        byte[][] vals = { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, Array.Empty<byte>(), new byte[] { 0 } };
        // The reply offers no encryption (2) and no MARS (0), whereas SQL Server can negotiate TLS
        // and multiple active result sets. As a result, the LOGIN7 that follows, password
        // included, arrives protected only by its XOR scrambling, and each connection carries one
        // request at a time.
        int off = vals.Length * 5 + 1;
        for (int i = 0; i < vals.Length; i++) { w.U8(i); w.U8(off >> 8); w.U8(off); w.U8(vals[i].Length >> 8); w.U8(vals[i].Length); off += vals[i].Length; }
        w.U8(0xFF);
        foreach (var v in vals) w.Bytes(v);
    }

    bool Login(byte[] d, TdsWriter w)
    {
        string Str(int at) { int off = BitConverter.ToUInt16(d, at), len = BitConverter.ToUInt16(d, at + 2); return Encoding.Unicode.GetString(d, off, len * 2); }
        var version = new[] { d[7], d[6], d[5], d[4] };
        int requested = BitConverter.ToInt32(d, 8);
        string user = Str(40), database = Str(68);
        int pwOff = BitConverter.ToUInt16(d, 44), pwLen = BitConverter.ToUInt16(d, 46) * 2;
        var pw = new byte[pwLen];
        for (int i = 0; i < pwLen; i++) { int x = d[pwOff + i] ^ 0xA5; pw[i] = (byte)((x << 4 | x >> 4) & 0xFF); }
        string password = Encoding.Unicode.GetString(pw);
        if (database.Length == 0) database = "postgres";
        try
        {
            var csb = new NpgsqlConnectionStringBuilder
            {
                Host = "127.0.0.1", Port = StandIn.PgPort, Username = user, Password = password, Database = database,
                Pooling = false, SearchPath = "dbo,public", IncludeErrorDetail = true, ApplicationName = "SqlServerStandIn", CommandTimeout = 300,
            };
            pg = new NpgsqlConnection(csb.ConnectionString);
            pg.Open();
        }
        catch (Exception e)
        {
            StandIn.Log($"login of '{user}' to '{database}' failed: {e.Message}");
            pg?.Dispose(); pg = null;
            bool noDb = e is PostgresException pe && pe.SqlState == "3D000";
            w.Error(noDb ? 4060 : 18456, 14, noDb ? $"Cannot open database \"{database}\" requested by the login. The login failed." : $"Login failed for user '{user}'.");
            w.Done(0xFD, 0x02, 0, 0);
            return false;
        }
        w.Env(1, database, "master");
        w.EnvBytes(7, Collation, Array.Empty<byte>());
        w.Env(2, "us_english", "");
        w.Token(0xAD, b =>
        {
            b.U8(1); b.Bytes(version); b.BVar("Microsoft SQL Server"); b.Bytes(new byte[] { 11, 0, 0x0C, 0x38 });
        });
        int size = requested is >= 512 and <= 32767 ? requested : 4096;
        w.Env(4, size.ToString(), "4096");
        w.Done(0xFD, 0, 0, 0);
        Send(w);
        packetSize = size;
        w.S.SetLength(0);
        return true;
    }

    void ResetConnection()
    {
        // SQL Server's connection reset also clears session state such as temporary tables and SET
        // options. Here only an open transaction is rolled back, and anything else stays on the
        // same PostgreSQL connection.
        if (inTransaction && pg != null) { try { Run("ROLLBACK"); } catch (Exception e) { StandIn.Log("reset: " + e.Message); } inTransaction = false; }
    }

    void Run(string sql) { using var c = new NpgsqlCommand(sql, pg); c.ExecuteNonQuery(); }

    // ---------- requests ----------

    void Batch(byte[] d, TdsWriter w)
    {
        var r = new TdsReader(d); r.SkipAllHeaders();
        string sql = r.Ucs2((d.Length - r.Pos) / 2);
        Execute(Translate(sql), null, w, inProc: false);
        w.Done(0xFD, 0, 0, 0);
    }

    void Rpc(byte[] d, TdsWriter w)
    {
        var r = new TdsReader(d); r.SkipAllHeaders();
        while (r.More)
        {
            int nameLen = r.U16();
            string proc = nameLen == 0xFFFF ? (r.U16() is var id && id < SpecialProcs.Length ? SpecialProcs[id] : "sp_" + id) : r.Ucs2(nameLen);
            r.U16(); // option flags
            var args = new List<Arg>();
            string failure = null;
            try { while (r.More && r.Peek is not (0x80 or 0xFE or 0xFF)) args.Add(r.Param()); }
            catch (Exception e) { failure = e.Message; r.Pos = d.Length; }
            bool more = r.More; if (more) r.U8();
            string name = Translate(proc).Trim();
            bool ok;
            if (failure != null) { w.Error(50000, 16, failure); ok = false; }
            else if (Regex.IsMatch(name, @"^((sys|dbo)\.)?sp_executesql$", RegexOptions.IgnoreCase))
            {
                string stmt = args.Count > 0 ? args[0].Value as string : null;
                ok = Execute(Translate(stmt ?? ""), args.Skip(2).ToList(), w, inProc: true);
            }
            else
            {
                if (!name.Contains('.')) name = "dbo." + name;
                var sql = $"SELECT * FROM {name}(" + string.Join(", ", args.Select((a, i) => $"\"{a.Name.ToLowerInvariant()}\" => ${i + 1}")) + ")";
                ok = Execute(sql, args, w, inProc: true, named: false);
                // The return status is always 0. Parameters flagged as output are read but are
                // never sent back as RETURNVALUE tokens, as SQL Server would send them.
                if (ok) { w.U8(0x79); w.I32(0); } // RETURNSTATUS 0
            }
            w.Done(0xFE, (more ? 0x01 : 0) | (ok ? 0 : 0x02), 0, 0);
        }
    }

    void TransactionRequest(byte[] d, TdsWriter w)
    {
        var r = new TdsReader(d); r.SkipAllHeaders();
        // Only the request type is read. An isolation level or transaction name that SQL Server
        // would honour on begin is ignored, so BEGIN runs at the PostgreSQL session's default
        // level.
        int req = r.U16();
        var id = BitConverter.GetBytes(transactionId);
        try
        {
            switch (req)
            {
                case 5: Run("BEGIN"); inTransaction = true; id = BitConverter.GetBytes(++transactionId); w.EnvBytes(8, id, Array.Empty<byte>()); break;
                case 7: Run("COMMIT"); inTransaction = false; w.EnvBytes(9, Array.Empty<byte>(), id); break;
                case 8: Run("ROLLBACK"); inTransaction = false; w.EnvBytes(10, Array.Empty<byte>(), id); break;
                default: w.Error(50000, 16, $"transaction request {req} not supported by the stand-in"); w.Done(0xFD, 0x02, 0, 0); return;
            }
            w.Done(0xFD, 0, 0, 0);
        }
        catch (Exception e) { w.Error(50000, 16, e.Message); w.Done(0xFD, 0x02, 0, 0); }
    }

    /// <summary>Runs sql on PostgreSQL and writes its result sets and row count; on error an ERROR token and a DONE with the error bit.
    /// Parameters go first as untyped text (PostgreSQL infers their type from the context, as SQL Server converts implicitly),
    /// then, if PostgreSQL cannot infer or resolve them, with the types the client gave.</summary>
    bool Execute(string sql, List<Arg> args, TdsWriter w, bool inProc, bool named = true)
    {
        int doneTok = inProc ? 0xFF : 0xFD;
        if (string.IsNullOrWhiteSpace(sql)) return true;
        Exception error = null;
        for (int attempt = 0; attempt < 2; attempt++)
        {
            try
            {
                var o = new TdsWriter();
                Query(sql, args, o, doneTok, typed: attempt == 1, named);
                w.Append(o);
                return true;
            }
            catch (PostgresException e) when (attempt == 0 && args is { Count: > 0 } && !inTransaction && e.SqlState is "42P18" or "42725" or "42883" or "42804")
            { error = e; }
            catch (Exception e) { error = e; break; }
        }
        string msg = error is PostgresException p ? p.MessageText + (p.Detail != null ? " (" + p.Detail + ")" : "") : error.Message;
        // Only these SQLSTATEs map to a SQL Server error number: 2627 duplicate key, 547
        // foreign-key conflict, 515 NULL into NOT NULL, 208 unknown table, 2812 unknown procedure,
        // 207 unknown column. Any other failure, including non-PostgreSQL exceptions, reports
        // 50000, always at severity 16 and state 1.
        int number = error is PostgresException p2 ? p2.SqlState switch { "23505" => 2627, "23503" => 547, "23502" => 515, "42P01" => 208, "42883" => 2812, "42703" => 207, _ => 50000 } : 50000;
        StandIn.Log($"error {number}: {msg}\n    in: {sql}");
        w.Error(number, 16, msg);
        w.Done(doneTok, 0x02, 0, 0);
        return false;
    }

    enum Kind { I2, I4, I8, Bit, F8, DT, Str }

    void Query(string sql, List<Arg> args, TdsWriter w, int doneTok, bool typed, bool named)
    {
        using var cmd = new NpgsqlCommand(sql, pg);
        if (args != null) foreach (var a in args) cmd.Parameters.Add(a.ToNpgsql(typed, named));
        using var r = cmd.ExecuteReader();
        do
        {
            if (r.FieldCount == 0) continue;
            var cols = Enumerable.Range(0, r.FieldCount).Where(i => r.GetDataTypeName(i) != "void").ToArray();
            if (cols.Length == 0) { while (r.Read()) { } continue; }
            // Every result column is declared as one of a few fixed types: INTN, BITN, FLTN(8),
            // DATETIMN(8) or NVARCHAR(max). Decimal and real columns therefore travel as 8-byte
            // float, so a decimal can lose exactness where SQL Server would describe it as
            // DECIMALN.
            var kinds = cols.Select(i => KindOf(r.GetFieldType(i))).ToArray();
            w.U8(0x81); w.U16(cols.Length);
            for (int c = 0; c < cols.Length; c++)
            {
                w.U32(0); w.U16(0x0001); // user type, flags: nullable
                switch (kinds[c])
                {
                    case Kind.I2: w.U8(0x26); w.U8(2); break;
                    case Kind.I4: w.U8(0x26); w.U8(4); break;
                    case Kind.I8: w.U8(0x26); w.U8(8); break;
                    case Kind.Bit: w.U8(0x68); w.U8(1); break;
                    case Kind.F8: w.U8(0x6D); w.U8(8); break;
                    case Kind.DT: w.U8(0x6F); w.U8(8); break;
                    default: w.U8(0xE7); w.U16(0xFFFF); w.Bytes(Collation); break; // NVARCHAR(max)
                }
                w.BVar(r.GetName(cols[c]));
            }
            long rows = 0;
            while (r.Read())
            {
                w.U8(0xD1);
                for (int c = 0; c < cols.Length; c++) WriteValue(w, kinds[c], r.IsDBNull(cols[c]) ? null : r.GetValue(cols[c]));
                rows++;
            }
            w.Done(doneTok, 0x11, 0xC1, rows);
        } while (r.NextResult());
#pragma warning disable CS0618 // per-statement row counts: NpgsqlDataReader.Statements
        var dml = r.Statements.Where(s => s.StatementType is StatementType.Insert or StatementType.Update or StatementType.Delete or StatementType.Merge or StatementType.Copy).ToList();
#pragma warning restore CS0618
        if (dml.Count > 0) w.Done(doneTok, 0x11, 0xC5, dml.Sum(s => (long)s.Rows));
    }

    static Kind KindOf(Type t) =>
        t == typeof(int) ? Kind.I4 : t == typeof(long) ? Kind.I8 : t == typeof(short) || t == typeof(byte) || t == typeof(sbyte) ? Kind.I2 :
        t == typeof(bool) ? Kind.Bit : t == typeof(double) || t == typeof(float) || t == typeof(decimal) ? Kind.F8 :
        t == typeof(DateTime) || t == typeof(DateOnly) || t == typeof(DateTimeOffset) ? Kind.DT : Kind.Str;

    static readonly DateTime Base1900 = new(1900, 1, 1), MinSql = new(1753, 1, 1), MaxSql = new(9999, 12, 31, 23, 59, 59, 997);

    static void WriteValue(TdsWriter w, Kind k, object v)
    {
        switch (k)
        {
            case Kind.I2: if (v == null) w.U8(0); else { w.U8(2); w.U16(Convert.ToInt16(v)); } return;
            case Kind.I4: if (v == null) w.U8(0); else { w.U8(4); w.I32(Convert.ToInt32(v)); } return;
            case Kind.I8: if (v == null) w.U8(0); else { w.U8(8); w.U64((ulong)Convert.ToInt64(v)); } return;
            case Kind.Bit: if (v == null) w.U8(0); else { w.U8(1); w.U8(Convert.ToBoolean(v) ? 1 : 0); } return;
            case Kind.F8: if (v == null) w.U8(0); else { w.U8(8); w.U64((ulong)BitConverter.DoubleToInt64Bits(Convert.ToDouble(v))); } return;
            case Kind.DT:
                {
                    if (v == null) { w.U8(0); return; }
                    // Date, timestamp and timestamptz all go out as the old 8-byte DATETIME. A
                    // timestamptz becomes local time, values outside 1753-01-01..9999-12-31
                    // 23:59:59.997 are clamped, and the time of day is rounded to 1/300 s (0.004 s
                    // gives 1.2, so 1 tick). SQL Server would instead send DATEN, DATETIME2N or
                    // DATETIMEOFFSETN for such columns.
                    var dt = v switch { DateOnly d => d.ToDateTime(TimeOnly.MinValue), DateTimeOffset o => o.LocalDateTime, _ => (DateTime)v };
                    if (dt < MinSql) dt = MinSql; else if (dt > MaxSql) dt = MaxSql;
                    int days = (dt.Date - Base1900).Days;
                    long t300 = (long)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                    if (t300 >= 300L * 86400) { days++; t300 = 0; }
                    w.U8(8); w.I32(days); w.U32((uint)t300);
                    return;
                }
            default:
                {
                    if (v == null) { w.U64(ulong.MaxValue); return; } // PLP NULL
                    // Any other type is sent as NVARCHAR(max) text, so bytea arrives as a
                    // 0x-prefixed hex string rather than as VARBINARY.
                    string s = v switch { string str => str, byte[] b => "0x" + Convert.ToHexString(b), IFormattable f => f.ToString(null, CultureInfo.InvariantCulture), _ => v.ToString() };
                    var bytes = Encoding.Unicode.GetBytes(s);
                    w.U64((ulong)bytes.Length);
                    for (int off = 0; off < bytes.Length; off += 4000)
                    {
                        int n = Math.Min(4000, bytes.Length - off);
                        w.U32((uint)n); w.S.Write(bytes, off, n);
                    }
                    w.U32(0); // PLP terminator
                    return;
                }
        }
    }

    // ---------- T-SQL text -> PostgreSQL text ----------

    static readonly Regex TsqlOnlySet = new(
        @"(^|;|\n)[ \t\r]*SET[ \t]+(NOCOUNT|ANSI_\w+|ARITHABORT|ARITHIGNORE|QUOTED_IDENTIFIER|CONCAT_NULL_YIELDS_NULL|NUMERIC_ROUNDABORT|XACT_ABORT|TEXTSIZE|DATEFORMAT|DATEFIRST|LANGUAGE|IMPLICIT_TRANSACTIONS|CURSOR_CLOSE_ON_COMMIT|LOCK_TIMEOUT|DEADLOCK_PRIORITY|FMTONLY|NOEXEC|ROWCOUNT|TRANSACTION[ \t]+ISOLATION[ \t]+LEVEL)\b[^;\n]*;?",
        RegexOptions.IgnoreCase);
    static readonly Regex PlainName = new(@"^[A-Za-z_][A-Za-z0-9_$]*$");

    /// <summary>Turns [name] quoting into plain names (or "names" where needed) outside literals and comments,
    /// and drops the T-SQL-only SET statements.</summary>
    static string Translate(string sql)
    {
        var sb = new StringBuilder(sql.Length);
        for (int i = 0; i < sql.Length; i++)
        {
            char c = sql[i];
            if (c == '\'' || c == '"')
            {
                int j = i + 1;
                while (j < sql.Length && !(sql[j] == c && (j + 1 >= sql.Length || sql[j + 1] != c))) j += sql[j] == c ? 2 : 1;
                sb.Append(sql, i, Math.Min(j, sql.Length - 1) - i + 1); i = j;
            }
            else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
            {
                int j = sql.IndexOf('\n', i); if (j < 0) j = sql.Length - 1;
                sb.Append(sql, i, j - i + 1); i = j;
            }
            else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
            {
                int j = sql.IndexOf("*/", i + 2, StringComparison.Ordinal); j = j < 0 ? sql.Length - 1 : j + 1;
                sb.Append(sql, i, j - i + 1); i = j;
            }
            else if (c == '[')
            {
                var name = new StringBuilder(); int j = i + 1;
                for (; j < sql.Length; j++)
                {
                    if (sql[j] == ']') { if (j + 1 < sql.Length && sql[j + 1] == ']') { name.Append(']'); j++; continue; } break; }
                    name.Append(sql[j]);
                }
                string n = name.ToString();
                sb.Append(PlainName.IsMatch(n) ? n : "\"" + n.Replace("\"", "\"\"") + "\"");
                i = j;
            }
            else sb.Append(c);
        }
        // The dropped SET statements have no effect here. SET NOCOUNT ON does not stop Query from
        // reporting row counts, and SET ROWCOUNT limits nothing, unlike on SQL Server.
        return TsqlOnlySet.Replace(sb.ToString(), "$1");
    }
}
