/*
 * Holds two LINQ to SQL mappings for update scheduling. HardwareUpdateSetting is one row of
 * dbo.HardwareUpdateSetting: a time window, a selected-hardware count, the latest firmware
 * version, a bit status, a hardware type name and the update file. HardwareUpdateSetting_Detail
 * holds rows of dbo.HardwareUpdateSetting_Detail that pair a setting id with a hardware id. No
 * Association attribute joins the two, so the detail's HardwareUpdateSetting_Id is a plain int
 * that callers fill and join on themselves. HardwareUpdateSetting.HardwareId is not mapped, so it
 * only carries a value in memory.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.HardwareUpdateSetting")]
    public class HardwareUpdateSetting
    {
        private int _Id;

        private string _UpdateStartTime;

        private string _UpdateEndTime;

        private int _HardwareSelectedCount;
        private int _LastFirmwareVersion;

        private bool _Status;

        private string _HardwareTypesName;

        private string _UpdateFileName;

        private byte[] _UpdateFileBytes;

        private int _HardwareId;


        /// <summary>
        /// Identity assigned by the database on insert and copied back by AutoSync.OnInsert, so a
        /// new setting reads 0 until submitted.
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
                if ((this._Id != value))
                {
                    this._Id = value;
                }
            }
        }
        
        /// <summary>
        /// Five-character window bounds. Neither DbType says NOT NULL, so both ends may be stored
        /// empty.
        /// </summary>
        [Column(Storage = "_UpdateStartTime", DbType = "Varchar(5)")]
        public string UpdateStartTime
        {
            get
            {
                return this._UpdateStartTime;
            }
            set
            {
                if ((this._UpdateStartTime != value))
                {
                    this._UpdateStartTime = value;
                }
            }
        }

        [Column(Storage = "_UpdateEndTime", DbType = "Varchar(5)")]
        public string UpdateEndTime
        {
            get
            {
                return this._UpdateEndTime;
            }
            set
            {
                if ((this._UpdateEndTime != value))
                {
                    this._UpdateEndTime = value;
                }
            }
        }

        /// <summary>
        /// The column is NOT NULL and the setter stores any int, so a new setting writes 0 unless
        /// the count is set first.
        /// </summary>
        [Column(Storage = "_HardwareSelectedCount", DbType = "int NOT NULL")]
        public int HardwareSelectedCount
        {
            get
            {
                return this._HardwareSelectedCount;
            }
            set
            {
                if ((this._HardwareSelectedCount != value))
                {
                    this._HardwareSelectedCount = value;
                }
            }
        }

        [Column(Storage = "_Status", DbType = "bit NOT NULL")]
        public bool Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                if ((this._Status != value))
                {
                    this._Status = value;
                }
            }
        }

        [Column(Storage = "_HardwareTypesName", DbType = "Varchar(50)")]
        public string HardwareTypesName
        {
            get
            {
                return this._HardwareTypesName;
            }
            set
            {
                if ((this._HardwareTypesName != value))
                {
                    this._HardwareTypesName = value;
                }
            }
        }

        [Column(Storage = "_UpdateFileName", DbType = "nVarchar(100)")]
        public string UpdateFileName
        {
            get
            {
                return this._UpdateFileName;
            }
            set
            {
                if ((this._UpdateFileName != value))
                {
                    this._UpdateFileName = value;
                }
            }
        }

        /// <summary>
        /// Held in a plain array, so each query that reads a setting loads the full file. The
        /// setter compares references, not contents.
        /// </summary>
        [Column(Storage = "_UpdateFileBytes", DbType = "Varbinary(MAX)")]
        public byte[] UpdateFileBytes
        {
            get
            {
                return this._UpdateFileBytes;
            }
            set
            {
                if ((this._UpdateFileBytes != value))
                {
                    this._UpdateFileBytes = value;
                }
            }
        }

        /// <summary>
        /// A plain int, so a new object writes 0 here unless a version is set.
        /// </summary>
        [Column(Storage = "_LastFirmwareVersion", DbType = "int")]
        public int LastFirmwareVersion
        {
            get
            {
                return this._LastFirmwareVersion;
            }
            set
            {
                if ((this._LastFirmwareVersion != value))
                {
                    this._LastFirmwareVersion = value;
                }
            }
        }


        /// <summary>
        /// Has no Column attribute, so LINQ to SQL neither loads nor saves it. It stays 0 on every
        /// object read from the database until code sets it, and its setter stores the value
        /// without checking for a change.
        /// </summary>
        public int HardwareId
        {
            get
            {
                return _HardwareId;
            }
            set
            {
                _HardwareId = value;
            }
        }

    }

    [Table(Name = "dbo.HardwareUpdateSetting_Detail")]
    public class HardwareUpdateSetting_Detail
    {
        private int _Id;
        private int _HardwareUpdateSetting_Id;
        private int _HardwareId;

        private DateTime _LastUpdateDateTime;

        /// <summary>
        /// Identity assigned on insert and read back through AutoSync.OnInsert.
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
                if ((this._Id != value))
                {
                    this._Id = value;
                }
            }
        }
       
        /// <summary>
        /// Holds the Id of a HardwareUpdateSetting row. With no Association declared, LINQ to SQL
        /// neither loads that setting from it nor updates it when the setting changes.
        /// </summary>
        [Column(Storage = "_HardwareUpdateSetting_Id", DbType = "int")]
        public int HardwareUpdateSetting_Id
        {
            get
            {
                return this._HardwareUpdateSetting_Id;
            }
            set
            {
                if ((this._HardwareUpdateSetting_Id != value))
                {
                    this._HardwareUpdateSetting_Id = value;
                }
            }
        }
        
        /// <summary>
        /// Nothing in these mappings keeps the parent's HardwareSelectedCount equal to the number
        /// of detail rows that point at it.
        /// </summary>
        [Column(Storage = "_HardwareId", DbType = "int")]
        public int HardwareId
        {
            get
            {
                return this._HardwareId;
            }
            set
            {
                if ((this._HardwareId != value))
                {
                    this._HardwareId = value;
                }
            }
        }

    }
}
