/*
 * Builds a list of hardware records from the database for a user and passes them to
 * ProcessHardwareList as one delimited string. The method first collects the hardware ids the user
 * may see and compares their count with the row count of the hardwares field, stopping when the
 * two match. Otherwise it joins hardware, group and connection rows, copies each row into a
 * HardwareDataRecord, joins the records with "<EHDR>" and hands the string on.
 * NeedUpdateHardwareIds is set whenever that hand-off happens.
 */
namespace BRIRARIA.Utils.Service
{
    using System;
    using System.Linq;
    using System.Text;
    using BRIRARIA.DataAccessLayer.Hardware;
    using System.Collections.Generic;

    public partial class BRIRARIAWinServiceHardwareMonitor
    {
        /// <summary>
        /// Returns false when the id count matches the loaded row count or when any exception is
        /// thrown, and true otherwise, even if nothing was handed on.
        /// </summary>
        public bool ProcessHardwareListDB(User user)
        {
            try
            {
                var hwDataList = new List<HardwareDataRecord>();

                using (var ctx = new EOSDB(ApplicationConnectionStr, false))
                {
                    // Kept as a query rather than a list, so it runs once for Count() and again as
                    // a subquery inside the Contains filter below.
                    IQueryable<int> hardwareIds;

                    // A user of type Unknown sees all hardware passing ConditionAllHardware. Any
                    // other user sees only hardware linked through UserHardwares that is active,
                    // has its thread started and has a MultiServiceSettingId equal to or above
                    // this service's id.
                    if (user.UserType == UserType.Unknown)
                    {
                        hardwareIds = ctx.Hardwares.Where(ConditionAllHardware()).Select(h => h.HardwareId);
                    }
                    else
                    {
                        var serviceId = Common.ServiceId;

                        hardwareIds = ctx.UserHardwares.Join(
                            ctx.Hardwares, 
                            uh => uh.HardwareId, 
                            h => h.HardwareId, 
                            (uh, h) => new { uh, h })
                            .Where(h => h.uh.UserId == user.UserId &&
                                    h.h.ThreadStarted == true &&
                                    h.h.IsActive &&
                                    (h.h.MultiServiceSettingId == serviceId || h.h.MultiServiceSettingId > serviceId))
                            .Select(h=> h.uh.HardwareId);
                    }
                    
                    // Only the counts are compared, so the list is rebuilt when hardware has been
                    // added or removed, but not when one id has replaced another.
                    if (hardwareIds.Count() == this.hardwares.RowCount)
                    { 
                        return false;
                    }

                    // SQL Server's datetime type cannot store dates before 1753-01-01, so this
                    // value is used for a missing hardware DateTime in place of DateTime.MinValue.
                    var sqlMinDate = new DateTime(1753, 1, 1);

                    var result = from h in ctx.Hardwares
                                 where hardwareIds.Contains(h.HardwareId)
                                 join hg in ctx.HardwareGroups on h.HardwareGroupId equals hg.HardwareGroupId
                                 select new
                                 {
                                     h.HardwareId,
                                     h.HardwareName,
                                     h.HardwareGroupId,
                                     HardwareGroupName = hg.HardwareGroupName,
                                     LastHardwareState = h.IsConnected ? HardwareState.Connected : HardwareState.Disconnected,
                                     HardwareType = h.HardwareType,
                                     HardwareCode = h.HardwareCode,
                                     HardwareModel = h.Model ?? string.Empty,
                                     HardwareFirmwareVersion = h.FirmwareVersion ?? string.Empty,
                                     DateTime = (h.DateTime != null && h.DateTime.HasValue ? (DateTime)h.DateTime : sqlMinDate),
                                     LastError = h.LastError,
                                     Status = h.Status,
                                     LastStFaceZDumpedRecordItem = h.LastDumpDateTime,
                                     IsVirtual = h.IsVirtual,
                                     NotUseRangeDumping = h.NotUseRangeDumping,
                                     HardwareSerial = h.HardwareSerialNumber,
                                     h.IsActive,
                                     h.PersistDateTimeUpdate,
                                 };

                    // This is an inner join: hardware with no Connections row is left out, and
                    // hardware with two connections gives two records, one per IP address.
                    var hResult = from temp in result
                                  join c in ctx.Connections on temp.HardwareId equals c.Hardware.HardwareId
                                  select new
                                  {
                                      temp.HardwareId,
                                      temp.HardwareName,
                                      temp.HardwareGroupId,
                                      temp.HardwareGroupName,
                                      temp.LastHardwareState,
                                      temp.HardwareType,
                                      temp.HardwareCode,
                                      temp.HardwareModel,
                                      temp.HardwareFirmwareVersion,
                                      temp.DateTime,
                                      temp.LastError,
                                      temp.Status,
                                      temp.LastStFaceZDumpedRecordItem,
                                      temp.IsVirtual,
                                      temp.NotUseRangeDumping,
                                      temp.HardwareSerial,
                                      HardwareIP = c.IPAddress,
                                      temp.IsActive,
                                      temp.PersistDateTimeUpdate,
                                  };
                    
                    // ToList() runs the query while the context is still open, so the records are
                    // built before the using block disposes it.
                    foreach (var item in hResult.ToList())
                    {
                        // A missing PersistDateTimeUpdate becomes DateTime.MinValue here, unlike
                        // the 1753 default used for DateTime in the query.
                        var record = new HardwareDataRecord
                        {
                            HardwareGroupId = item.HardwareGroupId,
                            HardwareGroupName = item.HardwareGroupName,
                            HardwareId = item.HardwareId,
                            HardwareState = item.LastHardwareState,
                            HardwareType = item.HardwareType,
                            HardwareName = item.HardwareName,
                            HardwareCode = item.HardwareCode,
                            Model = item.HardwareModel ?? string.Empty,
                            FirmwareVersion = item.HardwareFirmwareVersion ?? string.Empty,
                            DateTime = item.DateTime,
                            LastError = item.LastError,
                            Status = string.Empty,
                            HardwareIP = item.HardwareIP,
                            LastDumpedRecord = item.LastStFaceZDumpedRecordItem,
                            IsVirtual = item.IsVirtual,
                            NotUseRangeDumping = item.NotUseRangeDumping,
                            HardwareSerialNumber = item.HardwareSerial,
                            IsActive = item.IsActive,
                            PersistUpdate = item.PersistDateTimeUpdate ?? DateTime.MinValue,
                        };
                        hwDataList.Add(record);
                    }                   
                }

                var buff = new StringBuilder();

                foreach (var item in hwDataList)
                {
                    // Each record is written with its ToString() and followed by the delimiter, so
                    // two records A and B give "A<EHDR>B<EHDR>", ending with a trailing delimiter.
                    buff.Append(item).Append("<EHDR>");
                }

                var buffStr = buff.ToString();

                // An empty list still reaches ProcessHardwareList, with an empty string, when
                // _deleteHardwareIdList holds entries. If that field is null, the null-conditional
                // count is null, the comparison is false, and only a non-empty string triggers the
                // call.
                if (!string.IsNullOrEmpty(buffStr) || _deleteHardwareIdList?.Count > 0)
                {
                    ProcessHardwareList(buffStr);

                    // Set only after ProcessHardwareList returns without throwing.
                    NeedUpdateHardwareIds = true;
                }

                return true;
            }
            catch (Exception ex)
            {
                var m = ex.Message;
                return false;
            }
        }
    }
}
