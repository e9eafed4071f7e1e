/*
 * Maps one row of dbo.DBExport for LINQ to SQL: an identity key, a connection type, string and
 * timeout, a target table name, several flags and an optional one-character delimiter. Two
 * associations link it: Fields collects the DBExportField rows that share its DBExportId, and
 * HardwareGroup is the parent named by HardwareGroupId. The HardwareGroup setter keeps the
 * reference, the key field and the group's DBExport collection in step. HardwareGroupId refuses
 * changes once that reference is set, so a changed key cannot leave the reference pointing
 * elsewhere. No change notifications are raised, so a DataContext finds edits by comparing against
 * the values it loaded.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.DBExport")]
    public class DBExport
    {
        private int _dbExportId;
        private int _hardwareGroupId;
        private int _connectionType;
        private string _connectionString;
        private int _connectionTimeout;
        private string _tableName;
        private bool _useNewTable;
        private bool _isActive;
        private string _delimited;
        private bool _isVirtual;
        private EntitySet<DBExportField> _fields;
        private EntityRef<HardwareGroup> _hardwareGroup;

        /// <summary>
        /// The database assigns this identity on insert, and AutoSync.OnInsert copies it back after
        /// SubmitChanges. Until then a new export holds 0 unless it was set by hand, and that is
        /// the value DBExportField.DBExport copies into a field attached before the export is
        /// saved.
        /// </summary>
        [Column(Storage = "_dbExportId", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int DBExportId
        {
            get
            {
                return this._dbExportId;
            }
            set
            {
                if (this._dbExportId != value)
                {
                    this._dbExportId = value;
                }
            }
        }

        [Column(Storage = "_hardwareGroupId", DbType = "Int NOT NULL")]
        public int HardwareGroupId
        {
            get
            {
                return this._hardwareGroupId;
            }
            set
            {
                if (this._hardwareGroupId != value)
                {
                    // Once the HardwareGroup reference has been loaded or assigned, the key may
                    // only change through that reference, so writing a different raw id throws.
                    // Writing the same id is skipped by the outer check.
                    if (this._hardwareGroup.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this._hardwareGroupId = value;
                }
            }
        }

        [Column(Storage = "_connectionType", DbType = "Int NOT NULL")]
        public int ConnectionType
        {
            get
            {
                return this._connectionType;
            }
            set
            {
                if (this._connectionType != value)
                {
                    this._connectionType = value;
                }
            }
        }

        [Column(Storage = "_connectionString", DbType = "NVarChar(200) NOT NULL", CanBeNull = false)]
        public string ConnectionString
        {
            get
            {
                return this._connectionString;
            }
            set
            {
                if (this._connectionString != value)
                {
                    this._connectionString = value;
                }
            }
        }

        [Column(Storage = "_connectionTimeout", DbType = "Int NOT NULL", CanBeNull = false)]
        public int ConnectionTimeout
        {
            get
            {
                return this._connectionTimeout;
            }
            set
            {
                if (this._connectionTimeout != value)
                {
                    this._connectionTimeout = value;
                }
            }
        }

        [Column(Storage = "_tableName", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string TableName
        {
            get
            {
                return this._tableName;
            }
            set
            {
                if (this._tableName != value)
                {
                    this._tableName = value;
                }
            }
        }

        [Column(Storage = "_useNewTable", DbType = "Int NOT NULL")]
        public bool UseNewTable
        {
            get
            {
                return this._useNewTable;
            }
            set
            {
                if (this._useNewTable != value)
                {
                    this._useNewTable = value;
                }
            }
        }

        [Column(Storage = "_isActive", DbType = "Int NOT NULL")]
        public bool IsActive
        {
            get
            {
                return this._isActive;
            }
            set
            {
                if (this._isActive != value)
                {
                    this._isActive = value;
                }
            }
        }

        [Column(Storage = "_isVirtual", DbType = "bit NOT NULL default 0")]
        public bool IsVirtual
        {
            get
            {
                return this._isVirtual;
            }
            set
            {
                if (this._isVirtual != value)
                {
                    this._isVirtual = value;
                }
            }
        }

        [Column(Storage = "_delimited", DbType = "NVarChar(1) ", CanBeNull = true)]
        public string Delimited
        {
            get
            {
                return this._delimited;
            }
            set
            {
                if (this._delimited != value)
                {
                    this._delimited = value;
                }
            }
        }

        /// <summary>
        /// Collects every DBExportField whose DBExportId equals this export's. IsForeignKey is
        /// absent because the key column lives on the field side.
        /// </summary>
        [Association(Name = "DBExport_DBExportField", Storage = "_fields", ThisKey = "DBExportId", OtherKey = "DBExportId")]
        public EntitySet<DBExportField> Fields
        {
            get
            {
                return this._fields;
            }
            set
            {
                // Assign replaces the contents of the existing EntitySet rather than swapping the
                // instance, so the tracked collection object stays the same.
                this._fields.Assign((IEnumerable<DBExportField>)value);
            }
        }

        [Association(Name = "HardwareGroup_DBExport", Storage = "_hardwareGroup", ThisKey = "HardwareGroupId", OtherKey = "HardwareGroupId", IsForeignKey = true)]
        public HardwareGroup HardwareGroup
        {
            get
            {
                return this._hardwareGroup.Entity;
            }
            set
            {
                HardwareGroup previousValue = this._hardwareGroup.Entity;
                // Runs when the group really changes, or when the reference was never loaded or
                // assigned. The second case lets a first assignment of null still mark the
                // reference as assigned and set the key to 0.
                if (((previousValue != value)
                            || (this._hardwareGroup.HasLoadedOrAssignedValue == false)))
                {
                    if ((previousValue != null))
                    {
                        // The reference is cleared before leaving the old group's collection and
                        // set before joining the new one. If a collection handler assigns this
                        // property back, the setter then finds no change and returns instead of
                        // recursing.
                        this._hardwareGroup.Entity = null;
                        previousValue.DBExport.Remove(this);
                    }
                    this._hardwareGroup.Entity = value;
                    if ((value != null))
                    {
                        value.DBExport.Add(this);
                        this._hardwareGroupId = value.HardwareGroupId;
                    }
                    else
                    {
                        this._hardwareGroupId = 0;
                    }
                }
            }
        }

        public DBExport()
        {
            // The set is created without attach or detach handlers, so adding a field to Fields
            // does not set that field's DBExport. Assigning DBExportField.DBExport is the path
            // that updates both sides.
            this._fields = new EntitySet<DBExportField>();
            // Default leaves the reference neither loaded nor assigned, which is what lets
            // HardwareGroupId be set freely until HardwareGroup is first assigned or loaded.
            this._hardwareGroup = default(EntityRef<HardwareGroup>);
        }
    }
}
