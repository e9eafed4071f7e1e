/*
 * Describes a dial-up modem link: a serial connection plus a telephone number and a dialing-mode
 * flag. Both are mapped to LINQ to SQL columns through their private storage fields. Each
 * constructor fills the two new fields and chains to the matching SerialConnection constructor for
 * baud rate, parity, port and timeouts.
 */
using System.Data.Linq.Mapping;
using System.IO.Ports;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    public class ModemConnection : SerialConnection
    {
        private string _telephoneNumber;
        private bool _isPulseDialing;

        [Column(Storage = "_telephoneNumber", DbType = "NVarChar(50)")]
        public string TelephoneNumber
        {
            get
            {
                return this._telephoneNumber;
            }
            set
            {
                // The field is assigned only when the value changes, and no change notification is
                // raised either way.
                if ((this._telephoneNumber != value))
                {
                    this._telephoneNumber = value;
                }
            }
        }

        [Column(Storage = "_isPulseDialing", DbType = "Int")]
        public bool IsPulseDialing
        {
            get
            {
                return this._isPulseDialing;
            }
            set
            {
                if ((this._isPulseDialing != value))
                {
                    this._isPulseDialing = value;
                }
            }
        }
        /// <summary>
        /// Defaults to an empty number with pulse dialing on. The implicit base call leaves 9600
        /// baud and no parity.
        /// </summary>
        public ModemConnection()
        {
            this._telephoneNumber = "";
            this._isPulseDialing = true;
        }

        /// <summary>
        /// Chains to SerialConnection's parameterless constructor, so the line is 9600 baud with no
        /// parity. The number is stored as given, null included.
        /// </summary>
        public ModemConnection(string telephoneNumber, bool isPulseDialing)
        {
            this._telephoneNumber = telephoneNumber;
            this._isPulseDialing = isPulseDialing;
        }

        public ModemConnection(int baudRate, Parity parity, string telephoneNumber, bool isPulseDialing)
            : base(baudRate, parity)
        {
            this._telephoneNumber = telephoneNumber;
            this._isPulseDialing = isPulseDialing;
        }

        public ModemConnection(int portNumber, int readTimeout, int writeTimeout, int baudRate, Parity parity, string telephoneNumber, bool isPulseDialing)
            : base(portNumber, readTimeout, writeTimeout, baudRate, parity)
        {
            this._telephoneNumber = telephoneNumber;
            this._isPulseDialing = isPulseDialing;
        }
    }
}
