/*
 * Maps rows of dbo.Connection to a small class hierarchy for LINQ to SQL: the integer
 * ConnectionType column picks which subclass each row is loaded as. Each object holds read and
 * write timeouts, wait settings, a port number and IP address, plus a second address, port and
 * channel for a G4 device. It also carries a foreign key to one Hardware object. The HardwareId
 * column and the Hardware property have to stay in step: the property setter updates both sides of
 * the link and the key, and the key setter refuses a change once the link is in use.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BRIRARIA.DataAccessLayer.Hardware
{
	/// <summary>
	/// Each InheritanceMapping pairs a discriminator value with the class to build: TcpIp gives
	/// TCPIPConnection and Modem gives ModemConnection. IsDefault makes SerialConnection the class
	/// for SerialPort and for any value not listed.
	/// </summary>
	[Table(Name="dbo.Connection")]
	[InheritanceMapping(Code = ConnectionType.TcpIp, Type = typeof(TCPIPConnection))]
	[InheritanceMapping(Code = ConnectionType.SerialPort, Type = typeof(SerialConnection), IsDefault = true)]
	[InheritanceMapping(Code = ConnectionType.Modem, Type = typeof(ModemConnection))]
	public class Connection
	{
		private int _connectionId;

		/// <summary>
		/// Backs the discriminator column, so this value decides the subclass and is stored as the
		/// row's type code.
		/// </summary>
		private ConnectionType _connectionType;

		private int _hardwareId;

		private int _readTimeout;

		private int _writeTimeout;

		private int _waitBeforRead;

        private int _waitForReadHardware;

		private int _portNumber;

		private string _ipAddress;

        private string _g4Device_IpAdress;

        private int _g4Device_Port;

        private string _g4Device_Channel;

		/// <summary>
		/// Holds the linked Hardware and loads it on first use; HasLoadedOrAssignedValue tells
		/// whether it has been loaded or set yet.
		/// </summary>
		private EntityRef<Hardware> _hardware;

		/// <summary>
		/// Protected, so only this class and its subclasses can read or set the identity key; the
		/// database generates it and AutoSync writes it back after insert.
		/// </summary>
		[Column(Storage="_connectionId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		protected int ConnectionId
		{
			get
			{
				return this._connectionId;
			}
			set
			{
				if ((this._connectionId != value))
				{
					this._connectionId = value;
				}
			}
		}

		[Column(Storage="_connectionType", DbType="Int NOT NULL", IsDiscriminator=true)]
		public ConnectionType ConnectionType
		{
			get
			{
				return this._connectionType;
			}
			set
			{
				if ((this._connectionType != value))
				{
					this._connectionType = value;
				}
			}
		}

		[Column(Storage="_hardwareId", DbType="Int NOT NULL")]
		protected int HardwareId
		{
			get
			{
				return this._hardwareId;
			}
			set
			{
				if ((this._hardwareId != value))
				{
					// Once the Hardware link is loaded or assigned, changing only the key would
					// leave it pointing at a different row than the linked object, so the setter
					// throws instead; change the link through Hardware.
					if (this._hardware.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this._hardwareId = value;
				}
			}
		}

		[Column(Storage="_readTimeout", DbType="Int NOT NULL")]
		public int ReadTimeout
		{
			get
			{
				return this._readTimeout;
			}
			set
			{
				if ((this._readTimeout != value))
				{
					this._readTimeout = value;
				}
			}
		}

		[Column(Storage="_writeTimeout", DbType="Int NOT NULL")]
		public int WriteTimeout
		{
			get
			{
				return this._writeTimeout;
			}
			set
			{
				if ((this._writeTimeout != value))
				{
					this._writeTimeout = value;
				}
			}
		}

		[Column(Storage="_waitBeforRead", DbType="Int NOT NULL")]
		public int WaitBeforRead
		{
			get
			{
				return this._waitBeforRead;
			}
			set
			{
				if ((this._waitBeforRead != value))
				{
					this._waitBeforRead = value;
				}
			}
		}

		[Column(Storage="_portNumber", DbType="Int NOT NULL")]
		public int PortNumber
		{
			get
			{
				return this._portNumber;
			}
			set
			{
				if ((this._portNumber != value))
				{
					this._portNumber = value;
				}
			}
		}

		/// <summary>
		/// Char(15) is a fixed-width column, so SQL Server pads a shorter address with trailing
		/// spaces when it stores it.
		/// </summary>
		[Column(Storage="_ipAddress", DbType="Char(15) NULL")]
		public string IPAddress
		{
			get
			{
				return this._ipAddress;
			}
			set
			{
				if ((this._ipAddress != value))
				{
					this._ipAddress = value;
				}
			}
		}

		/// <summary>
		/// IsForeignKey marks this side as holding the key: HardwareId here refers to HardwareId on
		/// the Hardware row.
		/// </summary>
		[Association(Name="Hardware_Connection", Storage="_hardware", ThisKey="HardwareId", OtherKey="HardwareId", IsForeignKey=true)]
		public Hardware Hardware
		{
			get
			{
				return this._hardware.Entity;
			}
			set
			{
				Hardware previousValue = this._hardware.Entity;
				// Also proceeds when the link has never been loaded or set, so even setting null
				// on a fresh object records that the link has been assigned.
				if (((previousValue != value) 
							|| (this._hardware.HasLoadedOrAssignedValue == false)))
				{
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so if Remove calls back into
						// this setter with null, that call finds nothing left to change.
						this._hardware.Entity = null;
						previousValue.Connections.Remove(this);
					}
					this._hardware.Entity = value;
					if ((value != null))
					{
						value.Connections.Add(this);
						// Writes the field rather than the HardwareId property, because the link
						// now has a value and the property setter would throw.
						this._hardwareId = value.HardwareId;
					}
					else
					{
						// Clearing the link resets the key to 0.
						this._hardwareId = default(int);
					}
				}
			}
		}

        [Column(Storage = "_waitForReadHardware", DbType = "Int NOT NULL")]
        public int WaitForReadHardware
        {
            get
            {
                return this._waitForReadHardware;
            }
            set
            {
                if ((this._waitForReadHardware != value))
                {
                    this._waitForReadHardware = value;
                }
            }
        }


        /// <summary>
        /// The ip adress of the g4 device
        /// </summary>
        [Column(Storage = "_g4Device_IpAdress", DbType = "Char(15) NOT NULL")]
        public string G4Device_IpAdress
        {
            get
            {
                return this._g4Device_IpAdress;
            }
            set
            {
                if ((this._g4Device_IpAdress != value))
                {
                    this._g4Device_IpAdress = value;
                }
            }
        }


        /// <summary>
        /// The port of the g4 device to use
        /// </summary>
        [Column(Storage = "_g4Device_Port", DbType = "Int NOT NULL")]
        public int G4Device_Port
        {
            get
            {
                return this._g4Device_Port;
            }
            set
            {
                if ((this._g4Device_Port != value))
                {
                    this._g4Device_Port = value;
                }
            }
        }


        /// <summary>
        /// The channel to use for the g4 device
        /// </summary>
        [Column(Storage = "_g4Device_Channel", DbType = "varchar(100) NOT NULL")]
        public string G4Device_Channel
        {
            get
            {
                return this._g4Device_Channel;
            }
            set
            {
                if ((this._g4Device_Channel != value))
                {
                    this._g4Device_Channel = value;
                }
            }
        }

		/// <summary>
		/// Sets the defaults both constructors start from: serial port type, port 1, read timeout
		/// 10000, write timeout 3000, wait before read 0, wait for hardware 10000, and the G4
		/// fields.
		/// </summary>
		private void Initialize()
		{
			this._hardware = default(EntityRef<Hardware>);
            this._connectionType = ConnectionType.SerialPort;
			this._portNumber = 1;
			this._readTimeout = 10000;
			this._writeTimeout = 3000;
			this._waitBeforRead = 0;
            this._waitForReadHardware = 10000;
            // Starts as an empty string, not null, because its column is declared NOT NULL.
            this._g4Device_IpAdress = string.Empty;
            this._g4Device_Channel = "Ch:1*T:2";
            this._g4Device_Port = 1001;
        }

		/// <summary>
		/// Parameterless constructor; LINQ to SQL uses it to create objects when it loads rows.
		/// </summary>
		public Connection()
		{
			Initialize();
		}

		/// <summary>
		/// Calls Initialize first and then overwrites only the port and the two timeouts, so every
		/// other field keeps its default.
		/// </summary>
		public Connection(int portNumber, int readTimeout, int writeTimeout)
		{
			Initialize();

			this._portNumber = portNumber;
			this._readTimeout = readTimeout;
			this._writeTimeout = writeTimeout;
		}
	}
}
