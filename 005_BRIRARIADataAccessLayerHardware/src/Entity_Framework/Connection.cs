/*
 * Represents one row of the EOSDBModel entity type Connection as an Entity Framework EntityObject
 * with eleven required columns, ten nullable ones, and a single reference to a related Hardware
 * entity. CreateConnection assigns only the required columns, and the nullable ones stay null
 * until set. Every scalar setter runs, in this order, the partial Changing hook,
 * ReportPropertyChanging, StructuralObject.SetValidValue and the field write,
 * ReportPropertyChanged, and the partial Changed hook. Only the key ConnectionId skips that
 * sequence when its value is unchanged. The Hardware and HardwareReference properties keep no
 * field of their own: both resolve the same relationship end through the entity's
 * RelationshipManager using identical relationship and role names, so a change made through one is
 * seen through the other.
 */
namespace BRIRARIA.DataAccessLayer.Hardware.Entity_Framework
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="EOSDBModel", Name="Connection")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Connection : EntityObject
    {
        /// <summary>
        /// Create a new Connection object.
        /// </summary>
        /// <param name="connectionId">Initial value of ConnectionId.</param>
        /// <param name="connectionType">Initial value of ConnectionType.</param>
        /// <param name="hardwareId">Initial value of HardwareId.</param>
        /// <param name="readTimeout">Initial value of ReadTimeout.</param>
        /// <param name="writeTimeout">Initial value of WriteTimeout.</param>
        /// <param name="waitBeforRead">Initial value of WaitBeforRead.</param>
        /// <param name="portNumber">Initial value of PortNumber.</param>
        /// <param name="waitForReadHardware">Initial value of WaitForReadHardware.</param>
        /// <param name="dnsAddress">Initial value of DnsAddress.</param>
        /// <param name="g4Device_Port">Initial value of G4Device_Port.</param>
        /// <param name="g4Device_Channel">Initial value of G4Device_Channel.</param>
        public static Connection CreateConnection(int connectionId, int connectionType, int hardwareId, int readTimeout, int writeTimeout, int waitBeforRead, int portNumber, int waitForReadHardware, global::System.String dnsAddress, int g4Device_Port, global::System.String g4Device_Channel)
        {
            // Takes exactly the eleven columns declared IsNullable=false and sets them through
            // their setters in the listed order. IPAddress, BaudRate, Parity, TelephoneNumber,
            // IsPulseDialing, ModuleType, IsProtected, Login, Password, G4Device_IpAdress and the
            // Hardware reference are left unset. A null dnsAddress or g4Device_Channel makes
            // SetValidValue throw partway through the initializer, so no object is returned.
            return new Connection() {ConnectionId = connectionId, ConnectionType = connectionType, HardwareId = hardwareId, ReadTimeout = readTimeout, WriteTimeout = writeTimeout, WaitBeforRead = waitBeforRead, PortNumber = portNumber, WaitForReadHardware = waitForReadHardware, DnsAddress = dnsAddress, G4Device_Port = g4Device_Port, G4Device_Channel = g4Device_Channel};
        }
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ConnectionId
        {
            get
            {
                return _ConnectionId;
            }
            set
            {
                // This equality guard is used for the key only: reassigning the current
                // ConnectionId runs no hooks and reports nothing. A different value is reported,
                // and Entity Framework refuses a key change on an entity it already tracks.
                if (_ConnectionId != value)
                {
                    // The hook runs first, while _ConnectionId still holds the old value, so an
                    // implementing part can validate or throw before anything is reported.
                    OnConnectionIdChanging(value);
                    // The change must be reported before the write and again after it, so the
                    // tracker can record the original value first; reordering the calls breaks
                    // that pairing.
                    ReportPropertyChanging("ConnectionId");
                    _ConnectionId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ConnectionId");
                    OnConnectionIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the key; it is 0 on an object created with new until assigned.
        /// </summary>
        private global::System.Int32 _ConnectionId;
        /// <summary>
        /// Partial hook declarations; with no implementing part, calls to them do nothing.
        /// </summary>
        partial void OnConnectionIdChanging(global::System.Int32 value);
        partial void OnConnectionIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ConnectionType
        {
            get
            {
                return _ConnectionType;
            }
            set
            {
                // Outside the key there is no equality check, so assigning the same ConnectionType
                // again still runs both hooks and reports a change.
                OnConnectionTypeChanging(value);
                ReportPropertyChanging("ConnectionType");
                _ConnectionType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ConnectionType");
                OnConnectionTypeChanged();
            }
        }
        /// <summary>
        /// ConnectionType is a plain int; nothing here limits which numbers are valid.
        /// </summary>
        private global::System.Int32 _ConnectionType;
        partial void OnConnectionTypeChanging(global::System.Int32 value);
        partial void OnConnectionTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 HardwareId
        {
            get
            {
                return _HardwareId;
            }
            set
            {
                // HardwareId is set like any other required int column; nothing in this class's
                // code copies it to or from the Hardware navigation property below.
                OnHardwareIdChanging(value);
                ReportPropertyChanging("HardwareId");
                _HardwareId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HardwareId");
                OnHardwareIdChanged();
            }
        }
        private global::System.Int32 _HardwareId;
        partial void OnHardwareIdChanging(global::System.Int32 value);
        partial void OnHardwareIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ReadTimeout
        {
            get
            {
                return _ReadTimeout;
            }
            set
            {
                // Timeout values are plain ints: any Int32, including 0 or a negative value,
                // passes SetValidValue and is stored, because no range is checked here.
                OnReadTimeoutChanging(value);
                ReportPropertyChanging("ReadTimeout");
                _ReadTimeout = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ReadTimeout");
                OnReadTimeoutChanged();
            }
        }
        private global::System.Int32 _ReadTimeout;
        partial void OnReadTimeoutChanging(global::System.Int32 value);
        partial void OnReadTimeoutChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 WriteTimeout
        {
            get
            {
                return _WriteTimeout;
            }
            set
            {
                // WriteTimeout has the same unchecked int handling as ReadTimeout.
                OnWriteTimeoutChanging(value);
                ReportPropertyChanging("WriteTimeout");
                _WriteTimeout = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WriteTimeout");
                OnWriteTimeoutChanged();
            }
        }
        private global::System.Int32 _WriteTimeout;
        partial void OnWriteTimeoutChanging(global::System.Int32 value);
        partial void OnWriteTimeoutChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 WaitBeforRead
        {
            get
            {
                return _WaitBeforRead;
            }
            set
            {
                // WaitBeforRead keeps its spelling as the mapped name. The string passed to
                // ReportPropertyChanging and ReportPropertyChanged must match the mapped property
                // name exactly, so renaming the property without changing these strings would make
                // the reports name a property that does not exist.
                OnWaitBeforReadChanging(value);
                ReportPropertyChanging("WaitBeforRead");
                _WaitBeforRead = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WaitBeforRead");
                OnWaitBeforReadChanged();
            }
        }
        private global::System.Int32 _WaitBeforRead;
        partial void OnWaitBeforReadChanging(global::System.Int32 value);
        partial void OnWaitBeforReadChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PortNumber
        {
            get
            {
                return _PortNumber;
            }
            set
            {
                OnPortNumberChanging(value);
                ReportPropertyChanging("PortNumber");
                // PortNumber is a required int with no range check, so a value outside 0 to 65535,
                // such as 70000, is stored as given.
                _PortNumber = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PortNumber");
                OnPortNumberChanged();
            }
        }
        private global::System.Int32 _PortNumber;
        partial void OnPortNumberChanging(global::System.Int32 value);
        partial void OnPortNumberChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String IPAddress
        {
            get
            {
                return _IPAddress;
            }
            set
            {
                OnIPAddressChanging(value);
                ReportPropertyChanging("IPAddress");
                // The true argument allows null, matching IsNullable=true, so IPAddress can be
                // cleared with null, unlike DnsAddress, whose setter passes false.
                _IPAddress = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("IPAddress");
                OnIPAddressChanged();
            }
        }
        /// <summary>
        /// Null until assigned; the factory never sets it.
        /// </summary>
        private global::System.String _IPAddress;
        partial void OnIPAddressChanging(global::System.String value);
        partial void OnIPAddressChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> BaudRate
        {
            get
            {
                return _BaudRate;
            }
            set
            {
                OnBaudRateChanging(value);
                ReportPropertyChanging("BaudRate");
                // Nullable<Int32>: null stands for no value and is accepted by SetValidValue, and
                // HasValue distinguishes it from 0.
                _BaudRate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("BaudRate");
                OnBaudRateChanged();
            }
        }
        /// <summary>
        /// The backing field starts as null, so a Connection made by the factory has no BaudRate.
        /// </summary>
        private global::System.Nullable<global::System.Int32> _BaudRate;
        partial void OnBaudRateChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnBaudRateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> Parity
        {
            get
            {
                return _Parity;
            }
            set
            {
                OnParityChanging(value);
                ReportPropertyChanging("Parity");
                // Parity follows the same nullable-int handling as BaudRate.
                _Parity = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Parity");
                OnParityChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _Parity;
        partial void OnParityChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnParityChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TelephoneNumber
        {
            get
            {
                return _TelephoneNumber;
            }
            set
            {
                OnTelephoneNumberChanging(value);
                ReportPropertyChanging("TelephoneNumber");
                // Nullable string like IPAddress; the factory leaves TelephoneNumber null.
                _TelephoneNumber = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("TelephoneNumber");
                OnTelephoneNumberChanged();
            }
        }
        private global::System.String _TelephoneNumber;
        partial void OnTelephoneNumberChanging(global::System.String value);
        partial void OnTelephoneNumberChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> IsPulseDialing
        {
            get
            {
                return _IsPulseDialing;
            }
            set
            {
                OnIsPulseDialingChanging(value);
                ReportPropertyChanging("IsPulseDialing");
                // IsPulseDialing is a nullable int, not a bool, so it can hold 0, 1, any other
                // int, or null, and callers compare numbers rather than test a flag.
                _IsPulseDialing = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsPulseDialing");
                OnIsPulseDialingChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _IsPulseDialing;
        partial void OnIsPulseDialingChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnIsPulseDialingChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> ModuleType
        {
            get
            {
                return _ModuleType;
            }
            set
            {
                OnModuleTypeChanging(value);
                ReportPropertyChanging("ModuleType");
                _ModuleType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ModuleType");
                OnModuleTypeChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _ModuleType;
        partial void OnModuleTypeChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnModuleTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> IsProtected
        {
            get
            {
                return _IsProtected;
            }
            set
            {
                OnIsProtectedChanging(value);
                ReportPropertyChanging("IsProtected");
                // IsProtected, like IsPulseDialing, is a nullable int despite its name, with null
                // as a state separate from 0.
                _IsProtected = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsProtected");
                OnIsProtectedChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _IsProtected;
        partial void OnIsProtectedChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnIsProtectedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Login
        {
            get
            {
                return _Login;
            }
            set
            {
                OnLoginChanging(value);
                ReportPropertyChanging("Login");
                // Login and Password both pass true to SetValidValue, so either can be null, and
                // the factory never sets them.
                _Login = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Login");
                OnLoginChanged();
            }
        }
        private global::System.String _Login;
        partial void OnLoginChanging(global::System.String value);
        partial void OnLoginChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Password
        {
            get
            {
                return _Password;
            }
            set
            {
                OnPasswordChanging(value);
                ReportPropertyChanging("Password");
                _Password = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Password");
                OnPasswordChanged();
            }
        }
        private global::System.String _Password;
        partial void OnPasswordChanging(global::System.String value);
        partial void OnPasswordChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 WaitForReadHardware
        {
            get
            {
                return _WaitForReadHardware;
            }
            set
            {
                OnWaitForReadHardwareChanging(value);
                ReportPropertyChanging("WaitForReadHardware");
                // WaitForReadHardware is required even though it sits among the optional columns;
                // the factory takes it as the eighth argument, right before dnsAddress.
                _WaitForReadHardware = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WaitForReadHardware");
                OnWaitForReadHardwareChanged();
            }
        }
        private global::System.Int32 _WaitForReadHardware;
        partial void OnWaitForReadHardwareChanging(global::System.Int32 value);
        partial void OnWaitForReadHardwareChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String DnsAddress
        {
            get
            {
                return _DnsAddress;
            }
            set
            {
                OnDnsAddressChanging(value);
                ReportPropertyChanging("DnsAddress");
                // The false argument rejects null: assigning null throws from SetValidValue before
                // the field is written, so DnsAddress keeps its old value and neither
                // ReportPropertyChanged nor OnDnsAddressChanged is reached. An empty string still
                // passes.
                _DnsAddress = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("DnsAddress");
                OnDnsAddressChanged();
            }
        }
        /// <summary>
        /// Starts as null on an object created with new; only the setter rejects null.
        /// </summary>
        private global::System.String _DnsAddress;
        partial void OnDnsAddressChanging(global::System.String value);
        partial void OnDnsAddressChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String G4Device_IpAdress
        {
            get
            {
                return _G4Device_IpAdress;
            }
            set
            {
                OnG4Device_IpAdressChanging(value);
                ReportPropertyChanging("G4Device_IpAdress");
                // G4Device_IpAdress keeps its spelling as the mapped name. It is nullable and left
                // null by the factory, while G4Device_Port and G4Device_Channel are required.
                _G4Device_IpAdress = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("G4Device_IpAdress");
                OnG4Device_IpAdressChanged();
            }
        }
        private global::System.String _G4Device_IpAdress;
        partial void OnG4Device_IpAdressChanging(global::System.String value);
        partial void OnG4Device_IpAdressChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 G4Device_Port
        {
            get
            {
                return _G4Device_Port;
            }
            set
            {
                OnG4Device_PortChanging(value);
                ReportPropertyChanging("G4Device_Port");
                _G4Device_Port = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("G4Device_Port");
                OnG4Device_PortChanged();
            }
        }
        private global::System.Int32 _G4Device_Port;
        partial void OnG4Device_PortChanging(global::System.Int32 value);
        partial void OnG4Device_PortChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String G4Device_Channel
        {
            get
            {
                return _G4Device_Channel;
            }
            set
            {
                OnG4Device_ChannelChanging(value);
                ReportPropertyChanging("G4Device_Channel");
                // Passing false makes G4Device_Channel reject null the same way DnsAddress does;
                // any text, including an empty string, is accepted.
                _G4Device_Channel = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("G4Device_Channel");
                OnG4Device_ChannelChanged();
            }
        }
        private global::System.String _G4Device_Channel;
        partial void OnG4Device_ChannelChanging(global::System.String value);
        partial void OnG4Device_ChannelChanged();

        #endregion

    
        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EOSDBModel", "FK__Connectio__Hardw__0425A276", "Hardware")]
        public Hardware Hardware
        {
            // The attributes on this property leave it out of XML and SOAP serialization, while
            // DataMember keeps it in DataContract serialization. There, IsReference=true on the
            // class lets an object reached twice be written once and then referenced.
            get
            {
                // Reads the Value of the reference for the relationship named in the attribute,
                // with Hardware as the target role. The result can be null when the related
                // Hardware has not been set or loaded on that reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Hardware>("EOSDBModel.FK__Connectio__Hardw__0425A276", "Hardware").Value;
            }
            // Assigning Hardware sets the reference's Value, which attaches or replaces the
            // related entity. Assigning null clears it, unlike the HardwareReference setter, which
            // ignores null.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Hardware>("EOSDBModel.FK__Connectio__Hardw__0425A276", "Hardware").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Hardware> HardwareReference
        {
            get
            {
                // Returns the EntityReference object itself, not the Hardware, so callers can use
                // members such as Load and IsLoaded; Browsable(false) keeps it out of designer
                // property grids.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Hardware>("EOSDBModel.FK__Connectio__Hardw__0425A276", "Hardware");
            }
            set
            {
                // A null assignment is ignored and leaves the existing reference in place. A
                // non-null EntityReference is passed to InitializeRelatedReference, which connects
                // a reference created elsewhere, such as by deserialization, to this entity's
                // relationship manager.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Hardware>("EOSDBModel.FK__Connectio__Hardw__0425A276", "Hardware", value);
                }
            }
        }
        #endregion

    
    }
}
