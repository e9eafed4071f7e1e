/*
 * Maps rows of dbo.vwFirmwareUpdateHistories for LINQ to SQL. Each row combines a hardware type,
 * hardware and group names, an update time window, the firmware version used, the last update time
 * and a short status text. No member carries IsPrimaryKey, so LINQ to SQL will not insert, update
 * or delete through this type, and its rows can only be read. Setters just store the value when it
 * differs, so the type serves as a read model filled by queries.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.vwFirmwareUpdateHistories")]
    public class FirmwareUpdateHistory
    {
        private string _HardwareTypesName;

        private string _HardwareName;

        private string _HardwareGroupName;

        private string _UpdateStartTime;

        private string _UpdateEndTime;

        /// <summary>
        /// Nullable, so a row whose version column is NULL reads back as null.
        /// </summary>
        private int? _UsedFirmwareVersion;

        /// <summary>
        /// A non-nullable DateTime, so this column must hold a value in every row the query returns
        /// for the row to be read into this property.
        /// </summary>
        private System.DateTime _LastUpdateDateTime;

        private string _Status;

        /// <summary>
        /// HardwareTypesName is varchar, single-byte text, while HardwareName and HardwareGroupName
        /// are nvarchar and keep full Unicode.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_HardwareTypesName", DbType = "varchar(50)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_HardwareName", DbType = "nvarchar(100)")]
        public string HardwareName
        {
            get
            {
                return this._HardwareName;
            }
            set
            {
                if ((this._HardwareName != value))
                {
                    this._HardwareName = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_HardwareGroupName", DbType = "nvarchar(100)")]
        public string HardwareGroupName
        {
            get
            {
                return this._HardwareGroupName;
            }
            set
            {
                if ((this._HardwareGroupName != value))
                {
                    this._HardwareGroupName = value;
                }
            }
        }

        /// <summary>
        /// At most five characters, so a clock time written as 08:30 fits exactly. UpdateEndTime
        /// has the same width.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_UpdateStartTime", DbType = "varchar(5)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_UpdateEndTime", DbType = "varchar(5)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_UsedFirmwareVersion", DbType = "int")]
        public int? UsedFirmwareVersion
        {
            get
            {
                return this._UsedFirmwareVersion;
            }
            set
            {
                if ((this._UsedFirmwareVersion != value))
                {
                    this._UsedFirmwareVersion = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LastUpdateDateTime", DbType = "DateTime")]
        public System.DateTime LastUpdateDateTime
        {
            get
            {
                return this._LastUpdateDateTime;
            }
            set
            {
                if ((this._LastUpdateDateTime != value))
                {
                    this._LastUpdateDateTime = value;
                }
            }
        }

        /// <summary>
        /// Up to six characters. The setter uses string value equality, so assigning equal text
        /// changes nothing.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Status", DbType = "varchar(6)")]
        public string Status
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
    }
}
