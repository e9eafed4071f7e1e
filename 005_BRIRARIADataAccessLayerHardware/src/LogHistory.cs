/*
 * Maps dbo.LogHistory rows, each one log entry with a bigint identity key, its date and time, the
 * integer id of a user, and a free-text description. The entity has no associations, and each
 * setter stores a value only when it differs from the current one.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Diagnostics.CodeAnalysis;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.LogHistory")]
    public class LogHistory
    {
        #region Database Columns
        private long _LogId;

        /// <summary>
        /// The long type matches the bigint column, and AutoSync.OnInsert reads the generated key
        /// back into _LogId after the insert.
        /// </summary>
        [Column(Storage = "_LogId", AutoSync = AutoSync.OnInsert, DbType = "bigint NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public long LogId
        {
            get
            {
                return this._LogId;
            }
            set
            {
                if ((this._LogId != value))
                {
                    this._LogId = value;
                }
            }
        }
        
        private DateTime _LogDateTime;

        /// <summary>
        /// A new entry left at default(DateTime), year 1, is below the SQL Server datetime minimum
        /// of 1753, so the insert fails unless a time is set.
        /// </summary>
        [Column(Storage = "_LogDateTime", DbType = "DateTime NOT NULL")]
        public DateTime LogDateTime
        {
            get
            {
                return this._LogDateTime;
            }
            set
            {
                if ((this._LogDateTime != value))
                {
                    this._LogDateTime = value;
                }
            }
        }
        
        private int _UserId;

        [Column(Storage = "_UserId", DbType = "Int NOT NULL")]
        public int UserId
        {
            get
            {
                return this._UserId;
            }
            set
            {
                if ((this._UserId != value))
                {
                    this._UserId = value;
                }
            }
        }
        
        private string _LogDescription;

        /// <summary>
        /// CanBeNull is not set to false here, so LINQ to SQL does not stop a null description
        /// itself; the NOT NULL column rejects it when changes are submitted.
        /// </summary>
        [Column(Storage = "_LogDescription", DbType = "nvarchar(MAX) NOT NULL")]
        public string LogDescription
        {
            get
            {
                return this._LogDescription;
            }
            set
            {
                if ((this._LogDescription != value))
                {
                    this._LogDescription = value;
                }
            }
        }
        #endregion Database Columns
    }
}
