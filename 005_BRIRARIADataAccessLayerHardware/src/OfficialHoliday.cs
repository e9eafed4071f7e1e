/*
 * Maps dbo.OfficialHoliday rows: an identity key, a description, an AddedManual flag and the
 * holiday's date. DateShamsi is not mapped to any column. It converts Date to a year/month/day
 * string in the Persian calendar each time it is read.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.OfficialHoliday")]
    public class OfficialHoliday
    {
        #region Database Columns
        private int _id;

        [Column(Storage = "_id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                if ((this._id != value))
                {
                    this._id = value;
                }
            }
        }
        
        private string _Description;

        /// <summary>
        /// The description is limited to 255 characters and must not be null when saved.
        /// </summary>
        [Column(Storage = "_Description", DbType = "nvarchar(255) NOT NULL")]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                if ((this._Description != value))
                {
                    this._Description = value;
                }
            }
        }

        private bool _AddedManual;

        [Column(Storage = "_AddedManual", DbType = "Bit NOT NULL")]
        public bool AddedManual
        {
            get
            {
                return this._AddedManual;
            }
            set
            {
                if ((this._AddedManual != value))
                {
                    this._AddedManual = value;
                }
            }
        }

        private DateTime _Date;

        /// <summary>
        /// Date is the value DateShamsi converts; a new object holds default(DateTime) until it is
        /// set or loaded.
        /// </summary>
        [Column(Storage = "_Date", DbType = "DateTime NULL")]
        public DateTime Date
        {
            get
            {
                return this._Date;
            }
            set
            {
                if ((this._Date != value))
                {
                    this._Date = value;
                }
            }
        }

        private string _DateShamsi;

        public string DateShamsi
        {
            get
            {
                // A fresh PersianCalendar is created on each read, so no state is carried between
                // calls.
                PersianCalendar pc = new PersianCalendar();
                try
                {
                    // The year is padded to four digits and the month and day to two, joined by
                    // slashes; for example 21 March 2021 gives "1400/01/01". A Date before the
                    // calendar's minimum supported date, such as default(DateTime), makes GetYear
                    // throw ArgumentOutOfRangeException.
                    return pc.GetYear(this._Date).ToString("0000") + "/" + pc.GetMonth(this._Date).ToString("00") + "/" + pc.GetDayOfMonth(this._Date).ToString("00");
                }
                finally
                {
                    pc = null;
                }
            }
        }
        

        #endregion Database Columns    
    }

}
