using System;
using System.Collections.Generic;
using System.Net;
using WebApiHelper.Dalnotro;
using Xunit;

namespace Clients.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, so these tests and the other clients'
    /// tests that use the same services never overlap.
    /// </summary>
    [Collection("WebServices")]
    public class DalnotroWebApiTests
    {
        private const string Api = "http://127.0.0.1:18082/";

        /// <summary>
        /// The default secret is the one the service accepts: the same helper built with "wrong"
        /// gets 401 in GetToken_WithAnotherSecret_IsUnauthorized.
        /// </summary>
        private static WebApiHelper_Dalnotro Helper(string secret = "Clock-Export-2024") =>
            new WebApiHelper_Dalnotro(new WebApiParamDto
            {
                TokenUrl = Api + "connect/token",
                PostDataUrl = Api + "api/records",
                UserName = "hardware-manager",
                Password = secret,
                Scope = "records",
                GrantType = "client_credentials"
            });

        private static ApiDataModel Records(string card) => new ApiDataModel
        {
            DataRecords = new List<DataRecord> { new DataRecord { CardNo = card, Time = "2026/12/13 07:58:00", DeviceCode = 12, IoType = 1 } }
        };

        /// <summary>
        /// With no form the request is a GET, and with one it is a POST of URL-encoded form data.
        /// Either way the token goes in as a bearer token, so an empty token sends "Bearer " with
        /// nothing after it.
        /// </summary>
        private static string Call(string path, string token, string form = null)
        {
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.Authorization] = "Bearer " + token;
                if (form == null) return client.DownloadString(Api + path);
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                return client.UploadString(Api + path, form);
            }
        }

        [Fact]
        public void GetToken_ThenSendRecordDataToApi_TheServiceKeepsTheRecords()
        {
            var helper = Helper();
            // A fresh card number, 32 hex digits from a Guid in format N, can only match the
            // record this test sent and none left by earlier runs.
            var card = Guid.NewGuid().ToString("N");

            Assert.Equal(HttpStatusCode.OK, helper.GetToken());
            Assert.Equal(HttpStatusCode.OK, helper.SendRecordDataToApi(Records(card)));
            Assert.Contains(card, Call("api/records", helper.ApiTokenResponse.access_token));
        }

        [Fact]
        public void GetToken_FromAServerWhoseTokensLiveShorter_IsExpiredAsTheServerSays()
        {
            // A token server that grants tokens for 30 seconds, under the expiry margin of a minute.
            using (var server = new HttpListener { Prefixes = { "http://127.0.0.1:18090/" } })
            {
                server.Start();
                // The callback answers only one request, with the default status 200 and
                // expires_in of 30 seconds. Disposing the listener at the end of the using block
                // stops it.
                server.BeginGetContext(result =>
                {
                    var context = server.EndGetContext(result);
                    var body = System.Text.Encoding.ASCII.GetBytes("{\"access_token\":\"short\",\"expires_in\":30,\"token_type\":\"Bearer\"}");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }, null);
                var helper = new WebApiHelper_Dalnotro(new WebApiParamDto
                {
                    TokenUrl = "http://127.0.0.1:18090/connect/token", UserName = "hardware-manager", Password = "x", Scope = "records", GrantType = "client_credentials"
                });

                Assert.Equal(HttpStatusCode.OK, helper.GetToken());
                Assert.True(helper.IsTokenExpired);
            }
        }

        [Fact]
        public void GetToken_OnAMachineThatWritesDatesOtherwise_IsNotExpired()
        {
            // The culture belongs to the thread, and the thread may run other tests next, so the
            // finally block restores the old culture even when an assertion fails.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // Finnish: 2026.12.17 14.30.00
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fi-FI");
                var helper = Helper();
                Assert.Equal(HttpStatusCode.OK, helper.GetToken());
                Assert.False(helper.IsTokenExpired);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void GetToken_WithAnotherSecret_IsUnauthorized()
        {
            var helper = Helper("wrong");

            Assert.Equal(HttpStatusCode.Unauthorized, helper.GetToken());
            Assert.Contains("invalid_client", helper.ErrorMessageStr);
        }

        [Fact]
        public void SendRecordDataToApi_AfterA401_TakesANewTokenAndSendsAgain()
        {
            var helper = Helper();
            var card = Guid.NewGuid().ToString("N");
            helper.GetToken();
            // The revoked token is kept so the test can prove afterwards that the helper ended up
            // with a different one.
            var revoked = helper.ApiTokenResponse.access_token;
            Call("connect/revocation", "", "token=" + revoked);
            helper.ApiTokenResponse.Expiry = DateTime.Now;

            Assert.Equal(HttpStatusCode.OK, helper.SendRecordDataToApi(Records(card)));
            Assert.NotEqual(revoked, helper.ApiTokenResponse.access_token);
            Assert.Contains(card, Call("api/records", helper.ApiTokenResponse.access_token));
        }
    }
}
