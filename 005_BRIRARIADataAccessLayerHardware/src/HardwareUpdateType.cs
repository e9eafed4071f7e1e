/*
 * Maps one row of dbo.HardwareUpdateTypes for LINQ to SQL, with Column attributes naming private
 * Storage fields and setters that assign only on change. Every column here is NOT NULL, so the
 * flags are plain bool and the text columns are declared with CanBeNull = false and fixed VarChar
 * lengths.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    /// <summary>
    /// One hardware type that firmware updates can target (table HardwareUpdateTypes, seeded by
    /// CheckDatabaseStructure).
    /// </summary>
    [Table(Name = "dbo.HardwareUpdateTypes")]
    public class HardwareUpdateType
    {
        private int _HardwareTypeId;

        private string _HardwareTypesName;

        private bool _IsActive;

        private bool _HasMultipleFiles;

        private string _FolderName;

        private string _SerialStartWith;

        /// <summary>
        /// Identity key, filled from the database after insert because of IsDbGenerated and
        /// AutoSync.OnInsert.
        /// </summary>
        [Column(Storage = "_HardwareTypeId", AutoSync = AutoSync.OnInsert, IsPrimaryKey = true, IsDbGenerated = true, DbType = "int NOT NULL IDENTITY")]
        public int HardwareTypeId
        {
            get
            {
                return this._HardwareTypeId;
            }
            set
            {
                if ((this._HardwareTypeId != value))
                {
                    this._HardwareTypeId = value;
                }
            }
        }

        /// <summary>
        /// The 50-character limit lives only in the column type; this setter accepts any length or
        /// null, so a bad value first fails when the row is submitted.
        /// </summary>
        [Column(Storage = "_HardwareTypesName", CanBeNull = false, DbType = "VarChar(50) NOT NULL")]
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

        /// <summary>
        /// A new object starts with false here, and that false is what an insert writes, since the
        /// column cannot be NULL.
        /// </summary>
        [Column(Storage = "_IsActive", DbType = "bit NOT NULL")]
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

        [Column(Storage = "_HasMultipleFiles", DbType = "bit NOT NULL")]
        public bool HasMultipleFiles
        {
            get
            {
                return this._HasMultipleFiles;
            }
            set
            {
                if ((this._HasMultipleFiles != value))
                {
                    this._HasMultipleFiles = value;
                }
            }
        }

        /// <summary>
        /// Same rule as HardwareTypesName, with a 20-character column and no trimming or checking
        /// in the setter.
        /// </summary>
        [Column(Storage = "_FolderName", CanBeNull = false, DbType = "VarChar(20) NOT NULL")]
        public string FolderName
        {
            get
            {
                return this._FolderName;
            }
            set
            {
                if ((this._FolderName != value))
                {
                    this._FolderName = value;
                }
            }
        }

        /// <summary>
        /// Same rule again, with a 10-character column.
        /// </summary>
        [Column(Storage = "_SerialStartWith", CanBeNull = false, DbType = "VarChar(10) NOT NULL")]
        public string SerialStartWith
        {
            get
            {
                return this._SerialStartWith;
            }
            set
            {
                if ((this._SerialStartWith != value))
                {
                    this._SerialStartWith = value;
                }
            }
        }
    }
}
