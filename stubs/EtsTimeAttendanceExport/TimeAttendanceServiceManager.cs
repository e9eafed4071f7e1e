// Stand-in for the ETS time-attendance export library (the maker's library is not in the tree).
// It reads the ETS end point of a clock group from table EtsTimeAttendance and talks JSON over
// HTTP to the ETS service at http://EndPointIP:Port/ with Basic authentication:
//   GET  api/TestConnection                          -> true
//   GET  api/ValidCards?regionId=N                   -> ["PerNo,FullName,KartNo,Section,WorkGroup,Gender,SectionId,WorkGroupId", ...]
//   GET  api/UserData?regionId=N&cardNo=C&dateTime=D -> "text about the person"
//   POST api/Records {CardNo, DateTime, IoType, HardwareCode, HardwareName} -> true
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using BRIRARIA.DataAccessLayer.Hardware;
using BRIRARIA.Utils;
using BrirariaClocks;

namespace EtsTimeAttendanceExport
{
    public class TimeAttendanceServiceManager : IDisposable
    {
        private string _ip;
        private int _port;
        private string _userName;
        private string _password;
        private bool _loaded;

        public TimeAttendanceServiceManager()
        {
        }

        public TimeAttendanceServiceManager(string ip, int port, string userName, string password)
        {
            _ip = ip;
            _port = port;
            _userName = userName;
            _password = password;
            _loaded = true;
        }

        public int HardwareGroupsId { get; set; }

        /// <summary>
        /// "ETS: http://ip:port/" once an end point is known, otherwise empty.
        /// </summary>
        public string ServiceEndpointInfo => _loaded ? $"ETS time attendance output : {BaseAddress}" : string.Empty;

        private string BaseAddress => $"http://{_ip}:{_port}/";

        /// <summary>
        /// Reads the active ETS end point of the group HardwareGroupsId.
        /// </summary>
        public void Load(string connectionString)
        {
            _loaded = false;
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(
                "SELECT TOP 1 EndPointIP, Port, UserName, Password FROM EtsTimeAttendance WHERE HardwareGroupId = @HardwareGroupId AND IsActive = 1",
                connection))
            {
                command.Parameters.AddWithValue("@HardwareGroupId", HardwareGroupsId);
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                        return;
                    _ip = reader["EndPointIP"] as string;
                    _port = Convert.ToInt32(reader["Port"]);
                    _userName = reader["UserName"] as string;
                    // Stored encrypted by the manager (FrmEtsTimeAttendance), with the key its readers use.
                    _password = Crypto.RijndaelDecrypt(reader["Password"] as string, "BRIRARIA.HardwareManager" + _userName?.Trim());
                    _loaded = !string.IsNullOrEmpty(_ip);
                }
            }
        }

        /// <summary>
        /// True when an end point is loaded and the service answers.
        /// </summary>
        public bool Initialize()
        {
            return _loaded && TestConnection(false);
        }

        public bool TestConnection(bool throwOnError = true)
        {
            try
            {
                return JsonConvert.DeserializeObject<bool>(Call("GET", "api/TestConnection", null));
            }
            catch (Exception)
            {
                if (throwOnError)
                    throw;
                return false;
            }
        }

        public List<string> GetValidCardList(int regionId)
        {
            return JsonConvert.DeserializeObject<List<string>>(Call("GET", "api/ValidCards?regionId=" + regionId, null));
        }

        public string GetUserData(int regionId, string cardNo, DateTime cardDateTime)
        {
            var query = "api/UserData?regionId=" + regionId + "&cardNo=" + Uri.EscapeDataString(cardNo ?? string.Empty) +
                        "&dateTime=" + Uri.EscapeDataString(cardDateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            return JsonConvert.DeserializeObject<string>(Call("GET", query, null));
        }

        /// <summary>
        /// Sends one record; true when the service stored it.
        /// </summary>
        public bool SaveRecord(string cardNo, DateTime dateTime, int ioType, int hardwareCode, string hardwareName)
        {
            var body = JsonConvert.SerializeObject(new
            {
                CardNo = cardNo,
                DateTime = dateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                IoType = ioType,
                HardwareCode = hardwareCode,
                HardwareName = hardwareName
            });
            return JsonConvert.DeserializeObject<bool>(Call("POST", "api/Records", body));
        }

        /// <summary>
        /// The person of a card as the manager shows it: the service's "PerNo - FullName - Section"
        /// text split into number, name and the extra field; null for an unknown card.
        /// </summary>
        public Models.EtsUserData GetUserData(int regionId, long cardNo, DateTime cardDateTime)
        {
            var text = GetUserData(regionId, cardNo.ToString(CultureInfo.InvariantCulture), cardDateTime);
            if (string.IsNullOrEmpty(text)) return null;
            var parts = text.Split(new[] { " - " }, 3, StringSplitOptions.None);
            return new Models.EtsUserData
            {
                UserNo = parts[0].Trim(),
                UserName = parts.Length > 1 ? parts[1].Trim() : string.Empty,
                ExData1 = parts.Length > 2 ? parts[2].Trim() : string.Empty
            };
        }

        /// <summary>
        /// Sends one clock record as the manager's manual transfer does: RepeatedRecord when the
        /// service had it already, Enter or Exit (by the record's direction, else Unknown) when kept.
        /// </summary>
        public PersistIoRecordReturnTypes SaveRecord(int regionId, int recordId, int hardwareCode, BrirariaClocks.ClockRecord record, HardwareTypes hardwareType)
        {
            if (!SaveRecord(record.ID.ToString(CultureInfo.InvariantCulture), record.DateTime, (int)record.IOType, hardwareCode, hardwareType.ToString()))
                return PersistIoRecordReturnTypes.RepeatedRecord;
            if (record.IOType == IOType.Enter || record.IOType == IOType.IN || record.IOType == IOType.In)
                return PersistIoRecordReturnTypes.Enter;
            if (record.IOType == IOType.Exit || record.IOType == IOType.OUT || record.IOType == IOType.Out)
                return PersistIoRecordReturnTypes.Exit;
            return PersistIoRecordReturnTypes.Unknown;
        }

        private string Call(string method, string path, string body)
        {
            if (!_loaded)
                throw new InvalidOperationException("ETS end point is not loaded");
            using (var client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.Authorization] =
                    "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes((_userName ?? "") + ":" + (_password ?? "")));
                if (method == "GET")
                    return client.DownloadString(BaseAddress + path);
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return client.UploadString(BaseAddress + path, method, body);
            }
        }

        public void Dispose()
        {
            _loaded = false;
        }
    }
}
