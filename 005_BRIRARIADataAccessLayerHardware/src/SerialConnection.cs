/*
 * Adds serial line settings, baud rate and parity, on top of the base Connection. Both are mapped
 * to Int columns through private storage fields. Constructors given no rate default to 9600 baud
 * with no parity, and the full constructor passes port and timeouts to Connection.
 */
using System.Data.Linq.Mapping;
using System.IO.Ports;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    public class SerialConnection : Connection
    {
        private int _baudRate;
        private Parity _parity;

        [Column(Storage = "_baudRate", DbType = "Int")]
        public int BaudRate
        {
            get
            {
                return this._baudRate;
            }
            set
            {
                if ((this._baudRate != value))
                {
                    this._baudRate = value;
                }
            }
        }

        /// <summary>
        /// Parity is stored as its enum number: None 0, Odd 1, Even 2, Mark 3, Space 4.
        /// </summary>
        [Column(Storage = "_parity", DbType = "Int")]
        public Parity Parity
        {
            get
            {
                return this._parity;
            }
            set
            {
                if ((this._parity != value))
                {
                    this._parity = value;
                }
            }
        }

        public SerialConnection()
        {
            this._baudRate = 9600;
            this._parity = Parity.None;
        }

        /// <summary>
        /// After the defaults are set, the port goes through the inherited PortNumber property.
        /// </summary>
        public SerialConnection(int portNumber)
        {
            this._baudRate = 9600;
            this._parity = Parity.None;
            this.PortNumber = portNumber;
        }

        /// <summary>
        /// Uses Connection's parameterless constructor, so port and timeouts keep whatever values
        /// it sets.
        /// </summary>
        public SerialConnection(int baudRate, Parity parity)
        {
            this._baudRate = baudRate;
            this._parity = parity;
        }

        public SerialConnection(int portNumber, int readTimeout, int writeTimeout, int baudRate, Parity parity)
            : base(portNumber, readTimeout, writeTimeout)
        {
            this._baudRate = baudRate;
            this._parity = parity;
        }
    }
}
