/*
 * Maps dbo.HardwareReadSchedule rows, each a named schedule belonging to one Hardware through
 * HardwareId, with a database-generated ScheduleId. A row holds a start time and an optional
 * duration as five-character strings, an UntilComplete flag, a ScheduleType enum, two integer
 * values Data1 and Data2, and the nullable time of the last run. The Hardware property keeps the
 * owning Hardware's ReadSchedules collection and HardwareId in step. HardwareId cannot be set
 * directly once that reference has been loaded or assigned.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

using System;
using System.Collections.Generic;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.HardwareReadSchedule")]
    public class HardwareReadSchedule
    {
        #region Database Columns
        private int _scheduleId;

        /// <summary>
        /// The identity value is read back into _scheduleId after insert, so a new schedule reads 0
        /// until it is saved.
        /// </summary>
        [Column(Storage = "_scheduleId", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
		public int ScheduleId
		{
			get
			{
				return this._scheduleId;
			}
			set
			{
				if ((this._scheduleId != value))
				{
					this._scheduleId= value;
				}
			}
		}

        private int _hardwareId;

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
					// Changing the key while a Hardware entity is already attached would split the
					// key from the reference, so it throws; reassign the Hardware property
					// instead.
					if (this._hardware.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this._hardwareId= value;
				}
			}
		}

        private string _scheduleName = null;

        [Column(Storage = "_scheduleName", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
		public string ScheduleName
		{
			get
			{
				return this._scheduleName;
			}
			set
			{
				if ((this._scheduleName != value))
				{
					this._scheduleName= value;
				}
			}
		}

        private string _startTime = null;

        /// <summary>
        /// This is a fixed Char(5) column: SQL Server pads shorter strings with spaces, and a
        /// string longer than five characters fails on save.
        /// </summary>
        [Column(Storage = "_startTime", DbType = "Char(5) NOT NULL", CanBeNull = false)]
		public string StartTime
		{
			get
			{
				return this._startTime;
			}
			set
			{
				if ((this._startTime != value))
				{
					this._startTime= value;
				}
			}
		}

        private bool _untilComplete;

        /// <summary>
        /// A bool is mapped onto an Int column here, so the stored value is 1 or 0.
        /// </summary>
        [Column(Storage = "_untilComplete", DbType = "Int NOT NULL")]
        public bool UntilComplete
		{
			get
			{
				return this._untilComplete;
			}
			set
			{
				if ((this._untilComplete != value))
				{
					this._untilComplete= value;
				}
			}
		}

        private string _duration = null;

		/// <summary>
		/// Unlike StartTime, this column allows NULL and the field starts null, so a schedule saved
		/// without a duration stores NULL.
		/// </summary>
		[Column(Storage="_duration", DbType="Char(5)")]
		public string Duration
		{
			get
			{
				return this._duration;
			}
			set
			{
				if ((this._duration != value))
				{
					this._duration= value;
				}
			}
		}

        private ScheduleType _scheduleType;

        /// <summary>
        /// The enum is stored as its integer value, so existing rows depend on the enum's
        /// numbering.
        /// </summary>
        [Column(Storage = "_scheduleType", DbType = "Int NOT NULL")]
        public ScheduleType ScheduleType
        {
            get { return this._scheduleType; }
            set { if ((this._scheduleType != value)) { this._scheduleType = value; } }
        }


        private int _data1;

        /// <summary>
        /// Data1 and Data2 are NOT NULL integers that start at 0 and are not checked here, so an
        /// unset value is saved as 0.
        /// </summary>
        [Column(Storage = "_data1", DbType = "Int NOT NULL")]
        public int Data1
        {
            get
            {
                return this._data1;
            }
            set
            {
                if ((this._data1 != value))
                {
                    this._data1 = value;
                }
            }
        }
        
        private int _data2;

        [Column(Storage = "_data2", DbType = "Int NOT NULL")]
        public int Data2
        {
            get
            {
                return this._data2;
            }
            set
            {
                if ((this._data2 != value))
                {
                    this._data2 = value;
                }
            }
        }

        /// <summary>
        /// The field starts null, so a schedule that has never run holds no time; the setter treats
        /// a change between null and a time as a change.
        /// </summary>
        private Nullable<System.DateTime> _lastRunDateTime = null;
        [Column(Storage = "_lastRunDateTime", DbType = "DateTime")]
        public Nullable<System.DateTime> LastRunDateTime
        {
            get { return this._lastRunDateTime; }
            set { if ((this._lastRunDateTime != value)) { this._lastRunDateTime = value; } }
        }

        #endregion Database Columns

        #region Associations

        private EntityRef<Hardware> _hardware;

		[Association
			(Name="Hardware_HardwareReadSchedule", Storage="_hardware", ThisKey="HardwareId", OtherKey="HardwareId", IsForeignKey=true)]
		public Hardware Hardware
		{
			get
			{
				return this._hardware.Entity;
			}
			set
			{
                Hardware previousValue = this._hardware.Entity;
				// Also runs when the reference was never loaded or assigned, so the first
				// assignment of null is still recorded and resets the key.
				if (((previousValue != value) 
							|| (this._hardware.HasLoadedOrAssignedValue == false)))
				{
					if ((previousValue != null))
					{
						this._hardware.Entity = null;
                        previousValue.ReadSchedules.Remove(this);
					}
					this._hardware.Entity = value;
					if ((value != null))
					{
                        value.ReadSchedules.Add(this);
						this._hardwareId = value.HardwareId;
					}
					else
					{
						// Detaching leaves HardwareId at default(int), which is 0.
						this._hardwareId = default(int);
					}
				}
			}
		}

        #endregion Associations
    }    

}
