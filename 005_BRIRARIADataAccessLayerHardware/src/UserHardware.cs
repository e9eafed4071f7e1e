/*
 * Maps dbo.UserHardware, a link table whose composite key is UserId plus HardwareId, and ties each
 * row to its User through an EntityRef. The User setter keeps both sides consistent: it moves the
 * row between users' UserHardwares collections and copies the key. UserId cannot be changed
 * directly once the User reference is loaded or assigned.
 */
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Data.Linq;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.UserHardware")]
    public class UserHardware
    {

        private int _userId;

        private int _hardwareId;

        private EntityRef<User> _user;

        /// <summary>
        /// Changing UserId while the User reference is loaded or assigned throws
        /// ForeignKeyReferenceAlreadyHasValueException. This stops the key and the entity from
        /// disagreeing, so assign User instead.
        /// </summary>
        [Column(Storage = "_userId", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int UserId
        {
            get
            {
                return this._userId;
            }
            set
            {
                if (this._userId != value)
                {
                    if (this._user.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this._userId = value;
                }
            }
        }

        [Column(Storage = "_hardwareId", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int HardwareId
        {
            get
            {
                return this._hardwareId;
            }
            set
            {
                if (this._hardwareId != value)
                {
                    this._hardwareId = value;
                }
            }
        }

        /// <summary>
        /// For example, if user A is set and user B is assigned, A.UserHardwares loses this row,
        /// B.UserHardwares gains it, and UserId becomes B.UserId. Assigning null sets UserId to 0.
        /// The HasLoadedOrAssignedValue test lets the first assignment run even when the value
        /// equals the not-yet-loaded entity.
        /// </summary>
        [Association(Name = "User_UserHardware", Storage = "_user", ThisKey = "UserId", OtherKey = "UserId", IsForeignKey = true)]
        public User User
        {
            get
            {
                return this._user.Entity;
            }
            set
            {
                User previousValue = this._user.Entity;
                if (((previousValue != value) 
                            || (this._user.HasLoadedOrAssignedValue == false)))
                {
                    if ((previousValue != null))
                    {
                        // Clearing the reference before updating the old user's collection means
                        // the link is already broken while that collection changes.
                        this._user.Entity = null;
                        previousValue.UserHardwares.Remove(this);
                    }
                    this._user.Entity = value;
                    if ((value != null))
                    {
                        value.UserHardwares.Add(this);
                        this._userId = value.UserId;
                    }
                    else
                    {
                        this._userId = default(int);
                    }
                }
            }
        }
    }
}
