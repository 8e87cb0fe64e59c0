// Stand-in for SQL Server, for the CRM only. It speaks enough TDS 7.4 for Mono's SqlClient:
// PRELOGIN (no encryption), LOGIN7, and RPC calls of stored procedures by name. Each call is
// handed to the MariaDB procedure of the same name in the database that the login named, with
// the login's user and password; result sets, rows affected, output values and errors go back
// as TDS tokens. Usage: SqlServer [port, default 1433] [MariaDB server, default
// "Server=127.0.0.1;Port=3306"]. It listens on 127.0.0.1 only.
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;
using MySqlConnector;

Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
string mariaDb = args.Length > 1 ? args[1] : "Server=127.0.0.1;Port=3306";
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}");
while (true)
{
    TcpClient client = listener.AcceptTcpClient();
    new Thread(() => new TdsSession(client, mariaDb).Run()) { IsBackground = true }.Start();
}

class TdsSession
{
    static readonly Encoding Gbk = Encoding.GetEncoding(936);
    const byte SelectCmd = 0xC1, UpdateCmd = 0xC5;

    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly string mariaDb;
    MySqlConnection db;
    int packetSize = 4096;
    byte packetId;

    public TdsSession(TcpClient client, string mariaDb)
    {
        this.client = client;
        stream = client.GetStream();
        this.mariaDb = mariaDb;
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                byte[] message = ReadMessage(out byte type);
                if (message == null) break;
                switch (type)
                {
                    case 0x12: Send(PreloginResponse()); break;
                    case 0x10: if (!Login(message)) return; break;
                    case 0x03: Send(Rpc(message)); break;
                    case 0x06: Send(new Tokens().Done(0xFD, 0x20, 0, -1).ToArray()); break;
                    default: Send(new Tokens().Error("只支持存储过程调用 (RPC)").Done(0xFD, 0x02, 0, -1).ToArray()); break;
                }
            }
        }
        catch (IOException) { }
        finally
        {
            db?.Dispose();
            client.Dispose();
        }
    }

    byte[] ReadMessage(out byte type)
    {
        var message = new MemoryStream();
        byte[] header = new byte[8];
        type = 0;
        while (true)
        {
            if (!ReadExactly(header)) return null;
            type = header[0];
            byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
            if (!ReadExactly(body)) return null;
            message.Write(body);
            if ((header[1] & 0x01) != 0) return message.ToArray();
        }
    }

    bool ReadExactly(byte[] buffer)
    {
        for (int read = 0, n; read < buffer.Length; read += n)
        {
            n = stream.Read(buffer, read, buffer.Length - read);
            if (n == 0) return false;
        }
        return true;
    }

    void Send(byte[] data, byte type = 0x04)
    {
        int chunk = packetSize - 8, offset = 0;
        do
        {
            int length = Math.Min(chunk, data.Length - offset);
            bool last = offset + length == data.Length;
            byte[] packet = new byte[length + 8];
            packet[0] = type;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            packet[2] = (byte)(packet.Length >> 8);
            packet[3] = (byte)packet.Length;
            packet[6] = ++packetId;
            Array.Copy(data, offset, packet, 8, length);
            stream.Write(packet);
            offset += length;
        } while (offset < data.Length);
    }

    static byte[] PreloginResponse()
    {
        // option token, offset and length (big-endian), then the data: version 15.0.2000, no encryption, no instance, no MARS
        byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0x00 }, new byte[] { 0x00 } };
        byte[] tokens = { 0x00, 0x01, 0x02, 0x04 };
        var ms = new MemoryStream();
        int offset = tokens.Length * 5 + 1;
        for (int i = 0; i < tokens.Length; i++)
        {
            ms.Write(new[] { tokens[i], (byte)(offset >> 8), (byte)offset, (byte)0, (byte)options[i].Length });
            offset += options[i].Length;
        }
        ms.WriteByte(0xFF);
        foreach (byte[] option in options) ms.Write(option);
        return ms.ToArray();
    }

    bool Login(byte[] m)
    {
        string Field(int at, bool password = false)
        {
            int offset = BitConverter.ToUInt16(m, at), length = BitConverter.ToUInt16(m, at + 2) * 2;
            byte[] bytes = m[offset..(offset + length)];
            if (password)
                for (int i = 0; i < bytes.Length; i++)
                    bytes[i] = (byte)(((bytes[i] ^ 0xA5) << 4 | (bytes[i] ^ 0xA5) >> 4) & 0xFF);
            return Encoding.Unicode.GetString(bytes);
        }
        int requested = BitConverter.ToInt32(m, 8);
        string user = Field(40), password = Field(44, true), database = Field(68);
        var t = new Tokens();
        try
        {
            db = new MySqlConnection($"{mariaDb};User ID={user};Password={password};Database={database};TreatTinyAsBoolean=false;CharacterSet=utf8mb4");
            db.Open();
        }
        catch (MySqlException ex)
        {
            Send(t.Error("Login failed for user '" + user + "'. " + ex.Message, 18456, 14).Done(0xFD, 0x02, 0, -1).ToArray());
            return false;
        }
        if (requested >= 512 && requested <= 32767) packetSize = requested;
        t.EnvChange(1, database, "master").EnvChangeBytes(7, Tokens.Collation).EnvChange(4, packetSize.ToString(), "4096");
        t.LoginAck().Done(0xFD, 0, 0, -1);
        Send(t.ToArray());
        return true;
    }

    byte[] Rpc(byte[] m)
    {
        var r = new BinaryReader(new MemoryStream(m), Encoding.Unicode);
        r.BaseStream.Position = r.ReadUInt32();                      // ALL_HEADERS
        int nameLength = r.ReadUInt16();
        if (nameLength == 0xFFFF)
            return new Tokens().Error("不支持按编号调用存储过程").Done(0xFE, 0x02, 0, -1).ToArray();
        string procedure = Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
        r.ReadUInt16();                                              // option flags
        try
        {
            using var cmd = new MySqlCommand(procedure, db) { CommandType = CommandType.StoredProcedure };
            var outputs = new List<MySqlParameter>();
            while (r.BaseStream.Position < m.Length)
            {
                string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                bool output = (r.ReadByte() & 0x01) != 0;
                var p = new MySqlParameter(name, ReadValue(r)) { Direction = output ? ParameterDirection.Output : ParameterDirection.Input };
                cmd.Parameters.Add(p);
                if (output) outputs.Add(p);
            }
            var t = new Tokens();
            int affected;
            using (var reader = cmd.ExecuteReader())
            {
                do
                {
                    if (reader.FieldCount == 0) continue;
                    t.ColMetadata(reader);
                    long rows = 0;
                    for (; reader.Read(); rows++) t.Row(reader);
                    t.Done(0xFF, 0x11, SelectCmd, rows);
                } while (reader.NextResult());
                reader.Close();
                affected = reader.RecordsAffected;
            }
            t.Done(0xFF, affected < 0 ? 0x01 : 0x11, UpdateCmd, affected);
            for (int i = 0; i < outputs.Count; i++) t.ReturnValue(i, outputs[i].ParameterName, outputs[i].Value);
            return t.ReturnStatus(0).Done(0xFE, 0, 0, -1).ToArray();
        }
        catch (Exception ex)
        {
            return new Tokens().Error(ex.Message, 50000, 16, procedure).Done(0xFE, 0x02, 0, -1).ToArray();
        }
    }

    // A parameter's TYPE_INFO and value, as SqlClient sends them.
    static object ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte();
        switch (type)
        {
            case 0x26:                                              // INTN
                r.ReadByte();
                switch (r.ReadByte())
                {
                    case 0: return DBNull.Value;
                    case 1: return (int)r.ReadByte();
                    case 2: return (int)r.ReadInt16();
                    case 4: return r.ReadInt32();
                    default: return r.ReadInt64();
                }
            case 0x6F:                                              // DATETIMN
                r.ReadByte();
                switch (r.ReadByte())
                {
                    case 0: return DBNull.Value;
                    case 4: return new DateTime(1900, 1, 1).AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16());
                    default: return new DateTime(1900, 1, 1).AddDays(r.ReadInt32()).AddMilliseconds(Math.Round(r.ReadUInt32() * 10 / 3.0));
                }
            case 0xA7: case 0xAF: case 0xE7: case 0xEF:             // (N)VARCHAR, (N)CHAR
                Encoding encoding = type >= 0xE7 ? Encoding.Unicode : Gbk;
                int maxLength = r.ReadUInt16();
                r.ReadBytes(5);                                     // collation
                if (maxLength != 0xFFFF)
                {
                    int length = r.ReadUInt16();
                    return length == 0xFFFF ? DBNull.Value : encoding.GetString(r.ReadBytes(length));
                }
                if (r.ReadUInt64() == ulong.MaxValue) return DBNull.Value;   // PLP
                var plp = new MemoryStream();
                for (uint chunk; (chunk = r.ReadUInt32()) != 0;) plp.Write(r.ReadBytes((int)chunk));
                return encoding.GetString(plp.ToArray());
            default:
                throw new NotSupportedException($"不支持的参数类型 0x{type:X2}");
        }
    }
}

