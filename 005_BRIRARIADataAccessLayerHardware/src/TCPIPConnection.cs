/*
 * Extends Connection with settings for a device reached over TCP/IP: an address, an optional DNS
 * name, a module type, and an optional login. Unlike the mapped classes beside it, this class
 * declares no Table attribute. Its columns use the fully qualified ColumnAttribute. The address is
 * trimmed on both read and write because its Char(15) column pads short values with spaces. The
 * constructors set the address and the inherited PortNumber.
 */
using System;
using System.Data.Linq.Mapping;
using BrirariaClocks;


namespace BRIRARIA.DataAccessLayer.Hardware
{
    public class TCPIPConnection : Connection
    {

        private string _iPAddress;
        private NetworkModuleType _moduleType;
        private bool _isProtected;
        private string _login;
        private string _password;
        private string _dnsAddress;

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_iPAddress", DbType = "Char(15)")]
        public string IPAddress
        {
            get
            {
                return this._iPAddress.Trim();
            }
            set
            {
                if (this._iPAddress.Trim() != (value.Trim()))
                {
                    
                    this._iPAddress = value.Trim();
                }
            }
        }

        /// <summary>
        /// VarChar does not pad, so DnsAddress is stored and returned untrimmed. It is compared
        /// exactly as given.
        /// </summary>
        [global::System.Data.Linq.Mapping.Column(Storage = "_dnsAddress", DbType = "VarChar(255)")]
        public string DnsAddress
        {
            get
            {
                return this._dnsAddress;
            }
            set
            {
                if (this._dnsAddress != (value))
                {
                    this._dnsAddress = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_moduleType", DbType = "Int")]
        public NetworkModuleType ModuleType
        {
            get
            {
                return this._moduleType;
            }
            set
            {
                if (this._moduleType != value)
                {
                    this._moduleType = value;
                }
            }
        }

        /// <summary>
        /// The property is a bool while its column is declared Int.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_isProtected", DbType = "Int")]
        public bool IsProtected
        {
            get
            {
                return this._isProtected;
            }
            set
            {
                if (this._isProtected != value)
                {
                    this._isProtected = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_login", DbType = "NVarChar(50)")]
        public string Login
        {
            get
            {
                return this._login;
            }
            set
            {
                if (this._login != (value))
                {
                    this._login = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_password", DbType = "NVarChar(50)")]
        public string Password
        {
            get
            {
                return this._password;
            }
            set
            {
                if (this._password != (value))
                {
                    this._password = value;
                }
            }
        }
       
        /// <summary>
        /// Gives every field a value, including a fixed default address, port 1001, the Invalid
        /// module type, no protection, and an empty login and password. The string properties are
        /// therefore non-null.
        /// </summary>
        public TCPIPConnection()
        {

            _iPAddress = "192.168.0.1";
            PortNumber = 1001;
            _moduleType = NetworkModuleType.Invalid;
            _isProtected = false;
            _login = string.Empty;
            _password = string.Empty;

        }
        /// <summary>
        /// Sets only the address and port 1001. The module type keeps its enum zero value, and
        /// Login and Password stay null. The address is stored as passed and trimmed when read, so
        /// iPAddress must not be null.
        /// </summary>
        public TCPIPConnection(string iPAddress)
        {
            _iPAddress = iPAddress;
            PortNumber = 1001;

        }
        /// <summary>
        /// Works like the single-argument constructor but uses the caller's port number.
        /// </summary>
        public TCPIPConnection(string iPAddress, int portNumber)
        {
            _iPAddress = iPAddress;
            PortNumber = portNumber;
        }

        /// <summary>
        /// Passes the port and timeouts to the base constructor, then assigns PortNumber again. The
        /// address is stored untrimmed.
        /// </summary>
        public TCPIPConnection(int portNumber, int readTimeout, int writeTimeout, string iPAddress)
            : base(portNumber, readTimeout, writeTimeout)
        {

            _iPAddress = iPAddress;
            PortNumber = portNumber;

        }
    }          
}
