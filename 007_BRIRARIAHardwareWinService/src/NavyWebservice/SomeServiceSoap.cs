using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace BRIRARIA.Hardware.WinService.NavyWebservice
{
    /// <summary>
    /// The contract of the web service called after records are dumped (getlogin).
    /// </summary>
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace = "http://tempuri.org/", ConfigurationName = "NavyWebservice.SomeServiceSoap")]
    public interface SomeServiceSoap
    {
        [OperationContractAttribute(Action = "http://tempuri.org/getlogin", ReplyAction = "*")]
        getloginResponse getlogin(getloginRequest request);
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped = false)]
    public class getloginRequest
    {
        [MessageBodyMemberAttribute(Name = "getlogin", Namespace = "http://tempuri.org/", Order = 0)]
        public getloginRequestBody Body;

        public getloginRequest()
        {
        }

        public getloginRequest(getloginRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace = "http://tempuri.org/")]
    public class getloginRequestBody
    {
        [DataMemberAttribute(EmitDefaultValue = false, Order = 0)]
        public string userId;

        [DataMemberAttribute(EmitDefaultValue = false, Order = 1)]
        public string deviceId;
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped = false)]
    public class getloginResponse
    {
        [MessageBodyMemberAttribute(Name = "getloginResponse", Namespace = "http://tempuri.org/", Order = 0)]
        public getloginResponseBody Body;

        public getloginResponse()
        {
        }

        public getloginResponse(getloginResponseBody Body)
        {
            this.Body = Body;
        }
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace = "http://tempuri.org/")]
    public class getloginResponseBody
    {
        [DataMemberAttribute(EmitDefaultValue = false, Order = 0)]
        public string getloginResult;
    }
}