// The tokens of one TDS response, written little-endian.
class Tokens
{
    // Chinese_PRC_CI_AS: LCID 0x0804 with ignore-case; the client then sends VarChar in GBK.
    public static readonly byte[] Collation = { 0x04, 0x08, 0x10, 0x00, 0x00 };
    readonly MemoryStream ms = new MemoryStream();
    readonly BinaryWriter w;

    public Tokens() { w = new BinaryWriter(ms, Encoding.Unicode); }

    public byte[] ToArray() => ms.ToArray();

    void BVarChar(string s) { w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

    void UsVarChar(string s) { w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

    // The token with its ushort length before the body.
    Tokens Sized(byte token, Action body)
    {
        w.Write(token);
        long at = ms.Position;
        w.Write((ushort)0);
        body();
        long end = ms.Position;
        ms.Position = at;
        w.Write((ushort)(end - at - 2));
        ms.Position = end;
        return this;
    }

    public Tokens EnvChange(byte type, string newValue, string oldValue) =>
        Sized(0xE3, () => { w.Write(type); BVarChar(newValue); BVarChar(oldValue); });

    public Tokens EnvChangeBytes(byte type, byte[] newValue) =>
        Sized(0xE3, () => { w.Write(type); w.Write((byte)newValue.Length); w.Write(newValue); w.Write((byte)0); });

    public Tokens LoginAck() =>
        Sized(0xAD, () => { w.Write((byte)1); w.Write(new byte[] { 0x74, 0, 0, 0x04 }); BVarChar("Microsoft SQL Server"); w.Write(new byte[] { 15, 0, 0x07, 0xD0 }); });

    public Tokens Error(string message, int number = 50000, byte severity = 16, string procedure = "") =>
        Sized(0xAA, () => { w.Write(number); w.Write((byte)1); w.Write(severity); UsVarChar(message); BVarChar("CRM"); BVarChar(procedure); w.Write(0); });

    public Tokens Done(byte token, int status, int command, long rows)
    {
        w.Write(token); w.Write((ushort)status); w.Write((ushort)command); w.Write(rows < 0 ? 0L : rows);
        return this;
    }

    public Tokens ReturnStatus(int value) { w.Write((byte)0x79); w.Write(value); return this; }

    public Tokens ColMetadata(MySqlDataReader reader)
    {
        w.Write((byte)0x81);
        w.Write((ushort)reader.FieldCount);
        for (int i = 0; i < reader.FieldCount; i++)
        {
            w.Write(0); w.Write((ushort)0x0001);                 // user type, nullable
            TypeInfo(reader.GetFieldType(i));
            BVarChar(reader.GetName(i));
        }
        return this;
    }

    public Tokens Row(MySqlDataReader reader)
    {
        w.Write((byte)0xD1);
        for (int i = 0; i < reader.FieldCount; i++) Value(reader.GetFieldType(i), reader.GetValue(i));
        return this;
    }

    public Tokens ReturnValue(int ordinal, string name, object value)
    {
        Type type = value == null || value is DBNull ? typeof(string) : value.GetType();
        w.Write((byte)0xAC); w.Write((ushort)ordinal);
        BVarChar(name.StartsWith('@') ? name : "@" + name);
        w.Write((byte)0x01); w.Write(0); w.Write((ushort)0x0001);
        TypeInfo(type);
        Value(type, value);
        return this;
    }

    static bool IsInt(Type t) => t == typeof(int) || t == typeof(short) || t == typeof(sbyte) || t == typeof(byte) || t == typeof(ushort) || t == typeof(bool);
    static bool IsLong(Type t) => t == typeof(long) || t == typeof(uint) || t == typeof(ulong);
    static bool IsFloat(Type t) => t == typeof(double) || t == typeof(float) || t == typeof(decimal);

    void TypeInfo(Type t)
    {
        if (IsInt(t)) { w.Write((byte)0x26); w.Write((byte)4); }
        else if (IsLong(t)) { w.Write((byte)0x26); w.Write((byte)8); }
        else if (IsFloat(t)) { w.Write((byte)0x6D); w.Write((byte)8); }
        else if (t == typeof(DateTime)) { w.Write((byte)0x6F); w.Write((byte)8); }
        else { w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); }   // nvarchar(max)
    }

    void Value(Type t, object value)
    {
        bool isNull = value == null || value is DBNull;
        if (IsInt(t) || IsLong(t) || IsFloat(t) || t == typeof(DateTime))
        {
            if (isNull) { w.Write((byte)0); return; }
            w.Write((byte)(IsInt(t) ? 4 : 8));
            if (IsInt(t)) w.Write(Convert.ToInt32(value));
            else if (IsLong(t)) w.Write(Convert.ToInt64(value));
            else if (IsFloat(t)) w.Write(Convert.ToDouble(value));
            else
            {
                var d = (DateTime)value;
                w.Write((int)(d.Date - new DateTime(1900, 1, 1)).TotalDays);
                w.Write((uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3));
            }
            return;
        }
        if (isNull) { w.Write(ulong.MaxValue); return; }
        byte[] bytes = Encoding.Unicode.GetBytes(Convert.ToString(value));
        w.Write((ulong)bytes.Length);
        if (bytes.Length > 0) { w.Write(bytes.Length); w.Write(bytes); }
        w.Write(0);
    }
}
