/*
 * Maps dbo.TibboAddressBook rows. Each row holds one TibboDSAddress in a Char(15) column, keyed by
 * a database-generated TibboAddressBookId.
 */
using System.Data.Linq.Mapping;


namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.TibboAddressBook")]
    public class TibboAddressBook
    {
        private int _tibboAddressBookId;
        private string _tibboDSAddress;

        [Column(IsPrimaryKey = true, IsDbGenerated = true, Storage = "_tibboAddressBookId", DbType = "Int NOT NULL IDENTITY")]
        public int TibboAddressBookId
        {
            get
            {
                return this._tibboAddressBookId;
            }
            set
            {
                if (this._tibboAddressBookId != value)
                {
                    this._tibboAddressBookId = value;
                }
            }
        }

        /// <summary>
        /// Char(15) pads shorter values with trailing spaces. Unlike TCPIPConnection.IPAddress,
        /// this property does not trim them, so a loaded value can compare unequal to the string
        /// that was saved.
        /// </summary>
        [Column(Storage = "_tibboDSAddress", DbType = "Char(15) NOT NULL")]
        public string TibboDSAddress
        {
            get
            {
                return this._tibboDSAddress;
            }
            set
            {
                if (this._tibboDSAddress != (value))
                {
                    this._tibboDSAddress = value;
                }
            }
        }

    }
}
