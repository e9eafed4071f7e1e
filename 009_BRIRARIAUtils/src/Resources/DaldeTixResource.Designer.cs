namespace BRIRARIA.Utils
{
    /// <summary>
    /// Strongly typed access to the strings of DaldeTixResource.resx.
    /// </summary>
    internal class DaldeTixResource
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("BRIRARIA.Utils.DaldeTixResource", typeof(DaldeTixResource).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ActivateAutoRecoveryStr
        {
            get { return ResourceManager.GetString("ActivateAutoRecoveryStr", resourceCulture); }
        }

        internal static string ActiveServiceExportAppsStr
        {
            get { return ResourceManager.GetString("ActiveServiceExportAppsStr", resourceCulture); }
        }

        internal static string Cancel
        {
            get { return ResourceManager.GetString("Cancel", resourceCulture); }
        }

        internal static string CardNumberStr
        {
            get { return ResourceManager.GetString("CardNumberStr", resourceCulture); }
        }

        internal static string CompoundStr
        {
            get { return ResourceManager.GetString("CompoundStr", resourceCulture); }
        }

        internal static string CreatedBatchCardsFaild
        {
            get { return ResourceManager.GetString("CreatedBatchCardsFaild", resourceCulture); }
        }

        internal static string CreatedBatchCardsInsertedToDBFailed
        {
            get { return ResourceManager.GetString("CreatedBatchCardsInsertedToDBFailed", resourceCulture); }
        }

        internal static string CreatedBatchCardsInsertedToDBSucceed
        {
            get { return ResourceManager.GetString("CreatedBatchCardsInsertedToDBSucceed", resourceCulture); }
        }

        internal static string CreatedBatchCardsSentToApIFailed
        {
            get { return ResourceManager.GetString("CreatedBatchCardsSentToApIFailed", resourceCulture); }
        }

        internal static string CreatedBatchCardsSentToApISucceed
        {
            get { return ResourceManager.GetString("CreatedBatchCardsSentToApISucceed", resourceCulture); }
        }

        internal static string CreatedBatchCards_Succeed
        {
            get { return ResourceManager.GetString("CreatedBatchCards_Succeed", resourceCulture); }
        }

        internal static string DatabaseTableClockCountWarning
        {
            get { return ResourceManager.GetString("DatabaseTableClockCountWarning", resourceCulture); }
        }

        internal static string DatabaseTableNotPermitToDump
        {
            get { return ResourceManager.GetString("DatabaseTableNotPermitToDump", resourceCulture); }
        }

        internal static string DatabaseTablePersonCountWarning
        {
            get { return ResourceManager.GetString("DatabaseTablePersonCountWarning", resourceCulture); }
        }

        internal static string DateTimeStr
        {
            get { return ResourceManager.GetString("DateTimeStr", resourceCulture); }
        }

        internal static string DeleteUserFromDeviceFailed
        {
            get { return ResourceManager.GetString("DeleteUserFromDeviceFailed", resourceCulture); }
        }

        internal static string DeviceNeedsFirmwareUpdate
        {
            get { return ResourceManager.GetString("DeviceNeedsFirmwareUpdate", resourceCulture); }
        }

        internal static string DisableHardwareStr
        {
            get { return ResourceManager.GetString("DisableHardwareStr", resourceCulture); }
        }

        internal static string DisableHardwaresStr
        {
            get { return ResourceManager.GetString("DisableHardwaresStr", resourceCulture); }
        }

        internal static string DoChangeDaylightSaving
        {
            get { return ResourceManager.GetString("DoChangeDaylightSaving", resourceCulture); }
        }

        internal static string DoResetSetupPassword
        {
            get { return ResourceManager.GetString("DoResetSetupPassword", resourceCulture); }
        }

        internal static string EndUpdateHardwareMessageFailed
        {
            get { return ResourceManager.GetString("EndUpdateHardwareMessageFailed", resourceCulture); }
        }

        internal static string EndUpdateHardwareMessageSuccess
        {
            get { return ResourceManager.GetString("EndUpdateHardwareMessageSuccess", resourceCulture); }
        }

        internal static string ErrorSendingCardToClock
        {
            get { return ResourceManager.GetString("ErrorSendingCardToClock", resourceCulture); }
        }

        internal static string ErrorSendingCardToClockForCard
        {
            get { return ResourceManager.GetString("ErrorSendingCardToClockForCard", resourceCulture); }
        }

        internal static string HardwareCodeStr
        {
            get { return ResourceManager.GetString("HardwareCodeStr", resourceCulture); }
        }

        internal static string HardwareGroupNameStr
        {
            get { return ResourceManager.GetString("HardwareGroupNameStr", resourceCulture); }
        }

        internal static string HardwareModelStr
        {
            get { return ResourceManager.GetString("HardwareModelStr", resourceCulture); }
        }

        internal static string HardwareNameStr
        {
            get { return ResourceManager.GetString("HardwareNameStr", resourceCulture); }
        }

        internal static string HardwareTypeStr
        {
            get { return ResourceManager.GetString("HardwareTypeStr", resourceCulture); }
        }

        internal static string IOForbiden_WebService
        {
            get { return ResourceManager.GetString("IOForbiden_WebService", resourceCulture); }
        }

        internal static string InputBoxMessage
        {
            get { return ResourceManager.GetString("InputBoxMessage", resourceCulture); }
        }

        internal static string IpAdressStr
        {
            get { return ResourceManager.GetString("IpAdressStr", resourceCulture); }
        }

        internal static string LastDumped
        {
            get { return ResourceManager.GetString("LastDumped", resourceCulture); }
        }

        internal static string NoPingStr
        {
            get { return ResourceManager.GetString("NoPingStr", resourceCulture); }
        }

        internal static string NotSupportAutoRecovery
        {
            get { return ResourceManager.GetString("NotSupportAutoRecovery", resourceCulture); }
        }

        internal static string NotSupportBlackList
        {
            get { return ResourceManager.GetString("NotSupportBlackList", resourceCulture); }
        }

        internal static string NotSupportChangeDaylightSaving
        {
            get { return ResourceManager.GetString("NotSupportChangeDaylightSaving", resourceCulture); }
        }

        internal static string NotSupportChangeSetupPassword
        {
            get { return ResourceManager.GetString("NotSupportChangeSetupPassword", resourceCulture); }
        }

        internal static string NotSupportDumpingRangeAgain
        {
            get { return ResourceManager.GetString("NotSupportDumpingRangeAgain", resourceCulture); }
        }

        internal static string NotSupportSendCardForClientele
        {
            get { return ResourceManager.GetString("NotSupportSendCardForClientele", resourceCulture); }
        }

        internal static string NotSupportValidList
        {
            get { return ResourceManager.GetString("NotSupportValidList", resourceCulture); }
        }

        internal static string OK
        {
            get { return ResourceManager.GetString("OK", resourceCulture); }
        }

        internal static string RecordDateTimeIsInvalid
        {
            get { return ResourceManager.GetString("RecordDateTimeIsInvalid", resourceCulture); }
        }

        internal static string ResetSetupPasswordFailed
        {
            get { return ResourceManager.GetString("ResetSetupPasswordFailed", resourceCulture); }
        }

        internal static string ResetSetupPasswordSuccessfully
        {
            get { return ResourceManager.GetString("ResetSetupPasswordSuccessfully", resourceCulture); }
        }

        internal static string SaveRecordError_ChargonWebApi
        {
            get { return ResourceManager.GetString("SaveRecordError_ChargonWebApi", resourceCulture); }
        }

        internal static string SaveRecordError_DbExport
        {
            get { return ResourceManager.GetString("SaveRecordError_DbExport", resourceCulture); }
        }

        internal static string SaveRecordError_ETS
        {
            get { return ResourceManager.GetString("SaveRecordError_ETS", resourceCulture); }
        }

        internal static string SaveRecordError_WebService
        {
            get { return ResourceManager.GetString("SaveRecordError_WebService", resourceCulture); }
        }

        internal static string SaveRecordError_Winkart
        {
            get { return ResourceManager.GetString("SaveRecordError_Winkart", resourceCulture); }
        }

        internal static string SendingCard
        {
            get { return ResourceManager.GetString("SendingCard", resourceCulture); }
        }

        internal static string SendingCardSuccessfully
        {
            get { return ResourceManager.GetString("SendingCardSuccessfully", resourceCulture); }
        }

        internal static string SetDaylightSavingStatusFailed
        {
            get { return ResourceManager.GetString("SetDaylightSavingStatusFailed", resourceCulture); }
        }

        internal static string SetDaylightSavingStatusSuccessfully
        {
            get { return ResourceManager.GetString("SetDaylightSavingStatusSuccessfully", resourceCulture); }
        }

        internal static string SetDumpingRangeAgainToDeviceCanceled
        {
            get { return ResourceManager.GetString("SetDumpingRangeAgainToDeviceCanceled", resourceCulture); }
        }

        internal static string SetDumpingRangeAgainToDeviceFailed
        {
            get { return ResourceManager.GetString("SetDumpingRangeAgainToDeviceFailed", resourceCulture); }
        }

        internal static string SetDumpingRangeAgainToDeviceSuccessfully
        {
            get { return ResourceManager.GetString("SetDumpingRangeAgainToDeviceSuccessfully", resourceCulture); }
        }

        internal static string StartToSendCardToApi
        {
            get { return ResourceManager.GetString("StartToSendCardToApi", resourceCulture); }
        }

        internal static string StartUpdateHardwareMessage
        {
            get { return ResourceManager.GetString("StartUpdateHardwareMessage", resourceCulture); }
        }

        internal static string StatusStr
        {
            get { return ResourceManager.GetString("StatusStr", resourceCulture); }
        }

        internal static string SystemMessage
        {
            get { return ResourceManager.GetString("SystemMessage", resourceCulture); }
        }

        internal static string WarningStr
        {
            get { return ResourceManager.GetString("WarningStr", resourceCulture); }
        }

        internal static string VirdiOpenFaild
        {
            get { return ResourceManager.GetString("VirdiOpenFaild", resourceCulture); }
        }
    }
}
