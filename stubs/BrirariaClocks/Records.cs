// Stand-in for the record types of the maker's clock-device library BrirariaClocks (not in the tree,
// served by no registry). The raw text form is the one the callers build themselves (007
// HardwareService.TerminalRecords.cs UpdateRawData): three 0x01 characters, the ID as 10 digits, MMddHHmm,
// RecType1 (2 digits), RecType2 (2 digits), 'A', a one-character XOR checksum of everything after
// the 0x01 prefix, then 'B'.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace BrirariaClocks
{
    [Serializable]
    public class Record
    {
        public long ID { get; set; }
        public DateTime DateTime { get; set; }
        public string RawData { get; set; }
    }

    [Serializable]
    public class ClockRecord : Record
    {
        private const int RawLength = 28;

        public MemoryStream ImageData { get; set; }
        public IOType IOType { get; set; }
        public bool IsLeaveOfAbsence { get; set; }
        public bool IsMission { get; set; }
        public byte AbsenceType { get; set; }
        public bool FingerPrint { get; set; }
        public bool Card { get; set; }
        public bool Camera { get; set; }
        public string RecType1 { get; set; }
        public string RecType2 { get; set; }
        public ClockRecordVersion RecordVersion { get; set; }
        public char Sequence { get; set; }
        public bool Password { get; set; }
        public long CardId { get; set; }
        public long ReadPointer { get; set; }
        public string HardwareSerial { get; set; }

        /// <summary>The same, with the flag as the manager passes it (a byte, non-zero for set).</summary>
        public static ClockRecord Parse(string rawData, DateTime dateTime, DateType dateType, bool checkChecksum, byte isIssph) =>
            Parse(rawData, dateTime, dateType, checkChecksum, isIssph != 0);

        /// <summary>Parses the raw text form; the record's time is the given one when it is set, else it comes from the raw MMddHHmm.</summary>
        public static ClockRecord Parse(string rawData, DateTime dateTime, DateType dateType, bool checkChecksum, bool isIssph = false)
        {
            ClockRecord record;
            if (!TryParseRaw(rawData, checkChecksum, out record, out string error))
            {
                var ex = new InvalidRecordException(error);
                ex.Data["RecordRawData"] = rawData ?? string.Empty;
                throw ex;
            }
            if (dateTime != DateTime.MinValue) record.DateTime = dateTime;
            return record;
        }

        public static bool TryParseHdlc(byte[] data, out ClockRecord record, bool checkCrc = true)
        {
            record = null;
            if (data == null) return false;
            return TryParseRaw(Encoding.GetEncoding(1252).GetString(data), checkCrc, out record, out _);
        }

        public static bool TryParseHdlcWithoutCrcChek(byte[] data, out ClockRecord record)
        {
            return TryParseHdlc(data, out record, false);
        }

        public static char Checksum(string rawWithoutChecksum)
        {
            byte sum = 0;
            for (int i = 3; i < rawWithoutChecksum.Length; i++) sum ^= (byte)rawWithoutChecksum[i];
            return (char)sum;
        }

        private static bool TryParseRaw(string raw, bool checkChecksum, out ClockRecord record, out string error)
        {
            record = null;
            error = null;
            if (raw == null || raw.Length != RawLength || raw[0] != 1 || raw[1] != 1 || raw[2] != 1 || raw[25] != 'A' || raw[27] != 'B')
            {
                error = "Record has an invalid layout";
                return false;
            }
            if (checkChecksum && Checksum(raw.Substring(0, 26)) != raw[26])
            {
                error = "Record checksum mismatch";
                return false;
            }
            if (!long.TryParse(raw.Substring(3, 10), NumberStyles.None, CultureInfo.InvariantCulture, out long id) ||
                !byte.TryParse(raw.Substring(21, 2), NumberStyles.None, CultureInfo.InvariantCulture, out byte t1) ||
                !byte.TryParse(raw.Substring(23, 2), NumberStyles.None, CultureInfo.InvariantCulture, out byte t2) ||
                !DateTime.TryParseExact(DateTime.Now.Year + raw.Substring(13, 8), "yyyyMMddHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt))
            {
                error = "Record has invalid fields";
                return false;
            }
            record = new ClockRecord
            {
                ID = id,
                DateTime = dt,
                RawData = raw,
                RecType1 = raw.Substring(21, 2),
                RecType2 = raw.Substring(23, 2),
                Sequence = raw[25],
                IsLeaveOfAbsence = (t1 & 1) != 0,
                IsMission = (t1 & 2) != 0,
                FingerPrint = (t1 & 4) != 0,
                AbsenceType = (byte)(t1 >> 4),
                IOType = (t2 & 2) == 0 ? IOType.None : ((t2 & 1) != 0 ? IOType.IN : IOType.OUT)
            };
            return true;
        }

        /// <summary>Builds RecType1, RecType2 and (when asked or empty) RawData from the record's fields.</summary>
        public void UpdateRecTypesAndRawData(bool resetRawData)
        {
            byte t1 = 0;
            t1 |= (byte)(IsLeaveOfAbsence ? 1 : 0);
            t1 |= (byte)(IsMission ? 2 : 0);
            t1 |= (byte)(FingerPrint ? 4 : 0);
            if (IsLeaveOfAbsence || IsMission) t1 |= (byte)(AbsenceType << 4);
            byte t2 = 0;
            if (IOType != IOType.None) t2 = (byte)(0x02 | (IOType == IOType.IN ? 1 : 0));
            RecType1 = t1.ToString("D").PadLeft(2, '0');
            RecType2 = t2.ToString("D").PadLeft(2, '0');
            if (resetRawData || string.IsNullOrEmpty(RawData)) RawData = BuildRawData(ID, DateTime, RecType1, RecType2);
        }

        public static string BuildRawData(long id, DateTime dateTime, string recType1, string recType2)
        {
            var raw = "\u0001\u0001\u0001" + id.ToString("D").PadLeft(10, '0') +
                      dateTime.ToString("MMddHHmm", CultureInfo.InvariantCulture) + recType1 + recType2 + "A";
            return raw + Checksum(raw) + "B";
        }

        /// <summary>Records of a face clock's dump: one record a line, "ID,yyyy-MM-dd HH:mm:ss[,IN|OUT]".</summary>
        public static List<Record> GetRecordFromStFaceDump(string input)
        {
            var list = new List<Record>();
            foreach (var line in (input ?? string.Empty).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = line.Split(',');
                if (parts.Length < 2 || !long.TryParse(parts[0].Trim(), out long id) ||
                    !DateTime.TryParseExact(parts[1].Trim(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt))
                    continue;
                var rec = new ClockRecord { ID = id, DateTime = dt, IOType = IOType.None };
                if (parts.Length > 2) rec.IOType = parts[2].Trim().ToUpper() == "IN" ? IOType.IN : parts[2].Trim().ToUpper() == "OUT" ? IOType.OUT : IOType.None;
                rec.UpdateRecTypesAndRawData(true);
                list.Add(rec);
            }
            return list;
        }

        /// <summary>An image record of a face clock: first line "ID,yyyy-MM-dd HH:mm:ss", the rest the image in base64.</summary>
        public static Record GetImageRecordFromStFaceImageDump(string input, Encoding encoding, bool checkChecksum)
        {
            if (string.IsNullOrEmpty(input)) return null;
            int nl = input.IndexOf('\n');
            var head = GetRecordFromStFaceDump(nl < 0 ? input : input.Substring(0, nl));
            if (head.Count == 0) return null;
            var rec = (ClockRecord)head[0];
            if (nl >= 0)
            {
                var body = input.Substring(nl + 1).Trim();
                if (body.Length > 0) rec.ImageData = new MemoryStream(Convert.FromBase64String(body));
            }
            return rec;
        }

        public override string ToString()
        {
            return $"ID={ID}, DateTime={DateTime:yyyy/MM/dd HH:mm:ss}, IOType={IOType}";
        }
    }

    [Serializable]
    public class FaceIdRecord : ClockRecord
    {
        public string UserName { get; set; }
        public FaceIdCheckmethodType FaceIdCheckmethodType { get; set; }
        public object ClockRecordObj { get; set; }
    }

    public class PCCheckRecord : ClockRecord
    {
        public override bool Equals(object obj)
        {
            return obj is PCCheckRecord other && other.ID == ID && other.DateTime == DateTime;
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode() ^ DateTime.GetHashCode();
        }
    }

    /// <summary>A record pushed by a Hysoon clock: ASCII "ID,yyyyMMddHHmmss".</summary>
    public class HysoonRecord : Record
    {
        public static HysoonRecord Parse(byte[] data)
        {
            if (data == null) return null;
            var text = Encoding.ASCII.GetString(data).Trim('\0', '\r', '\n', ' ');
            var parts = text.Split(',');
            if (parts.Length < 2 || !long.TryParse(parts[0], out long id) ||
                !DateTime.TryParseExact(parts[1], "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dt))
                return null;
            return new HysoonRecord { ID = id, DateTime = dt, RawData = text };
        }

        /// <summary>The acknowledgement, as hex text: "OK" and the record's ID.</summary>
        public string GetOkReply()
        {
            var sb = new StringBuilder();
            foreach (var b in Encoding.ASCII.GetBytes("OK," + ID)) sb.Append(b.ToString("X2"));
            return sb.ToString();
        }
    }

    public class RecordData
    {
        public ClockRecord Record { get; set; }
        public string Result { get; set; }
    }

    public class InvalidRecordException : Exception
    {
        public InvalidRecordException(string message) : base(message) { }
    }

    public class InvalidDataInRecordException : Exception
    {
        public InvalidDataInRecordException(string message) : base(message) { }
    }

    public class HardwareIsEmptyException : Exception
    {
        public HardwareIsEmptyException() : base("The clock holds no more records") { }
    }
}
