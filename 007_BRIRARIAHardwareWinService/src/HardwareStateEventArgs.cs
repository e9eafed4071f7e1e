/*
 * Carries one terminal state notification to HardwareStateChangedB: identity fields, a timestamp,
 * the state kind, and a payload. The payload's runtime type depends on the state kind. That
 * handler casts Data to string for model, firmware, error, custom-message and dumped-customer
 * states, and to RecordData for GetRecord.
 */
using System;

namespace BRIRARIA.Hardware.WinService
{
    public class HardwareStateEventArgs : EventArgs
    {
        public int HardwareGroupId { get; set; }

        public string HardwareGroupName { get; set; }
        
        public int HardwareId { get; set; }

        public int TRTAddress { get; set; }

        public string HardwareName { get; set; }

        public BRIRARIA.DataAccessLayer.Hardware.HardwareTypes HardwareType { get; set; }

        public DateTime DateTime { get; set; }

        public HardwareStateType HardwareStateType { get; set; }

        public int HardwareCode { get; set; }

        public object Data { get; set; }

        /// <summary>
        /// The handler copies IsLimited onto the outgoing record only for GetRecord events.
        /// </summary>
        public bool IsLimited { get; set; }

        /// <summary>
        /// isLimited is optional and defaults to false.
        /// </summary>
        public HardwareStateEventArgs(int hardwareGroupId, string hardwareGroupName, int hardwareId,int trtAddress, string hardwareName,
            BRIRARIA.DataAccessLayer.Hardware.HardwareTypes hardwareType, DateTime dateTime, HardwareStateType hardwareStateType, 
            int hardwareCode, object data, bool isLimited = false)
        {
            HardwareGroupId = hardwareGroupId;
            HardwareGroupName = hardwareGroupName;
            HardwareId = hardwareId;
            TRTAddress = trtAddress;
            HardwareName = hardwareName;
            HardwareType = hardwareType;
            DateTime = dateTime;
            HardwareStateType = hardwareStateType;
            // For StopMe, pending Windows messages are processed on the calling thread at this
            // point. HardwareCode, Data and IsLimited are still unassigned while they are handled.
            if (HardwareStateType== HardwareStateType.StopMe) System.Windows.Forms.Application.DoEvents();
            HardwareCode = hardwareCode;
            Data = data;
            IsLimited = isLimited;
        }
    }
}
