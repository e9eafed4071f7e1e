/*
 * Sends time-clock attendance records as JSON to an HTTP API protected by a bearer token.
 * WebApiHelper_Dalnotro gets its endpoint and credentials from a WebApiParamDto passed to the
 * constructor, or from Load, which reads the WebApiConfig row matching HardwareGroupsId and
 * decrypts the stored password. GetToken posts form-encoded credentials to TokenUrl, caches the
 * parsed ApiTokenResponse with a locally computed Expiry, and IsTokenExpired checks that expiry
 * against the clock. SendRecordDataToApi needs a cached access token, so GetToken must succeed
 * first; on a 401 it requests a token once and resends. Results come back as HttpStatusCode values
 * with details in ErrorMessageStr, which GetStatusCodeMessage turns into text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;



namespace WebApiHelper.Dalnotro
{

    /// <summary>
    /// Endpoint and credential settings; GetToken sends UserName and Password as client_id and
    /// client_secret, and SendRecordDataToApi posts to PostDataUrl.
    /// </summary>
    public class WebApiParamDto
    {
        public string TokenUrl { get; set; }
        public string RefreshUrl { get; set; }
        public string PostDataUrl { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Scope { get; set; }
        public string GrantType { get; set; }
    }

    /// <summary>
    /// One attendance record, serialized by Json.NET inside ApiDataModel with these property names
    /// as the JSON keys; RecordSource and IoType take the codes returned by GetRecordSourceType and
    /// GetIoType.
    /// </summary>
    public class DataRecord
    {
        public string CardNo { get; set; }
        public string Time { get; set; }
        public int DeviceCode { get; set; }
        public string RecordRawData { get; set; }
        public bool IsMission { get; set; }
        public bool IsLeave { get; set; }
        public bool AbsenceType { get; set; }
        /// <summary>
        /// 1 : FingerPrint
        /// 2 : Card
        /// 3 : Camera
        /// 4 : Password
        /// other : 0
        /// </summary>
        public int RecordSource { get; set; }
        /// <summary>
        /// 1 : Input
        /// 2 : Output
        /// other : 0
        /// </summary>
        public int IoType { get; set; }
        public string PersistOnDateTime { get; set; }
    }

    /// <summary>
    /// Vendor and ContractVersion keep their default values in every payload unless the caller
    /// overwrites them.
    /// </summary>
    public class ApiDataModel
    {
        public List<DataRecord> DataRecords { get; set; }
        public string Vendor { get; set; } = "dorvinex";
        public string ContractVersion { get; set; } = "1.0";
    }

    /// <summary>
    /// The lower-case property names match the token response's JSON keys, so Json.NET maps them
    /// without attributes.
    /// </summary>
    public class ApiTokenResponse
    {
        public string access_token { get; set; }
        public int expires_in { get; set; }
        public string token_type { get; set; }
        public string scope { get; set; }
        /// <summary>
        /// This is set locally in GetToken from the response's expires_in.
        /// </summary>
        public DateTime Expiry { get; set; }
        public string refresh_token { get; set; }
    }

    /// <summary>
    /// The cached token and ErrorMessageStr are shared by all calls on an instance, so each failing
    /// call overwrites the error text left by an earlier one.
    /// </summary>
    public class WebApiHelper_Dalnotro : IDisposable
    {
        private WebApiParamDto _webApiParamDto;

        public WebApiHelper.Dalnotro.ApiTokenResponse ApiTokenResponse { get; private set; }
        private BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.EOSDBEntities _serviceContextModel;
        private BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.WebApiConfig _webApiConfig;
        public BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.WebApiConfig WebApiConfig
        {
            get { return _webApiConfig; }
            private set { _webApiConfig = value; }
        }
        /// <summary>
        /// Must be set before Load, since it selects which WebApiConfig row is read.
        /// </summary>
        public int HardwareGroupsId { get; set; }
        public CultureInfo CultureInfo => _cultureInfo;
        private readonly CultureInfo _cultureInfo = new CultureInfo("en-US");
        public string ErrorMessageStr { get; private set; } = string.Empty;

        public WebApiHelper_Dalnotro()
        {
            _cultureInfo = new CultureInfo("en-US");
            // Pinning the Gregorian calendar keeps the date strings that IsTokenExpired formats
            // and parses independent of the machine's culture settings.
            _cultureInfo.DateTimeFormat.Calendar = new GregorianCalendar();
        }
        public WebApiHelper_Dalnotro(WebApiParamDto webApiParamDto) : this()
        {
            _webApiParamDto = webApiParamDto;
        }

        /// <summary>
        /// Clears the parameters and cached token, so GetToken and SendRecordDataToApi cannot
        /// proceed again until Load supplies new parameters.
        /// </summary>
        public void Dispose()
        {
            _webApiParamDto = null;
            ApiTokenResponse = null;
        }

        /// <summary>
        /// Takes the first config whose HardwareGroupId equals HardwareGroupsId; when none matches,
        /// _webApiParamDto keeps whatever value it had. The context is disposed at the end of the
        /// using block, so _serviceContextModel refers to a disposed context afterwards.
        /// </summary>
        public void Load(string connectionString)
        {
            using (_serviceContextModel =
                   BRIRARIA.DataAccessLayer.Hardware.Entity_Framework.EntityContextModel.CreateBrirariaServiceModel(connectionString))
            {
                _webApiConfig = _serviceContextModel.WebApiConfigs.FirstOrDefault(config => config.HardwareGroupId == HardwareGroupsId );
                if (_webApiConfig != null)
                {
                    // The password is stored encrypted and is decrypted with a key built from a
                    // fixed prefix plus the trimmed user name; an empty stored password becomes an
                    // empty string.
                    _webApiParamDto = new WebApiParamDto
                    {
                        TokenUrl = _webApiConfig.TokenUrl,
                        PostDataUrl = _webApiConfig.PostDataApiUrl,
                        RefreshUrl = _webApiConfig.RefreshTokenUrl,
                        Scope = _webApiConfig.Scope,
                        GrantType = _webApiConfig.GrantType,
                        UserName = _webApiConfig.UserName,
                        Password = !string.IsNullOrEmpty(_webApiConfig.Password) ? BRIRARIA.Utils.Crypto.RijndaelDecrypt(_webApiConfig.Password, "BRIRARIA.HardwareManager" + _webApiConfig.UserName.Trim()) : string.Empty
                    };
                }
            }
        }


        /// <summary>
        /// True when no token is cached. Both times are cut to whole seconds through a formatted
        /// string, and the token counts as expired one minute early: with Expiry 10:00:00, at
        /// 09:59:00 the test 09:59:00 &gt; 09:59:00 fails and it is expired, while at 09:58:59 it
        /// is still valid.
        /// </summary>
        public bool IsTokenExpired
        {
            get
            {
                if (ApiTokenResponse != null)
                {
                    var expiryDateTime = DateTime.Parse(ApiTokenResponse.Expiry.ToString("yyyy/MM/dd HH:mm:ss", _cultureInfo), _cultureInfo);
                    var currentDateTime = DateTime.Parse(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", _cultureInfo), _cultureInfo);
                    if (ApiTokenResponse != null && expiryDateTime.AddMinutes(-1) > currentDateTime)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public HttpStatusCode GetToken()
        {
            // While the cached token is valid, no request is sent and OK is returned.
            if (!IsTokenExpired)
            {
                return HttpStatusCode.OK;
            }

            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(_webApiParamDto.TokenUrl);
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "application/x-www-form-urlencoded";

            // Each value is percent-escaped so characters such as & or = in the secret cannot
            // split the form body; a null value makes Uri.EscapeDataString throw before the try
            // block, so that exception reaches the caller.
            string postData = "scope=" + Uri.EscapeDataString(_webApiParamDto.Scope) +
                              "&grant_type=" + Uri.EscapeDataString(_webApiParamDto.GrantType) +
                              "&client_id=" + Uri.EscapeDataString(_webApiParamDto.UserName) +
                              "&client_secret=" + Uri.EscapeDataString(_webApiParamDto.Password);

            // ASCII is enough because the escaped body contains only ASCII characters.
            var data = Encoding.ASCII.GetBytes(postData);

            try
            {
                using (var stream = httpWebRequest?.GetRequestStream())
                {
                    stream?.Write(data, 0, data.Length);
                }

                var httpResponse = (HttpWebResponse)httpWebRequest?.GetResponse();

                if (httpResponse == null)
                    return HttpStatusCode.BadRequest;

                using (var reader = new StreamReader(httpResponse?.GetResponseStream()))
                {
                    var resp = reader.ReadToEnd();
                    // A body without the text access_token yields BadRequest and leaves
                    // ErrorMessageStr unchanged.
                    if (!string.IsNullOrEmpty(resp) && resp.Contains("access_token"))
                    {
                        var response = JsonConvert.DeserializeObject<ApiTokenResponse>(resp);
                        // Expiry is set from the server's expires_in, or one hour from now when
                        // the server sends none. IsTokenExpired relies only on this value.
                        response.Expiry = DateTime.Now.AddSeconds(response.expires_in > 0 ? response.expires_in : 3600);
                        ApiTokenResponse = response;
                        // Returns the server's actual success status; SendRecordDataToApi treats
                        // only OK as a successful refresh.
                        return httpResponse.StatusCode;
                    }
                    else
                    {
                        return HttpStatusCode.BadRequest;
                    }
                }
            }
            catch (WebException ex)
            {
                // HttpWebRequest throws for error statuses, so a server error arrives here with a
                // response whose body becomes ErrorMessageStr; with no response, such as a
                // connection failure or timeout, ServiceUnavailable is returned.
                if (ex.Response != null)
                {
                    using (var errorResponse = (HttpWebResponse)ex.Response)
                    {
                        using (var errorReader =
                            new StreamReader(errorResponse.GetResponseStream()))
                        {
                            ErrorMessageStr = errorReader.ReadToEnd();
                            return errorResponse.StatusCode;
                        }
                    }
                }
                ErrorMessageStr = ex.Message;
                return HttpStatusCode.ServiceUnavailable;
            }
            catch (Exception ex)
            {
                ErrorMessageStr = ex.Message;
                return HttpStatusCode.InternalServerError;
            }
            finally
            {
                // Runs after every return path and releases the request's connection whatever the
                // outcome.
                httpWebRequest?.Abort();
            }
        }

        /// <summary>
        /// Produces the IoType codes listed on DataRecord: Enter gives 1, Exit gives 2, anything
        /// else 0.
        /// </summary>
        public int GetIoType(BrirariaClocks.IOType iOType)
        {
            switch (iOType)
            {
                case BrirariaClocks.IOType.Enter:
                    return 1;
                case BrirariaClocks.IOType.Exit:
                    return 2;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Checks the flags in a fixed priority, so a record with both FingerPrint and Card set
        /// yields 1; a null record yields 0.
        /// </summary>
        public int GetRecordSourceType(BrirariaClocks.ClockRecord clockRecord)
        {
            if (clockRecord?.FingerPrint == true)
            {
                return 1;
            }
            else if (clockRecord?.Card == true)
            {
                return 2;
            }
            else if (clockRecord?.Camera == true)
            {
                return 3;
            }
            else if (clockRecord?.Password == true)
            {
                return 4;
            }
            return 0;
        }
        /// <summary>
        /// No separate refresh request is made; it goes through GetToken, including its early OK
        /// return while IsTokenExpired is false.
        /// </summary>
        public HttpStatusCode RefreshToken()
        {
            return GetToken();

        }

        /// <summary>
        /// The OK case returns fixed text, while the others append ErrorMessageStr. For NotFound
        /// the stored error is replaced before formatting, and that replacement stays in
        /// ErrorMessageStr after the call.
        /// </summary>
        public string GetStatusCodeMessage(HttpStatusCode statusCode)
        {
            string responseMessage = string.Empty;
            switch (statusCode)
            {
                case HttpStatusCode.OK:
                    responseMessage = "توکن با موفقیت دریافت شد";
                    break;
                case HttpStatusCode.BadRequest:
                    responseMessage = "Bad request. Error: " + ErrorMessageStr;
                    break;
                case HttpStatusCode.Unauthorized:
                    responseMessage = "Unauthorized. Error: " + ErrorMessageStr;
                    break;
                case HttpStatusCode.Forbidden:
                    responseMessage = "Forbidden. Error: " + ErrorMessageStr;
                    break;
                case HttpStatusCode.InternalServerError:
                    responseMessage = "Internal server error. Error: " + ErrorMessageStr;
                    break;
                case HttpStatusCode.ServiceUnavailable:
                    responseMessage = "Service unavailable. Error: " + ErrorMessageStr;
                    break;
                default:
                    if (statusCode == HttpStatusCode.NotFound)
                    {
                        ErrorMessageStr = "Bad Url ...";
                    }
                    responseMessage = $"Unexpected status code: {statusCode}. Error: {ErrorMessageStr}";
                    break;
            }
            return responseMessage;
        }

        public HttpStatusCode SendRecordDataToApi(ApiDataModel apiDataModel)
        {

            // Cleared first so a message from an earlier call is not reported for this one.
            ErrorMessageStr = string.Empty;
            if (apiDataModel == null)
            {
                ErrorMessageStr = "ApiDataModel is null";
                return HttpStatusCode.BadRequest;
            }

            // Only checks that a token is present, not its expiry; a stale token is handled by the
            // 401 retry below.
            if (string.IsNullOrEmpty(ApiTokenResponse?.access_token))
            {
                ErrorMessageStr = "Access token is invalid";
                return HttpStatusCode.Unauthorized;
            }
            if (string.IsNullOrEmpty(_webApiParamDto?.PostDataUrl))
            {
                ErrorMessageStr = "Post data url is empty";
                return HttpStatusCode.BadRequest;
            }

            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(_webApiParamDto?.PostDataUrl);

            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Headers.Add("Authorization", "Bearer " + ApiTokenResponse?.access_token);

            // Serialized once so the retry sends exactly the same body.
            string jsonData = JsonConvert.SerializeObject(apiDataModel);

            try
            {
                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(jsonData);
                }

                HttpWebResponse httpResponse;
                // The exception filter catches only a 401, turning it into a response for the
                // retry branch; any other error status passes to the outer catch, which reads the
                // server's error body.
                try { httpResponse = (HttpWebResponse)httpWebRequest.GetResponse(); }
                catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.Unauthorized) { httpResponse = (HttpWebResponse)ex.Response; }

                // Only one retry is made; the second GetResponse has no filter, so a repeated 401
                // throws and the outer catch returns it with the server's body.
                if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                {
                    //Access token expired or invalid

                    ErrorMessageStr = String.Format($"Access token expired or invalid -> StatusCode : {httpResponse.StatusCode}");

                    var refreshTokenStatus = RefreshToken();
                    if (refreshTokenStatus == HttpStatusCode.OK && !string.IsNullOrEmpty(ApiTokenResponse?.access_token))
                    {
                        // A fresh request is built because an HttpWebRequest cannot be sent a
                        // second time.
                        httpWebRequest = (HttpWebRequest)WebRequest.Create(_webApiParamDto.PostDataUrl);

                        httpWebRequest.Method = "POST";
                        httpWebRequest.ContentType = "application/json";
                        httpWebRequest.Headers.Add("Authorization", "Bearer " + ApiTokenResponse.access_token);

                        using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                        {
                            streamWriter.Write(jsonData);
                        }

                        httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    }
                    else
                    {
                        ErrorMessageStr = String.Format(
                            $"Refresh token failed -> StatusCode : {refreshTokenStatus}");
                        // Returns the token call's status, and the refresh message replaces any
                        // error text GetToken stored.
                        return refreshTokenStatus;
                    }
                }

                // Error statuses have already thrown, so a non-OK status here is a success code
                // other than 200, such as 201 or 204, and is still reported as a failure.
                if (httpResponse.StatusCode != HttpStatusCode.OK)
                {
                    ErrorMessageStr = String.Format($"Save record failed -> StatusCode : {httpResponse.StatusCode}");
                    return httpResponse.StatusCode;
                }
                // Clears the message set by the 401 branch when the retry succeeded.
                ErrorMessageStr = string.Empty;
                return httpResponse.StatusCode;
            }
            catch (WebException ex)
            {
                if (ex.Response != null)
                {
                    using (var errorResponse = (HttpWebResponse)ex.Response)
                    {
                        using (var errorReader =
                            new StreamReader(errorResponse.GetResponseStream()))
                        {
                            ErrorMessageStr = errorReader.ReadToEnd();
                            return errorResponse.StatusCode;
                        }
                    }
                }
                ErrorMessageStr = ex.Message;
                return HttpStatusCode.ServiceUnavailable;
            }
            catch (Exception ex)
            {
                ErrorMessageStr = ex.Message;
                return HttpStatusCode.InternalServerError;
            }
            finally
            {
                // Aborts whichever request is current, the original or the retry, after every
                // path, including early returns.
                httpWebRequest?.Abort();
            }
        }
    }
}
