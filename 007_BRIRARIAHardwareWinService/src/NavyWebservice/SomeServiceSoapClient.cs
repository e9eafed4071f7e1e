using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace BRIRARIA.Hardware.WinService.NavyWebservice
{
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class SomeServiceSoapClient : ClientBase<SomeServiceSoap>, SomeServiceSoap
    {
        public SomeServiceSoapClient()
        {
        }

        public SomeServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }

        public SomeServiceSoapClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public SomeServiceSoapClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public SomeServiceSoapClient(Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        getloginResponse SomeServiceSoap.getlogin(getloginRequest request)
        {
            return base.Channel.getlogin(request);
        }

        public string getlogin(string userId, string deviceId)
        {
            getloginRequest inValue = new getloginRequest();
            inValue.Body = new getloginRequestBody();
            inValue.Body.userId = userId;
            inValue.Body.deviceId = deviceId;
            getloginResponse retVal = ((SomeServiceSoap)(this)).getlogin(inValue);
            return retVal.Body.getloginResult;
        }
    }
}
