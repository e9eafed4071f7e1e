/*
 * Maps one row of dbo.DBExportField for LINQ to SQL: a column name and data type, a size,
 * read-only and key flags, integer type and flag codes, a one-character delimiter and optional
 * data, all attached to a parent DBExport. The parent link has two faces, the protected DBExportId
 * column and the public DBExport reference. The reference setter moves the field between exports'
 * Fields collections and copies the key. Because DBExportId is protected, outside code links a
 * field only through DBExport, and once that reference is set the raw key can no longer change.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.DBExportField")]
    public class DBExportField
    {
        private int _dbExportFieldId;
        private int _dbExportId;
        private string _dbFieldName;
        private string _dbFieldDataType;
        private int _dbFieldSize;
        private bool _dbFieldIsReadOnly;
        private bool _dbFieldIsKey;
        private int _fieldType;
        private int _isCompound;
        private int _isUniqueId;
        private string _delimited;
        private string _data;
        private EntityRef<DBExport> _dbExport;

        /// <summary>
        /// Identity assigned by the database on insert and read back through AutoSync.OnInsert. A
        /// field built in memory holds 0 until it is submitted.
        /// </summary>
        [Column(Storage = "_dbExportFieldId", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int DBExportFieldId
        {
            get
            {
                return this._dbExportFieldId;
            }
            set
            {
                if (this._dbExportFieldId != value)
                {
                    this._dbExportFieldId = value;
                }
            }
        }

        /// <summary>
        /// Both Association attributes, here and on DBExport.Fields, name this member through
        /// ThisKey and OtherKey, so renaming it breaks the mapping on both sides.
        /// </summary>
        [Column(Storage = "_dbExportId", DbType = "Int NOT NULL")]
        protected int DBExportId
        {
            get
            {
                return this._dbExportId;
            }
            set
            {
                if (this._dbExportId != value)
                {
                    // Once DBExport has been loaded or assigned, a different raw key would
                    // disagree with the reference, so the exception is thrown. Writing the same
                    // value is skipped by the outer check.
                    if (this._dbExport.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this._dbExportId = value;
                }
            }
        }

        [Column(Storage = "_dbFieldName", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string DBFieldName
        {
            get
            {
                return this._dbFieldName;
            }
            set
            {
                if (this._dbFieldName != value)
                {
                    this._dbFieldName = value;
                }
            }
        }

        [Column(Storage = "_dbFieldDataType", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string DBFieldDataType
        {
            get
            {
                return this._dbFieldDataType;
            }
            set
            {
                if (this._dbFieldDataType != value)
                {
                    this._dbFieldDataType = value;
                }
            }
        }

        [Column(Storage = "_dbFieldSize", DbType = "Int NOT NULL")]
        public int DBFieldSize
        {
            get
            {
                return this._dbFieldSize;
            }
            set
            {
                if (this._dbFieldSize != value)
                {
                    this._dbFieldSize = value;
                }
            }
        }

        [Column(Storage = "_dbFieldIsReadOnly", DbType = "Int NOT NULL")]
        public bool DBFieldIsReadOnly
        {
            get
            {
                return this._dbFieldIsReadOnly;
            }
            set
            {
                if (this._dbFieldIsReadOnly != value)
                {
                    this._dbFieldIsReadOnly = value;
                }
            }
        }

        [Column(Storage = "_dbFieldIsKey", DbType = "Int NOT NULL")]
        public bool DBFieldIsKey
        {
            get
            {
                return this._dbFieldIsKey;
            }
            set
            {
                if (this._dbFieldIsKey != value)
                {
                    this._dbFieldIsKey = value;
                }
            }
        }

        [Column(Storage = "_fieldType", DbType = "Int NOT NULL")]
        public int FieldType
        {
            get
            {
                return this._fieldType;
            }
            set
            {
                if (this._fieldType != value)
                {
                    this._fieldType = value;
                }
            }
        }

        /// <summary>
        /// IsCompound and IsUniqueId are ints, not bools. Their Default 0 only shapes a schema
        /// created from this mapping, while inserts send the property value, which starts at 0.
        /// </summary>
        [Column(Storage = "_isCompound", DbType = "Int NOT NULL Default 0")]
        public int IsCompound
        {
            get
            {
                return this._isCompound;
            }
            set
            {
                if (this._isCompound != value)
                {
                    this._isCompound = value;
                }
            }
        }

        [Column(Storage = "_isUniqueId", DbType = "Int NOT NULL Default 0")]
        public int IsUniqueId
        {
            get
            {
                return this._isUniqueId;
            }
            set
            {
                if (this._isUniqueId != value)
                {
                    this._isUniqueId = value;
                }
            }
        }

        /// <summary>
        /// The column is NOT NULL and one character wide, so each field needs exactly one delimiter
        /// character before insert.
        /// </summary>
        [Column(Storage = "_delimited", DbType = "NVarChar(1) NOT NULL")]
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
        /// Holds up to 200 characters and is the only string column of this entity that accepts
        /// NULL.
        /// </summary>
        [Column(Storage = "_data", DbType = "NVarChar(200)")]
        public string Data
        {
            get
            {
                return this._data;
            }
            set
            {
                if (this._data != value)
                {
                    this._data = value;
                }
            }
        }

        [Association(Name = "DBExport_DBExportField", Storage = "_dbExport", ThisKey = "DBExportId", OtherKey = "DBExportId", IsForeignKey = true)]
        public DBExport DBExport
        {
            get
            {
                return this._dbExport.Entity;
            }
            set
            {
                DBExport previousValue = this._dbExport.Entity;
                // Runs when the export really changes, or on first assignment even of null, which
                // marks the reference as assigned and sets the key to 0.
                if (((previousValue != value)
                            || (this._dbExport.HasLoadedOrAssignedValue == false)))
                {
                    if ((previousValue != null))
                    {
                        // DBExport builds Fields without attach or detach handlers, so this Remove
                        // and the Add below only change the collection's contents and never
                        // re-enter this setter.
                        this._dbExport.Entity = null;
                        previousValue.Fields.Remove(this);
                    }
                    this._dbExport.Entity = value;
                    if ((value != null))
                    {
                        value.Fields.Add(this);
                        // Copies the parent's key as it is now. An export not yet inserted holds 0
                        // unless its id was set by hand, since AutoSync fills it only after
                        // insert.
                        this._dbExportId = value.DBExportId;
                    }
                    else
                    {
                        this._dbExportId = 0;
                    }
                }
            }
        }

        public DBExportField()
        {
            // Default leaves the reference neither loaded nor assigned, so DBExportId can be set
            // freely until DBExport is first assigned or loaded.
            this._dbExport = default(EntityRef<DBExport>);
        }
    }
}
