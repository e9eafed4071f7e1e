/*
 * Maps dbo.VirtualHardwareMap rows, each pairing an EtsDeviceId with a WinServiceDeviceId under a
 * database-generated MtID. This mapping declares no uniqueness and no Association for either
 * device id.
 */
using System.Data.Linq.Mapping;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.VirtualHardwareMap")]
    public class VirtualHardwareMap
    {
        private int _MtID;
        private int _EtsDeviceId;
        private int _WinServiceDeviceId;
      
        /// <summary>
        /// The database assigns MtID on insert, and AutoSync.OnInsert copies it back. On a new
        /// object it stays 0 until SubmitChanges.
        /// </summary>
        [Column(Storage = "_MtID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int MtID
        {
            get
            {
                return this._MtID;
            }
            set
            {
                if (this._MtID != value)
                {
                    this._MtID = value;
                }
            }
        }

        /// <summary>
        /// Both device ids are NOT NULL ints that start at 0 on a new object. A 0 is written unless
        /// they are set.
        /// </summary>
        [Column(Storage = "_EtsDeviceId", DbType = "Int NOT NULL")]
        public int EtsDeviceId
        {
            get
            {
                return this._EtsDeviceId;
            }
            set
            {
                if (this._EtsDeviceId != value)
                {
                    this._EtsDeviceId = value;
                }
            }
        }
        
        [Column(Storage = "_WinServiceDeviceId", DbType = "Int NOT NULL")]
        public int WinServiceDeviceId
        {
            get
            {
                return this._WinServiceDeviceId;
            }
            set
            {
                if (this._WinServiceDeviceId != value)
                {
                    this._WinServiceDeviceId = value;
                }
            }
        }        
    }
}
