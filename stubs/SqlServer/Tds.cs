// Stand-in for SQL Server: the TDS 7.4 wire format (packets, tokens, type info and values) as Mono's SqlClient
// speaks it, without TLS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServer
{
    // Packet types of the TDS protocol.
    enum PacketType : byte { SqlBatch = 1, Rpc = 3, Reply = 4, Attention = 6, BulkLoad = 7, TransactionManager = 14, Login7 = 16, PreLogin = 18 }

    // A result column: its SQL Server type and name.
    sealed class TdsColumn
    {
        public string Name;
        public byte Type;          // TDS type token (0x26 INTN, 0x68 BITN, 0x6D FLTN, 0x6A DECIMALN, 0x6F DATETIMEN, 0x28 DATEN, 0xE7 NVARCHAR, 0xA5 BIGVARBINARY, 0x24 GUID)
        public int Length;         // max length in bytes (0xFFFF = MAX)
        public byte Precision, Scale;
        public bool Identity, Nullable = true;

        public static TdsColumn Int(string name, int size) => new TdsColumn { Name = name, Type = 0x26, Length = size };
        public static TdsColumn Bit(string name) => new TdsColumn { Name = name, Type = 0x68, Length = 1 };
        public static TdsColumn Float(string name, int size) => new TdsColumn { Name = name, Type = 0x6D, Length = size };
        /// <summary>
        /// The length is fixed at 17 for every precision, so each decimal value also goes out with
        /// a 16-byte magnitude; SQL Server sizes decimal columns by precision instead: 5 bytes for
        /// 1 to 9 digits, 9 for 10 to 19, 13 for 20 to 28 and 17 for 29 to 38.
        /// </summary>
        public static TdsColumn Decimal(string name, byte p, byte s) => new TdsColumn { Name = name, Type = 0x6A, Length = 17, Precision = p, Scale = s };
        public static TdsColumn DateTime(string name) => new TdsColumn { Name = name, Type = 0x6F, Length = 8 };
        public static TdsColumn Date(string name) => new TdsColumn { Name = name, Type = 0x28, Length = 3 };
        public static TdsColumn NVarChar(string name, int chars) => new TdsColumn { Name = name, Type = 0xE7, Length = chars <= 0 || chars > 4000 ? 0xFFFF : chars * 2 };
        public static TdsColumn VarBinary(string name, int size) => new TdsColumn { Name = name, Type = 0xA5, Length = size <= 0 || size > 8000 ? 0xFFFF : size };
        public static TdsColumn Guid(string name) => new TdsColumn { Name = name, Type = 0x24, Length = 16 };
    }

    // Reads TDS messages from the client and writes replies to it.
    sealed class TdsConnection
    {
        readonly NetworkStream stream;
        public int PacketSize = 4096;
        public byte LastStatus;                       // status byte of the last packet read (0x08 = reset connection)
        // Arabic_CI_AS: LCID 0x0401, ignore case, kana and width; sort id 0 (code page 1256)
        public static readonly byte[] Collation = { 0x01, 0x04, 0xD0, 0x00, 0x00 };
        public static readonly Encoding CodePage;

        static TdsConnection()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            CodePage = Encoding.GetEncoding(1256);
        }

        public TdsConnection(NetworkStream stream) { this.stream = stream; }

        // Reads one whole message (all packets up to end-of-message); null at end of stream.
        public (PacketType type, byte[] data) ReadMessage()
        {
            var body = new MemoryStream();
            byte type = 0;
            bool first = true;
            while (true)
            {
                var header = new byte[8];
                if (!ReadExactly(header)) return (0, null);
                if (first) { LastStatus = header[1]; first = false; }
                type = header[0];
                int length = (header[2] << 8) | header[3];
                var payload = new byte[length - 8];
                if (!ReadExactly(payload)) return (0, null);
                body.Write(payload, 0, payload.Length);
                if ((header[1] & 0x01) != 0) break;
            }
            return ((PacketType)type, body.ToArray());
        }

        bool ReadExactly(byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        // Sends a whole reply message, split into packets.
        public void Send(byte[] data, PacketType type = PacketType.Reply)
        {
            int max = PacketSize - 8, offset = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - offset);
                bool last = offset + n >= data.Length;
                var packet = new byte[n + 8];
                packet[0] = (byte)type;
                packet[1] = (byte)(last ? 1 : 0);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                // The SPID bytes 4 and 5 and the window byte stay zero in every packet this stub
                // sends, whereas SQL Server writes the session's process id into bytes 4 and 5 of
                // its reply headers.
                packet[6] = id++;
                Buffer.BlockCopy(data, offset, packet, 8, n);
                stream.Write(packet, 0, packet.Length);
                offset += n;
            } while (offset < data.Length);
            stream.Flush();
        }
    }

    // Builds the token stream of one reply.
    sealed class TdsWriter
    {
        readonly MemoryStream ms = new MemoryStream();
        readonly BinaryWriter w;
        public TdsWriter() { w = new BinaryWriter(ms, Encoding.Unicode); }
        public byte[] ToArray() => ms.ToArray();
        public long Length => ms.Length;

        public void Byte(byte b) => w.Write(b);
        public void UShort(int v) => w.Write((ushort)v);
        public void Int(int v) => w.Write(v);
        public void Long(long v) => w.Write(v);
        public void Bytes(byte[] b) => w.Write(b);
        void BVarChar(string s) { s ??= ""; w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
        void USVarChar(string s) { s ??= ""; w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

        // A token with a 2-byte length prefix.
        void Token(byte token, Action<BinaryWriter> body)
        {
            var inner = new MemoryStream();
            var bw = new BinaryWriter(inner, Encoding.Unicode);
            body(bw);
            w.Write(token);
            w.Write((ushort)inner.Length);
            w.Write(inner.ToArray());
        }

        static void BV(BinaryWriter bw, string s) { s ??= ""; bw.Write((byte)s.Length); bw.Write(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(byte type, string newValue, string oldValue) =>
            Token(0xE3, bw => { bw.Write(type); BV(bw, newValue); BV(bw, oldValue); });

        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue) =>
            Token(0xE3, bw => { bw.Write(type); bw.Write((byte)newValue.Length); bw.Write(newValue); bw.Write((byte)oldValue.Length); bw.Write(oldValue); });

        public void LoginAck() => Token(0xAD, bw =>
        {
            bw.Write((byte)1);
            bw.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BV(bw, "Microsoft SQL Server");
            bw.Write(new byte[] { 16, 0, 0x10, 0x00 }); // 16.0.4096
        });

        public void Message(bool error, int number, byte state, byte severity, string text, string server, int line) =>
            Token(error ? (byte)0xAA : (byte)0xAB, bw =>
            {
                bw.Write(number); bw.Write(state); bw.Write(severity);
                text ??= ""; if (text.Length > 4000) text = text.Substring(0, 4000);
                bw.Write((ushort)text.Length); bw.Write(Encoding.Unicode.GetBytes(text));
                // The procedure name is always sent empty here; SQL Server fills it with the name
                // of the procedure a message came from.
                BV(bw, server); BV(bw, ""); bw.Write(line);
            });

        // DONE (0xFD), DONEPROC (0xFE), DONEINPROC (0xFF). Status: 1 more, 2 error, 0x10 count, 0x20 attention.
        public void Done(byte token, int status, long rows, int curCmd = 0xC1)
        {
            w.Write(token); w.Write((ushort)status); w.Write((ushort)curCmd); w.Write(rows);
        }

        public void ReturnStatus(int value) { w.Write((byte)0x79); w.Write(value); }

        public void ColMetadata(IList<TdsColumn> cols)
        {
            w.Write((byte)0x81);
            w.Write((ushort)cols.Count);
            foreach (var c in cols)
            {
                w.Write(0); // user type
                int flags = (c.Nullable ? 0x01 : 0) | (c.Identity ? 0x10 : 0x08);
                w.Write((ushort)flags);
                w.Write(c.Type);
                switch (c.Type)
                {
                    case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24: w.Write((byte)c.Length); break;
                    case 0x28: break;
                    case 0x6A: w.Write((byte)c.Length); w.Write(c.Precision); w.Write(c.Scale); break;
                    case 0xE7: w.Write((ushort)c.Length); w.Write(TdsConnection.Collation); break;
                    case 0xA5: w.Write((ushort)c.Length); break;
                }
                BVarChar(c.Name);
            }
        }

        // Browse-mode information (SET NO_BROWSETABLE ON, CommandBehavior.KeyInfo): the tables of the result and, per
        // column, its table (1-based, 0 for an expression), status (4 expression, 8 key, 0x20 other name) and base name.
        public void BrowseInfo(IList<string> tables, IList<(int table, int status, string baseName)> columns)
        {
            Token(0xA4, bw =>
            {
                foreach (var t in tables) { bw.Write((byte)1); bw.Write((ushort)t.Length); bw.Write(Encoding.Unicode.GetBytes(t)); }
            });
            Token(0xA5, bw =>
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    bw.Write((byte)(i + 1)); bw.Write((byte)columns[i].table); bw.Write((byte)columns[i].status);
                    if ((columns[i].status & 0x20) != 0) BV(bw, columns[i].baseName);
                }
            });
        }

        public void Row(IList<TdsColumn> cols, object[] values)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < cols.Count; i++) Value(cols[i], values[i]);
        }

        void Value(TdsColumn c, object v)
        {
            if (v == null || v is DBNull)
            {
                if (c.Length == 0xFFFF) w.Write(ulong.MaxValue);
                else if (c.Type == 0xE7 || c.Type == 0xA5) w.Write((ushort)0xFFFF);
                else w.Write((byte)0);
                return;
            }
            switch (c.Type)
            {
                case 0x26:
                    long l = Convert.ToInt64(v);
                    w.Write((byte)c.Length);
                    if (c.Length == 1) w.Write((byte)l); else if (c.Length == 2) w.Write((short)l); else if (c.Length == 4) w.Write((int)l); else w.Write(l);
                    break;
                case 0x68: w.Write((byte)1); w.Write((byte)(Convert.ToBoolean(v is short s ? s != 0 : v) ? 1 : 0)); break;
                case 0x6D:
                    w.Write((byte)c.Length);
                    if (c.Length == 4) w.Write(Convert.ToSingle(v)); else w.Write(Convert.ToDouble(v));
                    break;
                case 0x6A:
                    {
                        decimal d = Math.Round(Convert.ToDecimal(v), c.Scale);
                        var bits = decimal.GetBits(d);
                        int scale = (bits[3] >> 16) & 0xFF;
                        decimal scaled = Math.Abs(d);
                        for (int i = scale; i < c.Scale; i++) scaled *= 10;
                        var sb = decimal.GetBits(decimal.Truncate(scaled));
                        w.Write((byte)17); w.Write((byte)(d < 0 ? 0 : 1));
                        w.Write(sb[0]); w.Write(sb[1]); w.Write(sb[2]); w.Write(0);
                        break;
                    }
                case 0x6F:
                    {
                        var dt = (DateTime)v;
                        var days = (int)(dt.Date - new DateTime(1900, 1, 1)).TotalDays;
                        var ticks = (uint)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3);
                        if (ticks >= 25920000) { ticks = 0; days++; }
                        w.Write((byte)8); w.Write(days); w.Write(ticks);
                        break;
                    }
                case 0x28:
                    {
                        var days = (int)(((DateTime)v).Date - new DateTime(1, 1, 1)).TotalDays;
                        w.Write((byte)3); w.Write((byte)days); w.Write((byte)(days >> 8)); w.Write((byte)(days >> 16));
                        break;
                    }
                case 0x24: w.Write((byte)16); w.Write(((Guid)v).ToByteArray()); break;
                case 0xE7:
                case 0xA5:
                    {
                        byte[] b = c.Type == 0xE7 ? Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)) : (byte[])v;
                        if (c.Length == 0xFFFF)
                        {
                            w.Write((ulong)b.Length);
                            if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
                            w.Write(0);
                        }
                        else { w.Write((ushort)b.Length); w.Write(b); }
                        break;
                    }
            }
        }
    }

    // Reads values from a request body.
    sealed class TdsReader
    {
        readonly byte[] data;
        public int Pos;
        public TdsReader(byte[] data, int pos = 0) { this.data = data; Pos = pos; }
        public bool More => Pos < data.Length;
        public byte Byte() => data[Pos++];
        public ushort UShort() { var v = BitConverter.ToUInt16(data, Pos); Pos += 2; return v; }
        public int Int() { var v = BitConverter.ToInt32(data, Pos); Pos += 4; return v; }
        public long Long() { var v = BitConverter.ToInt64(data, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var b = new byte[n]; Buffer.BlockCopy(data, Pos, b, 0, n); Pos += n; return b; }
        public string Unicode(int chars) { var s = Encoding.Unicode.GetString(data, Pos, chars * 2); Pos += chars * 2; return s; }
        public string BVarChar() => Unicode(Byte());
        public string USVarChar() => Unicode(UShort());

        public void SkipAllHeaders() { int total = BitConverter.ToInt32(data, Pos); Pos += total; }

        // TYPE_INFO of a parameter or bulk column.
        public TdsType TypeInfo()
        {
            var t = new TdsType { Token = Byte() };
            switch (t.Token)
            {
                case 0x30: t.Length = 1; t.Fixed = true; break;   // INT1
                case 0x32: t.Length = 1; t.Fixed = true; break;   // BIT
                case 0x34: t.Length = 2; t.Fixed = true; break;   // INT2
                case 0x38: t.Length = 4; t.Fixed = true; break;   // INT4
                case 0x7F: t.Length = 8; t.Fixed = true; break;   // INT8
                case 0x3B: t.Length = 4; t.Fixed = true; break;   // FLT4
                case 0x3E: t.Length = 8; t.Fixed = true; break;   // FLT8
                case 0x3D: t.Length = 8; t.Fixed = true; break;   // DATETIME
                case 0x3A: t.Length = 4; t.Fixed = true; break;   // SMALLDATETIME
                case 0x3C: t.Length = 8; t.Fixed = true; break;   // MONEY
                case 0x7A: t.Length = 4; t.Fixed = true; break;   // SMALLMONEY
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E: case 0x24: t.Length = Byte(); break;
                case 0x6A: case 0x6C: t.Length = Byte(); t.Precision = Byte(); t.Scale = Byte(); break;
                case 0x28: break;
                case 0x29: case 0x2A: case 0x2B: t.Scale = Byte(); break;
                case 0xE7: case 0xA7: case 0xEF: case 0xAF: t.Length = UShort(); Bytes(5); break;
                case 0xA5: case 0xAD: t.Length = UShort(); break;
                case 0x63: case 0x23: t.Length = Int(); Bytes(5); t.Text = true; break;
                case 0x22: t.Length = Int(); t.Text = true; break;
                // The schema collection named for typed XML is read and ignored here, whereas SQL
                // Server validates a typed XML value against that collection.
                case 0xF1: if (Byte() != 0) { BVarChar(); BVarChar(); USVarChar(); } t.Length = 0xFFFF; break;
                // Type tokens outside this list throw, including sql_variant, user-defined types
                // and table-valued parameters, which SQL Server accepts as RPC parameters.
                default: throw new NotSupportedException("TDS type 0x" + t.Token.ToString("X2"));
            }
            return t;
        }

        // A value of the given type.
        public object Value(TdsType t)
        {
            if (t.Fixed) return Fixed(t.Token, t.Length);
            switch (t.Token)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E:
                    {
                        int n = Byte();
                        if (n == 0) return null;
                        byte tok = t.Token switch { 0x26 => n == 1 ? (byte)0x30 : n == 2 ? (byte)0x34 : n == 4 ? (byte)0x38 : (byte)0x7F, 0x68 => 0x32, 0x6D => n == 4 ? (byte)0x3B : (byte)0x3E, 0x6F => n == 4 ? (byte)0x3A : (byte)0x3D, _ => n == 4 ? (byte)0x7A : (byte)0x3C };
                        return Fixed(tok, n);
                    }
                case 0x24: { int n = Byte(); return n == 0 ? null : new Guid(Bytes(16)); }
                case 0x6A: case 0x6C:
                    {
                        int n = Byte();
                        if (n == 0) return null;
                        bool positive = Byte() == 1;
                        var mag = Bytes(n - 1);
                        var full = new byte[16]; Buffer.BlockCopy(mag, 0, full, 0, Math.Min(12, mag.Length));
                        var d = new decimal(BitConverter.ToInt32(full, 0), BitConverter.ToInt32(full, 4), BitConverter.ToInt32(full, 8), !positive, t.Scale);
                        return d;
                    }
                case 0x28: { int n = Byte(); if (n == 0) return null; var b = Bytes(3); return new DateTime(1, 1, 1).AddDays(b[0] | b[1] << 8 | b[2] << 16); }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int n = Byte();
                        if (n == 0) return null;
                        var b = Bytes(n);
                        int timeLen = t.Scale <= 2 ? 3 : t.Scale <= 4 ? 4 : 5;
                        long units = 0; for (int i = timeLen - 1; i >= 0; i--) units = units * 256 + b[i];
                        var time = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - t.Scale));
                        if (t.Token == 0x29) return time;
                        var date = new DateTime(1, 1, 1).AddDays(b[timeLen] | b[timeLen + 1] << 8 | b[timeLen + 2] << 16) + time;
                        if (t.Token == 0x2A) return date;
                        short offset = BitConverter.ToInt16(b, timeLen + 3);
                        // The wire value holds UTC time plus an offset in minutes; adding the
                        // offset gives the local clock time, and .DateTime returns only that, so
                        // the caller gets no offset, unlike SQL Server, which keeps a
                        // datetimeoffset value together with its offset.
                        return new DateTimeOffset(date.AddMinutes(offset), TimeSpan.FromMinutes(offset)).DateTime;
                    }
                case 0xE7: case 0xA7: case 0xEF: case 0xAF: case 0xA5: case 0xAD: case 0xF1:
                    {
                        byte[] b;
                        if (t.Length == 0xFFFF) b = Plp();
                        else { int n = UShort(); b = n == 0xFFFF ? null : Bytes(n); }
                        if (b == null) return null;
                        if (t.Token == 0xA5 || t.Token == 0xAD) return b;
                        if (t.Token == 0xA7 || t.Token == 0xAF) return TdsConnection.CodePage.GetString(b);
                        return Encoding.Unicode.GetString(b);
                    }
                case 0x63: case 0x23: case 0x22:
                    {
                        int ptr = Byte();
                        if (ptr == 0) return null;
                        Bytes(ptr); Bytes(8);
                        var b = Bytes(Int());
                        return t.Token == 0x22 ? b : t.Token == 0x23 ? TdsConnection.CodePage.GetString(b) : (object)Encoding.Unicode.GetString(b);
                    }
            }
            throw new NotSupportedException("TDS type 0x" + t.Token.ToString("X2"));
        }

        byte[] Plp()
        {
            ulong total = (ulong)Long();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true)
            {
                int n = Int();
                if (n == 0) break;
                ms.Write(data, Pos, n); Pos += n;
            }
            return ms.ToArray();
        }

        object Fixed(byte token, int n)
        {
            switch (token)
            {
                case 0x30: return Byte();
                case 0x32: return Byte() != 0;
                case 0x34: { var v = BitConverter.ToInt16(data, Pos); Pos += 2; return v; }
                case 0x38: return Int();
                case 0x7F: return Long();
                case 0x3B: { var v = BitConverter.ToSingle(data, Pos); Pos += 4; return v; }
                case 0x3E: { var v = BitConverter.ToDouble(data, Pos); Pos += 8; return v; }
                case 0x3D: { int days = Int(); uint ticks = (uint)Int(); return new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks / 0.3)); }
                case 0x3A: { int days = UShort(); int mins = UShort(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
                case 0x3C: { long hi = Int(); long lo = (uint)Int(); return ((hi << 32) | lo) / 10000m; }
                case 0x7A: return Int() / 10000m;
            }
            throw new NotSupportedException("TDS type 0x" + token.ToString("X2"));
        }
    }

    sealed class TdsType
    {
        public byte Token, Precision, Scale;
        public int Length;
        public bool Fixed, Text;
    }
}
