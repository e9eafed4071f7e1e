/*
 * Maps rows of dbo.EClockDumpingTemp for LINQ to SQL as a flat record with no associations. It
 * holds a database-generated bigint key, a record id, a timestamp, three integer codes, a hardware
 * serial, two bit flags and a binary image. Each setter writes only when the new value differs,
 * and no change notifications are raised, so a DataContext finds edits by comparing against the
 * values it loaded.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.EClockDumpingTemp")]
    public class EClockDumpingTemp
    {
        private long _id;
        private long _recordId;
        private DateTime _datetime;
        private int _verifyMode;
        private int _event;
        private int _ioType;
        private string _hardwareSerial;
        private bool _deliverd;
        private byte[] _recordImage;
        private bool _dumpingRangeFlag;

        /// <summary>
        /// Bigint identity filled in by the database on insert and copied back by
        /// AutoSync.OnInsert. New objects hold 0 until they are submitted.
        /// </summary>
        [Column(Storage = "_id", AutoSync = AutoSync.OnInsert, DbType = "bigint NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public long Id
        {
            get
            {
                return this._id;
            }
            set
            {
                if (this._id != value)
                {
                    this._id = value;
                }
            }
        }

        /// <summary>
        /// A bigint separate from Id. Its mapping declares no key or uniqueness, so repeated record
        /// ids are not rejected by this type.
        /// </summary>
        [Column(Storage = "_recordId", DbType = "bigint")]
        public long RecordId
        {
            get
            {
                return this._recordId;
            }
            set
            {
                if (this._recordId != value)
                {
                    this._recordId = value;
                }
            }
        }

        /// <summary>
        /// The property shares its name with System.DateTime. The C# rule for a member named like
        /// its own type keeps uses such as DateTime.Now inside this class resolving to the type.
        /// </summary>
        [Column(Storage = "_datetime", DbType = "datetime")]
        public DateTime DateTime
        {
            get
            {
                return this._datetime;
            }
            set
            {
                if (this._datetime != value)
                {
                    this._datetime = value;
                }
            }
        }

        [Column(Storage = "_verifyMode", DbType = "int")]
        public int VerifyMode
        {
            get
            {
                return this._verifyMode;
            }
            set
            {
                if (this._verifyMode != value)
                {
                    this._verifyMode = value;
                }
            }
        }

        [Column(Storage = "_event", DbType = "int")]
        public int Event
        {
            get
            {
                return this._event;
            }
            set
            {
                if (this._event != value)
                {
                    this._event = value;
                }
            }
        }

        [Column(Storage = "_ioType", DbType = "int")]
        public int IoType
        {
            get
            {
                return this._ioType;
            }
            set
            {
                if (this._ioType != value)
                {
                    this._ioType = value;
                }
            }
        }

        /// <summary>
        /// Varchar is non-Unicode, so the serial is stored as single-byte text, up to 50
        /// characters.
        /// </summary>
        [Column(Storage = "_hardwareSerial", DbType = "Varchar(50)")]
        public string HardwareSerial
        {
            get
            {
                return this._hardwareSerial;
            }
            set
            {
                if (this._hardwareSerial != value)
                {
                    this._hardwareSerial = value;
                }
            }
        }

        [Column(Storage = "_deliverd", DbType = "bit")]
        public bool Deliverd
        {
            get
            {
                return this._deliverd;
            }
            set
            {
                if (this._deliverd != value)
                {
                    this._deliverd = value;
                }
            }
        }

        /// <summary>
        /// The setter compares array references, not contents. Assigning a new array with equal
        /// bytes counts as a change, while editing the current array in place never passes through
        /// this setter.
        /// </summary>
        [Column(Storage = "_recordImage", DbType = "varbinary")]
        public byte[] RecordImage
        {
            get
            {
                return this._recordImage;
            }
            set
            {
                if (this._recordImage != value)
                {
                    this._recordImage = value;
                }
            }
        }

        [Column(Storage = "_dumpingRangeFlag", DbType = "bit")]
        public bool DumpingRangeFlag
        {
            get
            {
                return this._dumpingRangeFlag;
            }
            set
            {
                if (this._dumpingRangeFlag != value)
                {
                    this._dumpingRangeFlag = value;
                }
            }
        }
    }
}
