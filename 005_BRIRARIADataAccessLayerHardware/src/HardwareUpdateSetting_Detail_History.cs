/*
 * Maps one row of dbo.HardwareUpdateSetting_Detail_History for LINQ to SQL. Each Column attribute
 * names a private field in Storage, and LINQ to SQL reads and writes that field directly when it
 * loads or saves rows. Setters assign only when the value differs and raise no change events. The
 * related setting, detail and hardware rows are referenced by plain nullable ids with no
 * association mapping.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    /// <summary>
    /// One firmware update attempt on one hardware of a HardwareUpdateSetting, with its result.
    /// </summary>
    [Table(Name = "dbo.HardwareUpdateSetting_Detail_History")]
    public class HardwareUpdateSetting_Detail_History
    {
        private int _Id;

        private int? _UsedFirmwareVersion;

        /// <summary>
        /// This column and HardwareUpdateSettingDetail_Id are bare ids with no Association
        /// attribute, so the entity has no navigation property and queries must join on these
        /// values themselves.
        /// </summary>
        private int? _HardwareUpdateSetting_Id;

        private int? _HardwareId;

        private DateTime? _LastUpdateDateTime;

        private bool? _Status;

        private int? _HardwareUpdateSettingDetail_Id;

        /// <summary>
        /// IsDbGenerated keeps this column out of the INSERT, and AutoSync.OnInsert copies the
        /// identity the database produced back into _Id after SubmitChanges; until then a new
        /// object holds 0.
        /// </summary>
        [Column(Storage = "_Id", AutoSync = AutoSync.OnInsert, IsPrimaryKey = true, IsDbGenerated = true, DbType = "int NOT NULL IDENTITY")]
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

        [Column(Storage = "_UsedFirmwareVersion", DbType = "int")]
        public int? UsedFirmwareVersion
        {
            get
            {
                return this._UsedFirmwareVersion;
            }
            set
            {
                // On int? the != operator treats two nulls as equal and null against any number as
                // different, so assigning null over null leaves the field untouched.
                if ((this._UsedFirmwareVersion != value))
                {
                    this._UsedFirmwareVersion = value;
                }
            }
        }

        [Column(Storage = "_HardwareUpdateSetting_Id", DbType = "int")]
        public int? HardwareUpdateSetting_Id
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

        [Column(Storage = "_HardwareId", DbType = "int")]
        public int? HardwareId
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

        [Column(Storage = "_LastUpdateDateTime", DbType = "datetime")]
        public DateTime? LastUpdateDateTime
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
        /// A bit column that allows NULL maps to bool?, so Status has three states: true, false,
        /// and null for a NULL column.
        /// </summary>
        [Column(Storage = "_Status", DbType = "bit")]
        public bool? Status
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

        [Column(Storage = "_HardwareUpdateSettingDetail_Id", DbType = "int")]
        public int? HardwareUpdateSettingDetail_Id
        {
            get
            {
                return this._HardwareUpdateSettingDetail_Id;
            }
            set
            {
                if ((this._HardwareUpdateSettingDetail_Id != value))
                {
                    this._HardwareUpdateSettingDetail_Id = value;
                }
            }
        }
    }
}
