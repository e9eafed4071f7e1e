/*
 * Device data-access methods on the LINQ to SQL context. Clock log records are inserted either all
 * at once by bulk copy or one at a time with a duplicate check. Device id, port, type and
 * requester flag are looked up by IP address or serial, mostly through a join of Hardwares with
 * Connections. Person and card values are read with plain ADO.NET commands, and a hardware group
 * is deleted together with its dependent rows. Most lookups catch every exception and return a
 * fixed fallback, so a failure can look like a real result.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using System.Data.EntityClient;
using System.Linq;
using HardwareType = BRIRARIA.DataAccessLayer.Hardware.HardwareTypes;

namespace BRIRARIA.DataAccessLayer.Hardware
{
  public partial class EOSDB : DataContext
  {
    /// <summary>
    /// Writes all records in one SqlBulkCopy call on its own SqlConnection, outside the data
    /// context, so no duplicate check is made, unlike the single-record method. A null or empty
    /// list, or any exception, returns false with a message.
    /// </summary>
    public bool RegisterEClockWebSocketLogRecords(List<EClockDumpingTemp> logRecords, out string errorMessage)
    {
        errorMessage = string.Empty;

        if (logRecords == null || logRecords.Count == 0)
        {
            errorMessage = "No log records to insert.";
            return false;
        }

        try
        {
            // Rows.Add fills values by position, so the order of these columns and the argument
            // order below must stay aligned.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("RecordId", typeof(long));
            dataTable.Columns.Add("DateTime", typeof(DateTime));
            dataTable.Columns.Add("VerifyMode", typeof(int));
            dataTable.Columns.Add("Event", typeof(int));
            dataTable.Columns.Add("IoType", typeof(int));
            dataTable.Columns.Add("HardwareSerial", typeof(string));
            dataTable.Columns.Add("Deliverd", typeof(bool));
            dataTable.Columns.Add("RecordImage", typeof(byte[]));
            dataTable.Columns.Add("DumpingRangeFlag", typeof(bool));

            foreach (var log in logRecords)
            {
                dataTable.Rows.Add(log.RecordId, log.DateTime, log.VerifyMode, log.Event, log.IoType, log.HardwareSerial,
                                   log.Deliverd, log.RecordImage, log.DumpingRangeFlag);
            }

            using (SqlConnection connection = new SqlConnection(EOSDB._ConnectionString))
            {
                connection.Open();
                using (SqlBulkCopy sqlBulkCopy = new SqlBulkCopy(connection))
                {
                    sqlBulkCopy.DestinationTableName = "dbo.EClockDumpingTemp";

                    // Mapping by name keeps the copy independent of the column order in the
                    // destination table.
                    sqlBulkCopy.ColumnMappings.Add("RecordId", "RecordId");
                    sqlBulkCopy.ColumnMappings.Add("DateTime", "DateTime");
                    sqlBulkCopy.ColumnMappings.Add("VerifyMode", "VerifyMode");
                    sqlBulkCopy.ColumnMappings.Add("Event", "Event");
                    sqlBulkCopy.ColumnMappings.Add("IoType", "IoType");
                    sqlBulkCopy.ColumnMappings.Add("HardwareSerial", "HardwareSerial");
                    sqlBulkCopy.ColumnMappings.Add("Deliverd", "Deliverd");
                    sqlBulkCopy.ColumnMappings.Add("RecordImage", "RecordImage");
                    sqlBulkCopy.ColumnMappings.Add("DumpingRangeFlag", "DumpingRangeFlag");

                    sqlBulkCopy.WriteToServer(dataTable);
                }
            }

            return true;
        }
        catch (Exception ex)
        {
            errorMessage = "Error registering EClock WebSocket logRecords : " + ex.Message;
            return false;
        }
    }

    /// <summary>
    /// Inserts only when no row has the same RecordId and DateTime. An existing duplicate still
    /// returns true, so true means the record is present after the call. Null input or any
    /// exception returns false.
    /// </summary>
    public bool RegisterEClockWebSocketLogRecord(EClockDumpingTemp logRecord)
    {
      try
      {
        if (logRecord != null)
        {
          if (!EClockDumpingTemp.Any(n => n.RecordId == logRecord.RecordId && n.DateTime == logRecord.DateTime))
          {
            EClockDumpingTemp.InsertOnSubmit(logRecord);
            SubmitChanges();
          }
          return true;
        }
      }
      catch { }
      return false;
    }

    /// <summary>
    /// Returns the DeviceId of the first hardware whose connection IPAddress equals deviceIp, both
    /// trimmed. FirstOrDefault yields 0 when nothing matches, while an exception returns 1.
    /// </summary>
    public int GetDeviceIdByIp(String deviceIp)
    {      
      try
      {
        var hl = Hardwares
          .Join(Connections,
          hd => hd.HardwareId,
          cnn => cnn.Hardware.HardwareId,
          (hd, cnn) => new { hd, cnn })
          .Where(h => h.cnn.IPAddress.Trim().Equals(deviceIp.Trim()))
          .Select(h2 => h2.hd.DeviceId).FirstOrDefault(); 
        return hl;
      }
      catch
      {
        return 1;
      }
    }

    /// <summary>
    /// Lists E500 and E512 devices of the current ServiceId with their serials reduced to digits. A
    /// null or empty nHardserial means no filter. Example: " SN-0123 " becomes "0123" and is parsed
    /// to 123, so the filter list must contain "123", not "0123".
    /// </summary>
    public List<EClockDevice> GetEClockValidSerial(List<string> nHardserial)
    {
        List<EClockDevice> deviceSerials = new List<EClockDevice>();
        try
        {
            var validSerials = Hardwares.Where(n => n != null && n.MultiServiceSettingId == ServiceId &&
                (n.HardwareType == HardwareType.EClock_E500 || n.HardwareType == HardwareType.EClock_E512)).ToList();
            if (validSerials.Count == 0) { return deviceSerials; }
            bool restricted = (nHardserial != null && nHardserial.Count > 0);

            foreach (var val in validSerials)
            {
                // A serial with no digits becomes "0".
                string hSerial = GetNumericChars((val.HardwareSerialNumber ?? string.Empty).Trim()).ToString();
                if (!restricted || nHardserial.Contains(hSerial))
                {
                    deviceSerials.Add(new EClockDevice { DeviceSerial = hSerial, ServiceId = val.MultiServiceSettingId });
                }
            }
        }
        catch (Exception) { }
        return deviceSerials;
    }

    /// <summary>
    /// A serial with no match gives the enum's default value through FirstOrDefault. An exception
    /// returns EClock_E500.
    /// </summary>
    public HardwareType GetDeviceHardwareTypeBySerial(String serialNumber)
    {
      try
      {
        var hl = Hardwares
          .Where(hd => hd.HardwareSerialNumber.Trim().Equals(serialNumber.Trim()))
          .Select(hd => hd.HardwareType).FirstOrDefault();
        return hl;
      }
      catch
      {
        return HardwareType.EClock_E500;
      }
    }

    /// <summary>
    /// Same join and IP match as GetDeviceIdByIp, but returns the connection port; 0 both when
    /// nothing matches and on error.
    /// </summary>
    public int GetDevicePortByIp(String deviceIp)
    {
      try
      {
        var hl = Hardwares
          .Join(Connections,
          hd => hd.HardwareId,
          cnn => cnn.Hardware.HardwareId,
          (hd, cnn) => new { hd, cnn })
          .Where(h => h.cnn.IPAddress.Trim().Equals(deviceIp.Trim()))
          .Select(h2 => h2.cnn.PortNumber).FirstOrDefault();
        return hl;
      }
      catch
      {
        return 0;
      }
    }

    /// <summary>
    /// An IP with no matching connection returns true. A known IP returns IsClientRequester
    /// &amp;&amp; IsActive of the first match, and an exception returns false.
    /// </summary>
    public bool IsClientRequesterAndActive(String ip)
    {
      try
      {
        var hl = Hardwares
          .Join(Connections,
          hd => hd.HardwareId,
          cnn => cnn.Hardware.HardwareId,
          (hd, cnn) => new { hd, cnn })
          .Where(h => h.cnn.IPAddress.Trim().Equals(ip.Trim()))
          .Select(h2 => h2.hd.IsClientRequester && h2.hd.IsActive);
      
        // hl is a query and never null. Count() and FirstOrDefault() each run a separate database
        // query.
        return (hl != null && hl.Count() > 0) ? hl.FirstOrDefault() : true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Returns the Card of the first row for the person as a string, or null when no row exists or
    /// on error. A NULL Card column gives an empty string, because DBNull.ToString() returns "".
    /// </summary>
    public string GetCardIdByID(long id)
    {
        try
        {
            using (SqlConnection connection = new SqlConnection(_ConnectionString))
            using (SqlCommand command = new SqlCommand(@"SELECT TOP (1) Card 
                           FROM ClienteleSentCards 
                           WHERE PersonId = @PersonId", connection))
            {
                command.Parameters.AddWithValue("@PersonId", id);
                connection.Open();
                return command.ExecuteScalar()?.ToString();
            }
        }
        catch (Exception)
        {

        }
        return null;
    }

    /// <summary>
    /// Reverse of GetCardIdByID: looks up PersonId by card, with the same null and empty-string
    /// results.
    /// </summary>
    public string GetPersonIdByCard(string card)
    {
        try
        {
            using (SqlConnection connection = new SqlConnection(_ConnectionString))
            using (SqlCommand command = new SqlCommand(@"SELECT TOP (1) PersonId 
                           FROM ClienteleSentCards 
                           WHERE card = @card", connection))
            {
                command.Parameters.AddWithValue("@card", card);
                connection.Open();
                return command.ExecuteScalar()?.ToString();
            }
        }
        catch (Exception)
        {

        }
        return null;
    }

    /// <summary>
    /// Unlike the IP overload, an unknown device returns false here. The device must be a client
    /// requester with a matching trimmed serial and hardware code, and its IsActive value is
    /// returned.
    /// </summary>
    public bool IsClientRequesterAndActive(String hardwareSerial, int hardwareCode)
    {
      try
      {
        var hl = Hardwares
          .Where((n => n.IsClientRequester && n.HardwareSerialNumber.Trim().Equals(hardwareSerial.Trim()) && n.HardwareCode == hardwareCode));
        
        return (hl != null && hl.Count() > 0) ? hl.FirstOrDefault().IsActive : false;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Port of the connection whose hardware matches both the trimmed serial and deviceId; 0 when
    /// nothing matches or on error.
    /// </summary>
    public int GetTerminalPort(string serialNumber, int deviceId)
    {
      try
      {
        var hl = Hardwares
          .Join(Connections,
          hd => hd.HardwareId,
          cnn => cnn.Hardware.HardwareId,
          (hd, cnn) => new { hd, cnn })
          .Where(n => n.hd.HardwareSerialNumber.Trim().Equals(serialNumber.Trim()) && n.hd.DeviceId == deviceId)
          .Select(a => a.cnn.PortNumber);
        return (hl != null && hl.Count() > 0) ? hl.FirstOrDefault() : 0;
      }
      catch
      {
        return 0;
      }
    }
      
    /// <summary>
    /// Removes every non-digit and parses the rest. Example: "E500-17" becomes "50017" and then
    /// 50017. No digits, or a value beyond long range, leaves 0 because TryParse fails.
    /// </summary>
    private static long GetNumericChars(string inputString)
    {
        long result = 0;
        long.TryParse(Regex.Replace(inputString, "[^\\d]", string.Empty), out result);
        return result;
    }

    /// <summary>
    /// The placeholders {0} to {2} are filled by ExecuteCommand as SQL parameters from description,
    /// tableName and column. The builder must be empty on entry, since text is appended to it.
    /// </summary>
    private void AddColumnDescription(StringBuilder sb, string tableName, string column, string description)
    {
      try
      {
        sb.Append("EXEC sp_addextendedproperty " + Environment.NewLine);
        sb.Append("@name = N'MS_Description', @value = {0}," + Environment.NewLine);
        sb.Append("@level0type = N'Schema',   @level0name = 'dbo'," + Environment.NewLine);
        sb.Append("@level1type = N'Table',    @level1name = {1}," + Environment.NewLine);
        sb.Append("@level2type = N'Column',   @level2name = {2}");
        ExecuteCommand(sb.ToString(), description, tableName, column);
        // Clears the builder so the next call does not append to this statement.
        sb.Length = 0;
      }
      catch { }
    }

    /// <summary>
    /// First throws when no group matches; the catch turns that into null.
    /// </summary>
    public HardwareGroup GetHardwareGroup(int hardwareGroupId)
    {
      try
      {
        return HardwareGroups.First(hg => hg.HardwareGroupId == hardwareGroupId);
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// Like the single-argument overload, but the group must also match the isForHardware flag.
    /// </summary>
    public HardwareGroup GetHardwareGroup(int hardwareGroupId, bool isForHardware)
    {
      try
      {
        return HardwareGroups.First(hg => hg.HardwareGroupId == hardwareGroupId && hg.IsForHardware == isForHardware);
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// Queues deletion of each hardware's connections, read schedules and parking settings, then
    /// the hardware itself, the group's WinKarts, and its DBExports with their fields. It also
    /// deletes the group's time-attendance row. Returns false only when the group is not found;
    /// exceptions are not caught.
    /// </summary>
    public bool DeleteHardwareGroup(int hardwareGroupId)
    {
      HardwareGroup hardwareGroup = GetHardwareGroup(hardwareGroupId);
      if (hardwareGroup != null)
      {      
        #region Delete Hardwares, Connection and HardwareReadSchedule and HardwareParkingSetting

        foreach (Hardware hardware in hardwareGroup.Hardwares)
        {
          foreach (Connection connection in hardware.Connections)
          {
            Connections.DeleteOnSubmit(connection);
          }

          foreach (HardwareReadSchedule hardwareReadSchedule in hardware.ReadSchedules)
          {
            HardwareReadSchedules.DeleteOnSubmit(hardwareReadSchedule);
          }

          foreach (HardwareParkingSetting hardwareParkingSetting in hardware.ParkingSetting)
          {
            HardwareParkingSettings.DeleteOnSubmit(hardwareParkingSetting);
          }

          Hardwares.DeleteOnSubmit(hardware);
        }

        #endregion

        #region Delete Win Karts
        foreach (WinKart winKart in hardwareGroup.WinKarts)
        {
          WinKarts.DeleteOnSubmit(winKart);                   
        }
        #endregion

        #region Delete DbExport and DbExportField

        foreach (DBExport dbExport in hardwareGroup.DBExport)
        {
          foreach (DBExportField dBExportField in dbExport.Fields)
          {
            DBExportFields.DeleteOnSubmit(dBExportField);
          }

          DBExports.DeleteOnSubmit(dbExport);
        }
        #endregion

        #region Delete EtsTimeAttendance

        // A separate entity-framework context removes only the first matching time-attendance row
        // and saves at once, before the LINQ to SQL deletions are submitted, so the two commits
        // are independent.
        using (EOSDBEntities db = EntityContextModel.CreateBrirariaServiceModel(_ConnectionString))
        {
          EtsTimeAttendance timeAttendance = new EtsTimeAttendance();
          timeAttendance = db.EtsTimeAttendances.FirstOrDefault(etsTimeAttendance => etsTimeAttendance.HardwareGroupId == hardwareGroupId);
          if (timeAttendance != null)
          {
            db.EtsTimeAttendances.DeleteObject(timeAttendance);
            db.SaveChanges();
          }
          timeAttendance = null;
        }
        #endregion
        
        // Dependent rows are submitted first and the group row in a second submit, so children are
        // removed before their parent.
        SubmitChanges();
        HardwareGroups.DeleteOnSubmit(hardwareGroup);
        SubmitChanges();
        return true;
      }
      return false;
    }

    public Hardware GetHardware(int hardwareId)
    {
      try
      {
        return Hardwares.First(d => d.HardwareId == hardwareId);
      }
      catch
      {
        return null;
      }
    }
    /// <summary>
    /// Wraps the name in brackets and doubles any ']' so the whole name is read as one quoted
    /// identifier. Any exception returns false.
    /// </summary>
    public bool TrancateTable(string tableName)
    {
      try
      {
         ExecuteCommand("TRUNCATE TABLE [" + tableName.Replace("]", "]]") + "]");
         return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// True only when at least one auto-added holiday row was deleted; zero affected rows also
    /// gives false.
    /// </summary>
    public bool DeleteOfficalHolidaysAutoAddedRecord()
    {
      try
      {
        return 0 < ExecuteCommand("Delete From OfficialHoliday Where AddedManual = 0");
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Keeps update types whose upper-cased name does not contain the filter, ordered by
    /// HardwareTypeId. When hasSpecificType is true the filter is a single space, so names
    /// containing a space are dropped. Otherwise the filter is type upper-cased, so for "eclock"
    /// names containing "ECLOCK" are dropped. Errors return null.
    /// </summary>
    public List<HardwareUpdateType> GetHardwareUpdateTypes(string type, bool hasSpecificType)
    {
       try
       {
         using (EOSDBEntities db = EntityContextModel.CreateBrirariaServiceModel(_ConnectionString))
         {
           return HardwareUpdateTypes.Where(item => !item.HardwareTypesName.ToUpper().Contains(hasSpecificType? " " : type.ToUpper())).OrderBy(item => item.HardwareTypeId).ToList();
         }
       }
       catch
       {
         return null;
       }
    }

    public List<Hardware> GetHardwareByHardwareGroupId(int hardwareGroupId)
    {
      try
      {
        // An error returns an empty list rather than null.
        return Hardwares.Where(c => c.HardwareGroupId == hardwareGroupId).ToList();
      }
      catch
      {
        return new List<Hardware>();
      }
    }

    /// <summary>
    /// Unlike the IP lookups, the serial is compared without trimming. No match gives 0, and an
    /// exception returns 4370.
    /// </summary>
    public int GetHardwarePortBySerial(String deviceSerial)
    {
      try
      {
        var hl = Hardwares
          .Join(Connections,
          hd => hd.HardwareId,
          cnn => cnn.Hardware.HardwareId,
          (hd, cnn) => new { hd, cnn })
          .Where(h => h.hd.HardwareSerialNumber.Equals(deviceSerial))
          .Select(h2 => h2.cnn.PortNumber).FirstOrDefault();
        return hl;
      }
      catch
      {
        return 4370;
      }
    }

    /// <summary>
    /// Inner join, so only log entries whose UserId matches a user appear. Each row is an anonymous
    /// object; errors return null.
    /// </summary>
    public List<object> GetLogHistory()
    {
      try
      {
        return LogHistorys
          .Join(Users,
          logHistory => logHistory.UserId,
          user => user.UserId,
          (logHistory, user) => new
           {
             LogDescription = logHistory.LogDescription,
             LogId = logHistory.LogId,
             LogDateTime = logHistory.LogDateTime,
             LastLoginDateTime = user.LastLoginDateTime,
             UserName = user.UserName
           }).ToList<object>();
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// devicePlatform must not be null, and exceptions are not caught. A name that contains '_' but
    /// not "EClock" is cut to its part before the first underscore, e.g. "ABC_V2" becomes "ABC".
    /// The first platform whose DevicePlatform contains it, ignoring case, is returned, or null.
    /// </summary>
    public HardwareUpdatePlatform GetHardwareUpdatePlatform(String devicePlatform)
    {
      if (devicePlatform.Contains("_") && !devicePlatform.Contains("EClock"))
      {
        devicePlatform = devicePlatform.Split('_')[0];
      }
      return HardwareUpdatePlatforms.Where(n => n.DevicePlatform.ToLower().Contains(devicePlatform.ToLower())).FirstOrDefault() ?? null;
    }
  }
}
