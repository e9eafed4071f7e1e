/*
 * Maps dbo.PersonItems rows, each describing one person: an identity Id, a bigint PersonCode,
 * first and last names, an optional image stored as bytes, an optional section, three parent
 * mobile numbers, and three flags for SMS, output to other systems and relay permission. The class
 * holds only column values and has no associations. Each setter stores a value only when it
 * differs from the current one.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Diagnostics.CodeAnalysis;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.PersonItems")]
    public class PersonItems
    {
        #region Database Columns
        private int _id;

        /// <summary>
        /// The database generates Id, and it is read back after insert, so a new person reads 0
        /// until it is saved.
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
                if ((this._id != value))
                {
                    this._id = value;
                }
            }
        }

        private long _PersonCode;

        /// <summary>
        /// PersonCode is a bigint kept apart from the identity Id; nothing in this class makes it
        /// unique.
        /// </summary>
        [Column(Storage = "_PersonCode", DbType = "bigint NOT NULL")]
        public long PersonCode
        {
            get
            {
                return this._PersonCode;
            }
            set
            {
                if ((this._PersonCode != value))
                {
                    this._PersonCode = value;
                }
            }
        }
        
        private string _FirstName;

        /// <summary>
        /// The first name is limited to 50 characters and the last name to 100, and neither may be
        /// null on save.
        /// </summary>
        [Column(Storage = "_FirstName", DbType = "nvarchar(50) NOT NULL")]
        public string FirstName
        {
            get
            {
                return this._FirstName;
            }
            set
            {
                if ((this._FirstName != value))
                {
                    this._FirstName = value;
                }
            }
        }
        
        private string _LastName;

        [Column(Storage = "_LastName", DbType = "nvarchar(100) NOT NULL")]
        public string LastName
        {
            get
            {
                return this._LastName;
            }
            set
            {
                if ((this._LastName != value))
                {
                    this._LastName = value;
                }
            }
        }
        
        private byte[] _PersonImage;

        /// <summary>
        /// The setter compares array references, not contents, so an equal but different array
        /// still replaces the field; editing the existing array in place never goes through the
        /// setter.
        /// </summary>
        [Column(Storage = "_PersonImage", DbType = "Varbinary(MAX)")]
        public byte[] PersonImage
        {
            get
            {
                return this._PersonImage;
            }
            set
            {
                if ((this._PersonImage != value))
                {
                    this._PersonImage = value;
                }
            }
        }
        
        private string _section;

        /// <summary>
        /// Section is the only optional text column in this class; it may be null and holds up to
        /// 150 characters.
        /// </summary>
        [Column(Storage = "_section", DbType = "nvarchar(150)")]
        public string Section
        {
            get
            {
                return this._section;
            }
            set
            {
                if ((this._section != value))
                {
                    this._section = value;
                }
            }
        }

        /// <summary>
        /// The explicit false matches the default for bool, so a new person has SMS permission off
        /// until it is set.
        /// </summary>
        private bool _smsPermission = false;

        [Column(Storage = "_smsPermission", DbType = "Bit NOT NULL")]
        public bool SmsPermission
        {
            get { return this._smsPermission; }
            set { if ((this._smsPermission != value)) { this._smsPermission = value; } }
        }

        private string _parentMobile1;

        /// <summary>
        /// The column is varchar(11) NOT NULL, so each mobile value must be a string of at most 11
        /// characters; an unused slot needs an empty string rather than null, or the save fails.
        /// </summary>
        [Column(Storage = "_parentMobile1", DbType = "varchar(11) NOT NULL")]
        public string ParentMobile1
        {
            get
            {
                return this._parentMobile1;
            }
            set
            {
                if ((this._parentMobile1 != value))
                {
                    this._parentMobile1 = value;
                }
            }
        }

        private string _parentMobile2;

        /// <summary>
        /// The same length and not-null rule as ParentMobile1 applies.
        /// </summary>
        [Column(Storage = "_parentMobile2", DbType = "varchar(11) NOT NULL")]
        public string ParentMobile2
        {
            get
            {
                return this._parentMobile2;
            }
            set
            {
                if ((this._parentMobile2 != value))
                {
                    this._parentMobile2 = value;
                }
            }
        }

        private string _parentMobile3;

        /// <summary>
        /// The same length and not-null rule as the other two parent mobiles applies.
        /// </summary>
        [Column(Storage = "_parentMobile3", DbType = "varchar(11) NOT NULL")]
        public string ParentMobile3
        {
            get
            {
                return this._parentMobile3;
            }
            set
            {
                if ((this._parentMobile3 != value))
                {
                    this._parentMobile3 = value;
                }
            }
        }

        private bool _hasOutputToOtherSystems = false;
        /// <summary>
        /// Starts false, so a new person is not marked for output until this is set.
        /// </summary>
        [Column(Storage = "_hasOutputToOtherSystems", DbType = "Bit NOT NULL")]
        public bool HasOutputToOtherSystems
        {
            get { return this._hasOutputToOtherSystems; }
            set { if ((this._hasOutputToOtherSystems != value)) { this._hasOutputToOtherSystems = value; } }
        }

        private bool _hasRelayPermission = false;

        /// <summary>
        /// Starts false, so a new person has no relay permission until this is set.
        /// </summary>
        [Column(Storage = "_hasRelayPermission", DbType = "Bit NOT NULL")]
        public bool HasRelayPermission
        {
            get
            {
                return this._hasRelayPermission;
            }

            set
            {
                if ((this._hasRelayPermission != value))
                {
                    this._hasRelayPermission = value;
                }
            }
        }

        #endregion Database Columns
    }

}
