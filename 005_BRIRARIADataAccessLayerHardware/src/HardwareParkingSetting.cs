/*
 * Maps one parking configuration row per hardware to dbo.HardwareParkingSetting, keyed by
 * HardwareId, which is also the foreign key to the owning Hardware. The constructor gives a new
 * setting its defaults: no PC check, entrance mode, members only at entry, members with
 * calculation at exit, and a PaymentRoleId of -1. The Hardware property keeps both sides of the
 * link in step by removing this setting from the old hardware's ParkingSetting collection and
 * adding it to the new one, and it copies the key into HardwareId. Once that reference has been
 * loaded or assigned, HardwareId can no longer be changed on its own.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

using System.Collections.Generic;

namespace BRIRARIA.DataAccessLayer.Hardware
{
    [Table(Name = "dbo.HardwareParkingSetting")]
    public class HardwareParkingSetting
    {
        public HardwareParkingSetting()
        {
            UsePCCheck = false;
            IOState = ParkingIOState.Entrance;
            EntranceType = ParkingEntranceType.OnlyMembers;
            ExitType = ParkingExitType.MembersWithCalculation;
            PaymentRoleId = -1;
        }

        #region Database Columns
        private int _hardwareId;

		[Column(Storage="_hardwareId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int HardwareId
		{
			get
			{
				return this._hardwareId;
			}
			set
			{
				if ((this._hardwareId != value))
				{
					// After Hardware has been loaded or set, a new key alone would disagree with
					// the referenced entity, so the change is refused with
					// ForeignKeyReferenceAlreadyHasValueException; set the Hardware property
					// instead.
					if (this._hardware.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this._hardwareId= value;
				}
			}
		}

        private bool _usePCCheck;

        [Column(Storage = "_usePCCheck", DbType = "Int NOT NULL")]
        public bool UsePCCheck
        {
            get
            {
                return this._usePCCheck;
            }
            set
            {
                if ((this._usePCCheck != value))
                {
                    this._usePCCheck = value;
                }
            }
        }
        
        private ParkingIOState _ioState;

        /// <summary>
        /// The enum is stored as its underlying integer in an Int column, so reordering or
        /// renumbering the enum members changes what existing rows mean.
        /// </summary>
        [Column(Storage = "_ioState", DbType = "Int NOT NULL")]
        public ParkingIOState IOState
        {
            get
            {
                return this._ioState;
            }
            set
            {
                if ((this._ioState != value))
                {
                    this._ioState = value;
                }
            }
        }

        private ParkingEntranceType _entranceType;

        [Column(Storage = "_entranceType", DbType = "Int NOT NULL")]
        public ParkingEntranceType EntranceType
        {
            get { return this._entranceType; }
            set { if ((this._entranceType != value)) { this._entranceType = value; } }
        }


        private ParkingExitType _exitType;
        [Column(Storage = "_exitType", DbType = "Int NOT NULL")]
        public ParkingExitType ExitType
        {
            get { return this._exitType; }
            set { if ((this._exitType != value)) { this._exitType = value; } }
        }

        private int _paymentRoleId;
        [Column(Storage = "_paymentRoleId", DbType = "Int NOT NULL")]
        public int PaymentRoleId
        {
            get { return this._paymentRoleId; }
            set { if ((this._paymentRoleId != value)) { this._paymentRoleId = value; } }
        }

        #endregion Database Columns

        #region Associations

        private EntityRef<Hardware> _hardware;

		[Association
			(Name="Hardware_HardwareParkingSettings", Storage="_hardware", ThisKey="HardwareId", OtherKey="HardwareId", IsForeignKey=true)]
		public Hardware Hardware
		{
			get
			{
				return this._hardware.Entity;
			}
			set
			{
                Hardware previousValue = this._hardware.Entity;
				// The block runs when the entity changes, and also when the reference was never
				// loaded or assigned, so assigning null to a fresh object still marks the
				// reference as assigned and resets the key.
				if (((previousValue != value) 
							|| (this._hardware.HasLoadedOrAssignedValue == false)))
				{
					if ((previousValue != null))
					{
						// The old link is cleared before this setting is removed from the old
						// hardware's collection, and the new entity is stored before it is added
						// to the new one, so during those collection calls this object already
						// points at its new owner.
						this._hardware.Entity = null;
                        previousValue.ParkingSetting.Remove(this);
					}
					this._hardware.Entity = value;
					if ((value != null))
					{
                        value.ParkingSetting.Add(this);
						this._hardwareId = value.HardwareId;
					}
					else
					{
						// default(int) is 0, so detaching the hardware leaves HardwareId at 0.
						this._hardwareId = default(int);
					}
				}
			}
		}

        #endregion Associations
    }
    

}
