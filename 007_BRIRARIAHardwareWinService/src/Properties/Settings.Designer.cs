namespace BRIRARIA.Hardware.WinService.Properties {
    
    
    /// <summary>
    /// The service's settings. All are user-scoped, because the service writes them back
    /// (Save) when the manager changes them; SchoolCode is read by name through
    /// HardwareThread.GetHardwareThreadConfig.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EnableLog {
            get {
                return ((bool)(this["EnableLog"]));
            }
            set {
                this["EnableLog"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RegisterExtraLogs {
            get {
                return ((bool)(this["RegisterExtraLogs"]));
            }
            set {
                this["RegisterExtraLogs"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EClockE500_WebSocketDateTime {
            get {
                return ((bool)(this["EClockE500_WebSocketDateTime"]));
            }
            set {
                this["EClockE500_WebSocketDateTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EClockE512_WebSocketDateTime {
            get {
                return ((bool)(this["EClockE512_WebSocketDateTime"]));
            }
            set {
                this["EClockE512_WebSocketDateTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ZkWindowsDateTime {
            get {
                return ((bool)(this["ZkWindowsDateTime"]));
            }
            set {
                this["ZkWindowsDateTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EClockE500WindowsDateTime {
            get {
                return ((bool)(this["EClockE500WindowsDateTime"]));
            }
            set {
                this["EClockE500WindowsDateTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EClockE512WindowsDateTime {
            get {
                return ((bool)(this["EClockE512WindowsDateTime"]));
            }
            set {
                this["EClockE512WindowsDateTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExtraLogForETS {
            get {
                return ((bool)(this["ExtraLogForETS"]));
            }
            set {
                this["ExtraLogForETS"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CallWebServiceAfterDumpRecordAddress {
            get {
                return ((string)(this["CallWebServiceAfterDumpRecordAddress"]));
            }
            set {
                this["CallWebServiceAfterDumpRecordAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public string EtsOutputTryForUnstableConnection {
            get {
                return ((string)(this["EtsOutputTryForUnstableConnection"]));
            }
            set {
                this["EtsOutputTryForUnstableConnection"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public string NavyWebServiceActivated {
            get {
                return ((string)(this["NavyWebServiceActivated"]));
            }
            set {
                this["NavyWebServiceActivated"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public string NavyWebServiceDelayMinute {
            get {
                return ((string)(this["NavyWebServiceDelayMinute"]));
            }
            set {
                this["NavyWebServiceDelayMinute"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string FaceDetectionConnectedClockIP {
            get {
                return ((string)(this["FaceDetectionConnectedClockIP"]));
            }
            set {
                this["FaceDetectionConnectedClockIP"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string LockServerIp {
            get {
                return ((string)(this["LockServerIp"]));
            }
            set {
                this["LockServerIp"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public string NoSendLogWebSocket {
            get {
                return ((string)(this["NoSendLogWebSocket"]));
            }
            set {
                this["NoSendLogWebSocket"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string SchoolCode {
            get {
                return ((string)(this["SchoolCode"]));
            }
            set {
                this["SchoolCode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int AutomaticAdjustDateTime {
            get {
                return ((int)(this["AutomaticAdjustDateTime"]));
            }
            set {
                this["AutomaticAdjustDateTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("17590")]
        public int LockServerPort {
            get {
                return ((int)(this["LockServerPort"]));
            }
            set {
                this["LockServerPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int SMSCustomerCode {
            get {
                return ((int)(this["SMSCustomerCode"]));
            }
            set {
                this["SMSCustomerCode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int DefaultRegionId {
            get {
                return ((int)(this["DefaultRegionId"]));
            }
            set {
                this["DefaultRegionId"] = value;
            }
        }
    }
}
