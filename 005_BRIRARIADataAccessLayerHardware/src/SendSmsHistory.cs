/*
 * Binds each object to one row of dbo.SendSmsHistory for LINQ to SQL. Every property has a Column
 * attribute whose Storage names its private field, so LINQ to SQL fills and reads those fields
 * directly when loading and saving, while other code goes through the properties. Setters store a
 * value only when it differs and raise no change events, so the DataContext finds edits by
 * comparing each object with the values it loaded.
 */
using System;
using System.Data.Linq.Mapping;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.SendSmsHistory")]
    public class SendSmsHistory 
    {
        private int _id;
        private long _personCode;
        private DateTime? _sendingTime;
        private int _sendingCount;
        private string _status;
        private string _mode;
        private DateTime _persisDateTime;
        private DateTime? _recordDateTime;

        /// <summary>
        /// The database assigns Id when the row is inserted, and AutoSync.OnInsert copies the new
        /// value back onto the object after SubmitChanges. On a new object Id stays 0 until then.
        /// </summary>
        [Column(Storage = "_id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                if (this._id != value)
                {
                    this._id = value;
                }
            }
        }

        /// <summary>
        /// PersonCode is a long in a BigInt column here, while SendValidCardPeopleGroup keeps its
        /// person code as varchar(10) text, so any match between the two tables needs a conversion.
        /// </summary>
        [Column(Storage = "_personCode", DbType = "BigInt NOT NULL")]
        public long PersonCode
        {
            get
            {
                return this._personCode;
            }
            set
            {
                if (this._personCode != value)
                {
                    this._personCode = value;
                }
            }
        }

        /// <summary>
        /// A null SendingTime is written as SQL NULL. The lifted != treats two nulls as equal, so
        /// assigning null over null changes nothing.
        /// </summary>
        [Column(Storage = "_sendingTime", DbType = "DateTime NULL")]
        public DateTime? SendingTime
        {
            get
            {
                return this._sendingTime;
            }
            set
            {
                if (this._sendingTime != value)
                {
                    this._sendingTime= value;
                }
            }
        }

        /// <summary>
        /// SendingCount is NOT NULL, and a new object holds 0 here. That 0 is what gets written
        /// unless the property is set first.
        /// </summary>
        [Column(Storage = "_sendingCount", DbType = "Int NOT NULL")]
        public int SendingCount
        {
            get
            {
                return this._sendingCount;
            }
            set
            {
                if (this._sendingCount != value)
                {
                    this._sendingCount = value;
                }
            }
        }

        /// <summary>
        /// Status is NOT NULL and limited to 10 characters. A new object holds null, so it must be
        /// assigned before insert, and longer strings don't fit the column. String != compares
        /// contents, so assigning an equal string is a no-op.
        /// </summary>
        [Column(Storage = "_status", DbType = "Nvarchar(10) NOT NULL")]
        public string Status
        {
            get
            {
                return this._status;
            }
            set
            {
                if (this._status != value)
                {
                    this._status = value;
                }
            }
        }

        /// <summary>
        /// Mode has the same rules as Status but fits only 5 characters.
        /// </summary>
        [Column(Storage = "_mode", DbType = "Nvarchar(5) NOT NULL")]
        public string Mode
        {
            get
            {
                return this._mode;
            }
            set
            {
                if (this._mode != value)
                {
                    this._mode = value;
                }
            }
        }

        /// <summary>
        /// PersisDateTime is not nullable. On a new object it is DateTime.MinValue, which is
        /// earlier than the SQL DateTime type can store, so it has to be set before the row is
        /// inserted.
        /// </summary>
        [Column(Storage = "_persisDateTime", DbType = "DateTime NOT NULL")]
        public DateTime PersisDateTime
        {
            get
            {
                return this._persisDateTime;
            }
            set
            {
                if (this._persisDateTime != value)
                {
                    this._persisDateTime = value;
                }
            }
        }

        /// <summary>
        /// RecordDateTime can be left null and is then written as SQL NULL.
        /// </summary>
        [Column(Storage = "_recordDateTime", DbType = "DateTime NULL")]
        public DateTime? RecordDateTime
        {
            get
            {
                return this._recordDateTime;
            }
            set
            {
                if (this._recordDateTime != value)
                {
                    this._recordDateTime = value;
                }
            }
        }

    }
}
