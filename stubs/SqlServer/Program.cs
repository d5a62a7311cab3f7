// Stand-in for a Microsoft SQL Server instance, for SQL Recorder and MELROLIX Core under Mono.
// It speaks enough TDS 7.4 on 127.0.0.1 for SqlClient: PRELOGIN (no encryption), LOGIN7 (SQL or
// Windows authentication, never checked), SQL batches, RPC requests and attentions. It does not
// evaluate T-SQL: each batch is matched against the regular expressions of an instance file, and
// the first entry that matches is sent back as one result set, every value as NVARCHAR, or, when
// the entry has an error attribute, as a server error (severity 16) with that message; a batch
// that no entry matches is acknowledged with no rows. Each batch received is printed.
//
//   mono SqlServerStandIn.exe [--port 1433] [--instance instance.xml]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace SqlServerStandIn
{
    class ResultSet
    {
        public Regex Match;
        public string[] Columns;
        public List<string[]> Rows;
        public string Error;
    }

    class Program
    {
        const int PacketSize = 4096;
        static List<ResultSet> instance;

        static void Main(string[] args)
        {
            int port = 1433;
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "instance.xml");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--instance") file = args[i + 1];
            }
            instance = XDocument.Load(file).Root.Elements("ResultSet").Select(r => new ResultSet
            {
                Match = new Regex((string)r.Attribute("match"), RegexOptions.IgnoreCase | RegexOptions.Singleline),
                Columns = r.Elements("Column").Select(c => c.Value).ToArray(),
                Rows = r.Elements("Row").Select(row => row.Elements().Select(v => v.Name == "Null" ? null : v.Value).ToArray()).ToList(),
                Error = (string)r.Attribute("error")
            }).ToList();

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Listening on 127.0.0.1:" + port + " with " + instance.Count + " result sets from " + file);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    while (true)
                    {
                        byte type;
                        byte[] message = ReadMessage(stream, out type);
                        if (message == null) return;
                        switch (type)
                        {
                            case 0x12: Send(stream, PreLogin()); break;
                            case 0x10: Send(stream, Login(message)); break;
                            case 0x01: Send(stream, Answer(Batch(message), false)); break;
                            case 0x03: Send(stream, Answer(Rpc(message), true)); break;
                            case 0x06: Send(stream, Done(0xFD, 0x0020, 0, 0)); break;
                            default: Console.WriteLine("Unsupported message type 0x" + type.ToString("X2")); return;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Connection closed: " + e.Message);
            }
        }

        /// <summary>Reads packets up to the one marked end of message; null when the client left.</summary>
        static byte[] ReadMessage(Stream stream, out byte type)
        {
            MemoryStream message = new MemoryStream();
            type = 0;
            while (true)
            {
                byte[] header = ReadExactly(stream, 8);
                if (header == null) return null;
                type = header[0];
                int length = (header[2] << 8) | header[3];
                byte[] body = ReadExactly(stream, length - 8);
                if (body == null) return null;
                message.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0) return message.ToArray();
            }
        }

        static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0) return null;
                read += n;
            }
            return buffer;
        }

        /// <summary>Sends a tabular result, split into packets of the negotiated size.</summary>
        static void Send(Stream stream, byte[] data)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int size = Math.Min(PacketSize - 8, data.Length - offset);
                bool last = offset + size >= data.Length;
                byte[] packet = new byte[size + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((size + 8) >> 8);
                packet[3] = (byte)(size + 8);
                packet[6] = packetId++;
                Array.Copy(data, offset, packet, 8, size);
                stream.Write(packet, 0, packet.Length);
                offset += size;
            } while (offset < data.Length);
            stream.Flush();
        }

        static byte[] PreLogin()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, then the terminator.
            byte[][] values = { new byte[] { 16, 0, 0x10, 0x00, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            MemoryStream ms = new MemoryStream();
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                ms.WriteByte((byte)i);
                ms.WriteByte((byte)(offset >> 8)); ms.WriteByte((byte)offset);
                ms.WriteByte(0); ms.WriteByte((byte)values[i].Length);
                offset += values[i].Length;
            }
            ms.WriteByte(0xFF);
            foreach (byte[] v in values) ms.Write(v, 0, v.Length);
            return ms.ToArray();
        }

        static byte[] Login(byte[] login)
        {
            int databaseOffset = BitConverter.ToUInt16(login, 68), databaseLength = BitConverter.ToUInt16(login, 70);
            string database = Encoding.Unicode.GetString(login, databaseOffset, databaseLength * 2);
            // An empty name becomes master, where SQL Server would use the login's default
            // database. A named database is never checked, whereas SQL Server refuses one that
            // does not exist.
            if (database.Length == 0) database = "master";

            BinaryWriter w = new BinaryWriter(new MemoryStream());
            EnvChange(w, 1, database, "master");
            // The packet size is fixed at 4096 whatever LOGIN7 asked for, whereas SQL Server
            // grants the client's requested size within its limits.
            EnvChange(w, 4, PacketSize.ToString(), PacketSize.ToString());
            // The server collation, which SqlClient uses for the strings it sends.
            w.Write(new byte[] { 0xE3, 8, 0, 7, 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0 });
            // LOGINACK: SQL interface, TDS 7.4, program name and version 16.0.
            byte[] name = Encoding.Unicode.GetBytes("Microsoft SQL Server");
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + 1 + name.Length + 4));
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            w.Write((byte)(name.Length / 2));
            w.Write(name);
            w.Write(new byte[] { 16, 0, 0x10, 0x00 });
            w.Write(Done(0xFD, 0, 0, 0));
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        static void EnvChange(BinaryWriter w, byte type, string newValue, string oldValue)
        {
            byte[] n = Encoding.Unicode.GetBytes(newValue), o = Encoding.Unicode.GetBytes(oldValue);
            w.Write((byte)0xE3);
            w.Write((ushort)(3 + n.Length + o.Length));
            w.Write(type);
            w.Write((byte)newValue.Length); w.Write(n);
            w.Write((byte)oldValue.Length); w.Write(o);
        }

        static byte[] Done(byte token, ushort status, ushort command, long rows)
        {
            BinaryWriter w = new BinaryWriter(new MemoryStream());
            w.Write(token); w.Write(status); w.Write(command); w.Write(rows);
            return ((MemoryStream)w.BaseStream).ToArray();
        }

        /// <summary>The text of a SQL batch, after its ALL_HEADERS.</summary>
        static string Batch(byte[] message)
        {
            int headers = BitConverter.ToInt32(message, 0);
            return Encoding.Unicode.GetString(message, headers, message.Length - headers);
        }

        /// <summary>
        /// An RPC request as text: the statement of sp_executesql, or the procedure's name,
        /// followed by the parameter values (sp_executesql's parameter declaration left out).
        /// </summary>
        static string Rpc(byte[] message)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(message));
            r.BaseStream.Position = r.ReadInt32();
            ushort nameLength = r.ReadUInt16();
            string name = nameLength == 0xFFFF ? "proc" + r.ReadUInt16() : Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
            r.ReadUInt16();
            List<string> values = new List<string>();
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                byte paramName = r.ReadByte();
                r.ReadBytes(paramName * 2);
                r.ReadByte();
                values.Add(ReadValue(r) ?? "NULL");
            }
            // Procedure id 10 is sp_executesql: statement, declaration, then the values.
            if (name == "proc10" || name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                return string.Join(" ", new[] { values[0] }.Concat(values.Skip(2)));
            return string.Join(" ", new[] { name }.Concat(values));
        }

        /// <summary>Reads one TYPE_INFO and its value, as text; null for NULL.</summary>
        static string ReadValue(BinaryReader r)
        {
            byte type = r.ReadByte();
            switch (type)
            {
                case 0x30: return r.ReadByte().ToString();
                case 0x32: return r.ReadByte() != 0 ? "1" : "0";
                case 0x34: return r.ReadInt16().ToString();
                case 0x38: return r.ReadInt32().ToString();
                case 0x7F: return r.ReadInt64().ToString();
                case 0x26: // INTN
                case 0x68: // BITN
                case 0x6D: // FLTN
                case 0x6E: // MONEYN
                case 0x6F: // DATETIMN
                case 0x24: // GUID
                    {
                        r.ReadByte();
                        byte length = r.ReadByte();
                        if (length == 0) return null;
                        byte[] v = r.ReadBytes(length);
                        if (type == 0x26) return length == 1 ? v[0].ToString() : length == 2 ? BitConverter.ToInt16(v, 0).ToString() : length == 4 ? BitConverter.ToInt32(v, 0).ToString() : BitConverter.ToInt64(v, 0).ToString();
                        if (type == 0x68) return v[0] != 0 ? "1" : "0";
                        if (type == 0x6D) return length == 4 ? BitConverter.ToSingle(v, 0).ToString() : BitConverter.ToDouble(v, 0).ToString();
                        if (type == 0x6E) return (length == 4 ? BitConverter.ToInt32(v, 0) / 10000m : (((long)BitConverter.ToInt32(v, 0) << 32) | BitConverter.ToUInt32(v, 4)) / 10000m).ToString();
                        if (type == 0x6F) return (length == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(v, 0)).AddMinutes(BitConverter.ToUInt16(v, 2)) : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v, 0)).AddMilliseconds(BitConverter.ToUInt32(v, 4) * 10 / 3.0)).ToString("yyyy-MM-dd HH:mm:ss");
                        return new Guid(v).ToString();
                    }
                case 0x6A: // DECIMALN
                case 0x6C: // NUMERICN
                    {
                        r.ReadByte(); r.ReadByte();
                        byte scale = r.ReadByte(), length = r.ReadByte();
                        if (length == 0) return null;
                        bool positive = r.ReadByte() == 1;
                        byte[] v = r.ReadBytes(length - 1);
                        decimal d = new decimal(v.Length > 0 ? BitConverter.ToInt32(v, 0) : 0, v.Length > 4 ? BitConverter.ToInt32(v, 4) : 0, v.Length > 8 ? BitConverter.ToInt32(v, 8) : 0, !positive, scale);
                        return d.ToString();
                    }
                case 0x28: // DATEN
                case 0x29: // TIMEN
                case 0x2A: // DATETIME2N
                case 0x2B: // DATETIMEOFFSETN
                    {
                        if (type != 0x28) r.ReadByte();
                        byte length = r.ReadByte();
                        return length == 0 ? null : BitConverter.ToString(r.ReadBytes(length));
                    }
                case 0xE7: // NVARCHAR
                case 0xEF: // NCHAR
                case 0xA7: // VARCHAR
                case 0xAF: // CHAR
                case 0xA5: // VARBINARY
                case 0xAD: // BINARY
                    {
                        ushort max = r.ReadUInt16();
                        if (type != 0xA5 && type != 0xAD) r.ReadBytes(5);
                        byte[] v;
                        if (max == 0xFFFF) v = ReadPlp(r);
                        else
                        {
                            ushort length = r.ReadUInt16();
                            v = length == 0xFFFF ? null : r.ReadBytes(length);
                        }
                        if (v == null) return null;
                        if (type == 0xE7 || type == 0xEF) return Encoding.Unicode.GetString(v);
                        // VARCHAR and CHAR bytes are always read as UTF-8, while SQL Server reads
                        // them in the code page of the parameter's collation.
                        if (type == 0xA7 || type == 0xAF) return Encoding.UTF8.GetString(v);
                        return "0x" + BitConverter.ToString(v).Replace("-", "");
                    }
                case 0x63: // NTEXT
                case 0x23: // TEXT
                case 0x22: // IMAGE
                    {
                        r.ReadInt32();
                        if (type != 0x22) r.ReadBytes(5);
                        int length = r.ReadInt32();
                        if (length == -1) return null;
                        byte[] v = r.ReadBytes(length);
                        return type == 0x63 ? Encoding.Unicode.GetString(v) : type == 0x23 ? Encoding.UTF8.GetString(v) : "0x" + BitConverter.ToString(v).Replace("-", "");
                    }
                default:
                    // Any other parameter type, such as xml or a table-valued parameter, throws
                    // here and ends the connection through Serve's catch. SQL Server accepts these
                    // types.
                    throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
            }
        }

        static byte[] ReadPlp(BinaryReader r)
        {
            if (r.ReadUInt64() == ulong.MaxValue) return null;
            MemoryStream v = new MemoryStream();
            for (int chunk = r.ReadInt32(); chunk != 0; chunk = r.ReadInt32())
                v.Write(r.ReadBytes(chunk), 0, chunk);
            return v.ToArray();
        }

        /// <summary>The first matching result set; DONE with no rows when none matches.</summary>
        static byte[] Answer(string text, bool rpc)
        {
            Console.WriteLine("-- batch" + (rpc ? " (rpc)" : ""));
            Console.WriteLine(text);
            // A batch holding several statements gets at most one result set here, whereas SQL
            // Server answers each statement with its own results and DONE.
            ResultSet set = instance.FirstOrDefault(s => s.Match.IsMatch(text));

            BinaryWriter w = new BinaryWriter(new MemoryStream());
            ushort status = 0;
            if (set != null && set.Error != null)
            {
                // ERROR: number 50000, state 1, class 16, the message, no server or procedure name.
                byte[] message = Encoding.Unicode.GetBytes(set.Error);
                w.Write((byte)0xAA);
                w.Write((ushort)(4 + 1 + 1 + 2 + message.Length + 1 + 1 + 4));
                w.Write(50000); w.Write((byte)1); w.Write((byte)16);
                w.Write((ushort)set.Error.Length); w.Write(message);
                w.Write((byte)0); w.Write((byte)0); w.Write(1);
                set = null;
                status = 0x0002;
            }
            if (set != null)
            {
                w.Write((byte)0x81);
                w.Write((ushort)set.Columns.Length);
                foreach (string column in set.Columns)
                {
                    w.Write(0); // user type
                    w.Write((ushort)0x0001); // nullable
                    w.Write((byte)0xE7);
                    w.Write((ushort)8000);
                    w.Write(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }); // Latin1_General_CI_AS
                    w.Write((byte)column.Length);
                    w.Write(Encoding.Unicode.GetBytes(column));
                }
                foreach (string[] row in set.Rows)
                {
                    w.Write((byte)0xD1);
                    for (int i = 0; i < set.Columns.Length; i++)
                    {
                        string value = i < row.Length ? row[i] : null;
                        if (value == null) { w.Write((ushort)0xFFFF); continue; }
                        byte[] bytes = Encoding.Unicode.GetBytes(value);
                        w.Write((ushort)bytes.Length);
                        w.Write(bytes);
                    }
                }
            }
            if (rpc)
            {
                if (set != null) w.Write(Done(0xFF, 0x0010, 0xC1, set.Rows.Count));
                // The return status is always 0 and no RETURNVALUE tokens are sent, so a
                // procedure's output parameters get no value back. SQL Server sends one such token
                // for each output parameter.
                w.Write((byte)0x79); w.Write(0);
                w.Write(Done(0xFE, status, 0, 0));
            }
            else
                w.Write(set != null ? Done(0xFD, 0x0010, 0xC1, set.Rows.Count) : Done(0xFD, status, 0, 0));
            return ((MemoryStream)w.BaseStream).ToArray();
        }
    }
}
