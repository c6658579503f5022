// The TDS side: packets, PRELOGIN, LOGIN7, SQL batches, RPC, transaction requests, attention, and the
// tokens of the answers (COLMETADATA, ROW, DONE*, ERROR, RETURNSTATUS, RETURNVALUE, ENVCHANGE, LOGINACK).
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStub;

/// <summary>
/// Serves one TCP client by reading TDS messages, joining packets until the end-of-message bit is
/// set, applying the reset-connection flag, and dispatching on packet type to the PRELOGIN, LOGIN7,
/// SQL batch, RPC and transaction handlers. Each answer is built whole in a TdsWriter and then
/// split into packets of the size agreed at login. TdsReader turns RPC parameters into plain values
/// for the engine, and Col describes the result columns that TdsWriter encodes. A SqlError thrown
/// while reading a request goes back as an ERROR token and a final DONE, and the session stays
/// open.
/// </summary>
sealed class TdsSession(TcpClient client, Engine engine)
{
    readonly NetworkStream ns = client.GetStream();
    readonly Conn conn = new();
    int packetSize = 4096;
    static readonly bool Trace = Environment.GetEnvironmentVariable("SQLSTUB_TRACE") == "1";

    public void Run()
    {
        try
        {
            while (ReadMessage(out var type, out var reset, out var msg))
            {
                if (reset) conn.Reset();
                var w = new TdsWriter();
                try
                {
                    Handle(type, msg, w);
                }
                catch (SqlError e) // a request this stand-in cannot read
                {
                    w = new TdsWriter();
                    w.Error(e.Number, e.Message);
                    w.Done(0xFD, 2, 0, 0, more: false);
                }
                Send(w.Ms.ToArray());
            }
        }
        catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine("session: " + e); }
        finally { client.Close(); }
    }

    void Handle(byte type, byte[] msg, TdsWriter w)
    {
        switch (type)
        {
            case 0x12: Prelogin(w); break;
            case 0x10: Login(msg, w); break;
            case 0x01: Batch(msg, w); break;
            case 0x03: Rpc(msg, w); break;
            case 0x0E: TransactionRequest(msg, w); break;
            case 0x06: w.Done(0xFD, 0x20, 0, 0, more: false); break; // attention: acknowledge
            default:
                w.Error(0, $"TDS packet type 0x{type:X2} is not supported by this stand-in", 20);
                w.Done(0xFD, 2, 0, 0, more: false);
                break;
        }
    }

    bool ReadMessage(out byte type, out bool reset, out byte[] msg)
    {
        var body = new MemoryStream();
        var head = new byte[8];
        type = 0; reset = false; msg = null;
        while (true)
        {
            if (!ReadFull(head, 8)) return false;
            type = head[0];
            if (body.Length == 0) reset = (head[1] & 0x18) != 0;
            int len = (head[2] << 8) | head[3];
            var data = new byte[len - 8];
            if (!ReadFull(data, data.Length)) return false;
            body.Write(data);
            if ((head[1] & 1) != 0) break;
        }
        msg = body.ToArray();
        return true;
    }

    bool ReadFull(byte[] buf, int n)
    {
        for (int got = 0; got < n;)
        {
            int r = ns.Read(buf, got, n - got);
            if (r <= 0) return false;
            got += r;
        }
        return true;
    }

    void Send(byte[] data)
    {
        int chunk = packetSize - 8, pos = 0;
        byte id = 1;
        var outp = new MemoryStream();
        do
        {
            int n = Math.Min(chunk, data.Length - pos);
            bool last = pos + n >= data.Length;
            int len = n + 8;
            outp.Write([0x04, (byte)(last ? 1 : 0), (byte)(len >> 8), (byte)len, 0, 51, id++, 0]);
            outp.Write(data, pos, n);
            pos += n;
        } while (pos < data.Length);
        ns.Write(outp.GetBuffer(), 0, (int)outp.Length);
    }

    /// <summary>
    /// The client's PRELOGIN options are never read, and the same answer is sent every time,
    /// whereas SQL Server negotiates from what the client offers.
    /// </summary>
    static void Prelogin(TdsWriter w)
    {
        // options: VERSION, ENCRYPTION (ENCRYPT_NOT_SUP), INSTOPT, THREADID, MARS; offsets are big-endian
        byte[][] data = [[15, 0, 0x07, 0xD0, 0, 0], [2], [0], [], [0]];
        int off = data.Length * 5 + 1;
        for (int i = 0; i < data.Length; i++)
        {
            w.B(i); w.B(off >> 8); w.B(off); w.B(0); w.B(data[i].Length);
            off += data[i].Length;
        }
        w.B(0xFF);
        foreach (var d in data) w.Raw(d);
    }

    /// <summary>
    /// Only the TDS version, packet size and database are read from LOGIN7, so any user name and
    /// password is accepted, where SQL Server checks credentials and refuses a failed login. The
    /// requested database is echoed without checking, while SQL Server rejects a login to a
    /// database that does not exist.
    /// </summary>
    void Login(byte[] m, TdsWriter w)
    {
        uint version = BitConverter.ToUInt32(m, 4);
        int size = BitConverter.ToInt32(m, 8);
        string Str(int at) => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
        string db = Str(68);
        if (db == "") db = "master";
        if (version < 0x72000000) Console.Error.WriteLine($"login: client TDS version {version:X8} is older than 7.2; answers assume 7.2+");
        int newSize = size is >= 512 and <= 32767 ? size : 4096;
        EnvChange(w, 1, db, "master");
        // The collation and the language are fixed here, unlike SQL Server, which reports its own
        // collation and the login's language.
        w.B(0xE3); w.U16(1 + 1 + 5 + 1); w.B(7); w.B(5); w.Raw(TdsWriter.Collation); w.B(0);
        EnvChange(w, 2, "us_english", "");
        string prog = "Microsoft SQL Server";
        w.B(0xAD); w.U16(1 + 4 + 1 + prog.Length * 2 + 4);
        w.B(1); w.Raw([0x74, 0x00, 0x00, 0x04]); w.BVarChar(prog); w.Raw([15, 0, 0x07, 0xD0]);
        EnvChange(w, 4, newSize.ToString(), packetSize.ToString());
        w.Done(0xFD, 0, 0, 0, more: false);
        packetSize = newSize;
    }

    static void EnvChange(TdsWriter w, int type, string nv, string ov)
    {
        w.B(0xE3); w.U16(1 + 1 + nv.Length * 2 + 1 + ov.Length * 2); w.B(type); w.BVarChar(nv); w.BVarChar(ov);
    }

    static int SkipHeaders(byte[] m) => m.Length >= 4 ? BitConverter.ToInt32(m, 0) : 0;

    void Batch(byte[] m, TdsWriter w)
    {
        int start = SkipHeaders(m);
        string sql = Encoding.Unicode.GetString(m, start, m.Length - start);
        if (Trace) Console.Error.WriteLine("batch: " + sql);
        engine.ExecBatch(sql, conn, w);
    }

    void Rpc(byte[] m, TdsWriter w)
    {
        var r = new TdsReader(m, SkipHeaders(m));
        while (r.Pos < m.Length)
        {
            string name;
            int nameLen = r.U16();
            if (nameLen == 0xFFFF)
            {
                int id = r.U16();
                name = id switch { 10 => "sp_executesql", 11 => "sp_prepare", 12 => "sp_execute", 13 => "sp_prepexec", 15 => "sp_unprepare", _ => "sp_#" + id };
            }
            else name = r.Str(nameLen);
            r.U16(); // option flags
            var ps = new List<RpcParam>();
            while (r.Pos < m.Length && m[r.Pos] != 0x80 && m[r.Pos] != 0xFF)
            {
                var p = new RpcParam { Name = r.Str(r.B()) };
                p.Output = (r.B() & 1) != 0;
                p.Value = r.TypedValue(out p.Type);
                ps.Add(p);
            }
            if (Trace) Console.Error.WriteLine("rpc: " + name + " " + string.Join(", ", ps.Select(p => $"{p.Name}[{p.Type}]={Fmt(p.Value)}")));
            engine.ExecRpc(name, ps, conn, w);
            if (r.Pos < m.Length) r.B(); // batch separator between RPCs
        }
    }

    static string Fmt(object v) => v switch { null => "NULL", byte[] b => $"<{b.Length} bytes>", string s when s.Length > 300 => s[..300] + "...", _ => v.ToString() };

    static void TransactionRequest(byte[] m, TdsWriter w)
    {
        // Transactions are accepted and acknowledged, but every statement commits at once (a stand-in).
        int type = BitConverter.ToUInt16(m, SkipHeaders(m));
        // Every transaction gets this same fixed descriptor, while SQL Server gives each
        // transaction its own.
        byte[] id = [1, 0, 0, 0, 0, 0, 0, 0];
        if (type == 5) { w.B(0xE3); w.U16(1 + 1 + 8 + 1); w.B(8); w.B(8); w.Raw(id); w.B(0); }
        else if (type is 7 or 8) { w.B(0xE3); w.U16(1 + 1 + 1 + 8); w.B(type == 7 ? 9 : 10); w.B(0); w.B(8); w.Raw(id); }
        w.Done(0xFD, 0, 0, 0, more: false);
    }
}

