/*
 * Maps dbo.SmsConfig rows. Each row holds an input title and an output title, an active flag for
 * each side, and a SendMaxDelay_Min value, under a database-generated Id. Setters store a value
 * only when it differs and raise no events, so LINQ to SQL finds edits by comparing with the
 * loaded values.
 */
using System.Data.Linq.Mapping;


namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.SmsConfig")]
    public class SmsConfig
    {

        private int _id;
        private string _titleInput;
        private string _titleOutput;
        private int _sendMaxDelay_Min;
        private bool _isActiveInput;
        private bool _isActiveOutput;

        /// <summary>
        /// The database assigns Id on insert, and AutoSync.OnInsert copies it back onto the object.
        /// It stays 0 before SubmitChanges.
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
        /// Both title columns are NOT NULL nvarchar(255). A new object holds null in each, so they
        /// must be assigned before insert.
        /// </summary>
        [Column(Storage = "_titleInput", DbType = "nvarchar(255) NOT NULL")]
        public string TitleInput
        {
            get
            {
                return this._titleInput;
            }
            set
            {
                if (this._titleInput != (value))
                {
                    this._titleInput = value;
                }
            }
        }

        [Column(Storage = "_titleOutput", DbType = "nvarchar(255) NOT NULL")]
        public string TitleOutput
        {
            get
            {
                return this._titleOutput;
            }
            set
            {
                if (this._titleOutput != (value))
                {
                    this._titleOutput = value;
                }
            }
        }

        /// <summary>
        /// IsActiveInput and IsActiveOutput are independent, so any of the four combinations of
        /// true and false can be stored.
        /// </summary>
        [Column(Storage = "_isActiveInput", DbType = "Bit NOT NULL")]
        public bool IsActiveInput
        {
            get
            {
                return this._isActiveInput;
            }
            set
            {
                if (this._isActiveInput != (value))
                {
                    this._isActiveInput = value;
                }
            }
        }

        [Column(Storage = "_isActiveOutput", DbType = "Bit NOT NULL")]
        public bool IsActiveOutput
        {
            get
            {
                return this._isActiveOutput;
            }
            set
            {
                if (this._isActiveOutput != (value))
                {
                    this._isActiveOutput = value;
                }
            }
        }

        /// <summary>
        /// SendMaxDelay_Min is a plain int with no bounds in this class, so zero or negative values
        /// are written as given.
        /// </summary>
        [Column(Storage = "_sendMaxDelay_Min", DbType = "Int NOT NULL")]
        public int SendMaxDelay_Min
        {
            get
            {
                return this._sendMaxDelay_Min;
            }
            set
            {
                if (this._sendMaxDelay_Min != value)
                {
                    this._sendMaxDelay_Min = value;
                }
            }
        }        
    }
}
