/*
 * Turns a clock record into one column value for a database export. Each DBExportField subclass
 * maps one target column, described by a DBField, to a value built from the ClockRecord, the
 * hardware id or the hardware code. Each subclass keeps its own settings. ToString writes those
 * settings as parts separated by \x01, and ParsData reads them back through the property setters,
 * which set _hasChanges and, where a setting fixes a width, call SetDbFieldSize. GetValue branches
 * on DbField.DataType: text columns get formatted strings, and other columns get ints, raw values
 * or DBNull.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using BRIRARIA.DataAccessLayer.Hardware;
using BrirariaClocks;

namespace BRIRARIA.Utils
{
    using ClockRecord = BrirariaClocks.ClockRecord;

    /// <summary>
    /// Describes one target column: its name, its .NET type, its size and its read-only and key
    /// flags. GetValue in the export fields tests this DataType to choose between text and numeric
    /// output.
    /// </summary>
    public class DBField
    {
        public string Name { get; set; }
        public string NameValue { get; set; }
        public Type DataType { get; set; }
        public int Size { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsKey { get; set; }

        public DBField(string name, Type dataType, int size, bool isReadOnly, bool isKey = false)
        {
            Name = name;
            // NameValue starts as a copy of the given name and can later be set apart from Name.
            NameValue = name;
            DataType = dataType;
            Size = size;
            IsReadOnly = isReadOnly;
            IsKey = isKey;
        }
    }

    /// <summary>
    /// Exports the record's time of day in one of four forms, chosen by TimeFormat and HasColon:
    /// minutes since midnight, the hour, the minute, or HHmm as text or a number.
    /// </summary>
    public class DBExportFieldInOutTime : DBExportField
    {
        private DBExportTimeFormat _timeFormat;
        private bool _hasColon;

        public override DBExportFieldsType DBExportFieldType
        {
            get { return DBExportFieldsType.InOutTime; }
        }

        public DBExportTimeFormat TimeFormat
        {
            get
            {
                return _timeFormat;
            }
            set
            {
                _timeFormat = value;
                _hasChanges = true;
            }
        }

        public bool HasColon
        {
            get
            {
                return _hasColon;
            }
            set
            {
                _hasColon = value;
                _hasChanges = true;
            }
        }

        public DBExportFieldInOutTime(DBField dbField, DBExportTimeFormat timeFormat, bool hasColon)
            : base(dbField)
        {
            _timeFormat = timeFormat;
            _hasColon = hasColon;

            // Five characters hold the longest text this field writes, which is "HH:mm".
            SetDbFieldSize(5);

            _hasChanges = true;
        }

        public DBExportFieldInOutTime(DBField dbField) : this(dbField, DBExportTimeFormat.Normal24, false) { }

        /// <summary>
        /// Writes the enum's integer and the bool's "True" or "False", joined by \x01. This is the
        /// form ParsData splits and parses back.
        /// </summary>
        public override string ToString()
        {
            // FieldInOutTime_TimeFormat_HasColon
            return ((int)_timeFormat) + "\x01" + _hasColon;
        }

        /// <summary>
        /// Assigns through the setters, so _hasChanges is set. A missing part or a bad number
        /// throws inside the try and is swallowed: a setting already assigned stays, and the rest
        /// keep their old values.
        /// </summary>
        public override void ParsData(string data)
        {
            // FieldInOutTime_TimeFormat_HasColon
            String[] data2 = data.Split('\x01');

            try
            {
                this.TimeFormat = (DBExportTimeFormat)int.Parse(data2[0]);
                this.HasColon = bool.Parse(data2[1]);
            }
            catch { }
        }

        /// <summary>
        /// Only the record's DateTime is read; the hardware id and code play no part in a time
        /// value.
        /// </summary>
        public override object GetValue(int hardwareId, int hardwareCode, ClockRecord clockRecord)
        {
            if (_timeFormat == DBExportTimeFormat.Minute)
            {
                // Gives minutes since midnight as text. For example, 14:35 gives 14*60+35 = 875,
                // returned as "875".
                return (clockRecord.DateTime.Hour * 60 + clockRecord.DateTime.Minute).ToString();
            }
            else if (_timeFormat == DBExportTimeFormat.HH)
            {
                // Hour and Minute come back as ints whatever the column type is.
                return clockRecord.DateTime.Hour;
            }
            else if (_timeFormat == DBExportTimeFormat.MM)
            {
                return clockRecord.DateTime.Minute;
            }
            else
            {
                // && binds tighter than ||, so text is produced for any string column, or for any
                // column when the format's integer value is 0 and HasColon is set. In every other
                // case "HHmm" is converted to an int, so 09:05 becomes 905 and 00:05 becomes 5.
                if (DbField.DataType.Equals(typeof(string)) || (int)_timeFormat == 0 && _hasColon)
                {
                    string s = (_hasColon) ? ":" : string.Empty;
                    // 09:05 gives "09:05" with the colon and "0905" without it. In a .NET custom
                    // format, ':' stands for the current culture's time separator.
                    return clockRecord.DateTime.ToString("HH" + s + "mm");
                }
                else
                    return Convert.ToInt32(clockRecord.DateTime.ToString("HHmm"));
            }
        }
    }

    /// <summary>
    /// Exports the record's date as Gregorian or Persian year, month and day, either in a fixed
    /// layout with an optional slash or in a user pattern. Number columns receive the date's digits
    /// as one integer.
    /// </summary>
    public class DBExportFieldInOutDate : DBExportField
    {
        private DBExportDateFormat _dateFormat;
        private string _customFormat;
        private bool _hasSlash;

        /// <summary>
        /// Sets the calendar that CreateDateStr writes in; the constructor starts it at
        /// GregorianDate.
        /// </summary>
        private DateType _dateType;

        public override DBExportFieldsType DBExportFieldType
        {
            get { return DBExportFieldsType.InOutDate; }
        }

        public DBExportDateFormat DateFormat
        {
            get
            {
                return _dateFormat;
            }
            set
            {
                _dateFormat = value;
                _hasChanges = true;
            }
        }

        public bool HasSlash
        {
            get
            {
                return _hasSlash;
            }
            set
            {
                _hasSlash = value;
                _hasChanges = true;
            }
        }

        public string CustomFormat
        {
            get
            {
                return _customFormat;
            }
            set
            {
                _customFormat = value;
                // Sizes the column by the pattern's length. For example, "yyyy/mm/dd" gives 10,
                // which equals the output length because each token becomes as many digits as it
                // has letters. A null value is stored, but .Length then throws before _hasChanges
                // is set.
                SetDbFieldSize(_customFormat.Length);
                _hasChanges = true;
            }
        }

        public BrirariaClocks.DateType DateType
        {
            get { return _dateType; }
            set
            {
                _dateType = value;
                _hasChanges = true;
            }
        }

        public DBExportFieldInOutDate(DBField dbField, DBExportDateFormat dateFormat, bool hasSlash) : base(dbField)
        {
            _dateFormat = dateFormat;
            _hasSlash = hasSlash;
            _dateType = DateType.GregorianDate;

            // Ten characters hold "yyyy/MM/dd", the longest fixed-layout Gregorian output.
            SetDbFieldSize(10);

            _hasChanges = true;
        }

        public DBExportFieldInOutDate(DBField dbField) : this(dbField, DBExportDateFormat.yyyymmdd, false) { }

        /// <summary>
        /// Writes four parts separated by \x01: the format as an int, the slash flag, the custom
        /// pattern (empty text when it is null) and the date type as an int.
        /// </summary>
        public override string ToString()
        {
            // FieldInOutDate_DateFormat_HasSlash
            return ((int)_dateFormat) + "\x01" + _hasSlash + "\x01" + _customFormat + "\x01" + ((int)_dateType);
        }

        /// <summary>
        /// The pattern is applied only when the parsed format is Custom. Data with fewer than four
        /// parts throws at the missing index, and the catch keeps whatever was set before that
        /// point.
        /// </summary>
        public override void ParsData(string data)
        {
            // FieldInOutDate_DateFormat_HasSlash
            String[] data2 = data.Split('\x01');

            try
            {
                this.DateFormat = (DBExportDateFormat)int.Parse(data2[0]);
                this.HasSlash = bool.Parse(data2[1]);
                if (this.DateFormat == DBExportDateFormat.Custom) this.CustomFormat = data2[2];

                this.DateType = (BrirariaClocks.DateType)int.Parse(data2[3]);
            }
            catch { }
        }

        /// <summary>
        /// Builds the date text. With Custom, the tokens in the user's pattern are replaced; every
        /// other format joins year, month and day with an optional '/'.
        /// </summary>
        private string CreateDateStr(ClockRecord clockRecord)
        {
            if (_dateFormat == DBExportDateFormat.Custom)
            {
                // customFormat
                string customFormat = _customFormat.ToLower();

                string year = "0", month = "0", day = "0";
                if (this.DateType == BrirariaClocks.DateType.GregorianDate)
                {
                    // In the Gregorian branch, a year below 2000 is taken as a Persian date held
                    // in DateTime's fields and converted. For example,
                    // PersianCalendar.ToDateTime(1402, 1, 1, …) gives 2023-03-21.
                    if (clockRecord.DateTime.Year < 2000)
                    {
                        System.Globalization.PersianCalendar persianCal = new System.Globalization.PersianCalendar();
                        DateTime dayMiladi = persianCal.ToDateTime(clockRecord.DateTime.Year,
                            clockRecord.DateTime.Month, clockRecord.DateTime.Day,
                            clockRecord.DateTime.Hour, clockRecord.DateTime.Minute, clockRecord.DateTime.Second, 0);
                        year = dayMiladi.Year.ToString("0000");
                        month = dayMiladi.Month.ToString("00");
                        day = dayMiladi.Day.ToString("00");
                    }
                    else
                    {
                        year = clockRecord.DateTime.Year.ToString("0000");
                        month = clockRecord.DateTime.Month.ToString("00");
                        day = clockRecord.DateTime.Day.ToString("00");
                    }
                }
                else
                {
                    // In the Persian branch, a year above 2000 is converted with PersianCalendar,
                    // so 2023-03-21 becomes 1402, 01, 01. Years up to 2000 are used as stored,
                    // which means year 2000 itself is never converted in either branch.
                    if (clockRecord.DateTime.Year > 2000)
                    {
                        System.Globalization.PersianCalendar persianCal = new System.Globalization.PersianCalendar();
                        year = persianCal.GetYear(clockRecord.DateTime).ToString("0000");
                        month = persianCal.GetMonth(clockRecord.DateTime).ToString("00");
                        day = persianCal.GetDayOfMonth(clockRecord.DateTime).ToString("00");
                    }
                    else
                    {
                        year = clockRecord.DateTime.Year.ToString("0000");
                        month = clockRecord.DateTime.Month.ToString("00");
                        day = clockRecord.DateTime.Day.ToString("00");
                    }
                }

                // yyyy is replaced before yy; the other order would turn "yyyy" into two two-digit
                // years. Any remaining yy then gets the last two digits, so "dd-mm-yy" with
                // 2023-03-21 gives "21-03-23".
                if (customFormat.IndexOf("yyyy") >= 0)
                {
                    customFormat = customFormat.Replace("yyyy", year);
                }

                if (customFormat.IndexOf("yy") >= 0)
                {
                    year = year.Substring(year.Length - 2);
                    customFormat = customFormat.Replace("yy", year);
                }

                // Here mm means month, not minutes, and because the pattern was lowercased, "MM"
                // matches too.
                if (customFormat.IndexOf("mm") >= 0)
                {
                    customFormat = customFormat.Replace("mm", month);
                }

                if (customFormat.IndexOf("dd") >= 0)
                {
                    customFormat = customFormat.Replace("dd", day);
                }

                return customFormat;
            }
            else
            {
                string splitStr = (_hasSlash) ? "/" : string.Empty;
                
                if (_dateType == DateType.GregorianDate)
                {
                    // Only yymmdd uses a two-digit year; every other fixed layout writes four
                    // digits. For example, 2023-03-21 gives "2023/03/21" with a slash and "230321"
                    // as yymmdd without one. InvariantCulture keeps '/' a literal slash rather
                    // than the local date separator.
                    string yearFormat = (_dateFormat == DBExportDateFormat.yymmdd) ? "yy" : "yyyy";
                    return clockRecord.DateTime.ToString(yearFormat + splitStr + "MM" + splitStr + "dd", CultureInfo.InvariantCulture);
                }
                else
                {
                    System.Globalization.PersianCalendar persianCal = new System.Globalization.PersianCalendar();

                    // The year is not zero-padded here. The same Year <= 2000 test picks either
                    // the stored fields or PersianCalendar, for year, month and day alike.
                    string year = (clockRecord.DateTime.Year <= 2000)
                        ? clockRecord.DateTime.Year.ToString()
                        : persianCal.GetYear(clockRecord.DateTime).ToString();

                    // Substring(2) drops the first two characters, so "1402" becomes "02".
                    if (_dateFormat == DBExportDateFormat.yymmdd) year = year.Substring(2);

                    string month = (clockRecord.DateTime.Year <= 2000)
                        ? clockRecord.DateTime.Month.ToString("00")
                        : persianCal.GetMonth(clockRecord.DateTime).ToString("00");

                    string day = (clockRecord.DateTime.Year <= 2000)
                        ? clockRecord.DateTime.Day.ToString("00")
                        : persianCal.GetDayOfMonth(clockRecord.DateTime).ToString("00");

                    // Only a year still longer than four characters is cut again to its last two.
                    if (_dateFormat == DBExportDateFormat.yymmdd && year.Length > 4)
                    {
                        year = year.Substring(year.Length - 2);
                    }

                    return year + splitStr + month + splitStr + day;
                }
            }
        }

        /// <summary>
        /// String and DateTime columns get the text as built. Other columns keep only its digits as
        /// an int, so "1402/01/01" gives 14020101. A pattern that yields no digits leaves an empty
        /// string, which Convert.ToInt32 rejects with a FormatException.
        /// </summary>
        public override object GetValue(int hardwareId, int hardwareCode, ClockRecord clockRecord)
        {
            string val = CreateDateStr(clockRecord);

            if (DbField.DataType.Equals(typeof(string))
                || DbField.DataType.Equals(typeof(DateTime)))
            {
                return val;
            }
            else
            {
                var sb = new StringBuilder();
                foreach (var c in val.Where(t => char.IsDigit(t)))
                {
                    sb.Append(c);
                }

                return Convert.ToInt32(sb.ToString());
            }
        }
    }

    /// <summary>
    /// Writes one of three configured codes, chosen by the kind of record: normal, mission or leave
    /// of absence.
    /// </summary>
    public class DBExportFieldInOutType : DBExportField
    {
        private string _normalInOutValue;
        private string _vacationValue;
        private string _missionValue;

        public override DBExportFieldsType DBExportFieldType
        {
            get { return DBExportFieldsType.InOutType; }
        }

        public string NormalInOutValue
        {
            get
            {
                return _normalInOutValue;
            }
            set
            {
                _normalInOutValue = value;
                SetDbFieldSize(_normalInOutValue.Length);
                _hasChanges = true;
            }
        }

        public string MissionValue
        {
            get
            {
                return _missionValue;
            }
            set
            {
                _missionValue = value;
                SetDbFieldSize(_missionValue.Length);
                _hasChanges = true;
            }
        }

        public string VacationValue
        {
            get
            {
                return _vacationValue;
            }
            set
            {
                _vacationValue = value;
                SetDbFieldSize(_vacationValue.Length);
                _hasChanges = true;
            }
        }

        public DBExportFieldInOutType(DBField dbField, string normalInOutValue,
            string missionValue, string vacationValue) : base(dbField)
        {
            // Each code's length is passed to SetDbFieldSize in turn; a null code throws at
            // .Length.
            _normalInOutValue = normalInOutValue;
            SetDbFieldSize(_normalInOutValue.Length);
            _missionValue = missionValue;
            SetDbFieldSize(_missionValue.Length);
            _vacationValue = vacationValue;
            SetDbFieldSize(_vacationValue.Length);

            _hasChanges = true;
        }

        public DBExportFieldInOutType(DBField dbField) : this(dbField, "1", "2", "3") { }

        /// <summary>
        /// The parts are written in the order normal, mission, vacation, which is the order
        /// ParsData assigns them.
        /// </summary>
        public override string ToString()
        {
            // FieldInOutType_NormalInOutValue_MissionValue_VacationValue
            return _normalInOutValue + "\x01" + _missionValue + "\x01" + _vacationValue;
        }

        public override void ParsData(string data)
        {
            // FieldInOutType_NormalInOutValue_MissionValue_VacationValue
            String[] data2 = data.Split('\x01');

            try
            {
                this.NormalInOutValue = data2[0];
                this.MissionValue = data2[1];
                this.VacationValue = data2[2];
            }
            catch { }
        }

        public override object GetValue(int hardwareId, int hardwareCode, ClockRecord clockRecord)
        {
            string io = _normalInOutValue;
            // Mission is tested first, so a record flagged as both mission and leave gets the
            // mission code.
            if (clockRecord.IsMission)
            {
                io = _missionValue;
            }
            else if (clockRecord.IsLeaveOfAbsence)
            {
                io = _vacationValue;
            }
            if (this.DbField.DataType.Equals(typeof(string)))
            {
                return io;
            }
            else
            {
                int i;
                // Number columns need a numeric code; text such as "A" becomes DBNull.Value rather
                // than an error.
                if (int.TryParse(io, out i))
                {
                    return i;
                }
                else return DBNull.Value;
            }
        }
    }

    /// <summary>
    /// Writes the configured In or Out code for the record's direction.
    /// </summary>
    public class DBExportFieldInOutState : DBExportField
    {
        private string _inValue;
        private string _outValue;

        public override DBExportFieldsType DBExportFieldType
        {
            get { return DBExportFieldsType.InOutState; }
        }

        public string InValue
        {
            get
            {
                return _inValue;
            }
            set
            {
                _inValue = value;
                SetDbFieldSize(_inValue.Length);
                _hasChanges = true;
            }
        }

        public string OutValue
        {
            get
            {
                return _outValue;
            }
            set
            {
                _outValue = value;
                SetDbFieldSize(_outValue.Length);
                _hasChanges = true;
            }
        }

        public DBExportFieldInOutState(DBField dbField, string inValue, string outValue) : base(dbField)
        {
            _inValue = inValue;
            SetDbFieldSize(_inValue.Length);
            _outValue = outValue;
            SetDbFieldSize(_outValue.Length);

            _hasChanges = true;
        }

        public DBExportFieldInOutState(DBField dbField) : this(dbField, "1", "2") { }

        public override string ToString()
        {
            // FieldInOutState_InValue_OutValue
            return string.Format("{0}{1}{2}", _inValue, '\x01', _outValue);
        }

        public override void ParsData(string data)
        {
            // FieldInOutState_InValue_OutValue
            String[] data2 = data.Split('\x01');

            try
            {
                this.InValue = data2[0];
                this.OutValue = data2[1];
            }
            catch { }
        }

        public override object GetValue(int hardwareId, int hardwareCode, ClockRecord clockRecord)
        {
            // TryParse leaves 0 when a code is not a number. The negative-code path therefore runs
            // only when both codes parse to numbers below zero, such as -1 and -2.
            string io;
            int inValue, outValue;
            try
            {
                int.TryParse(InValue, out inValue);
                int.TryParse(this.OutValue, out outValue);
            }
            catch
            {
                inValue = int.MaxValue;
                outValue = int.MaxValue;
            }
            if (inValue < 0 && outValue < 0)
            {
                try
                {
                    // In this path the direction comes from the second character of
                    // WinkarOutputResult, not from the record. A "1" gives |inValue|, a "2" gives
                    // |outValue| and anything else gives "0"; with codes -1 and -2, a value such
                    // as "x2" gives "2". A string shorter than two characters, or null, throws and
                    // yields DBNull.Value.
                    string scode = WinkarOutputResult.Substring(1, 1);
                    if (scode.Equals("1"))
                    {
                        io = (Math.Abs(inValue)).ToString();
                    }
                    else if (scode.Equals("2"))
                    {
                        io = (Math.Abs(outValue)).ToString();
                    }
                    else
                    {
                        io = "0";
                    }
                }
                catch (Exception)
                {
                    return DBNull.Value;
                }
            }
            else
            {
                // Otherwise the record's IOType picks the code: Out gives the Out code, UnKnown
                // gives "0", and any other direction gives the In code.
                io = _inValue;
                if (clockRecord.IOType == IOType.Out) io = _outValue;
                else if (clockRecord.IOType == IOType.UnKnown) io = "0";
            }

            // Number columns parse the chosen code and fall back to DBNull.Value when it is not an
            // integer.
            if (this.DbField.DataType.Equals(typeof(string)))
            {
                return io;
            }
            else
            {
                int i;
                if (int.TryParse(io, out i))
                {
                    return i;
                }
                else return DBNull.Value;
            }
        }
    }

    /// <summary>
    /// Writes the card id, or the record ID when the card id is 0 or less. For text columns the
    /// value is fitted to a fixed width.
    /// </summary>
    public class DBExportFieldCardNumber : DBExportField
    {
        private int _cardNumberLength;
        private char _fillChar;

        public override DBExportFieldsType DBExportFieldType
        {
            get { return DBExportFieldsType.CardNumber; }
        }

        public int CardNumberLength
        {
            get
            {
                return _cardNumberLength;
            }
            set
            {
                _cardNumberLength = value;
                SetDbFieldSize(_cardNumberLength);
                _hasChanges = true;
            }
        }

        /// <summary>
        /// HardwareSerialLength reads and writes the same _cardNumberLength as CardNumberLength, so
        /// both names set one width.
        /// </summary>
        public int HardwareSerialLength
        {
            get
            {
                return _cardNumberLength;
            }
            set
            {
                _cardNumberLength = value;
                SetDbFieldSize(_cardNumberLength);
                _hasChanges = true;
            }
        }

        public char FillChar
        {
            get
            {
                return _fillChar;
            }
            set
            {
                _fillChar = value;
                _hasChanges = true;
            }
        }

        public DBExportFieldCardNumber(DBField dbField, int cardNumberLength, char fillChar) : base(dbField)
        {
            _cardNumberLength = cardNumberLength;
            SetDbFieldSize(_cardNumberLength);
            _fillChar = fillChar;

            _hasChanges = true;
        }

        public DBExportFieldCardNumber(DBField dbField) : this(dbField, 10, '0') { }

        /// <summary>
        /// Joins the width and the fill char with \x01. ParsData takes the first character of the
        /// second part, so an empty second part throws and the fill char is left as it was.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}{1}{2}", _cardNumberLength.ToString(), '\x01', _fillChar);
        }

        public override void ParsData(string data)
        {
            String[] data2 = data.Split('\x01');

            try
            {
                this.CardNumberLength = int.Parse(data2[0]);
                this.FillChar = data2[1][0];
            }
            catch { }
        }

        public override object GetValue(int hardwareId, int hardwareCode, ClockRecord clockRecord)
        {
            if (this.DbField.DataType.Equals(typeof(string)))
            {
                // Shorter values are left-padded and longer ones keep their rightmost digits. With
                // width 10 and fill '0', 12345 becomes "0000012345"; with width 4, 123456 becomes
                // "3456".
                string cardNumber = ((clockRecord.CardId > 0) ? clockRecord.CardId.ToString() : clockRecord.ID.ToString());
                if (cardNumber.Length < _cardNumberLength)
                {
                    cardNumber = cardNumber.PadLeft(_cardNumberLength, _fillChar);
                }
                else
                {
                    int startIndex = cardNumber.Length - _cardNumberLength;
                    cardNumber = cardNumber.Substring(startIndex, _cardNumberLength);
                }
                // Trim strips whitespace at both ends, so a space fill char adds nothing to the
                // result.
                return cardNumber.Trim();
            }
            else
            {
                // Number columns get CardId, falling back to the record ID when CardId is 0 or negative.
                return (clockRecord.CardId > 0) ? (object)clockRecord.CardId : clockRecord.ID;
            }
        }
    }

    /// <summary>
    /// Looks up the clock's serial number by hardware id in the hardware database and fits it to a
    /// fixed width for text columns.
    /// </summary>
    public class DBExportFieldHardwareSerial : DBExportField
    {
        private int _hardwareSerialLength;
        private char _fillChar;

        public override DBExportFieldsType DBExportFieldType
        {
            get { return DBExportFieldsType.HardwareSerial; }
        }

        public int HardwareSerialLength
        {
            get
            {
                return _hardwareSerialLength;
            }
            set
            {
                _hardwareSerialLength = value;
                SetDbFieldSize(_hardwareSerialLength);
                _hasChanges = true;
            }
        }

        public char FillChar
        {
            get
            {
                return _fillChar;
            }
            set
            {
                _fillChar = value;
                _hasChanges = true;
            }
        }
        /// <summary>
        /// Stays empty unless the (DBField, string) constructor is used. GetHardwareSerialNumber
        /// opens its database context with this string.
        /// </summary>
        private string _connectionString = string.Empty;

        public DBExportFieldHardwareSerial(DBField dbField, int hardwareSerialLength, char fillChar) : base(dbField)
        {
            _hardwareSerialLength = hardwareSerialLength;
            SetDbFieldSize(_hardwareSerialLength);
            _fillChar = fillChar;

            _hasChanges = true;
        }

        /// <summary>
        /// Uses width 9 and fill '0', then stores the connection string.
        /// </summary>
        public DBExportFieldHardwareSerial(DBField dbField, string connectionString) : this(dbField, 9, '0') { _connectionString = connectionString; }

        public override string ToString()
        {
            return string.Format("{0}{1}{2}", _hardwareSerialLength.ToString(), '\x01', _fillChar);
        }

        public override void ParsData(string data)
        {
            String[] data2 = data.Split('\x01');

            try
            {
                this.HardwareSerialLength = int.Parse(data2[0]);
                this.FillChar = data2[1][0];
            }
            catch { }
        }

        public override object GetValue(int hardwareId, int hardwareCode, ClockRecord clockRecord)
        {
            if (this.DbField.DataType.Equals(typeof(string)))
            {
                // Queries the database once per call. The pad-or-keep-rightmost rule of the card
                // number applies here too, so width 9 turns "12345" into "000012345".
                string hardwareSerialNumber = GetHardwareSerialNumber(hardwareId);
                if (hardwareSerialNumber.Length < _hardwareSerialLength)
                {
                    hardwareSerialNumber = hardwareSerialNumber.PadLeft(_hardwareSerialLength, _fillChar);
                }
                else
                {
                    int startIndex = hardwareSerialNumber.Length - _hardwareSerialLength;
                    hardwareSerialNumber = hardwareSerialNumber.Substring(startIndex, _hardwareSerialLength);
                }
                return hardwareSerialNumber.Trim();
            }
            else
            {
                // Number columns get an empty string, not a number.
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns an empty string for hardware id 0 without opening the database, and also when no
        /// row matches, the serial is null or the query throws. The context is created outside the
        /// try, so an exception from its constructor is not caught here.
        /// </summary>
        internal string GetHardwareSerialNumber(int hardwareId)
        {
            if (hardwareId == 0) return string.Empty;

            using (var dbContext = new BRIRARIA.DataAccessLayer.Hardware.EOSDB(_connectionString, false))
            {
                try
                {
                    // FirstOrDefault takes the first matching row's serial, or null when no row
                    // matches.
                    var hrSrialNumber = dbContext.Hardwares
                                             .Where(h => h.HardwareId == hardwareId)
                                             .Select(m => m.HardwareSerialNumber)
                                             .FirstOrDefault();
                    if (hrSrialNumber != null)
                    {
                        return hrSrialNumber;
                    }
                }
                catch (Exception)
                {
                }

                return string.Empty;
            }
        }

    }
    /// <summary>
    /// Looks up the IP address stored on the clock's connection record and fits it to a fixed width
    /// for text columns.
    /// </summary>
    public class DBExportFieldIpAddress : DBExportField
    {
        private int _ipAddressLength;
        private char _fillChar;
        private string _connectionString;
        public int IpAddressLength
        {
            get
            {
                return _ipAddressLength;
            }
            set
            {
                _ipAddressLength = value;
                SetDbFieldSize(_ipAddressLength);
                _hasChanges = true;
            }
        }

        public char FillChar
        {
            get
            {
                return _fillChar;
            }
            set
            {
                _fillChar = value;
                _hasChanges = true;
            }
        }

        public override DBExportFieldsType DBExportFieldType
        {
            get { return DBExportFieldsType.IPAddress; }
        }

        public DBExportFieldIpAddress(DBField dbField, int ipAddressLength, char fillChar) : base(dbField)
        {
            _ipAddressLength = ipAddressLength;
            SetDbFieldSize(_ipAddressLength);
            _fillChar = fillChar;

            _hasChanges = true;
        }
        public DBExportFieldIpAddress(DBField dbField, string connectionString) : this(dbField, 15, ' ') { _connectionString = connectionString; }

        public override string ToString()
        {
            return string.Format("{0}{1}{2}", _ipAddressLength.ToString(), '\x01', _fillChar);
        }

        public override void ParsData(string data)
        {
            String[] data2 = data.Split('\x01');

            try
            {
                this.IpAddressLength = int.Parse(data2[0]);
                this.FillChar = data2[1][0];
            }
            catch { }
        }

        public override object GetValue(int hardwareId, int hardwareCode, ClockRecord clockRecord)
        {
            if (this.DbField.DataType.Equals(typeof(string)))
            {
                string ipAddress = GetHardwareIpAddress(hardwareId);
                if (ipAddress.Length < _ipAddressLength)
                {
                    ipAddress = ipAddress.PadLeft(_ipAddressLength, _fillChar);
                }
                else
                {
                    int startIndex = ipAddress.Length - _ipAddressLength;
                    ipAddress = ipAddress.Substring(startIndex, _ipAddressLength);
                }
                return ipAddress.Trim();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Follows the serial lookup's rules: id 0, no match, a null address or a query exception
        /// each give an empty string.
        /// </summary>
        private string GetHardwareIpAddress(int hardwareId)
        {
            if (hardwareId == 0) return string.Empty;

            using (var dbContext = new BRIRARIA.DataAccessLayer.Hardware.EOSDB(_connectionString, false))
            {
                try
                {
                    // Connections are filtered through their Hardware navigation, and the first
                    // matching connection's IPAddress is taken.
                    var hrIPAddress = dbContext.Connections
                                             .Where(h => h.Hardware.HardwareId == hardwareId)
                                             .Select(m => m.IPAddress)
                                             .FirstOrDefault();
                    if (hrIPAddress != null)
                    {
                        return hrIPAddress;
                    }
                }
                catch (Exception)
                {
                }

                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Writes the hardware id itself, as padded text or as an int.
    /// </summary>
    public class DBExportFieldClockNumber : DBExportField
    {
        private int _clockNumberLength;
        private char _fillChar;

        public override DBExportFieldsType DBExportFieldType
        {
            get { return DBExportFieldsType.ClockNumber; }
        }

        public int ClockNumberLength
        {
            get
            {
                return _clockNumberLength;
            }
            set
            {
                _clockNumberLength = value;
                SetDbFieldSize(_clockNumberLength);
                _hasChanges = true;
            }
        }

        public char FillChar
        {
            get
            {
                return _fillChar;
            }
            set
            {
                _fillChar = value;
                _hasChanges = true;
            }
        }

        public DBExportFieldClockNumber(DBField dbField, int clockNumberLength, char fillChar) : base(dbField)
        {
            _clockNumberLength = clockNumberLength;
            SetDbFieldSize(_clockNumberLength);
            _fillChar = fillChar;

            _hasChanges = true;
        }

        public DBExportFieldClockNumber(DBField dbField) : this(dbField, 10, '0') { }

        public override string ToString()
        {
            return string.Format("{0}{1}{2}", _clockNumberLength.ToString(), '\x01', _fillChar);
        }

        public override void ParsData(string data)
        {
            String[] data2 = data.Split('\x01');

            try
            {
                this.ClockNumberLength = int.Parse(data2[0]);
                this.FillChar = data2[1][0];
            }
            catch { }
        }

        public override object GetValue(int hardwareId, int hardwareCode, ClockRecord clockRecord)
        {
            if (this.DbField.DataType.Equals(typeof(string)))
            {
                // Unlike the card, serial and IP fields, this text is not trimmed, so a space fill
                // stays. For example, width 10, fill '0' and id 7 give "0000000007".
                string clockNumber = hardwareId.ToString();
                if (clockNumber.Length < _clockNumberLength)
                {
                    clockNumber = clockNumber.PadLeft(_clockNumberLength, _fillChar);
                }
                else
                {
                    int startIndex = clockNumber.Length - _clockNumberLength;
                    clockNumber = clockNumber.Substring(startIndex, _clockNumberLength);
                }
                return clockNumber;
            }
            else
            {
                return hardwareId;
            }
        }
    }

    /// <summary>
    /// Writes one record attribute chosen by SpecialDataType: raw data, an absence key, a
    /// fingerprint flag, the hardware code or the image bytes.
    /// </summary>
    public class DBExportFieldSpecialData : DBExportField
    {
        private int _clockNumberLength;
        private char _fillChar;
        private DBExportSpecialDataType _specialDataType;

        public override DBExportFieldsType DBExportFieldType
        {
            get { return DBExportFieldsType.SpecialData; }
        }

        public int ClockNumberLength
        {
            get
            {
                return _clockNumberLength;
            }
            set
            {
                _clockNumberLength = value;
                SetDbFieldSize(_clockNumberLength);
                _hasChanges = true;
            }
        }

        public char FillChar
        {
            get
            {
                return _fillChar;
            }
            set
            {
                _fillChar = value;
                _hasChanges = true;
            }
        }

        public DBExportSpecialDataType SpecialDataType
        {
            get
            {
                return _specialDataType;
            }
            set
            {
                _specialDataType = value;

                // The column size follows the chosen type: raw data gets 50, hardware code 10, and
                // the flags and the image 1. A value not listed keeps the starting 1.
                int size = 1;
                switch (_specialDataType)
                {
                    case DBExportSpecialDataType.RecordRawData:
                        {
                            size = 50;
                        }
                        break;
                    case DBExportSpecialDataType.MVClockKey:
                    case DBExportSpecialDataType.IsFingerprint:
                        {
                            size = 1;
                        }
                        break;
                    case DBExportSpecialDataType.HardwareCode:
                        {
                            size = 10;
                        }
                        break;
                    case DBExportSpecialDataType.IoImage:
                        {
                            size = 1;
                        }
                        break;
                }

                SetDbFieldSize(size);

                _hasChanges = true;
            }
        }

        public DBExportFieldSpecialData(DBField dbField, DBExportSpecialDataType specialDataType) : base(dbField)
        {
            // Goes through the property so that the column size is set along with the type.
            this.SpecialDataType = specialDataType;
            _hasChanges = true;
        }

        public DBExportFieldSpecialData(DBField dbField) : this(dbField, DBExportSpecialDataType.RecordRawData) { }

        /// <summary>
        /// Only the type's integer is stored; this field has no \x01 parts.
        /// </summary>
        public override string ToString()
        {
            // FieldSpecialData_SpecialDataType
            return ((int)_specialDataType).ToString();
        }

        public override void ParsData(string data)
        {
            // FieldSpecialData_SpecialDataType
            int specialDataType;
            // Non-numeric data leaves the type, and so the size, unchanged. Any integer is cast to
            // the enum as it is.
            if (int.TryParse(data, out specialDataType))
            {
                this.SpecialDataType = (DBExportSpecialDataType)specialDataType;
            }
        }

        public override object GetValue(int hardwareId, int hardwareCode, ClockRecord clockRecord)
        {
            // IoImage is tested before the column type, so every column type gets bytes: a copy
            // made by ToArray, or an empty array when there is no image.
            if (_specialDataType == DBExportSpecialDataType.IoImage)
            {
                if (clockRecord.ImageData == null) return new byte[] { };
                return clockRecord.ImageData.ToArray();
            }
            else if (DbField.DataType.Equals(typeof(string)))
            {
                switch (_specialDataType)
                {
                    case DBExportSpecialDataType.RecordRawData:
                        {
                            return (clockRecord.RawData != null) ? clockRecord.RawData : string.Empty;
                        }
                    case DBExportSpecialDataType.MVClockKey:
                        {
                            // Normal records give "0", and mission or leave records give
                            // AbsenceType + 1, so AbsenceType 0 gives "1".
                            if (!clockRecord.IsMission && !clockRecord.IsLeaveOfAbsence) return "0";
                            else
                                return (clockRecord.AbsenceType + 1).ToString();
                        }
                    case DBExportSpecialDataType.IsFingerprint:
                        {
                            if (!clockRecord.FingerPrint) return "0";
                            else return "1";
                        }
                    case DBExportSpecialDataType.HardwareCode:
                        {
                            return hardwareCode.ToString();
                        }
                    default:
                        {
                            return "";
                        }
                }
            }
            else
            {
                switch (_specialDataType)
                {
                    case DBExportSpecialDataType.RecordRawData:
                        {
                            // RawData goes out as it is, null included, unlike the string branch's
                            // empty-string fallback.
                            return clockRecord.RawData;
                        }
                    case DBExportSpecialDataType.MVClockKey:
                        {
                            // As in the string branch, normal records give 0.
                            if (!clockRecord.IsMission && !clockRecord.IsLeaveOfAbsence) return 0;
                            return (clockRecord.AbsenceType + 1);
                        }
                    case DBExportSpecialDataType.IsFingerprint:
                        {
                            return ((clockRecord.FingerPrint) ? 1 : 0);
                        }
                    case DBExportSpecialDataType.HardwareCode:
                        {
                            return hardwareCode;
                        }
                    default:
                        {
                            return 0;
                        }
                }
            }
        }
    }
}
