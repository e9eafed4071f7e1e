/*
 * Wraps the base lock adaptor with up to seven optional module adapters and converts between them
 * and a flat text of <>KEY=value segments. Each constructor first lets the base class parse the
 * lock data, then creates a module adapter for each RESERVEDITEMSBYTE marker it finds, turning any
 * failure into an exception whose message names the constructor and the module. CreateLockData
 * works the other way: it renders each module's fields as segments, merges them so each key
 * appears once with the last module's value, and appends the result to the base output. The
 * private Set...Properties methods fill one module adapter from a key/value dictionary. They also
 * write the shared base fields ReservedItemsLen and ReservedItemsByte, and for employee and time
 * attendance MaxApplicationInstanceCount, so when several of them run, the last call decides those
 * shared values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;

namespace Briraria.LockAdaptor
{
    [Serializable]
    public class ETSLockAdapter : LockAdaptor
    {
        public LockAdaptor.AdapterType AdapterType { get; set; }
        /// <summary>
        /// A module adapter stays null unless a constructor found its marker. A null adapter still
        /// emits its keys with empty values in CreateLockData, and it makes the matching Set method
        /// return without changing anything.
        /// </summary>
        public ETSEmployeeLockAdapter ETSEmployeeLockAdapter { get; set; } = null;
        public ETSTimeAttendanceLockAdapter ETSTimeAttendanceLockAdapter { get; set; } = null;
        public FaceManagementLockAdaptor ETSFaceManagementLockAdaptor { get; set; } = null;
        public ETSPersonelPanelLockAdaptor ETSPersonelPanelLockAdaptor { get; set; } = null;
        public ETSDashboardLockAdaptor ETSDashboardLockAdaptor { get; set; } = null;
        public ETSMessengerLockAdaptor ETSMessengerLockAdaptor { get; set; } = null;
        public ETSAILockAdaptor ETSAILockAdaptor { get; set; } = null;

        /// <summary>
        /// Renders the modules in a fixed order, employee first and AI last. The order matters
        /// because MergeStrings lets the later module win for a shared key, and both the employee
        /// and the time-attendance strings carry NUMBEROFCLERK and NUMBEROFSERVICEINSTANCE.
        /// </summary>
        protected override string CreateLockData()
        {
            string ETSEmployee = GetEtsModule_CreateLockData(LockAdaptor.AdapterType.ETSModule_Employee);
            string ETSTimeAttendance = GetEtsModule_CreateLockData(LockAdaptor.AdapterType.ETSModule_TimeAttendance);
            string ETSFaceManagement = GetEtsModule_CreateLockData(LockAdaptor.AdapterType.ETSModule_FaceManagement);
            string ETSPersonelPanel = GetEtsModule_CreateLockData(LockAdaptor.AdapterType.ETSModule_PersonelPanel);
            string ETSDashboard = GetEtsModule_CreateLockData(LockAdaptor.AdapterType.ETSModule_Dashboard);
            string ETSMessenger = GetEtsModule_CreateLockData(LockAdaptor.AdapterType.ETSModule_Messenger);
            string ETSAI = GetEtsModule_CreateLockData(LockAdaptor.AdapterType.ETSModule_AI);

            // With 5 employee clerks and 3 time-attendance clerks, the merged text carries
            // NUMBEROFCLERK=3 once. If the time-attendance adapter is null, its segment is
            // NUMBEROFCLERK= with an empty value, and that empty value replaces the employee's 5.
            string merged = MergeStrings(ETSEmployee,ETSTimeAttendance,ETSFaceManagement,ETSPersonelPanel,ETSDashboard,ETSMessenger,ETSAI);

            // No separator is added between the base text and the merged text because each merged
            // segment already starts with <>.
            return base.CreateLockData() + merged;
        }

        /// <summary>
        /// Collapses the seven module strings into one string with one segment per distinct key.
        /// Every input is parsed into the same dictionary, so a key seen again simply takes the
        /// newer value.
        /// </summary>
        private string MergeStrings(string etsEmployee, string etsTimeAttendance, string etsFaceManagement, string etsPersonelPanel, string etsDashboard, string etsMessenger, string etsAI)
        {
            Dictionary<string, string> uniqueKeyValuePairs = new Dictionary<string, string>();
            // Inputs are applied in argument order, so for any key that several modules share, a
            // later module has the final say over an earlier one.
            ProcessInput(etsEmployee, uniqueKeyValuePairs);
            ProcessInput(etsTimeAttendance, uniqueKeyValuePairs);
            ProcessInput(etsFaceManagement, uniqueKeyValuePairs);
            ProcessInput(etsPersonelPanel, uniqueKeyValuePairs);
            ProcessInput(etsDashboard, uniqueKeyValuePairs);
            ProcessInput(etsMessenger, uniqueKeyValuePairs);
            ProcessInput(etsAI, uniqueKeyValuePairs);
            // Each dictionary entry becomes one <>KEY=value segment. Keys whose value is empty
            // survive as KEY= and are not dropped.
            string output = string.Join("",uniqueKeyValuePairs.Select(kvp => $"<>{kvp.Key}={kvp.Value}"));

            return output;
        }
        /// <summary>
        /// Parses one &lt;&gt;KEY=value string into the shared dictionary. Malformed pieces are
        /// ignored rather than reported.
        /// </summary>
        private void ProcessInput(string input, Dictionary<string, string> uniqueKeyValuePairs)
        {
            // RemoveEmptyEntries drops the empty piece in front of the leading <> and any piece
            // between back-to-back separators. An empty input therefore yields no pieces and adds
            // nothing.
            string[] pairs = input.Split(new[] { "<>" }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var pair in pairs)
            {
                // Limiting the split to two parts keeps any further = inside the value: A=b=c
                // gives key A and value b=c. A piece with no = yields a single part and fails the
                // length check, so it is skipped.
                string[] keyValue = pair.Split(new[] { '=' }, 2);
                if (keyValue.Length == 2)
                {
                    // Trimming makes ' KEY ' and 'KEY' the same dictionary key, and removes
                    // padding around values.
                    string key = keyValue[0].Trim();
                    string value = keyValue[1].Trim();
                    // The assignment runs when the key is new or the value differs, and skipping
                    // it for an equal value changes nothing. The net rule is that the last input
                    // carrying a key decides its value.
                    if (!uniqueKeyValuePairs.ContainsKey(key) || uniqueKeyValuePairs[key] != value)
                    {
                        uniqueKeyValuePairs[key] = value;
                    }
                }
            }
        }
        /// <summary>
        /// Builds the segment string for one module type. The null-conditional access turns a
        /// missing module adapter into empty values, such as NUMBEROFCLOCK= instead of an
        /// exception. Booleans print as True or False, which Convert.ToBoolean in the Set methods
        /// reads back. A type not listed in the switch returns the empty string.
        /// </summary>
        private string GetEtsModule_CreateLockData(LockAdaptor.AdapterType AdapterType)
        {
            string outValue = string.Empty;
            // The AdapterType parameter shadows the property of the same name, so this switch
            // tests the argument and not the instance's own property.
            switch (AdapterType)
            {
                case LockAdaptor.AdapterType.ETSModule_Employee:
                    outValue = $@"<>NUMBEROFCLERK={ETSEmployeeLockAdapter?.NumberOfClerk}<>NUMBEROFPERSON={ETSEmployeeLockAdapter?.NumberOfPerson}"+  $@"<>NUMBEROFSERVICEINSTANCE={ETSEmployeeLockAdapter?.NumberOfInstanceEmployeeService}";
                    break;
                case LockAdaptor.AdapterType.ETSModule_TimeAttendance:
                    // HASSHIFTKAR is written as the constant False whatever the adapter holds. The
                    // time-attendance service count uses the same NUMBEROFSERVICEINSTANCE key as
                    // the employee count, so it replaces that count after merging.
                    outValue = $@"<>NUMBEROFCLERK={ETSTimeAttendanceLockAdapter?.NumberOfClerk}<>HASSHIFTKAR=False"+  $@"<>NUMBEROFSERVICEINSTANCE={ETSTimeAttendanceLockAdapter?.NumberOfInstanceTAService}";
                    break;
                case LockAdaptor.AdapterType.ETSModule_FaceManagement:
                    outValue = $@"<>NUMBEROFCLOCK={ETSFaceManagementLockAdaptor?.NumberOfClock}";
                    break;
                case LockAdaptor.AdapterType.ETSModule_PersonelPanel:
                    // Through ?., a null panel adapter yields six keys, all with empty values, for
                    // example HASEMPLOYEEPANEL= and MOBILEVERSIONACTIVITYREMAINDAYS=.
                    outValue = $@"<>HASEMPLOYEEPANEL={ETSPersonelPanelLockAdaptor?.HasEmployeePanel}"
                              + $@"<>HASTIMEATTENDANCEPANEL={ETSPersonelPanelLockAdaptor?.HasTimeAttendancePanel}"
                              + $@"<>HASRESTURANTPANEL={ETSPersonelPanelLockAdaptor?.HasResturantPanel}"
                              + $@"<>HASCLINETELEPANEL={ETSPersonelPanelLockAdaptor?.HasClinetelePanel}"
                              + $@"<>HASMOBILEVERSION={ETSPersonelPanelLockAdaptor?.HasMobileVersion}"
                              + $@"<>MOBILEVERSIONACTIVITYREMAINDAYS={ETSPersonelPanelLockAdaptor?.MobileVersionActivityRemainDays}";
                    break;
                case LockAdaptor.AdapterType.ETSModule_Dashboard:
                    outValue = $@"<>HASEMPLOYEEDASHBOARD={ETSDashboardLockAdaptor?.HasEmployeeDashboard}"
                              + $@"<>HASTIMEATTENDANCEDASHBOARD={ETSDashboardLockAdaptor?.HasTimeAttendanceDashboard}"
                              + $@"<>HASRESTURANTDASHBOARD={ETSDashboardLockAdaptor?.HasResturantDashboard}"
                              + $@"<>HASCLINETELEDASHBOARD={ETSDashboardLockAdaptor?.HasClineteleDashboard}";
                    break;
                case LockAdaptor.AdapterType.ETSModule_Messenger:
                    outValue = $@"<>HASSENDSMSMESSENGER={ETSMessengerLockAdaptor?.HasSendSMSMessenger}<>HASSENDEMAILMESSENGER={ETSMessengerLockAdaptor?.HasSendEmailMessenger}";
                    break;
                case LockAdaptor.AdapterType.ETSModule_AI:
                    outValue = $@"<>ALLOWEDKNOWLEDGEBASESCOUNT={ETSAILockAdaptor?.AllowedKnowledgeBasesCount}";
                    break;
            }
            
            return outValue;

        }

        /// <summary>
        /// Builds the module adapters from a list of lock entries. The base constructor runs before
        /// this body, so every module adapter is still null while the base parses. Markers are
        /// matched after upper-casing each item, so lower-case markers in the data count too.
        /// </summary>
        public ETSLockAdapter(IList<string> listLockData) : base(listLockData)
        {
            try
            {
                // Every module marker begins with RESERVEDITEMSBYTE, so this test also passes when
                // only RESERVEDITEMSBYTE_TA (for example) appears. In that case the employee
                // adapter is built from the same list.
                if (listLockData.Any(item => item.ToUpper().Contains("RESERVEDITEMSBYTE")))
                {
                    try
                    {
                        // The adapter receives the whole list, not just the item that matched the
                        // marker.
                        ETSEmployeeLockAdapter = new ETSEmployeeLockAdapter(listLockData);
                    }
                    catch (Exception ex)
                    {
                        // Only the message text is carried forward, prefixed with A_ and the
                        // module name so the failing module shows in it. The original exception
                        // object is not attached.
                        throw new Exception("A_ETSEmployeeLockAdapter : " + ex.Message);
                    }
                }
                // Each marker is tested independently, so data with several markers builds several
                // adapters. The first adapter that throws stops the modules after it from being
                // attempted.
                if (listLockData.Any(item => item.ToUpper().Contains("RESERVEDITEMSBYTE_TA")))
                {
                    try
                    {
                        ETSTimeAttendanceLockAdapter = new ETSTimeAttendanceLockAdapter(listLockData);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("A_ETSTimeAttendanceLockAdapter : " + ex.Message);
                    }
                }
                if (listLockData.Any(item => item.ToUpper().Contains("RESERVEDITEMSBYTE_FM")))
                {
                    try
                    {
                        ETSFaceManagementLockAdaptor = new FaceManagementLockAdaptor(listLockData);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("A_ETSFaceManagementLockAdaptor : " + ex.Message);
                    }
                }
                if (listLockData.Any(item => item.ToUpper().Contains("RESERVEDITEMSBYTE_PP")))
                {
                    try
                    {
                        ETSPersonelPanelLockAdaptor = new ETSPersonelPanelLockAdaptor(listLockData);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("A_ETSPersonelPanelLockAdaptor : " + ex.Message);
                    }
                }
                if (listLockData.Any(item => item.ToUpper().Contains("RESERVEDITEMSBYTE_DA")))
                {
                    try
                    {
                        ETSDashboardLockAdaptor = new ETSDashboardLockAdaptor(listLockData);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("A_ETSDashboardLockAdaptor : " + ex.Message);
                    }
                }
                if (listLockData.Any(item => item.ToUpper().Contains("RESERVEDITEMSBYTE_ME")))
                {
                    try
                    {
                        ETSMessengerLockAdaptor = new ETSMessengerLockAdaptor(listLockData);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("A_ETSMessengerLockAdaptor : " + ex.Message);
                    }
                }
                if (listLockData.Any(item => item.ToUpper().Contains("RESERVEDITEMSBYTE_AI")))
                {
                    try
                    {
                        ETSAILockAdaptor = new ETSAILockAdaptor(listLockData);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("A_ETSAILockAdaptor : " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // This second wrap gives messages such as 'ETSLockAdapter(IList<string>
                // listLockData) : A_ETSAILockAdaptor : ' followed by the original message.
                throw new Exception("ETSLockAdapter(IList<string> listLockData) : " + ex.Message);
            }
        }
        /// <summary>
        /// Runs the same sequence as the list constructor on one string, using B_ prefixes so the
        /// message shows which constructor failed.
        /// </summary>
        public ETSLockAdapter(string lockData) : base(lockData)
        {
            try
            {
                // As in the list constructor, any module marker also satisfies this plain
                // RESERVEDITEMSBYTE check and causes the employee adapter to be built.
                if (lockData.ToUpper().Contains("RESERVEDITEMSBYTE"))
                {
                    try
                    {
                        ETSEmployeeLockAdapter = new ETSEmployeeLockAdapter(lockData);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("B_ETSEmployeeLockAdapter : " + ex.Message);
                    }
                }
                if (lockData.ToUpper().Contains("RESERVEDITEMSBYTE_TA"))
                {
                    try
                    {
                        ETSTimeAttendanceLockAdapter = new ETSTimeAttendanceLockAdapter(lockData);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("B_ETSTimeAttendanceLockAdapter : " + ex.Message);
                    }
                }
                if (lockData.ToUpper().Contains("RESERVEDITEMSBYTE_FM"))
                {
                    try
                    {
                        ETSFaceManagementLockAdaptor = new FaceManagementLockAdaptor(lockData);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("B_ETSFaceManagementLockAdaptor : " + ex.Message);
                    }
                }
                if (lockData.ToUpper().Contains("RESERVEDITEMSBYTE_PP"))
                {
                    try
                    {
                        ETSPersonelPanelLockAdaptor = new ETSPersonelPanelLockAdaptor(lockData);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("B_ETSPersonelPanelLockAdaptor : " + ex.Message);
                    }
                }
                if (lockData.ToUpper().Contains("RESERVEDITEMSBYTE_DA"))
                {
                    try
                    {
                        ETSDashboardLockAdaptor = new ETSDashboardLockAdaptor(lockData);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("B_ETSDashboardLockAdaptor : " + ex.Message);
                    }
                }
                if (lockData.ToUpper().Contains("RESERVEDITEMSBYTE_ME"))
                {
                    try
                    {
                        ETSMessengerLockAdaptor = new ETSMessengerLockAdaptor(lockData);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("B_ETSMessengerLockAdaptor : " + ex.Message);
                    }
                }
                if (lockData.ToUpper().Contains("RESERVEDITEMSBYTE_AI"))
                {
                    try
                    {
                        ETSAILockAdaptor = new ETSAILockAdaptor(lockData);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("B_ETSAILockAdaptor : " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("ETSLockAdapter(string lockData) : " + ex.Message);
            }
        }
        /// <summary>
        /// The base constructor receives both texts joined by &lt;*&gt;, while each module adapter
        /// is built only from its own text. Only the employee and time-attendance modules can be
        /// created here. The other five stay null and render with empty values in CreateLockData.
        /// </summary>
        public ETSLockAdapter(string etsEmployeeLockData,string etsTimeAttendanceLockData) : base(etsEmployeeLockData+"<*>" + etsTimeAttendanceLockData)
        {
            try
            {
                // The plain marker is searched only in the employee text, so a marker in the
                // time-attendance text does not create the employee adapter here.
                if (etsEmployeeLockData.ToUpper().Contains("RESERVEDITEMSBYTE"))
                {
                    try
                    {
                        ETSEmployeeLockAdapter = new ETSEmployeeLockAdapter(etsEmployeeLockData);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("C_ETSEmployeeLockAdapter : " + ex.Message);
                    }
                }
                if (etsTimeAttendanceLockData.ToUpper().Contains("RESERVEDITEMSBYTE_TA"))
                {
                    try
                    {
                        ETSTimeAttendanceLockAdapter = new ETSTimeAttendanceLockAdapter(etsTimeAttendanceLockData);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("C_ETSTimeAttendanceLockAdapter : " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // Uses C_ prefixes and the constructor signature, matching the other two
                // constructors' message format.
                throw new Exception("ETSLockAdapter(string etsEmployeeLockData, string etsTimeAttendanceLockData) : " + ex.Message);
            }
        }
        /// <summary>
        /// Copies time-attendance limits and flags from a key/value dictionary into
        /// ETSTimeAttendanceLockAdapter and the base fields. It does nothing when that adapter or
        /// the dictionary is null. The counts use Convert.ToUInt16 outside any try, so a
        /// non-numeric value or one above 65535 throws out of the method, while a missing or empty
        /// key gives 0.
        /// </summary>
        private void SetETSTimeAttendanceLockAdapterProperties(Dictionary<string , string > dictionary)
        {
            if (ETSTimeAttendanceLockAdapter == null)
                return;
            string value = string.Empty;
            if (dictionary == null)
                return;

            // TryGetValue sets value to null when the key is absent, and the IsNullOrEmpty tests
            // treat that the same as an empty string.
            dictionary.TryGetValue("NUMBEROFCLERK", out value);
            ETSTimeAttendanceLockAdapter.NumberOfClerk = string.IsNullOrEmpty(value) ? Convert.ToUInt16(0) : Convert.ToUInt16(value);
            dictionary.TryGetValue("NUMBEROFSERVICEINSTANCE", out value);
            ETSTimeAttendanceLockAdapter.NumberOfInstanceTAService = string.IsNullOrEmpty(value) ? Convert.ToUInt16(0) : Convert.ToUInt16(value);
            dictionary.TryGetValue("PACKAGENAME", out value);
            // PackageName takes the raw value, including null when the key is missing.
            PackageName = value;
            dictionary.TryGetValue("YEARLYUSAGEPERMISSION", out value);
            // A missing or empty value means false. Otherwise Convert.ToBoolean accepts only true
            // or false in any letter case and throws for text such as 1 or yes.
            YearlyUsagePermission = !string.IsNullOrEmpty(value) && Convert.ToBoolean(value);
            dictionary.TryGetValue("PACKAGEDAYSREMAIN", out value);
            PackageDaysRemain = string.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value);
            // ETS and ETSWeb applications keep their time-attendance reserved text under
            // RESERVEDITEMSBYTE_TA. Any other application type reads the plain RESERVEDITEMSBYTE
            // key.
            if (ApplicationType == Briraria.LockAdaptor.ApplicationType.ETS || ApplicationType == Briraria.LockAdaptor.ApplicationType.ETSWeb)
            {
                dictionary.TryGetValue("RESERVEDITEMSBYTE_TA", out value);
            }
            else
            {
                dictionary.TryGetValue("RESERVEDITEMSBYTE", out value);
            }
            // The reserved text counts as absent when it is missing, empty or exactly 0.
            if (value != null && value != "0" && !string.IsNullOrEmpty(value))
            {
                // ReservedItemsLen is the character count, while ReservedItemsByte holds UTF-16
                // big-endian bytes, two per character: for True^False the length is 10 and the
                // array holds 20 bytes. These base fields are shared, so any Set method called
                // later overwrites them.
                ReservedItemsLen = value.Length;
                ReservedItemsByte = System.Text.Encoding.BigEndianUnicode.GetBytes(value);
                try
                {
                    // The reserved text is a ^-separated list read by position. Each slot has its
                    // own try, so a missing index or unparseable text resets only that one field.
                    // For example, True^False^True^30 gives HasWebRequest true, HasWebVersion
                    // false, HasMobileVersion true and 30 remaining days, and
                    // HasThirdPartyWebservice false because index 5 does not exist.
                    string[] arrayString = value.Split('^');
                    if (arrayString.Length != 0)
                    {
                        try
                        {
                            ETSTimeAttendanceLockAdapter.HasWebRequest = Convert.ToBoolean(arrayString[0]);
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.HasWebRequest = false;
                        } 
                        try
                        {
                            ETSTimeAttendanceLockAdapter.HasWebVersion = Convert.ToBoolean(arrayString[1]);
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.HasWebVersion = false;
                        }
                        try
                        {
                            ETSTimeAttendanceLockAdapter.HasMobileVersion = Convert.ToBoolean(arrayString[2]);
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.HasMobileVersion = false;
                        }
                        try
                        {
                            ETSTimeAttendanceLockAdapter.MobileVersionActivityRemainDays = Convert.ToInt32(arrayString[3]);
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.MobileVersionActivityRemainDays = 0;
                        }
                        try
                        {
                            // Positions 4 and 6 are never read; after slot 3 the next slots used
                            // are 5 and then 7.
                            ETSTimeAttendanceLockAdapter.HasThirdPartyWebservice = Convert.ToBoolean(arrayString[5]);
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.HasThirdPartyWebservice = false;
                        }
                        try
                        {
                            ETSTimeAttendanceLockAdapter.TAMobileUsersCount = Convert.ToInt32(arrayString[7]);
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.TAMobileUsersCount = 0;
                        }
                        try
                        {
                            ETSTimeAttendanceLockAdapter.UseBasicWorkday = Convert.ToBoolean(arrayString[8]);
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.UseBasicWorkday = false;
                        }
                        try
                        {
                            ETSTimeAttendanceLockAdapter.HasStandby = Convert.ToBoolean(arrayString[9]);
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.HasStandby = false;
                        }
                        try
                        {
                            ETSTimeAttendanceLockAdapter.IORecordWithGPS = Convert.ToBoolean(arrayString[10]);
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.IORecordWithGPS = false;
                        }
                        try
                        {
                            ETSTimeAttendanceLockAdapter.IsHolding = Convert.ToBoolean(arrayString[11]);
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.IsHolding = false;
                        }
                        try
                        {
                            ETSTimeAttendanceLockAdapter.HasGeoLocationRegistrationModule = Convert.ToBoolean(arrayString[12]);
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.HasGeoLocationRegistrationModule = false;
                        }
                        try
                        {
                            ETSTimeAttendanceLockAdapter.HasManagementDashboard = Convert.ToBoolean(arrayString[13]);
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.HasManagementDashboard = false;
                        }
                        try
                        {
                            ETSTimeAttendanceLockAdapter.HasNotificationPanelModule = Convert.ToBoolean(arrayString[14]);
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.HasNotificationPanelModule = false;
                        }
                        try
                        {
                            ETSTimeAttendanceLockAdapter.HasEmailSendingModule = Convert.ToBoolean(arrayString[15]);
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.HasEmailSendingModule = false;
                        }
                        try
                        {
                            ETSTimeAttendanceLockAdapter.HasMissionCostDetail = Convert.ToBoolean(arrayString[16]);
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.HasMissionCostDetail = false;
                        }
                        try
                        {
                            ETSTimeAttendanceLockAdapter.HoldingCount = Convert.ToInt32(arrayString[17]);
                        }
                        catch
                        {
                            // Unlike the other numeric slots, a missing or bad holding count falls
                            // back to 1, not 0.
                            ETSTimeAttendanceLockAdapter.HoldingCount = 1;
                        }
                        try
                        {
                            ETSTimeAttendanceLockAdapter.HasMeritPay = Convert.ToBoolean(arrayString[18]);
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.HasMeritPay = false;
                        }
                        try
                        {
                            ETSTimeAttendanceLockAdapter.HasClientele = Convert.ToBoolean(arrayString[19]);
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.HasClientele = false;
                        }
                        try
                        {
                            ETSTimeAttendanceLockAdapter.HasCeremony = Convert.ToBoolean(arrayString[20]);
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.HasCeremony = false;
                        }
                        try
                        {
                            ETSTimeAttendanceLockAdapter.HasExitOfGoods = Convert.ToBoolean(arrayString[21]);
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.HasExitOfGoods = false;
                        }
                        //GeoFence Settings
                        try
                        {
                            // Slots 37 to 40 are themselves %-separated groups. Here the third
                            // part is the geofence count, so x%y%4 gives 4, and a group with fewer
                            // than three parts lands in the catch and gives 0. When slot 37 is
                            // absent or has no %, GeoFenceCount is not assigned and keeps its
                            // previous value.
                            if (arrayString.Length > 37 && arrayString[37].Contains("%"))
                            {
                                string[] geoFenceSettings = arrayString[37].Split('%');
                                ETSTimeAttendanceLockAdapter.GeoFenceCount = Convert.ToInt32(geoFenceSettings[2]);
                            }
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.GeoFenceCount = 0;
                        }

                        //Notification Settings
                        try
                        {
                            // Only the first %-part of slot 38 is read, as a boolean. A missing
                            // slot, or one without %, leaves HasNotificationSendSms untouched.
                            if (arrayString.Length > 38 && arrayString[38].Contains("%"))
                            {
                                string[] notificationSettings = arrayString[38].Split('%');
                                if (notificationSettings.Length != 0)
                                    ETSTimeAttendanceLockAdapter.HasNotificationSendSms = Convert.ToBoolean(notificationSettings[0]);
                            }
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.HasNotificationSendSms = false;
                        }

                        //AttendanceControl Settings 
                        try
                        {
                            // Uses the same pattern with slot 39: the first %-part sets
                            // HasAttendanceControl, and a missing slot or one without % leaves the
                            // field as it was.
                            if (arrayString.Length > 39 && arrayString[39].Contains("%"))
                            {
                                string[] AttendanceControlSetting = arrayString[39].Split('%');
                                if (AttendanceControlSetting.Length != 0)
                                {
                                    ETSTimeAttendanceLockAdapter.HasAttendanceControl = Convert.ToBoolean(AttendanceControlSetting[0]);
                                }
                            }
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.HasAttendanceControl = false;
                        }

                        //AI Settings
                        try
                        {
                            // HasTimeAttendanceAI must be set here before slots 41 to 44 are read,
                            // because those AI flags are forced to false whenever it is false.
                            if (arrayString.Length > 40 && arrayString[40].Contains("%"))
                            {
                                string[] AITimeAttendanceSetting = arrayString[40].Split('%');
                                if (AITimeAttendanceSetting.Length != 0)
                                {
                                    ETSTimeAttendanceLockAdapter.HasTimeAttendanceAI = Convert.ToBoolean(AITimeAttendanceSetting[0]);
                                }
                            }
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.HasTimeAttendanceAI = false;
                        }
                        try
                        {
                            if (arrayString.Length > 41 && !string.IsNullOrEmpty(arrayString[41]))
                            {
                                // This flag becomes false when HasTimeAttendanceAI is false, even
                                // if the slot says True. An absent or empty slot leaves the flag
                                // unchanged. The same rule applies to slots 42 to 44.
                                ETSTimeAttendanceLockAdapter.AIHasRunCommands = ETSTimeAttendanceLockAdapter.HasTimeAttendanceAI ? Convert.ToBoolean(arrayString[41]) : false;
                            }
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.AIHasRunCommands = false;
                        }

                        try
                        {
                            if (arrayString.Length > 42 && !string.IsNullOrEmpty(arrayString[42]))
                            {
                                ETSTimeAttendanceLockAdapter.AIHasRunFunctions = ETSTimeAttendanceLockAdapter.HasTimeAttendanceAI ? Convert.ToBoolean(arrayString[42]) : false;
                            }
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.AIHasRunFunctions = false;
                        }

                        try
                        {
                            if (arrayString.Length > 43 && !string.IsNullOrEmpty(arrayString[43]))
                            {
                                ETSTimeAttendanceLockAdapter.AIHasPublicFAQ = ETSTimeAttendanceLockAdapter.HasTimeAttendanceAI ? Convert.ToBoolean(arrayString[43]) : false;
                            }
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.AIHasPublicFAQ = false;
                        }

                        try
                        {
                            if (arrayString.Length > 44 && !string.IsNullOrEmpty(arrayString[44]))
                            {
                                ETSTimeAttendanceLockAdapter.AIHasPlaySound = ETSTimeAttendanceLockAdapter.HasTimeAttendanceAI ? Convert.ToBoolean(arrayString[44]) : false;
                            }
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.AIHasPlaySound = false;
                        }

                        try
                        {
                            if (arrayString.Length > 45 && !string.IsNullOrEmpty(arrayString[45]))
                            {
                                // Slots 45 and 46 do not depend on the AI switch. An absent or
                                // empty slot again leaves the field unchanged, and only
                                // unparseable text resets it to false.
                                ETSTimeAttendanceLockAdapter.HasThirdPartyWebserviceForWinpay = Convert.ToBoolean(arrayString[45]);
                            }
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.HasThirdPartyWebserviceForWinpay = false;
                        }
                        try
                        {
                            if (arrayString.Length > 46 && !string.IsNullOrEmpty(arrayString[46]))
                            {
                                ETSTimeAttendanceLockAdapter.HasThirdPartyWebserviceForResturant = Convert.ToBoolean(arrayString[46]);
                            }
                        }
                        catch
                        {
                            ETSTimeAttendanceLockAdapter.HasThirdPartyWebserviceForResturant = false;
                        }
                    }
                }
                catch
                {
                    // This catch is the fallback if anything escapes the per-slot handlers: every
                    // listed flag and count drops to its default. HoldingCount is not in the list
                    // and keeps whatever it had.
                    ETSTimeAttendanceLockAdapter.HasWebVersion = false;
                    ETSTimeAttendanceLockAdapter.HasWebRequest = false;
                    ETSTimeAttendanceLockAdapter.HasMobileVersion = false;
                    ETSTimeAttendanceLockAdapter.MobileVersionActivityRemainDays = 0;
                    ETSTimeAttendanceLockAdapter.HasThirdPartyWebservice = false;
                    ETSTimeAttendanceLockAdapter.TAMobileUsersCount = 0;
                    ETSTimeAttendanceLockAdapter.UseBasicWorkday = false;
                    ETSTimeAttendanceLockAdapter.HasStandby = false;
                    ETSTimeAttendanceLockAdapter.IORecordWithGPS = false;
                    ETSTimeAttendanceLockAdapter.IsHolding = false;
                    ETSTimeAttendanceLockAdapter.HasGeoLocationRegistrationModule = false;
                    ETSTimeAttendanceLockAdapter.HasManagementDashboard = false;
                    ETSTimeAttendanceLockAdapter.HasNotificationPanelModule = false;
                    ETSTimeAttendanceLockAdapter.HasEmailSendingModule = false;
                    ETSTimeAttendanceLockAdapter.HasMissionCostDetail = false;
                    ETSTimeAttendanceLockAdapter.HasMeritPay = false;
                    ETSTimeAttendanceLockAdapter.HasClientele = false;
                    ETSTimeAttendanceLockAdapter.HasCeremony = false;
                    ETSTimeAttendanceLockAdapter.HasExitOfGoods = false;
                    ETSTimeAttendanceLockAdapter.HasNotificationSendSms = false;
                    ETSTimeAttendanceLockAdapter.HasClockToolsPermission = false;
                    ETSTimeAttendanceLockAdapter.GeoFenceCount = 0;
                    ETSTimeAttendanceLockAdapter.HasAttendanceControl = false;
                    ETSTimeAttendanceLockAdapter.HasTimeAttendanceAI = false;
                    ETSTimeAttendanceLockAdapter.AIHasPlaySound = false;
                    ETSTimeAttendanceLockAdapter.AIHasPublicFAQ = false;
                    ETSTimeAttendanceLockAdapter.AIHasRunCommands = false;
                    ETSTimeAttendanceLockAdapter.AIHasRunFunctions = false;
                    ETSTimeAttendanceLockAdapter.HasThirdPartyWebserviceForWinpay = false;
                    ETSTimeAttendanceLockAdapter.HasThirdPartyWebserviceForResturant = false;
                }
            }
            else
            {
                // With no reserved text, the byte array becomes empty and every flag resets.
                // ReservedItemsLen is not touched here and keeps its earlier value.
                ReservedItemsByte = System.Text.Encoding.BigEndianUnicode.GetBytes(string.Empty);
                ETSTimeAttendanceLockAdapter.HasWebVersion = false;
                ETSTimeAttendanceLockAdapter.HasWebRequest = false;
                ETSTimeAttendanceLockAdapter.HasMobileVersion = false;
                ETSTimeAttendanceLockAdapter.MobileVersionActivityRemainDays = 0;
                ETSTimeAttendanceLockAdapter.HasThirdPartyWebservice = false;
                ETSTimeAttendanceLockAdapter.TAMobileUsersCount = 0;
                ETSTimeAttendanceLockAdapter.UseBasicWorkday = false;
                ETSTimeAttendanceLockAdapter.HasStandby = false;
                ETSTimeAttendanceLockAdapter.IORecordWithGPS = false;
                ETSTimeAttendanceLockAdapter.IsHolding = false;
                ETSTimeAttendanceLockAdapter.HasGeoLocationRegistrationModule = false;
                ETSTimeAttendanceLockAdapter.HasManagementDashboard = false;
                ETSTimeAttendanceLockAdapter.HasNotificationPanelModule = false;
                ETSTimeAttendanceLockAdapter.HasEmailSendingModule = false;
                ETSTimeAttendanceLockAdapter.HasMissionCostDetail = false;
                ETSTimeAttendanceLockAdapter.HasMeritPay = false;
                ETSTimeAttendanceLockAdapter.HasClientele = false;
                ETSTimeAttendanceLockAdapter.HasCeremony = false;
                ETSTimeAttendanceLockAdapter.HasExitOfGoods = false;
                ETSTimeAttendanceLockAdapter.HasNotificationSendSms = false;
                ETSTimeAttendanceLockAdapter.HasClockToolsPermission = false;
                ETSTimeAttendanceLockAdapter.GeoFenceCount = 0;
                ETSTimeAttendanceLockAdapter.HasAttendanceControl = false;
                ETSTimeAttendanceLockAdapter.HasTimeAttendanceAI = false;
                ETSTimeAttendanceLockAdapter.AIHasPlaySound = false;
                ETSTimeAttendanceLockAdapter.AIHasPublicFAQ = false;
                ETSTimeAttendanceLockAdapter.AIHasRunCommands = false;
                ETSTimeAttendanceLockAdapter.AIHasRunFunctions = false;
                ETSTimeAttendanceLockAdapter.HasThirdPartyWebserviceForWinpay = false;
                ETSTimeAttendanceLockAdapter.HasThirdPartyWebserviceForResturant = false;
            }
            // Any call that gets this far ties the base instance limits to this module's clerk and
            // service counts. This replaces whatever an earlier Set method wrote to
            // MaxApplicationInstanceCount.
            MaxApplicationInstanceCount = ETSTimeAttendanceLockAdapter.NumberOfClerk;
            MaxETSServiceInstanceCount_TimeAttendance = ETSTimeAttendanceLockAdapter.NumberOfInstanceTAService;
        }
        /// <summary>
        /// Fills the employee module the same way, but the reserved text always comes from
        /// RESERVEDITEMSBYTE regardless of ApplicationType, and only slots 0, 2, 3 and 7 are read.
        /// </summary>
        private void SetETSEmployeeLockAdapterProperties(Dictionary<string, string> dictionary)
        {
            if (ETSEmployeeLockAdapter == null)
                return;
            string value = string.Empty;
            if (dictionary == null)
                return;

            dictionary.TryGetValue("NUMBEROFCLERK", out value);
            ETSEmployeeLockAdapter.NumberOfClerk = string.IsNullOrEmpty(value) ? Convert.ToUInt16("0") : Convert.ToUInt16(value);
            dictionary.TryGetValue("NUMBEROFPERSON", out value);
            // NumberOfPerson is parsed as UInt32, so it accepts counts above the 65535 ceiling of
            // the UInt16 clerk and service counts.
            ETSEmployeeLockAdapter.NumberOfPerson = string.IsNullOrEmpty(value) ? 0 : Convert.ToUInt32(value);
            dictionary.TryGetValue("NUMBEROFSERVICEINSTANCE", out value);
            ETSEmployeeLockAdapter.NumberOfInstanceEmployeeService = string.IsNullOrEmpty(value) ? Convert.ToUInt16(0) : Convert.ToUInt16(value);
            dictionary.TryGetValue("RESERVEDITEMSBYTE", out value);
            if (value != null && value != "0" && !string.IsNullOrEmpty(value))
            {
                ReservedItemsLen = value.Length;
                ReservedItemsByte = System.Text.Encoding.BigEndianUnicode.GetBytes(value);
                try
                {
                    string[] arrayString = value.Split('^');
                    if (arrayString.Length != 0)
                    {
                        // Slot 0 has no try of its own. A value other than true or false jumps to
                        // the outer catch, which resets every employee flag, and slots 2, 3 and 7
                        // are then never read.
                        ETSEmployeeLockAdapter.HasWebVersion = Convert.ToBoolean(arrayString[0]);
                        try
                        {
                            // Slot 1 is skipped. Slots 2 and 3 each fall back to false
                            // independently.
                            ETSEmployeeLockAdapter.HasKargozini = Convert.ToBoolean(arrayString[2]);
                        }
                        catch
                        {
                            ETSEmployeeLockAdapter.HasKargozini = false;
                        }
                        try
                        {
                            ETSEmployeeLockAdapter.HasEvaluation = Convert.ToBoolean(arrayString[3]);
                        }
                        catch
                        {
                            ETSEmployeeLockAdapter.HasEvaluation = false;
                        }
                        try
                        {
                            // Slot 7 is a %-group whose first part is the payroll flag, so True%5
                            // gives HasPayroll true. Without a slot 7, or without a % in it,
                            // HasPayroll is not assigned.
                            if (arrayString.Length > 7 && arrayString[7].Contains("%"))
                            {
                                string[] arrViolation = arrayString[7].Split('%');
                                if (arrViolation.Length != 0)
                                    ETSEmployeeLockAdapter.HasPayroll = Convert.ToBoolean(arrViolation[0]);
                            }
                        }
                        catch
                        {
                            ETSEmployeeLockAdapter.HasPayroll = false;
                        }
                    }
                }
                catch
                {
                    ETSEmployeeLockAdapter.HasWebVersion = false;
                    ETSEmployeeLockAdapter.HasKargozini = false;
                    ETSEmployeeLockAdapter.HasEvaluation = false;
                    ETSEmployeeLockAdapter.HasPayroll = false;
                    ETSEmployeeLockAdapter.HasClockToolsPermission = false;
                }
            }
            else
            {
                // With no reserved text, the byte array is emptied and all employee flags are
                // switched off. ReservedItemsLen keeps its previous value.
                ReservedItemsByte = System.Text.Encoding.BigEndianUnicode.GetBytes(string.Empty);
                ETSEmployeeLockAdapter.HasWebVersion = false;
                ETSEmployeeLockAdapter.HasClockToolsPermission = false;
                ETSEmployeeLockAdapter.HasKargozini = false;
                ETSEmployeeLockAdapter.HasEvaluation = false;
                ETSEmployeeLockAdapter.HasPayroll = false;
            }
            // Both this method and the time-attendance method assign MaxApplicationInstanceCount
            // from their own clerk count, so whichever runs last sets it.
            MaxApplicationInstanceCount = ETSEmployeeLockAdapter.NumberOfClerk;
            MaxETSServiceInstanceCount_Employee = ETSEmployeeLockAdapter.NumberOfInstanceEmployeeService;
        }

        /// <summary>
        /// Fills the clock count and the shared reserved-item fields. The reserved key follows the
        /// same ApplicationType rule as time attendance, using RESERVEDITEMSBYTE_FM for ETS and
        /// ETSWeb.
        /// </summary>
        private void SetFaceManagementLockAdapterProperties(Dictionary<string, string> dictionary)
        {
            if (ETSFaceManagementLockAdaptor == null)
                return;
            string value = string.Empty;
            if (dictionary == null)
                return;
            dictionary.TryGetValue("NUMBEROFCLOCK", out value);
            // This line sits outside the try. A missing key gives 0 because Convert.ToInt32 maps a
            // null string to 0, but an empty or non-numeric value throws out of the method.
            ETSFaceManagementLockAdaptor.NumberOfClock = Convert.ToInt32(value);
            try
            {

                if (ApplicationType == Briraria.LockAdaptor.ApplicationType.ETS || ApplicationType == Briraria.LockAdaptor.ApplicationType.ETSWeb)
                {
                    dictionary.TryGetValue("RESERVEDITEMSBYTE_FM", out value);
                }
                else
                {
                    dictionary.TryGetValue("RESERVEDITEMSBYTE", out value);
                }
                // A missing, empty or 0 value empties the byte array and leaves ReservedItemsLen
                // unchanged, the same rule as the time-attendance and employee methods.
                if (value != null && value != "0" && !string.IsNullOrEmpty(value))
                {
                    ReservedItemsLen = value.Length;
                    ReservedItemsByte = System.Text.Encoding.BigEndianUnicode.GetBytes(value);
                }
                else
                    ReservedItemsByte = System.Text.Encoding.BigEndianUnicode.GetBytes(string.Empty);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the panel flags with Convert.ToBoolean, which turns a missing key (null) into
        /// false but throws for an empty string, such as a HASEMPLOYEEPANEL= segment with no value.
        /// These reads sit outside the try, so such a failure leaves the method. The reserved text
        /// always comes from RESERVEDITEMSBYTE_PP, whatever the ApplicationType.
        /// </summary>
        private void SetPersonelPanelLockAdapterProperties(Dictionary<string, string> dictionary)
        {
            if (ETSPersonelPanelLockAdaptor == null)
                return;
            string value = string.Empty;
            if (dictionary == null)
                return;
            dictionary.TryGetValue("HASEMPLOYEEPANEL", out value);
            ETSPersonelPanelLockAdaptor.HasEmployeePanel = Convert.ToBoolean(value);
            dictionary.TryGetValue("HASTIMEATTENDANCEPANEL", out value);
            ETSPersonelPanelLockAdaptor.HasTimeAttendancePanel = Convert.ToBoolean(value);
            dictionary.TryGetValue("HASRESTURANTPANEL", out value);
            ETSPersonelPanelLockAdaptor.HasResturantPanel = Convert.ToBoolean(value);
            dictionary.TryGetValue("HASCLINETELEPANEL", out value);
            ETSPersonelPanelLockAdaptor.HasClinetelePanel = Convert.ToBoolean(value);
            dictionary.TryGetValue("HASMOBILEVERSION", out value);
            ETSPersonelPanelLockAdaptor.HasMobileVersion = Convert.ToBoolean(value);
            dictionary.TryGetValue("MOBILEVERSIONACTIVITYREMAINDAYS", out value);
            // Only the remaining-days count treats an empty value as 0 instead of throwing.
            ETSPersonelPanelLockAdaptor.MobileVersionActivityRemainDays = string.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value);
            try
            {
                dictionary.TryGetValue("RESERVEDITEMSBYTE_PP", out value);
                if (value != null && value != "0" && !string.IsNullOrEmpty(value))
                {
                    ReservedItemsLen = value.Length;
                    ReservedItemsByte = System.Text.Encoding.BigEndianUnicode.GetBytes(value);
                }
                else
                    ReservedItemsByte = System.Text.Encoding.BigEndianUnicode.GetBytes(string.Empty);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Follows the panel method's pattern: four flags through Convert.ToBoolean, where a
        /// missing key gives false and an empty value throws. The reserved text then comes from
        /// RESERVEDITEMSBYTE_DA for any ApplicationType.
        /// </summary>
        private void SetDashboardLockAdapterProperties(Dictionary<string, string> dictionary)
        {
            if (ETSDashboardLockAdaptor == null)
                return;
            string value = string.Empty;
            if (dictionary == null)
                return;
            dictionary.TryGetValue("HASEMPLOYEEDASHBOARD", out value);
            ETSDashboardLockAdaptor.HasEmployeeDashboard = Convert.ToBoolean(value);
            dictionary.TryGetValue("HASTIMEATTENDANCEDASHBOARD", out value);
            ETSDashboardLockAdaptor.HasTimeAttendanceDashboard = Convert.ToBoolean(value);
            dictionary.TryGetValue("HASRESTURANTDASHBOARD", out value);
            ETSDashboardLockAdaptor.HasResturantDashboard = Convert.ToBoolean(value);
            dictionary.TryGetValue("HASCLINETELEDASHBOARD", out value);
            ETSDashboardLockAdaptor.HasClineteleDashboard = Convert.ToBoolean(value);
            try
            {
                dictionary.TryGetValue("RESERVEDITEMSBYTE_DA", out value);
                if (value != null && value != "0" && !string.IsNullOrEmpty(value))
                {
                    ReservedItemsLen = value.Length;
                    ReservedItemsByte = System.Text.Encoding.BigEndianUnicode.GetBytes(value);
                }
                else
                    ReservedItemsByte = System.Text.Encoding.BigEndianUnicode.GetBytes(string.Empty);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads two messenger flags with the same null-gives-false, empty-throws behaviour, then
        /// takes the reserved text from RESERVEDITEMSBYTE_ME for any ApplicationType.
        /// </summary>
        private void SetMessengerLockAdapterProperties(Dictionary<string, string> dictionary)
        {
            if (ETSMessengerLockAdaptor == null)
                return;
            string value = string.Empty;
            if (dictionary == null)
                return;
            dictionary.TryGetValue("HASSENDSMSMESSENGER", out value);
            ETSMessengerLockAdaptor.HasSendSMSMessenger = Convert.ToBoolean(value);
            dictionary.TryGetValue("HASSENDEMAILMESSENGER", out value);
            ETSMessengerLockAdaptor.HasSendEmailMessenger = Convert.ToBoolean(value);
            try
            {
                dictionary.TryGetValue("RESERVEDITEMSBYTE_ME", out value);
                if (value != null && value != "0" && !string.IsNullOrEmpty(value))
                {
                    ReservedItemsLen = value.Length;
                    ReservedItemsByte = System.Text.Encoding.BigEndianUnicode.GetBytes(value);
                }
                else
                    ReservedItemsByte = System.Text.Encoding.BigEndianUnicode.GetBytes(string.Empty);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// AllowedKnowledgeBasesCount is converted outside the try, so a missing key yields 0 while
        /// empty or non-numeric text throws. The reserved text follows the ApplicationType rule,
        /// using RESERVEDITEMSBYTE_AI for ETS and ETSWeb and the plain key otherwise.
        /// </summary>
        private void SetAILockAdapterProperties(Dictionary<string, string> dictionary)
        {
            if (ETSAILockAdaptor == null)
                return;
            string value = string.Empty;
            if (dictionary == null)
                return;
            dictionary.TryGetValue("ALLOWEDKNOWLEDGEBASESCOUNT", out value);
            ETSAILockAdaptor.AllowedKnowledgeBasesCount = Convert.ToInt32(value);
            try
            {
                if (ApplicationType == Briraria.LockAdaptor.ApplicationType.ETS || ApplicationType == Briraria.LockAdaptor.ApplicationType.ETSWeb)
                {
                    dictionary.TryGetValue("RESERVEDITEMSBYTE_AI", out value);
                }
                else
                {
                    dictionary.TryGetValue("RESERVEDITEMSBYTE", out value);
                }
                // The shared reserved fields keep this module's text only if no other Set method
                // runs after this one.
                if (value != null && value != "0" && !string.IsNullOrEmpty(value))
                {
                    ReservedItemsLen = value.Length;
                    ReservedItemsByte = System.Text.Encoding.BigEndianUnicode.GetBytes(value);
                }
                else
                    ReservedItemsByte = System.Text.Encoding.BigEndianUnicode.GetBytes(string.Empty);
            }
            catch (Exception)
            {
            }
        }

        
    }
}
