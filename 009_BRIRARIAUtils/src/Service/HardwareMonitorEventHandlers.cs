/*
 * Declares the delegate signatures for the events of the hardware monitor and the Windows service.
 * Every one takes the raising object as sender and an event-args object from this namespace, and
 * returns nothing.
 */
namespace BRIRARIA.Utils.Service
{
    /// <summary>
    /// Connected, disconnected and error handlers share one args type, so a single method with this
    /// signature can be subscribed to all three.
    /// </summary>
    public delegate void HardwareMonitorConnectedEventHandler(object sender, BRIRARIAWinServiceHardwareMonitorEventArgs e);
    public delegate void HardwareMonitorDisconnectedEventHandler(object sender, BRIRARIAWinServiceHardwareMonitorEventArgs e);
    public delegate void HardwareMonitorErrorEventHandler(object sender, BRIRARIAWinServiceHardwareMonitorEventArgs e);
    /// <summary>
    /// The handlers from here down each take their own args type, except where a comment below says
    /// otherwise.
    /// </summary>
    public delegate void HardwareMonitorWinServiceSettingChangedEventHandler(object sender, BRIRARIAWinServiceSettingChangedEventArgs e);
    public delegate void HardwareMonitorWinServiceGetRecordEventHandler(object sender, BRIRARIAWinServiceGetRecordEventArgs e);
    public delegate void HardwareMonitorWinServicePingHardwareEventHandler(object sender, BRIRARIAWinServicePingHardwareEventArgs e);
    public delegate void HardwareMonitorWinServiceHardwareThreadLogEventHandler(object sender, BRIRARIAWinServiceHardwareThreadLogEventArgs e);
    public delegate void HardwareMonitorWinServiceGetCustomerItemsEventHandler(object sender, BRIRARIAWinServiceGetCustomerItemsEventArgs e);
    public delegate void HardwareMonitorWinServiceWinKartIISPEventHandler(object sender, BRIRARIAWinServiceWinKartIISPEventArgs e);
    /// <summary>
    /// Takes the same args type as the ping handler, so one method can serve both events.
    /// </summary>
    public delegate void HardwareMonitorWinServiceShowHardwareImageWindowEventHandler(object sender, BRIRARIAWinServicePingHardwareEventArgs e);
    public delegate void HardwareMonitorWinServiceDisbaleHardwareEventHandler(object sender, BRIRARIAWinServiceDisableHardwareEventArgs e);
    public delegate void HardwareMonitorWinServiceResetSetupPasswordHardwareEventHandler(object sender, BRIRARIAWinServiceResetSetupPasswordHardwareEventArgs e);
    public delegate void HardwareMonitorWinServiceSetDaylightSavingHardwareEventHandler(object sender, BRIRARIAWinServiceSetDaylightSavingHardwareEventArgs e);
    public delegate void HardwareMonitorWinServiceActivateAutoRecoveryHardwareEventHandler(object sender, BRIRARIAWinServiceActivateAutoRecoveryHardwareEventArgs e);
    public delegate void HardwareMonitorSendValidCardsEventHandler(object sender, BRIRARIAWinServiceHardwareMonitorValidCardLisrEventArgs e);
    /// <summary>
    /// Takes BRIRARIAWinServiceSetEClockRangeDumpingEventArgs, so subscribers declare that type as
    /// the second parameter.
    /// </summary>
    public delegate void HardwareMonitorWinServiceGetEClockRangeDumpingEventHandler(object sender, BRIRARIAWinServiceSetEClockRangeDumpingEventArgs e);
}
