/*
 * Maps rows of dbo.HardwareUpdatePlatform for LINQ to SQL. Each row holds a device platform name,
 * the update file as raw bytes with its name and a short check text, a sign text, a timestamp, and
 * a serial range given by two bigint bounds. The key is a database-generated int, every other
 * column is a plain value with a change guard in its setter, and there are no associations to
 * other entities.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.HardwareUpdatePlatform")]
    public class HardwareUpdatePlatform
    {
        private int _Id;
        private string _DevicePlatform;
        private byte[] _UpdateFileBytes;
        private string _UpdateSign;
        private DateTime _PersisDateTimeUpdate;
        private long _StartRangeOfSerial;
        private long _EndRangeOfSerial;
        private string _UpdateFileName;
        private string _UpdateFileMd5;

        /// <summary>
        /// Assigned by the database on insert and copied back by AutoSync.OnInsert, so a new row
        /// reads 0 until SubmitChanges.
        /// </summary>
        [Column(Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this._Id = value;
                }
            }
        }

        [Column(Storage = "_DevicePlatform", DbType = "Varchar(50)")]
        public string DevicePlatform
        {
            get
            {
                return this._DevicePlatform;
            }
            set
            {
                if (this._DevicePlatform != value)
                {
                    this._DevicePlatform = value;
                }
            }
        }

        /// <summary>
        /// Held in an ordinary array field rather than a deferred Link, so every query that
        /// materialises this entity reads the whole file. The setter compares references, so only
        /// assigning a different array counts as a change.
        /// </summary>
        [Column(Storage = "_UpdateFileBytes", DbType = "VarBinary(MAX)")]
        public byte[] UpdateFileBytes
        {
            get
            {
                return this._UpdateFileBytes;
            }
            set
            {
                if (this._UpdateFileBytes != value)
                {
                    this._UpdateFileBytes = value;
                }
            }
        }

        [Column(Storage = "_UpdateSign", DbType = "Varchar(10)")]
        public string UpdateSign
        {
            get
            {
                return this._UpdateSign;
            }
            set
            {
                if (this._UpdateSign != value)
                {
                    this._UpdateSign = value;
                }
            }
        }

        /// <summary>
        /// A non-nullable DateTime starts at DateTime.MinValue, which is earlier than SQL Server's
        /// datetime type accepts, so it has to be set before insert.
        /// </summary>
        [Column(Storage = "_PersisDateTimeUpdate", DbType = "DateTime")]
        public DateTime PersisDateTimeUpdate
        {
            get
            {
                return this._PersisDateTimeUpdate;
            }
            set
            {
                if (this._PersisDateTimeUpdate != value)
                {
                    this._PersisDateTimeUpdate = value;
                }
            }
        }

        /// <summary>
        /// StartRangeOfSerial and EndRangeOfSerial are independent bigint columns. Nothing in the
        /// mapping keeps the start no greater than the end.
        /// </summary>
        [Column(Storage = "_StartRangeOfSerial", DbType = "Bigint")]
        public long StartRangeOfSerial
        {
            get
            {
                return this._StartRangeOfSerial;
            }
            set
            {
                if (this._StartRangeOfSerial != value)
                {
                    this._StartRangeOfSerial = value;
                }
            }
        }

        [Column(Storage = "_EndRangeOfSerial", DbType = "Bigint")]
        public long EndRangeOfSerial
        {
            get
            {
                return this._EndRangeOfSerial;
            }
            set
            {
                if (this._EndRangeOfSerial != value)
                {
                    this._EndRangeOfSerial = value;
                }
            }
        }

        [Column(Storage = "_UpdateFileName", DbType = "Varchar(255)")]
        public string UpdateFileName
        {
            get
            {
                return this._UpdateFileName;
            }
            set
            {
                if (this._UpdateFileName != value)
                {
                    this._UpdateFileName = value;
                }
            }
        }

        [Column(Storage = "_UpdateFileMd5", DbType = "Varchar(10)")]
        public string UpdateFileMd5
        {
            get
            {
                return this._UpdateFileMd5;
            }
            set
            {
                if (this._UpdateFileMd5 != value)
                {
                    this._UpdateFileMd5 = value;
                }
            }
        }
    }
}
