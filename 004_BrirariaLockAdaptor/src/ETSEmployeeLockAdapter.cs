/*
 * Extends the base lock adaptor with employee-system licence limits and feature flags. Each
 * constructor passes the raw lock data to the base and, unless that data is empty, parses the
 * inherited dictionary into clerk, person and service-instance counts, plus flags decoded from a
 * '^'-separated reserved-items string. The parsed counts are then copied into the inherited
 * instance limits. CreateLockData writes the three counts back after the base text, but not the
 * flags or the contract date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace Briraria.LockAdaptor
{
    [Serializable]
    public class ETSEmployeeLockAdapter : LockAdaptor
    {
        /// <summary>
        /// Read from the NUMBEROFCLERK key and copied into MaxApplicationInstanceCount at the end
        /// of parsing.
        /// </summary>
        public ushort NumberOfClerk { get; set; }

        /// <summary>
        /// تعیین حداکثر تعداد پرسنل مجاز
        /// </summary>
        public uint NumberOfPerson { get; set; }

        /// <summary>
        /// تعیین حداکثر تعداد سرویس فروش های همزمان مجاز
        /// </summary>
        public ushort NumberOfInstanceEmployeeService { get; set; }


        /// <summary>
        /// دارای قابلیت های بیشتر
        /// </summary>
        public bool HasWebVersion { get; set; }
        public bool HasKargozini { get; set; }
        public bool HasEvaluation { get; set; }
        public bool HasPayroll { get; set; }
        public bool HasClockToolsPermission { get; set; }

        /// <summary>
        /// Appends the counts under the same keys the parser reads. For example, 5, 200 and 3 give
        /// "&lt;&gt;NUMBEROFCLERK=5&lt;&gt;NUMBEROFPERSON=200&lt;&gt;NUMBEROFSERVICEINSTANCE=3".
        /// </summary>
        protected override string CreateLockData()
        {
            return base.CreateLockData() + string.Format("<>NUMBEROFCLERK={0}<>NUMBEROFPERSON={1}<>NUMBEROFSERVICEINSTANCE={2}", NumberOfClerk, NumberOfPerson, NumberOfInstanceEmployeeService);
        }

        /// <summary>
        /// Holds section 8 of the reserved items as raw text; it stays empty when that section is
        /// missing, blank or equal to "01/01/0001 00:00:00".
        /// </summary>
        public string BackerContractDate { get; set; } = string.Empty;

        public ETSEmployeeLockAdapter(IList<string> listLockData) : base(listLockData)
        {
            // The null-conditional makes a null list compare unequal to 0, so only a non-null
            // empty list returns early; a null list still reaches the parser.
            if (listLockData?.Count == 0) return;

            SetETSEmployeeLockAdapterProperties(dictionary);
        }

        public ETSEmployeeLockAdapter(string lockData) : base(lockData)
        {
            if (string.IsNullOrEmpty(lockData)) return;

            SetETSEmployeeLockAdapterProperties(dictionary);
        }

        private void SetETSEmployeeLockAdapterProperties(Dictionary<string, string> dictionary)
        {

            string value = string.Empty;
            if (dictionary == null) return;
            // TryGetValue leaves value null for a missing key, so each missing count becomes 0. A
            // non-numeric value, or one too large for the target type (above 65535 for ushort),
            // throws out of the constructor because nothing here catches it.
            dictionary.TryGetValue("NUMBEROFCLERK", out value);
            NumberOfClerk = string.IsNullOrEmpty(value) ? Convert.ToUInt16("0") : Convert.ToUInt16(value);

            dictionary.TryGetValue("NUMBEROFPERSON", out value);
            NumberOfPerson = string.IsNullOrEmpty(value) ? 0 : Convert.ToUInt32(value);

            dictionary.TryGetValue("NUMBEROFSERVICEINSTANCE", out value);
            NumberOfInstanceEmployeeService = string.IsNullOrEmpty(value) ? Convert.ToUInt16(0) : Convert.ToUInt16(value);

            dictionary.TryGetValue("RESERVEDITEMSBYTE", out value);
            // The reserved-items text is '^'-separated: section 0 is web version, 2 is Kargozini,
            // 3 is evaluation, 7 is payroll (the part before '%'), and 8 is the contract date.
            // Section 1 and sections 4 to 6 are not read.
            if (value != null && value != "0" && !string.IsNullOrEmpty(value))
            {
                ReservedItemsLen = value.Length;
                // UTF-16 big-endian uses two bytes per character, so "True^0^True" (length 11)
                // yields 22 bytes.
                ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(value);
                try
                {
                    string[] itemSections = value.Split('^');
                    if (itemSections.Length > 0)
                    {
                        // A value other than "true" or "false" (in any case) throws here, and the
                        // outer catch clears every flag.
                        HasWebVersion = Convert.ToBoolean(itemSections[0]);

                        try
                        {
                            // Per-item catches cover a short string or bad text. For
                            // "True^0^False", HasKargozini is false and index 3 is out of range,
                            // so HasEvaluation falls back to false.
                            HasKargozini = Convert.ToBoolean(itemSections[2]);
                        }
                        catch
                        {
                            HasKargozini = false;
                        }

                        try
                        {
                            HasEvaluation = Convert.ToBoolean(itemSections[3]);
                        }
                        catch
                        {
                            HasEvaluation = false;
                        }

                        try
                        {
                            if (itemSections.Length > 7 && itemSections[7].Contains("%"))
                            {
                                string[] payrollValue = itemSections[7].Split('%');
                                if (payrollValue.Length > 0)
                                    HasPayroll = Convert.ToBoolean(payrollValue[0]);
                            }
                        }
                        catch
                        {
                            HasPayroll = false;
                        }
                        BackerContractDate = string.Empty;
                        try
                        {
                            if (itemSections.Length > 8 && !string.IsNullOrWhiteSpace(itemSections[8]))
                            {
                                if (!itemSections[8].Equals("01/01/0001 00:00:00"))
                                    BackerContractDate = itemSections[8];
                            }
                        }
                        catch
                        {
                            BackerContractDate = string.Empty;
                        }
                    }
                }
                catch
                {

                    HasWebVersion = false;
                    HasKargozini = false;
                    HasEvaluation = false;
                    HasPayroll = false;
                    HasClockToolsPermission = false;
                }
            }
            else
            {
                ReservedItemsByte = Encoding.BigEndianUnicode.GetBytes(string.Empty);
                HasWebVersion = false;
                HasClockToolsPermission = false;
                HasKargozini = false;
                HasEvaluation = false;
                HasPayroll = false;
            }
            // Runs on both branches, so the inherited limits always follow the parsed counts.
            MaxApplicationInstanceCount = NumberOfClerk;
            MaxETSServiceInstanceCount_Employee = NumberOfInstanceEmployeeService;


        }
    }
}
