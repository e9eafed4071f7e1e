/*
 * Maps each row of the dbo.ClockRecord table to one object for LINQ to SQL, holding a record id,
 * its timestamp, the raw record text and the hardware group, id, address and code it belongs to.
 * Every property reads and writes a private field named in its Column attribute's Storage, so LINQ
 * to SQL fills the fields directly when it loads rows. No setter raises change events; LINQ to SQL
 * therefore finds changes by comparing each object against the copy it kept when the row was read.
 * There is no constructor, so a new object starts with zeros, null strings and DateTime.MinValue.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    /// <summary>
    /// The Table name binds this class to dbo.ClockRecord; each property with a Column attribute is
    /// one column of that table.
    /// </summary>
    [Table(Name = "dbo.ClockRecord")]
    public class ClockRecord
    {
        /// <summary>
        /// The database identity column fills this field, so it stays 0 on a new object until the
        /// row is inserted.
        /// </summary>
        private int _clockRecordId;
        private int _hardwareGroupId;
        private int _hardwareId;
        private int _hardwareAddress;
        private int _hardwareCode;

        /// <summary>
        /// Held as long because the column is BigInt; a 32-bit int could not hold every value the
        /// column allows.
        /// </summary>
        private long _recordId;
        private DateTime _recordDateTime;
        /// <summary>
        /// The column is NVarChar(100) NOT NULL, so the database accepts at most 100 characters and
        /// no null here.
        /// </summary>
        private string _recordRawData;
        private int _readPointer;
        private int _winKartIISP1;
        private int _winKartIISP2;

        /// <summary>
        /// The only field whose column allows NULL, so a loaded value may be null.
        /// </summary>
        private string _statusForClientele;

        /// <summary>
        /// IsDbGenerated leaves this value to the database, and AutoSync.OnInsert copies the
        /// generated identity back into the object after an insert.
        /// </summary>
        [Column(Storage = "_clockRecordId", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ClockRecordId
        {
            get
            {
                return this._clockRecordId;
            }
            set
            {
                // Assigns only when the value differs; each other setter here follows the same
                // pattern.
                if ((this._clockRecordId != value))
                {
                    this._clockRecordId = value;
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
                if ((this._hardwareGroupId != value))
                {
                    this._hardwareGroupId = value;
                }
            }
        }

        [Column(Storage = "_hardwareId", DbType = "Int NOT NULL")]
        public int HardwareId
        {
            get
            {
                return this._hardwareId;
            }
            set
            {
                if ((this._hardwareId != value))
                {
                    this._hardwareId = value;
                }
            }
        }

        [Column(Storage = "_hardwareAddress", DbType = "Int NOT NULL")]
        public int HardwareAddress
        {
            get
            {
                return this._hardwareAddress;
            }
            set
            {
                if ((this._hardwareAddress != value))
                {
                    this._hardwareAddress = value;
                }
            }
        }

        [Column(Storage = "_hardwareCode", DbType = "Int NOT NULL")]
        public int HardwareCode
        {
            get
            {
                return this._hardwareCode;
            }
            set
            {
                if ((this._hardwareCode != value))
                {
                    this._hardwareCode = value;
                }
            }
        }

        /// <summary>
        /// BigInt maps to long; assigning an int widens it without loss.
        /// </summary>
        [Column(Storage = "_recordId", DbType = "BigInt NOT NULL")]
        public long RecordId
        {
            get
            {
                return _recordId;
            }
            set
            {
                if ((this._recordId != value))
                {
                    this._recordId = value;
                }
            }
        }
       
        [Column(Storage = "_recordDateTime", DbType = "DateTime NOT NULL")]
        public DateTime RecordDateTime
        {
            get
            {
                return this._recordDateTime;
            }
            set
            {
                if ((this._recordDateTime != value))
                {
                    this._recordDateTime = value;
                }
            }
        }

        /// <summary>
        /// CanBeNull = false marks the string as not nullable, matching the NOT NULL column type.
        /// </summary>
        [Column(Storage = "_recordRawData", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string RecordRawData
        {
            get
            {
                return this._recordRawData;
            }
            set
            {
                if ((this._recordRawData != value))
                {
                    this._recordRawData = value;
                }
            }
        }

        [Column(Storage = "_readPointer", DbType = "Int NOT NULL")]
        public int ReadPointer
        {
            get
            {
                return this._readPointer;
            }
            set
            {
                if ((this._readPointer != value))
                {
                    this._readPointer = value;
                }
            }
        }

        [Column(Storage = "_winKartIISP1", DbType = "Int NOT NULL")]
        public int WinKartIISP1
        {
            get
            {
                return this._winKartIISP1;
            }
            set
            {
                if ((this._winKartIISP1 != value))
                {
                    this._winKartIISP1 = value;
                }
            }
        }

        [Column(Storage = "_winKartIISP2", DbType = "Int NOT NULL")]
        public int WinKartIISP2
        {
            get
            {
                return this._winKartIISP2;
            }
            set
            {
                if ((this._winKartIISP2 != value))
                {
                    this._winKartIISP2 = value;
                }
            }
        }

        /// <summary>
        /// No NOT NULL in the type and no CanBeNull setting, so this column accepts null.
        /// </summary>
        [Column(Storage="_statusForClientele", DbType="nVarchar(255)")]
        public string StatusForClientele
        {
            get
            {
                return this._statusForClientele;
            }
            set
            {
                if ((this._statusForClientele != value))
                {
                    this._statusForClientele = value;
                }
            }
        }
    }

}