sealed class TdsReader(byte[] m, int pos)
{
    public int Pos = pos;
    public int B() => m[Pos++];
    public int U16() { int v = BitConverter.ToUInt16(m, Pos); Pos += 2; return v; }
    public int I32() { int v = BitConverter.ToInt32(m, Pos); Pos += 4; return v; }
    public byte[] Bytes(int n) { var b = m.AsSpan(Pos, n).ToArray(); Pos += n; return b; }
    public string Str(int chars) { var s = Encoding.Unicode.GetString(m, Pos, chars * 2); Pos += chars * 2; return s; }

    byte[] Plp()
    {
        long total = BitConverter.ToInt64(m, Pos); Pos += 8;
        if (total == -1) return null;
        var ms = new MemoryStream();
        for (int n; (n = I32()) != 0;) ms.Write(Bytes(n));
        return ms.ToArray();
    }

    /// Reads TYPE_INFO and the value of an RPC parameter, as a value for SQLite (long, double, string, byte[], null).
    public object TypedValue(out string type)
    {
        int t = B();
        int fixedLen = t switch { 0x30 or 0x32 => 1, 0x34 => 2, 0x38 or 0x3B or 0x7A or 0x3A => 4, 0x7F or 0x3E or 0x3C or 0x3D => 8, 0x1F => 0, _ => -1 };
        if (fixedLen >= 0)
        {
            type = t switch { 0x30 => "tinyint", 0x32 => "bit", 0x34 => "smallint", 0x38 => "int", 0x7F => "bigint", 0x3B => "real", 0x3E => "float", 0x3C or 0x7A => "money", 0x3D or 0x3A => "datetime", _ => "sql_variant" };
            return t == 0x1F ? null : Fixed(t, Bytes(fixedLen));
        }
        switch (t)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
            {
                int max = B(), len = B();
                type = t switch { 0x26 => max switch { 1 => "tinyint", 2 => "smallint", 8 => "bigint", _ => "int" }, 0x68 => "bit", 0x6D => max == 4 ? "real" : "float", 0x6E => "money", 0x6F => "datetime", _ => "uniqueidentifier" };
                if (len == 0) return null;
                var b = Bytes(len);
                return t switch
                {
                    0x26 => Fixed(len switch { 1 => 0x30, 2 => 0x34, 4 => 0x38, _ => 0x7F }, b),
                    0x68 => Fixed(0x32, b),
                    0x6D => Fixed(len == 4 ? 0x3B : 0x3E, b),
                    0x6E => Fixed(len == 4 ? 0x7A : 0x3C, b),
                    0x6F => Fixed(len == 4 ? 0x3A : 0x3D, b),
                    _ => new Guid(b).ToString().ToUpperInvariant()
                };
            }
            case 0x6A: case 0x6C:
            {
                B(); int prec = B(), scale = B(), len = B();
                type = $"decimal({prec},{scale})";
                if (len == 0) return null;
                int sign = B();
                var mag = new BigInteger(Bytes(len - 1), isUnsigned: true);
                decimal d = (decimal)mag / (decimal)BigInteger.Pow(10, scale);
                return (double)(sign == 1 ? d : -d);
            }
            case 0x28: case 0x29: case 0x2A: case 0x2B:
            {
                int scale = t == 0x28 ? 0 : B(), len = B();
                type = t == 0x28 ? "date" : t == 0x29 ? "time" : "datetime";
                if (len == 0) return null;
                var b = Bytes(len);
                long ticks = 0; int p = 0;
                if (t != 0x28)
                {
                    int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    long units = 0;
                    for (int i = tl - 1; i >= 0; i--) units = units * 256 + b[i];
                    ticks = units * (long)Math.Pow(10, 7 - scale);
                    p = tl;
                }
                if (t == 0x29) return new TimeSpan(ticks).ToString(@"hh\:mm\:ss");
                int days = b[p] | b[p + 1] << 8 | b[p + 2] << 16;
                var dt = new DateTime(1, 1, 1).AddDays(days).AddTicks(ticks);
                if (t == 0x2B) dt = dt.AddMinutes(BitConverter.ToInt16(b, p + 3));
                return Val.Iso(dt);
            }
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
            {
                int max = U16();
                bool text = t is not (0xA5 or 0xAD), unicode = t is 0xE7 or 0xEF;
                if (text) Bytes(5);
                type = t switch { 0xA7 => "varchar", 0xAF => "char", 0xE7 => "nvarchar", 0xEF => "nchar", 0xA5 => "varbinary", _ => "binary" };
                byte[] b;
                if (max == 0xFFFF) b = Plp();
                else { int len = U16(); b = len == 0xFFFF ? null : Bytes(len); }
                return b == null ? null : !text ? b : Val.DateText(unicode ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b));
            }
            case 0x22: case 0x23: case 0x63:
            {
                I32();
                if (t != 0x22) Bytes(5);
                type = t == 0x22 ? "image" : t == 0x23 ? "text" : "ntext";
                int len = I32();
                if (len == -1) return null;
                var b = Bytes(len);
                return t == 0x22 ? b : Val.DateText(t == 0x63 ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b));
            }
            case 0xF1:
                if (B() != 0) throw new SqlError(8016, "XML parameters with a schema are not supported by this stand-in");
                type = "xml";
                var x = Plp();
                return x == null ? null : Encoding.Unicode.GetString(x);
        }
        // SQL Server accepts parameters of these types and XML bound to a schema, but here they
        // raise error 8016, which Run sends back as an ERROR token and a final DONE.
        throw new SqlError(8016, $"The parameter type 0x{t:X2} is not supported by this stand-in");
    }

    static object Fixed(int t, byte[] b) => t switch
    {
        0x30 => (long)b[0],
        0x32 => b[0] != 0 ? 1L : 0L,
        0x34 => (long)BitConverter.ToInt16(b),
        0x38 => (long)BitConverter.ToInt32(b),
        0x7F => BitConverter.ToInt64(b),
        0x3B => (double)BitConverter.ToSingle(b),
        0x3E => BitConverter.ToDouble(b),
        0x7A => BitConverter.ToInt32(b) / 10000.0,
        0x3C => (double)(((long)BitConverter.ToInt32(b) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m),
        0x3A => Val.Iso(new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2))),
        _ => Val.Iso(new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) * 10 / 3.0))),
    };
}

