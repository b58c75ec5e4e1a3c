// Stand-in for Microsoft SQL Server: the TDS side (packets, PRELOGIN, LOGIN7, SQL batch, RPC,
// result tokens), written from the protocol's published description.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    public class TdsServer
    {
        private readonly TcpListener listener;
        public readonly string DataFolder, User, Password;
        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public TdsServer(int port, string dataFolder, string user, string password)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            DataFolder = Path.GetFullPath(dataFolder);
            User = user;
            Password = password;
            Directory.CreateDirectory(DataFolder);
        }

        public void Start()
        {
            listener.Start();
            Thread thread = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); }
                    catch (Exception) { return; }
                    Thread session = new Thread(() => new TdsSession(this, client).Run());
                    session.IsBackground = true;
                    session.Start();
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }
    }

    internal class TdsSession
    {
        // Chinese_PRC_CI_AS: LCID 0x0804, code page 936, in which varchar and text values travel.
        internal static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
        internal static readonly Encoding Ansi = Encoding.GetEncoding(936);
        private static int nextSpid = 51;

        private readonly TdsServer server;
        private readonly TcpClient client;
        private readonly Stream stream;
        private readonly int spid = Interlocked.Increment(ref nextSpid);
        private int packetSize = 4096;
        private string loginDatabase;
        private SqlEngine engine;

        public TdsSession(TdsServer server, TcpClient client)
        {
            this.server = server;
            this.client = client;
            stream = client.GetStream();
        }

        public void Run()
        {
            try
            {
                byte type, status;
                byte[] message;
                while ((message = ReadMessage(out type, out status)) != null)
                {
                    // RESETCONNECTION(SKIPTRAN): a pooled connection is handed out again.
                    if ((status & 0x18) != 0 && engine != null)
                        engine.Use(loginDatabase);
                    // On a reset flag the stub only switches back to the login database; SQL
                    // Server's connection reset also clears other session state, such as temporary
                    // tables and SET options.
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: if (!Login(message)) return; break;
                        case 0x01: Batch(message); break;
                        case 0x03: Rpc(message); break;
                        // An attention packet is read only after the previous request has been
                        // answered, so the stub merely acknowledges it with DONE's attention flag,
                        // while SQL Server cancels the request still running.
                        case 0x06: Send(new TokenWriter().Done(0xFD, 0x20, 0, 0)); break;
                        default: return;
                    }
                }
            }
            catch (IOException) { }
            finally
            {
                if (engine != null) engine.Dispose();
                client.Close();
            }
        }

        private byte[] ReadMessage(out byte type, out byte status)
        {
            MemoryStream payload = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            status = 0;
            byte first = 0;
            do
            {
                if (!ReadExactly(header, 8))
                    return null;
                type = header[0];
                status = header[1];
                if (payload.Length == 0) first = status;
                int length = (header[2] << 8) | header[3];
                byte[] body = new byte[length - 8];
                if (!ReadExactly(body, body.Length))
                    return null;
                payload.Write(body, 0, body.Length);
            } while ((status & 0x01) == 0);
            status = first;
            return payload.ToArray();
        }

        private bool ReadExactly(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        private void Send(TokenWriter tokens)
        {
            byte[] data = tokens.ToArray();
            int offset = 0;
            byte packetId = 1;
            do
            {
                int chunk = Math.Min(packetSize - 8, data.Length - offset);
                bool last = offset + chunk >= data.Length;
                byte[] header = { 0x04, (byte)(last ? 1 : 0), (byte)((chunk + 8) >> 8), (byte)(chunk + 8), (byte)(spid >> 8), (byte)spid, packetId++, 0 };
                stream.Write(header, 0, 8);
                stream.Write(data, offset, chunk);
                offset += chunk;
            } while (offset < data.Length);
            stream.Flush();
        }

        private void PreLogin()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS.
            byte[][] options = { new byte[] { 16, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            TokenWriter w = new TokenWriter();
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                w.Byte((byte)i).Byte((byte)(offset >> 8)).Byte((byte)offset).Byte(0).Byte((byte)options[i].Length);
                offset += options[i].Length;
            }
            w.Byte(0xFF);
            foreach (byte[] option in options) w.Bytes(option);
            Send(w);
        }

        private bool Login(byte[] m)
        {
            packetSize = BitConverter.ToInt32(m, 8);
            if (packetSize < 512 || packetSize > 32767) packetSize = 4096;
            string user = LoginString(m, 40);
            byte[] pwd = new byte[BitConverter.ToUInt16(m, 46) * 2];
            Array.Copy(m, BitConverter.ToUInt16(m, 44), pwd, 0, pwd.Length);
            for (int i = 0; i < pwd.Length; i++)
            {
                int b = pwd[i] ^ 0xA5;
                pwd[i] = (byte)(((b << 4) | (b >> 4)) & 0xFF);
            }
            string password = Encoding.Unicode.GetString(pwd);
            string database = LoginString(m, 68);
            // SQL Server falls back to the login's default database when none is asked for; the
            // stub always takes master.
            if (database == "") database = "master";
            TokenWriter w = new TokenWriter();
            if (user != server.User || password != server.Password)
            {
                w.Error(18456, 1, 14, "Login failed for user '" + user + "'.").Done(0xFD, 0x02, 0, 0);
                Send(w);
                return false;
            }
            loginDatabase = database;
            engine = new SqlEngine(server.DataFolder);
            engine.Use(database);
            w.EnvChange(1, database, "master");
            w.Byte(0xE3).UShort((ushort)(3 + Collation.Length)).Byte(7).Byte((byte)Collation.Length).Bytes(Collation).Byte(0);
            w.EnvChange(4, packetSize.ToString(), "4096");
            string name = "SQL Server stand-in";
            w.Byte(0xAD).UShort((ushort)(10 + name.Length * 2)).Byte(1).Bytes(new byte[] { 0x74, 0, 0, 4 }).BVarChar(name).Bytes(new byte[] { 16, 0, 0, 0 });
            w.Done(0xFD, 0, 0, 0);
            Send(w);
            return true;
        }

        private static string LoginString(byte[] m, int at)
        {
            return Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
        }

        private void Batch(byte[] m)
        {
            int headers = BitConverter.ToInt32(m, 0);
            string sql = Encoding.Unicode.GetString(m, headers, m.Length - headers);
            TokenWriter w = new TokenWriter();
            engine.Execute(sql, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase), w, false);
            Send(w);
        }

        private void Rpc(byte[] m)
        {
            TdsReader r = new TdsReader(m, BitConverter.ToInt32(m, 0));
            ushort nameLength = r.UShort();
            // Only procedure id 10 (sp_executesql) is known by number, and any other id becomes
            // the name "?", while SQL Server also accepts its other special procedures, such as
            // sp_prepare and sp_execute, by id.
            string proc = nameLength == 0xFFFF ? (r.UShort() == 10 ? "sp_executesql" : "?") : r.Unicode(nameLength);
            // The option flags are read and ignored, so no-metadata or recompile requests have no
            // effect here.
            r.UShort();
            List<KeyValuePair<string, object>> args = new List<KeyValuePair<string, object>>();
            while (!r.End)
            {
                string name = r.Unicode(r.Byte());
                // The status byte is ignored, so output parameters are never sent back, unlike SQL
                // Server, which returns a RETURNVALUE token for each.
                r.Byte();
                args.Add(new KeyValuePair<string, object>(name, r.Value()));
            }
            Dictionary<string, object> parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            TokenWriter w = new TokenWriter();
            bool ok;
            if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                for (int i = 2; i < args.Count; i++) parameters[args[i].Key] = args[i].Value;
                ok = engine.Execute((string)args[0].Value, parameters, w, true);
            }
            else
            {
                foreach (KeyValuePair<string, object> arg in args) parameters[arg.Key] = arg.Value;
                ok = engine.CallProcedure(proc, parameters, w);
            }
            // The return status is always 0, whereas SQL Server sends the value the procedure
            // returned.
            w.Byte(0x79).Int(0);
            w.Done(0xFE, (ushort)(ok ? 0 : 2), 0, 0);
            Send(w);
        }
    }

    /// <summary>
    /// Reads the typed parameter values of an RPC request.
    /// </summary>
    internal class TdsReader
    {
        private readonly byte[] m;
        private int pos;
        public TdsReader(byte[] m, int pos) { this.m = m; this.pos = pos; }
        public bool End { get { return pos >= m.Length; } }
        public byte Byte() { return m[pos++]; }
        public ushort UShort() { pos += 2; return BitConverter.ToUInt16(m, pos - 2); }
        public int Int() { pos += 4; return BitConverter.ToInt32(m, pos - 4); }
        public byte[] Bytes(int n) { byte[] b = new byte[n]; Array.Copy(m, pos, b, 0, n); pos += n; return b; }
        public string Unicode(int chars) { return Encoding.Unicode.GetString(Bytes(chars * 2)); }

        public object Value()
        {
            byte type = Byte();
            switch (type)
            {
                case 0x26: case 0x68: case 0x6F: case 0x6E: case 0x6D: case 0x24:
                    {
                        Byte();
                        int length = Byte();
                        if (length == 0) return null;
                        byte[] b = Bytes(length);
                        if (type == 0x68) return b[0] != 0;
                        if (type == 0x24) return new Guid(b);
                        if (type == 0x26) return length == 1 ? b[0] : length == 2 ? BitConverter.ToInt16(b, 0) : length == 4 ? BitConverter.ToInt32(b, 0) : (object)BitConverter.ToInt64(b, 0);
                        if (type == 0x6D) return length == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                        if (type == 0x6E) return (length == 4 ? BitConverter.ToInt32(b, 0) : ((long)BitConverter.ToInt32(b, 0) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m;
                        if (length == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2));
                        return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) * 10 / 3.0));
                    }
                case 0x6A: case 0x6C:
                    {
                        Byte();
                        Byte();
                        byte scale = Byte();
                        int length = Byte();
                        if (length == 0) return null;
                        bool positive = Byte() == 1;
                        byte[] b = new byte[16];
                        Array.Copy(Bytes(length - 1), b, length - 1);
                        return new decimal(BitConverter.ToInt32(b, 0), BitConverter.ToInt32(b, 4), BitConverter.ToInt32(b, 8), !positive, scale);
                    }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
                    {
                        ushort max = UShort();
                        bool binary = type == 0xA5 || type == 0xAD;
                        if (!binary) Bytes(5);
                        byte[] b;
                        if (max == 0xFFFF)
                        {
                            ulong total = BitConverter.ToUInt64(Bytes(8), 0);
                            if (total == ulong.MaxValue) return null;
                            MemoryStream ms = new MemoryStream();
                            int chunk;
                            while ((chunk = Int()) != 0) ms.Write(Bytes(chunk), 0, chunk);
                            b = ms.ToArray();
                        }
                        else
                        {
                            ushort length = UShort();
                            if (length == 0xFFFF) return null;
                            b = Bytes(length);
                        }
                        return Text(type, b);
                    }
                case 0x23: case 0x63: case 0x22:
                    {
                        Int();
                        if (type != 0x22) Bytes(5);
                        int length = Int();
                        if (length == -1) return null;
                        return Text(type, Bytes(length));
                    }
                default:
                    throw new NotSupportedException("TDS type 0x" + type.ToString("X2"));
            }
        }

        private static object Text(byte type, byte[] b)
        {
            if (type == 0xE7 || type == 0xEF || type == 0x63) return Encoding.Unicode.GetString(b);
            if (type == 0xA7 || type == 0xAF || type == 0x23) return TdsSession.Ansi.GetString(b);
            return b;
        }
    }

    /// <summary>
    /// Builds the token stream of a response.
    /// </summary>
    public class TokenWriter
    {
        private readonly MemoryStream ms = new MemoryStream();
        private readonly BinaryWriter w;
        public TokenWriter() { w = new BinaryWriter(ms, Encoding.Unicode); }
        public byte[] ToArray() { w.Flush(); return ms.ToArray(); }
        public TokenWriter Byte(byte b) { w.Write(b); return this; }
        public TokenWriter Bytes(byte[] b) { w.Write(b); return this; }
        public TokenWriter UShort(ushort v) { w.Write(v); return this; }
        public TokenWriter Int(int v) { w.Write(v); return this; }
        public TokenWriter Long(long v) { w.Write(v); return this; }
        public TokenWriter Double(double v) { w.Write(v); return this; }
        public TokenWriter BVarChar(string s) { w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); return this; }
        public TokenWriter UsVarChar(string s) { w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); return this; }

        public TokenWriter EnvChange(byte type, string newValue, string oldValue)
        {
            return Byte(0xE3).UShort((ushort)(3 + (newValue.Length + oldValue.Length) * 2)).Byte(type).BVarChar(newValue).BVarChar(oldValue);
        }

        public TokenWriter Done(byte token, ushort status, ushort command, long rows)
        {
            return Byte(token).UShort(status).UShort(command).Long(rows);
        }

        public TokenWriter Error(int number, byte state, byte severity, string message)
        {
            string serverName = "(local)";
            Byte(0xAA).UShort((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + serverName.Length * 2 + 1 + 4));
            return Int(number).Byte(state).Byte(severity).UsVarChar(message).BVarChar(serverName).BVarChar("").Int(1);
        }

        /// <summary>
        /// COLMETADATA and ROW tokens of one result set; each column's .NET type picks its TDS type.
        /// </summary>
        public TokenWriter Result(string[] names, Type[] types, List<object[]> rows)
        {
            Byte(0x81).UShort((ushort)names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                Int(0).UShort(1);
                Type t = types[i];
                if (t == typeof(int)) Byte(0x26).Byte(4);
                else if (t == typeof(long)) Byte(0x26).Byte(8);
                else if (t == typeof(bool)) Byte(0x68).Byte(1);
                else if (t == typeof(DateTime)) Byte(0x6F).Byte(8);
                else if (t == typeof(decimal)) Byte(0x6E).Byte(8);
                else if (t == typeof(double)) Byte(0x6D).Byte(8);
                else Byte(0xE7).UShort(0xFFFF).Bytes(TdsSession.Collation);
                BVarChar(names[i]);
            }
            foreach (object[] row in rows)
            {
                Byte(0xD1);
                for (int i = 0; i < row.Length; i++)
                {
                    object v = row[i];
                    Type t = types[i];
                    if (t == typeof(string))
                    {
                        if (v == null) { Long(-1); continue; }
                        byte[] b = Encoding.Unicode.GetBytes((string)v);
                        Long(b.Length);
                        if (b.Length > 0) Int(b.Length).Bytes(b);
                        Int(0);
                    }
                    else if (v == null) Byte(0);
                    else if (t == typeof(int)) Byte(4).Int((int)v);
                    else if (t == typeof(long)) Byte(8).Long((long)v);
                    else if (t == typeof(bool)) Byte(1).Byte((byte)((bool)v ? 1 : 0));
                    else if (t == typeof(double)) Byte(8).Double((double)v);
                    else if (t == typeof(decimal))
                    {
                        long money = (long)Math.Round((decimal)v * 10000m);
                        Byte(8).Int((int)(money >> 32)).Int((int)money);
                    }
                    else
                    {
                        DateTime d = (DateTime)v;
                        long ticks = (long)Math.Round((d - d.Date).TotalMilliseconds * 0.3);
                        Byte(8).Int((int)(d.Date - new DateTime(1900, 1, 1)).TotalDays).Int((int)ticks);
                    }
                }
            }
            return this;
        }
    }
}
