/*
 * Maps dbo.SendValidCardPeopleGroup rows, each linking a person code to a people group id under a
 * database-generated Id. No Association ties either value to another table here. Setters store a
 * value only when it differs.
 */
using System.Data.Linq.Mapping;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.SendValidCardPeopleGroup")]
    public class SendValidCardPeopleGroup 
    {
        private int _id;
        private int _peopleGroupId;
        private string _personCode;

        /// <summary>
        /// IsDbGenerated is true, so the database assigns the Id when the row is inserted and
        /// LINQ to SQL reads it back.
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
        /// PersonCode is text of at most 10 characters and NOT NULL. A new object holds null here,
        /// so it must be assigned before insert. Because string != compares contents, assigning an
        /// equal string leaves the field as it is.
        /// </summary>
        [Column(Storage = "_personCode", DbType = "varchar(10) NOT NULL")]
        public string PersonCode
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
        /// PeopleGroupId starts at 0 on a new object and is written as 0 unless it is set.
        /// </summary>
        [Column(Storage = "_peopleGroupId", DbType = "Int NOT NULL")]
        public int PeopleGroupId
        {
            get
            {
                return this._peopleGroupId;
            }
            set
            {
                if (this._peopleGroupId != value)
                {
                    this._peopleGroupId = value;
                }
            }
        }
    }
}
