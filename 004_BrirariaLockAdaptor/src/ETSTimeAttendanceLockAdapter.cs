/*
 * Extends the base lock adaptor with time-and-attendance licensing: counts of clerks and service
 * instances, package fields, and some thirty feature flags packed into a '^'-separated
 * reserved-items string. The constructors let the base build its dictionary and skip parsing when
 * given empty input. Otherwise they call the parser, which fills the flags position by position
 * and ends by copying the two counts into the inherited instance limits. CreateLockData writes the
 * counts back and, for ETS and ETSWeb, renames the reserved-items key to the _TA form the parser
 * looks for.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Briraria.LockAdaptor
{
    /// <summary>
	/// ETSLockAdaptor instance adapts LockAdaptor class for Time and Attendance object.
	/// </summary>
    [Serializable]
    public class ETSTimeAttendanceLockAdapter : LockAdaptor
    {
        /// <summary>
        /// These two counts come from their own keys, not from the reserved items, and become the
        /// inherited instance limits at the end of parsing.
        /// </summary>
        public ushort NumberOfClerk { get; set; }
        public ushort NumberOfInstanceTAService { get; set; }
        public bool HasWebRequest { get; set; }
        public bool HasWebVersion { get; set; }
        public bool HasMobileVersion { get; set; }
        public int MobileVersionActivityRemainDays { get; set; }
        public bool HasThirdPartyWebservice { get; set; }
        public bool HasThirdPartyWebserviceForWinpay  { get; set; }
        public bool HasThirdPartyWebserviceForResturant { get; set; }
        public int TAMobileUsersCount { get; set; }
        public bool UseBasicWorkday { get; set; }
        public bool HasStandby { get; set; }
        public bool IORecordWithGPS { get; set; }
        public bool IsHolding { get; set; }
        public bool HasGeoLocationRegistrationModule { get; set; }
        public bool HasManagementDashboard { get; set; }
        public bool HasNotificationPanelModule { get; set; }
        public bool HasEmailSendingModule { get; set; }
        public bool HasMissionCostDetail { get; set; }
        public bool HasMeritPay { get; set; }
        public bool HasClientele { get; set; }
        public bool HasCeremony { get; set; }
        public bool HasExitOfGoods { get; set; }
        public int GeoFenceCount { get; set; }
        public bool HasClockToolsPermission { get; set; }
        public bool HasNotificationSendSms { get; set; }
        public bool HasAttendanceControl { get; set; }
        public bool HasTimeAttendanceAI { get; set; }
        public bool AIHasRunCommands { get; set; }
        public bool AIHasRunFunctions { get; set; }
        public bool AIHasPublicFAQ { get; set; }
        public bool AIHasPlaySound { get; set; }
        /// <summary>
        /// HoldingCount starts at 1 and BackerContractDate at empty. These values remain when the
        /// constructors skip parsing or the matching position is missing.
        /// </summary>
        public int HoldingCount { get; set; } = 1;
        public string BackerContractDate { get; set; } = string.Empty;

        /// <summary>
        /// For ETS and ETSWeb the base string's RESERVEDITEMSBYTE text is renamed to
        /// RESERVEDITEMSBYTE_TA, the only reserved-items key the parser reads for those types.
        /// </summary>
        protected override string CreateLockData()
        {
            string lockDataBase=string.Empty;
            if (ApplicationType == ApplicationType.ETS || ApplicationType == ApplicationType.ETSWeb)
                lockDataBase = base.CreateLockData().Replace("RESERVEDITEMSBYTE", "RESERVEDITEMSBYTE_TA");
            else 
                lockDataBase = base.CreateLockData();

            // HASSHIFTKAR is always written as False, and none of the flags parsed from the
            // reserved items are appended here.
            return lockDataBase 
                + string.Format("<>NUMBEROFCLERK={0}<>HASSHIFTKAR={1}<>NUMBEROFSERVICEINSTANCE={2}", NumberOfClerk, "False", NumberOfInstanceTAService);

        }

        #region Constructor

        public ETSTimeAttendanceLockAdapter(IList<string> listLockData) : base(listLockData)
        {
            // The null-conditional makes this true only for a non-null empty list. A null list
            // still reaches the parser, which returns at once if the dictionary is null.
            if (listLockData?.Count == 0)
                return;

			SetETSTimeAttendanceLockAdapterProperties(dictionary);
		}

		public ETSTimeAttendanceLockAdapter(string lockData) : base(lockData)
		{
            // Null or empty text skips parsing entirely, so the flags keep their defaults and the
            // instance limits at the end of the parser are not assigned.
            if (string.IsNullOrEmpty(lockData))
                return;

            SetETSTimeAttendanceLockAdapterProperties(dictionary);
		}
		#endregion

		#region Other Functions

		/// <summary>
		/// This reads the inherited dictionary the base constructor built. A null dictionary
		/// returns before anything is set, including the instance limits.
		/// </summary>
		private void SetETSTimeAttendanceLockAdapterProperties(Dictionary<string, string> dictionary)
		{
			string value = String.Empty;
            if (dictionary == null)
                return;

            dictionary.TryGetValue("NUMBEROFCLERK", out value);
            // Convert.ToUInt16 throws on text that is not a number from 0 to 65535, and nothing
            // here catches it.
            NumberOfClerk = String.IsNullOrEmpty(value) ? Convert.ToUInt16(0) : Convert.ToUInt16(value);
            dictionary.TryGetValue("NUMBEROFSERVICEINSTANCE", out value);
            NumberOfInstanceTAService = String.IsNullOrEmpty(value) ? Convert.ToUInt16(0) : Convert.ToUInt16(value);

            dictionary.TryGetValue("PACKAGENAME", out value);
            // PackageName, YearlyUsagePermission and PackageDaysRemain are inherited members
            // filled here from their own keys. PackageName is null when its key is absent.
            PackageName = value;
            dictionary.TryGetValue("YEARLYUSAGEPERMISSION", out value);
            YearlyUsagePermission = !String.IsNullOrEmpty(value) && Convert.ToBoolean(value);
            dictionary.TryGetValue("PACKAGEDAYSREMAIN", out value);
            PackageDaysRemain = String.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value);
            // ETS and ETSWeb read only the _TA key. Other types prefer the plain key and fall back
            // to _TA only when the plain key is absent, because TryGetValue leaves a string out
            // parameter null on a miss. A plain key that is present with empty text does not fall
            // back.
            if (ApplicationType == ApplicationType.ETS || ApplicationType == ApplicationType.ETSWeb)
                dictionary.TryGetValue("RESERVEDITEMSBYTE_TA", out value);
            else
            {
                dictionary.TryGetValue("RESERVEDITEMSBYTE", out value);
                if (value == null)
                    dictionary.TryGetValue("RESERVEDITEMSBYTE_TA", out value);
            }

            // An empty, missing or "0" value takes the else branch, which resets the flags instead
            // of parsing.
            if (value != null && value != "0" && !string.IsNullOrEmpty(value))
            {
                ReservedItemsLen = value.Length;
                ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(value);
                try
                {
                    // Each feature sits at a fixed position of the '^' list and is parsed in its
                    // own try, so a short list or a bad value clears only that one field. For
                    // "True^False^True^30", positions 0 to 3 give HasWebRequest true,
                    // HasWebVersion false, HasMobileVersion true and 30 remaining days. Position 5
                    // and later are past the end and fall to their defaults, with HoldingCount at
                    // 1.
                    string[] arr = value.Split('^');
                    if (arr.Length > 0)
                    {
                        // Convert.ToBoolean accepts True or False in any casing. Anything else,
                        // including an empty segment, throws and is caught as false.
                        try { HasWebRequest = Convert.ToBoolean(arr[0]); } catch { HasWebRequest = false; }
                        try { HasWebVersion = Convert.ToBoolean(arr[1]); } catch { HasWebVersion = false; }
                        try { HasMobileVersion = Convert.ToBoolean(arr[2]); } catch { HasMobileVersion = false; }
                        try { MobileVersionActivityRemainDays = Convert.ToInt32(arr[3]); } catch { MobileVersionActivityRemainDays = 0; }
                        try { HasThirdPartyWebservice = Convert.ToBoolean(arr[5]); } catch { HasThirdPartyWebservice = false; }
                        // Position 7 is the mobile user count, read as an integer with 0 as the
                        // fallback.
                        try { TAMobileUsersCount = Convert.ToInt32(arr[7]); } catch { TAMobileUsersCount = 0; }
                        try { UseBasicWorkday = Convert.ToBoolean(arr[8]); } catch { UseBasicWorkday = false; }
                        try { HasStandby = Convert.ToBoolean(arr[9]); } catch { HasStandby = false; }
                        try { IORecordWithGPS = Convert.ToBoolean(arr[10]); } catch { IORecordWithGPS = false; }
                        try { IsHolding = Convert.ToBoolean(arr[11]); } catch { IsHolding = false; }
                        try { HasGeoLocationRegistrationModule = Convert.ToBoolean(arr[12]); } catch { HasGeoLocationRegistrationModule = false; }
                        try { HasManagementDashboard = Convert.ToBoolean(arr[13]); } catch { HasManagementDashboard = false; }
                        try { HasNotificationPanelModule = Convert.ToBoolean(arr[14]); } catch { HasNotificationPanelModule = false; }
                        try { HasEmailSendingModule= Convert.ToBoolean(arr[15]); } catch { HasEmailSendingModule = false; }
                        try { HasMissionCostDetail = Convert.ToBoolean(arr[16]); } catch { HasMissionCostDetail = false; }
                        // HoldingCount falls back to 1 rather than 0 when position 17 is missing
                        // or not an integer.
                        try { HoldingCount = Convert.ToInt32(arr[17]); } catch { HoldingCount = 1; }
                        try { HasMeritPay = Convert.ToBoolean(arr[18]); } catch { HasMeritPay = false; }
                        try { HasClientele = Convert.ToBoolean(arr[19]); } catch { HasClientele = false; }
                        try { HasCeremony = Convert.ToBoolean(arr[20]); } catch { HasCeremony = false; }
                        try { HasExitOfGoods = Convert.ToBoolean(arr[21]); } catch { HasExitOfGoods = false; }
                        try
                        {
                            // From position 37 on, some entries are themselves '%'-separated.
                            // GeoFenceCount is the third part, so "a%b%12" gives 12, and fewer
                            // than three parts throws and sets 0. When the entry is absent or has
                            // no '%', the field keeps its current value.
                            if (arr.Length > 37 && arr[37].Contains("%"))
                            {
                                string[] tarr = arr[37].Split('%');
                                GeoFenceCount = Convert.ToInt32(tarr[2]);
                            }
                        }
                        catch
                        {
                            GeoFenceCount = 0;
                        }
                        try
                        {
                            // Positions 38, 39, 40, 45 and 46 take their flag from the first '%'
                            // part, so "True%x" gives true. The entry must contain a '%' to be
                            // read at all.
                            if (arr.Length > 38 && arr[38].Contains("%"))
                            {
                                string[] tarr = arr[38].Split('%');
                                HasNotificationSendSms = Convert.ToBoolean(tarr[0]);
                            }
                        }
                        catch
                        {
                            HasNotificationSendSms = false;
                        }
                        try
                        {
                            if (arr.Length > 39 && arr[39].Contains("%"))
                            {
                                string[] tarr = arr[39].Split('%');
                                HasAttendanceControl = Convert.ToBoolean(tarr[0]);
                            }
                        }
                        catch
                        {
                            HasAttendanceControl = false;
                        }
                        try
                        {
                            if (arr.Length > 40 && arr[40].Contains("%"))
                            {
                                string[] tarr = arr[40].Split('%');
                                HasTimeAttendanceAI = Convert.ToBoolean(tarr[0]);
                            }
                        }
                        catch
                        {
                            HasTimeAttendanceAI = false;
                        }
                        try
                        {
                            if (arr.Length > 41 && !string.IsNullOrEmpty(arr[41]))
                            {
                                // The four AI sub-flags at positions 41 to 44 are plain booleans,
                                // each ANDed with HasTimeAttendanceAI, so position 40 must be
                                // parsed first. "True" at 41 with "False%x" at 40 still gives
                                // false.
                                AIHasRunCommands = HasTimeAttendanceAI && Convert.ToBoolean(arr[41]);
                            }
                        }
                        catch
                        {
                            AIHasRunCommands = false;
                        }
                        try
                        {
                            if (arr.Length > 42 && !string.IsNullOrEmpty(arr[42]))
                            {
                                AIHasRunFunctions = HasTimeAttendanceAI && Convert.ToBoolean(arr[42]);
                            }
                        }
                        catch
                        {
                            AIHasRunFunctions = false;
                        }
                        try
                        {
                            if (arr.Length > 43 && !string.IsNullOrEmpty(arr[43]))
                            {
                                AIHasPublicFAQ = HasTimeAttendanceAI && Convert.ToBoolean(arr[43]);
                            }
                        }
                        catch
                        {
                            AIHasPublicFAQ = false;
                        }
                        try
                        {
                            if (arr.Length > 44 && !string.IsNullOrEmpty(arr[44]))
                            {
                                AIHasPlaySound = HasTimeAttendanceAI && Convert.ToBoolean(arr[44]);
                            }
                        }
                        catch
                        {
                            AIHasPlaySound = false;
                        }
                        try
                        {
                            if (arr.Length > 45 && arr[45].Contains("%"))
                            {
                                string[] tarr = arr[45].Split('%');
                                HasThirdPartyWebserviceForWinpay = Convert.ToBoolean(tarr[0]);
                            }
                        }
                        catch
                        {
                            HasThirdPartyWebserviceForWinpay = false;
                        }
                        try
                        {
                            if (arr.Length > 46 && arr[46].Contains("%"))
                            {
                                string[] tarr = arr[46].Split('%');
                                HasThirdPartyWebserviceForResturant = Convert.ToBoolean(tarr[0]);
                            }
                        }
                        catch
                        {
                            HasThirdPartyWebserviceForResturant = false;
                        }
                        // BackerContractDate is cleared first, then takes position 47 verbatim
                        // unless that text is blank or equals the fixed literal compared below.
                        // Its content is never parsed as a date here.
                        BackerContractDate = string.Empty;
                        try
                        {
                            if (arr.Length > 47 && !string.IsNullOrWhiteSpace(arr[47]))
                            {
                                if (!arr[47].Equals("01/01/0001 00:00:00"))
                                    BackerContractDate = arr[47];
                            }
                        }
                        catch
                        {
                            BackerContractDate =string.Empty;
                        }
                    }
                }
                catch
                {
                    // This is the fallback when anything throws outside the per-field handlers.
                    // The listed fields return to false, 0 or empty, while ReservedItemsByte and
                    // ReservedItemsLen keep the values just assigned.
                    HasWebVersion = false;
                    HasWebRequest = false;
                    HasMobileVersion = false;
                    MobileVersionActivityRemainDays = 0;
                    HasThirdPartyWebservice = false;
                    TAMobileUsersCount = 0;
                    UseBasicWorkday = false;
                    HasStandby = false;
                    IORecordWithGPS = false;
                    IsHolding = false;
                    HasGeoLocationRegistrationModule = false;
                    HasManagementDashboard = false;
                    HasNotificationPanelModule = false;
                    HasEmailSendingModule = false;
                    HasMissionCostDetail = false;
                    HasMeritPay = false;
                    HasClientele = false;
                    HasCeremony = false;
                    HasExitOfGoods = false;
                    HasNotificationSendSms = false;
                    HasClockToolsPermission = false;
                    GeoFenceCount = 0;
                    HasAttendanceControl = false;
                    HasTimeAttendanceAI = false;
                    AIHasPlaySound = false;
                    AIHasPublicFAQ = false;
                    AIHasRunFunctions = false;
                    AIHasRunCommands = false;
                    HasThirdPartyWebserviceForWinpay = false;
                    HasThirdPartyWebserviceForResturant = false;
                    BackerContractDate = string.Empty;
                }
            }
            else
            {
                // With no reserved items, the byte array becomes empty, ReservedItemsLen keeps its
                // prior value, and the listed fields are set to false, 0 or empty.
                ReservedItemsByte =  Encoding.BigEndianUnicode.GetBytes(string.Empty);
                HasWebVersion = false;
                HasWebRequest = false;
                HasMobileVersion = false;
                MobileVersionActivityRemainDays = 0;
                HasThirdPartyWebservice = false;
                TAMobileUsersCount = 0;
                UseBasicWorkday = false;
                HasStandby = false;
                IORecordWithGPS = false;
                IsHolding = false;
                HasGeoLocationRegistrationModule = false;
                HasManagementDashboard = false;
                HasNotificationPanelModule = false;
                HasEmailSendingModule = false;
                HasMissionCostDetail = false;
                HasMeritPay = false;
                HasClientele = false;
                HasCeremony = false;
                HasExitOfGoods = false;
                HasNotificationSendSms = false;
                HasClockToolsPermission = false;
                GeoFenceCount = 0;
                HasAttendanceControl = false;
                HasTimeAttendanceAI = false;
                HasThirdPartyWebserviceForWinpay = false;
                HasThirdPartyWebserviceForResturant = false;
                BackerContractDate = string.Empty;
            }

            // This runs after either branch. NUMBEROFCLERK=5 and NUMBEROFSERVICEINSTANCE=2 give
            // limits of 5 and 2, and missing keys give 0.
            MaxApplicationInstanceCount = NumberOfClerk;
            MaxETSServiceInstanceCount_TimeAttendance = NumberOfInstanceTAService;
        }
        #endregion
    }
}