enum K { Int, Bit, Float, Dec, Date, Str, Bin }

/// A result column (or output parameter) as sent over TDS.
sealed class Col
{
    public string Name = "";
    public K Kind = K.Str;
    public int Size = 4;         // Int: 1/2/4/8 bytes, Float: 4/8
    public byte Prec = 18, Scale; // Dec
    public bool Max;             // Str: nvarchar(max)
}

sealed class TdsWriter
{
    public readonly MemoryStream Ms = new();
    long lastDone = -1;
    public static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34]; // SQL_Latin1_General_CP1_CI_AS

    public void B(int v) => Ms.WriteByte((byte)v);
    public void U16(int v) { B(v); B(v >> 8); }
    public void I32(int v) { U16(v); U16(v >> 16); }
    public void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
    public void Raw(ReadOnlySpan<byte> b) => Ms.Write(b);
    public void BVarChar(string s) { if (s.Length > 255) s = s[..255]; B(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
    void USVarChar(string s) { if (s.Length > 32000) s = s[..32000]; U16(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }

    public void Done(int token, int status, int curCmd, long count, bool more = true)
    {
        lastDone = Ms.Length;
        B(token); U16(status | (more ? 1 : 0)); U16(curCmd); I64(count);
    }

    /// Ends a batch: the last DONE loses its DONE_MORE bit, or a final DONE is added.
    public void FinishBatch(int errorStatus)
    {
        var buf = Ms.GetBuffer();
        if (errorStatus == 0 && lastDone >= 0 && lastDone + 13 == Ms.Length && buf[lastDone] == 0xFD) buf[lastDone + 1] &= 0xFE;
        else Done(0xFD, errorStatus, 0, 0, more: false);
    }

    public void Error(int number, string msg, int cls = 16, string proc = "", int line = 1)
    {
        // Every ERROR token names the server "stub" and carries state 1, whereas SQL Server sends
        // its instance name and the error's own state.
        string server = "stub";
        B(0xAA);
        U16(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + server.Length * 2 + 1 + proc.Length * 2 + 4);
        I32(number); B(1); B(cls); USVarChar(msg); BVarChar(server); BVarChar(proc); I32(line);
    }

    public void ReturnStatus(int v) { B(0x79); I32(v); }

    public void ReturnValue(int ordinal, string name, Col c, object v)
    {
        B(0xAC); U16(ordinal); BVarChar(name); B(1); I32(0); U16(1);
        TypeInfo(c); Value(c, v);
    }

    public void ColMetadata(List<Col> cols)
    {
        B(0x81); U16(cols.Count);
        foreach (var c in cols)
        {
            I32(0); U16(1); // user type, flags: nullable
            TypeInfo(c);
            BVarChar(c.Name);
        }
    }

    public void Row(List<Col> cols, object[] row)
    {
        B(0xD1);
        for (int i = 0; i < cols.Count; i++) Value(cols[i], row[i]);
    }

    void TypeInfo(Col c)
    {
        switch (c.Kind)
        {
            case K.Int: B(0x26); B(c.Size); break;
            case K.Bit: B(0x68); B(1); break;
            case K.Float: B(0x6D); B(c.Size); break;
            case K.Dec: B(0x6A); B(17); B(c.Prec); B(c.Scale); break;
            case K.Date: B(0x6F); B(8); break;
            case K.Str: B(0xE7); U16(c.Max ? 0xFFFF : 8000); Raw(Collation); break;
            case K.Bin: B(0xA5); U16(0xFFFF); break;
        }
    }

    void Plp(byte[] b)
    {
        if (b == null) { I64(-1); return; }
        I64(b.Length);
        if (b.Length > 0) { I32(b.Length); Raw(b); }
        I32(0);
    }

    void Value(Col c, object v)
    {
        if (v is DBNull) v = null;
        switch (c.Kind)
        {
            case K.Int:
                if (Val.ToLong(v) is not long l) { B(0); break; }
                B(c.Size);
                if (c.Size == 1) B((int)l); else if (c.Size == 2) U16((int)l); else if (c.Size == 4) I32((int)l); else I64(l);
                break;
            case K.Bit:
                if (Val.ToLong(v) is not long bit) { B(0); break; }
                B(1); B(bit != 0 ? 1 : 0);
                break;
            case K.Float:
                if (Val.ToDouble(v) is not double d) { B(0); break; }
                B(c.Size);
                if (c.Size == 4) Raw(BitConverter.GetBytes((float)d)); else Raw(BitConverter.GetBytes(d));
                break;
            case K.Dec:
                if (Val.ToDouble(v) is not double dv) { B(0); break; }
                decimal m;
                try { m = Math.Round(v is long lv ? lv : (decimal)dv, c.Scale, MidpointRounding.AwayFromZero); }
                catch (OverflowException) { m = 0; }
                var mag = BigInteger.Abs(new BigInteger(m * (decimal)Math.Pow(10, c.Scale)));
                var bytes = new byte[16];
                mag.TryWriteBytes(bytes, out _, isUnsigned: true);
                B(17); B(m >= 0 ? 1 : 0); Raw(bytes);
                break;
            case K.Date:
                if (Val.ToDate(v) is not DateTime dt) { B(0); break; }
                if (dt.Year < 1753) dt = new DateTime(1753, 1, 1);
                int days = (int)(dt.Date - new DateTime(1900, 1, 1)).TotalDays;
                long t300 = (long)Math.Round(dt.TimeOfDay.Ticks / 10000.0 * 0.3);
                if (t300 >= 25920000) { days++; t300 = 0; }
                B(8); I32(days); I32((int)t300);
                break;
            case K.Str:
                string s = Val.ToText(v);
                if (c.Max) Plp(s == null ? null : Encoding.Unicode.GetBytes(s));
                else if (s == null) U16(0xFFFF);
                else { U16(s.Length * 2); Raw(Encoding.Unicode.GetBytes(s)); }
                break;
            case K.Bin:
                Plp(v switch { null => null, byte[] b => b, _ => Encoding.Unicode.GetBytes(Val.ToText(v)) });
                break;
        }
    }
}
