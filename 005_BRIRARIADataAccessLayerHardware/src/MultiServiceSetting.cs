/*
 * Maps dbo.MultiServiceSetting rows, each describing one service entry: its name and alias, an IP
 * address and port, a database connection string, a ClockPushDatas string, active and valid-IP
 * flags, a status string and an optional PersistUpdate time. The class only holds column values.
 * It has no associations, and each setter stores a value only when it differs from the current
 * one.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Diagnostics.CodeAnalysis;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.MultiServiceSetting")]
    public class MultiServiceSetting
    {
        #region Database Columns
        private int _id;

        /// <summary>
        /// IsDbGenerated is false, so the Id held by the object is included in the insert rather
        /// than left for the database to fill, and the caller has to assign it.
        /// </summary>
        [Column(Storage = "_id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true,IsDbGenerated=false)]
        public int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                if ((this._id != value))
                {
                    this._id = value;
                }
            }
        }
        
        private string _ServiceName;

        [Column(Storage = "_ServiceName", DbType = "varchar(50) NOT NULL")]
        public string ServiceName
        {
            get
            {
                return this._ServiceName;
            }
            set
            {
                if ((this._ServiceName != value))
                {
                    this._ServiceName = value;
                }
            }
        }

        private string _dbConnectionString;

        /// <summary>
        /// The connection string is stored exactly as given in a varchar(MAX) column; nothing here
        /// parses or checks it.
        /// </summary>
        [Column(Storage = "_dbConnectionString", DbType = "varchar(MAX) NOT NULL")]
        public string DBConnectionString
        {
            get { return this._dbConnectionString; }
            set { if ((this._dbConnectionString != value)) { this._dbConnectionString = value; } }
        }


        private string _clockPushDatas;
        /// <summary>
        /// The column holds at most 255 characters; a longer string fails when the change is
        /// submitted.
        /// </summary>
        [Column(Storage = "_clockPushDatas", DbType = "varchar(255) NOT NULL")]
        public string ClockPushDatas
        {
            get { return this._clockPushDatas; }
            set { if ((this._clockPushDatas != value)) { this._clockPushDatas = value; } }
        }
        
        private int _Port;

        /// <summary>
        /// Any int is stored; no port range is enforced here.
        /// </summary>
        [Column(Storage = "_Port", DbType = "Int NOT NULL")]
        public int Port
        {
            get
            {
                return this._Port;
            }
            set
            {
                if ((this._Port != value))
                {
                    this._Port = value;
                }
            }
        }
        
        private string _IpAddress;

        /// <summary>
        /// The address is kept as plain text of up to 50 characters, and no format check is made
        /// here.
        /// </summary>
        [Column(Storage = "_IpAddress", DbType = "varchar(50) NOT NULL")]
        public string IpAddress
        {
            get
            {
                return this._IpAddress;
            }
            set
            {
                if ((this._IpAddress != value))
                {
                    this._IpAddress = value;
                }
            }
        }
        
        private string _AliasName;

        [Column(Storage = "_AliasName", DbType = "nvarchar(50) NOT NULL")]
        public string AliasName
        {
            get
            {
                return this._AliasName;
            }
            set
            {
                if ((this._AliasName != value))
                {
                    this._AliasName = value;
                }
            }
        }
        
        private bool _IsActive;

        [Column(Storage = "_IsActive", DbType = "Bit NOT NULL")]
        public bool IsActive
        {
            get
            {
                return this._IsActive;
            }
            set
            {
                if ((this._IsActive != value))
                {
                    this._IsActive = value;
                }
            }
        }


        private bool _isServiceValidIp;

        /// <summary>
        /// Stored in a NOT NULL bit column; a new object holds false until it is set.
        /// </summary>
        [Column(Storage = "_isServiceValidIp", DbType = "Bit NOT NULL")]
        public bool IsServiceValidIp
        {
            get { return this._isServiceValidIp; }
            set { if ((this._isServiceValidIp != value)) { this._isServiceValidIp = value; } }
        }

        private DateTime? _persistUpdate;

        /// <summary>
        /// PersistUpdate is the only nullable column in this entity: null means no time has been
        /// stored, and the setter counts a change between null and a time as a change.
        /// </summary>
        [Column(Storage = "_persistUpdate", DbType = "DateTime NULL")]
        public DateTime? PersistUpdate
        {
            get
            {
                return this._persistUpdate;
            }
            set
            {
                if ((this._persistUpdate != value))
                {
                    this._persistUpdate = value;
                }
            }
        }

        private string _status;

        /// <summary>
        /// The status text is limited to 20 characters by the column and cannot be null on save.
        /// </summary>
        [Column(Storage = "_status", DbType = "varchar(20) NOT NULL")]
        public string Status
        {
            get { return this._status; }
            set { if ((this._status != value)) { this._status = value; } }
        }

        #endregion Database Columns
    }

}
