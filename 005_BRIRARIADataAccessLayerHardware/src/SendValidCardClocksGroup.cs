/*
 * Maps dbo.SendValidCardClocksGroup rows, each pairing a hardware id with a clock group id under a
 * database-generated Id. No Association is declared, so HardwareId and ClockGroupId are plain
 * integers and nothing here checks that they refer to existing rows. Setters store only changed
 * values and raise no events, so LINQ to SQL finds edits by comparing with the loaded values.
 */
using System.Data.Linq.Mapping;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.SendValidCardClocksGroup")]
     public class SendValidCardClocksGroup 
    {
        private int _id;
        private int _clockGroupId;
        private int _hardwareId;

        /// <summary>
        /// IsDbGenerated is true, so the database assigns the Id when the row is inserted and
        /// LINQ to SQL syncs it back onto the object.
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
        /// Both ids are NOT NULL ints. A new object starts with 0 in each, and that 0 is written
        /// unless the property is set.
        /// </summary>
        [Column(Storage = "_hardwareId", DbType = "int NOT NULL")]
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

        [Column(Storage = "_clockGroupId", DbType = "Int NOT NULL")]
        public int ClockGroupId
        {
            get
            {
                return this._clockGroupId;
            }
            set
            {
                if (this._clockGroupId != value)
                {
                    this._clockGroupId = value;
                }
            }
        }
    }
}
