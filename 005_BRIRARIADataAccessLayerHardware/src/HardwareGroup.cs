/*
 * Maps the dbo.HardwareGroup table to a LINQ to SQL entity: a database-generated integer key, a
 * required name, four bit flags, and three one-to-many child collections of Hardware, WinKart and
 * DBExport rows joined on HardwareGroupId. The constructor creates the three EntitySet collections
 * so they are never null on a new object. The collection setters copy incoming items into those
 * existing sets rather than replacing them. Every scalar setter stores a value only when it
 * differs from the current one and raises no change notification.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.HardwareGroup")]
    public class HardwareGroup
    {
        public HardwareGroup()
        {
            // The sets must exist before any property is touched, because the association setters
            // call Assign on these fields and would throw on null.
            this._hardwares = new EntitySet<Hardware>();
            this._winKarts = new EntitySet<WinKart>();
            this._dbExports = new EntitySet<DBExport>();
        }

        #region Database Columns

        private int _hardwareGroupId;
        /// <summary>
        /// With IsDbGenerated and AutoSync.OnInsert, the database assigns the identity and LINQ to
        /// SQL reads it back into _hardwareGroupId after SubmitChanges, so a new group reads 0
        /// until it is saved.
        /// </summary>
        [Column(Storage = "_hardwareGroupId", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int HardwareGroupId
        {
            get
            {
                return this._hardwareGroupId;
            }
            set
            {
                if ((this._hardwareGroupId != value))
                {
                    this._hardwareGroupId = value;
                }
            }
        }

        private string _hardwareGroupName;
        /// <summary>
        /// CanBeNull = false marks the name as required, so a null name is rejected by LINQ to SQL
        /// or by the NOT NULL column when changes are submitted.
        /// </summary>
        [Column(Storage = "_hardwareGroupName", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string HardwareGroupName
        {
            get
            {
                return this._hardwareGroupName;   
            }
            set
            {
                if ((this._hardwareGroupName != value))
                {
                    this._hardwareGroupName = value;
                }
            }
        }

        #endregion Database Columns

        #region Associations

        private EntitySet<Hardware> _hardwares;
        
        /// <summary>
        /// Children are matched where their HardwareGroupId equals this group's key; with no
        /// IsForeignKey here, this side is the parent of the relationship.
        /// </summary>
        [Association
			(Name="HardwareGroup_Hardware", Storage="_hardwares", ThisKey="HardwareGroupId", OtherKey="HardwareGroupId")]
        public EntitySet<Hardware> Hardwares
        {
            get { return this._hardwares; }
            // Assign replaces the contents of the existing set with the items in value, keeping
            // the same EntitySet instance that LINQ to SQL tracks.
            set { this._hardwares.Assign(value); }
        }

        private EntitySet<WinKart> _winKarts;

        [Association(Name = "HardwareGroup_WinKart", Storage = "_winKarts", ThisKey = "HardwareGroupId", OtherKey = "HardwareGroupId")]
        public EntitySet<WinKart> WinKarts
        {
            get { return this._winKarts; }
            set { this._winKarts.Assign(value); }
        }

        private EntitySet<DBExport> _dbExports;

        [Association(Name = "HardwareGroup_DBExport", Storage = "_dbExports", ThisKey = "HardwareGroupId", OtherKey = "HardwareGroupId")]
        public EntitySet<DBExport> DBExport
        {
            get { return this._dbExports; }
            set { this._dbExports.Assign(value); }
        }

        private bool _isVirtual;
        /// <summary>
        /// The backing field starts as false, so a new group is saved with this flag off unless it
        /// is set.
        /// </summary>
        [Column(Storage = "_isVirtual", DbType = "bit NOT NULL defalut 0", CanBeNull=false)]
        public bool IsVirtual
        {
            get { return this._isVirtual; }
            set
            {
                if (this._isVirtual != value)
                {
                    this._isVirtual = value;
                }
            }
        }

        private bool _autoSetDeviceDateTimeByServer;
        [Column(Storage = "_autoSetDeviceDateTimeByServer", DbType = "bit NOT NULL defalut 0", CanBeNull = false)]
        public bool AutoSetDeviceDateTimeByServer
        {
            get { return this._autoSetDeviceDateTimeByServer; }
            set
            {
                if (this._autoSetDeviceDateTimeByServer != value)
                {
                    this._autoSetDeviceDateTimeByServer = value;
                }
            }
        }

        private bool _isForHardware;
        /// <summary>
        /// The field is not initialised, so a new object holds false here, and that value is sent
        /// on insert like every other mapped member.
        /// </summary>
        [Column(Storage = "_isForHardware", DbType = "bit NOT NULL defalut 1", CanBeNull = false)]
        public bool IsForHardware
        {
            get { return this._isForHardware; }
            set
            {
                if (this._isForHardware != value)
                {
                    this._isForHardware = value;
                }
            }
        }


        private bool _donotCheckForRepeatRecords;
        [Column(Storage = "_donotCheckForRepeatRecords", DbType = "bit NOT NULL defalut 0", CanBeNull = false)]
        public bool DonotCheckForRepeatRecords
        {
            get { return this._donotCheckForRepeatRecords; }
            set
            {
                if (this._donotCheckForRepeatRecords != value)
                {
                    this._donotCheckForRepeatRecords = value;
                }
            }
        }
        #endregion Associations
    }
}
