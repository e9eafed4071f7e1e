/*
 * Each public method sends its arguments, in declaration order, to SoapHttpClientProtocol.Invoke
 * under the operation's name and unboxes the returned object array into typed results. The
 * attribute on each method forms the SOAP action as Ns plus that name and uses literal, wrapped
 * document style. The only state the methods share is Url, and each call is a synchronous HTTP
 * round trip.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace BRIRARIA.Utils.LicenseService
{
    /// <summary>
    /// SOAP client of the vendor's licence and SMS-credit web service (LicenseService.asmx). The
    /// address comes from the setting BRIRARIAUtils_LicenseService_LicenseService unless the
    /// caller sets Url.
    /// </summary>
    [WebServiceBinding(Name = "LicenseServiceSoap", Namespace = "http://tempuri.org/")]
    [DesignerCategory("code")]
    public class LicenseService : SoapHttpClientProtocol
    {
        /// <summary>
        /// Ns serves as the action prefix and as the request and response namespace of every
        /// operation, so it has to match the namespace in the service's contract.
        /// </summary>
        private const string Ns = "http://tempuri.org/";

        public LicenseService()
        {
            Url = Properties.Settings.Default.BRIRARIAUtils_LicenseService_LicenseService;
        }

        [SoapDocumentMethod(Ns + "GetCustomerCodeByName", RequestNamespace = Ns, ResponseNamespace = Ns,
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int GetCustomerCodeByName(string customerName)
        {
            var results = Invoke("GetCustomerCodeByName", new object[] { customerName });
            // Invoke puts the return value at index 0; unboxing to int throws if the reply holds a
            // null or another type.
            return (int)results[0];
        }

        [SoapDocumentMethod(Ns + "GetCustomerCreditRemainByCustomerCodeAndRateAndFreeSmsInfo", RequestNamespace = Ns, ResponseNamespace = Ns,
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public long GetCustomerCreditRemainByCustomerCodeAndRateAndFreeSmsInfo(int customerCode, out int rateForParsMobile, out DateTime expireDate, out int freeSmsCountBySectionType)
        {
            // Only customerCode is sent; the other three parameters are outputs, filled from the
            // reply.
            var results = Invoke("GetCustomerCreditRemainByCustomerCodeAndRateAndFreeSmsInfo", new object[] { customerCode });
            // The return value is at index 0, and the out parameters follow at indexes 1 to 3 in
            // the order they are declared.
            rateForParsMobile = (int)results[1];
            expireDate = (DateTime)results[2];
            freeSmsCountBySectionType = (int)results[3];
            return (long)results[0];
        }

        [SoapDocumentMethod(Ns + "SendSmsMessage", RequestNamespace = Ns, ResponseNamespace = Ns,
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SendSmsMessage(string message, string mobile)
        {
            var results = Invoke("SendSmsMessage", new object[] { message, mobile });
            // The bool tells whether the service accepted the message.
            return (bool)results[0];
        }

        [SoapDocumentMethod(Ns + "DecreaseChargeByMessageCount", RequestNamespace = Ns, ResponseNamespace = Ns,
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool DecreaseChargeByMessageCount(int customerCode, int messageCount)
        {
            var results = Invoke("DecreaseChargeByMessageCount", new object[] { customerCode, messageCount });
            return (bool)results[0];
        }

        [SoapDocumentMethod(Ns + "SetFreeSmsTransactions", RequestNamespace = Ns, ResponseNamespace = Ns,
            Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SetFreeSmsTransactions(int customerCode, int messageCount, string description)
        {
            var results = Invoke("SetFreeSmsTransactions", new object[] { customerCode, messageCount, description });
            return (bool)results[0];
        }
    }
}
