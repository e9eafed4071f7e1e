// The message types that the service reference generator makes for regLoginSoap (wrapped
// request/response bodies and ArrayOfString), missing from Reference.cs.
namespace LorneNia.ServiceReference1 {
    using LorneNia = global::LorneNia;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://schoolservice.example/", ItemName="string")]
    [System.SerializableAttribute()]
    public class ArrayOfString : System.Collections.Generic.List<string> {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class sendTransactionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="sendTransaction", Namespace="http://schoolservice.example/", Order=0)]
        public LorneNia.ServiceReference1.sendTransactionRequestBody Body;
        
        public sendTransactionRequest() {
        }
        
        public sendTransactionRequest(LorneNia.ServiceReference1.sendTransactionRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schoolservice.example/")]
    public partial class sendTransactionRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string schoolID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string From;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Date;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public LorneNia.ServiceReference1.ArrayOfString Students;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public LorneNia.ServiceReference1.ArrayOfString Times;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public byte[] transactionTypes;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int arrayLen;
        
        public sendTransactionRequestBody() {
        }
        
        public sendTransactionRequestBody(string schoolID, string From, string Date, LorneNia.ServiceReference1.ArrayOfString Students, LorneNia.ServiceReference1.ArrayOfString Times, byte[] transactionTypes, int arrayLen) {
            this.schoolID = schoolID;
            this.From = From;
            this.Date = Date;
            this.Students = Students;
            this.Times = Times;
            this.transactionTypes = transactionTypes;
            this.arrayLen = arrayLen;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class sendTransactionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="sendTransactionResponse", Namespace="http://schoolservice.example/", Order=0)]
        public LorneNia.ServiceReference1.sendTransactionResponseBody Body;
        
        public sendTransactionResponse() {
        }
        
        public sendTransactionResponse(LorneNia.ServiceReference1.sendTransactionResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schoolservice.example/")]
    public partial class sendTransactionResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int sendTransactionResult;
        
        public sendTransactionResponseBody() {
        }
        
        public sendTransactionResponseBody(int sendTransactionResult) {
            this.sendTransactionResult = sendTransactionResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class sendTrackingTransactionRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="sendTrackingTransaction", Namespace="http://schoolservice.example/", Order=0)]
        public LorneNia.ServiceReference1.sendTrackingTransactionRequestBody Body;
        
        public sendTrackingTransactionRequest() {
        }
        
        public sendTrackingTransactionRequest(LorneNia.ServiceReference1.sendTrackingTransactionRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schoolservice.example/")]
    public partial class sendTrackingTransactionRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string schoolCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Date;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public LorneNia.ServiceReference1.ArrayOfString IDs;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public LorneNia.ServiceReference1.ArrayOfString Times;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public byte[] transactionTypes;
        
        public sendTrackingTransactionRequestBody() {
        }
        
        public sendTrackingTransactionRequestBody(string schoolCode, string Date, LorneNia.ServiceReference1.ArrayOfString IDs, LorneNia.ServiceReference1.ArrayOfString Times, byte[] transactionTypes) {
            this.schoolCode = schoolCode;
            this.Date = Date;
            this.IDs = IDs;
            this.Times = Times;
            this.transactionTypes = transactionTypes;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class sendTrackingTransactionResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="sendTrackingTransactionResponse", Namespace="http://schoolservice.example/", Order=0)]
        public LorneNia.ServiceReference1.sendTrackingTransactionResponseBody Body;
        
        public sendTrackingTransactionResponse() {
        }
        
        public sendTrackingTransactionResponse(LorneNia.ServiceReference1.sendTrackingTransactionResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schoolservice.example/")]
    public partial class sendTrackingTransactionResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int sendTrackingTransactionResult;
        
        public sendTrackingTransactionResponseBody() {
        }
        
        public sendTrackingTransactionResponseBody(int sendTrackingTransactionResult) {
            this.sendTrackingTransactionResult = sendTrackingTransactionResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class sendControlMessageRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="sendControlMessage", Namespace="http://schoolservice.example/", Order=0)]
        public LorneNia.ServiceReference1.sendControlMessageRequestBody Body;
        
        public sendControlMessageRequest() {
        }
        
        public sendControlMessageRequest(LorneNia.ServiceReference1.sendControlMessageRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schoolservice.example/")]
    public partial class sendControlMessageRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string schoolCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Date;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Time;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public byte Message;
        
        public sendControlMessageRequestBody() {
        }
        
        public sendControlMessageRequestBody(string schoolCode, string Date, string Time, byte Message) {
            this.schoolCode = schoolCode;
            this.Date = Date;
            this.Time = Time;
            this.Message = Message;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class sendControlMessageResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="sendControlMessageResponse", Namespace="http://schoolservice.example/", Order=0)]
        public LorneNia.ServiceReference1.sendControlMessageResponseBody Body;
        
        public sendControlMessageResponse() {
        }
        
        public sendControlMessageResponse(LorneNia.ServiceReference1.sendControlMessageResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schoolservice.example/")]
    public partial class sendControlMessageResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int sendControlMessageResult;
        
        public sendControlMessageResponseBody() {
        }
        
        public sendControlMessageResponseBody(int sendControlMessageResult) {
            this.sendControlMessageResult = sendControlMessageResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updateReaderIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="updateReaderID", Namespace="http://schoolservice.example/", Order=0)]
        public LorneNia.ServiceReference1.updateReaderIDRequestBody Body;
        
        public updateReaderIDRequest() {
        }
        
        public updateReaderIDRequest(LorneNia.ServiceReference1.updateReaderIDRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schoolservice.example/")]
    public partial class updateReaderIDRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string schoolID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string From;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public LorneNia.ServiceReference1.ArrayOfString Students;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public LorneNia.ServiceReference1.ArrayOfString readerIDs;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int arrayLen;
        
        public updateReaderIDRequestBody() {
        }
        
        public updateReaderIDRequestBody(string schoolID, string From, LorneNia.ServiceReference1.ArrayOfString Students, LorneNia.ServiceReference1.ArrayOfString readerIDs, int arrayLen) {
            this.schoolID = schoolID;
            this.From = From;
            this.Students = Students;
            this.readerIDs = readerIDs;
            this.arrayLen = arrayLen;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updateReaderIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="updateReaderIDResponse", Namespace="http://schoolservice.example/", Order=0)]
        public LorneNia.ServiceReference1.updateReaderIDResponseBody Body;
        
        public updateReaderIDResponse() {
        }
        
        public updateReaderIDResponse(LorneNia.ServiceReference1.updateReaderIDResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schoolservice.example/")]
    public partial class updateReaderIDResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool updateReaderIDResult;
        
        public updateReaderIDResponseBody() {
        }
        
        public updateReaderIDResponseBody(bool updateReaderIDResult) {
            this.updateReaderIDResult = updateReaderIDResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updateCardReaderIDRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="updateCardReaderID", Namespace="http://schoolservice.example/", Order=0)]
        public LorneNia.ServiceReference1.updateCardReaderIDRequestBody Body;
        
        public updateCardReaderIDRequest() {
        }
        
        public updateCardReaderIDRequest(LorneNia.ServiceReference1.updateCardReaderIDRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schoolservice.example/")]
    public partial class updateCardReaderIDRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string schoolCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public byte memberType;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public LorneNia.ServiceReference1.ArrayOfString Members;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public LorneNia.ServiceReference1.ArrayOfString readerIDs;
        
        public updateCardReaderIDRequestBody() {
        }
        
        public updateCardReaderIDRequestBody(string schoolCode, byte memberType, LorneNia.ServiceReference1.ArrayOfString Members, LorneNia.ServiceReference1.ArrayOfString readerIDs) {
            this.schoolCode = schoolCode;
            this.memberType = memberType;
            this.Members = Members;
            this.readerIDs = readerIDs;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updateCardReaderIDResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="updateCardReaderIDResponse", Namespace="http://schoolservice.example/", Order=0)]
        public LorneNia.ServiceReference1.updateCardReaderIDResponseBody Body;
        
        public updateCardReaderIDResponse() {
        }
        
        public updateCardReaderIDResponse(LorneNia.ServiceReference1.updateCardReaderIDResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schoolservice.example/")]
    public partial class updateCardReaderIDResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool updateCardReaderIDResult;
        
        public updateCardReaderIDResponseBody() {
        }
        
        public updateCardReaderIDResponseBody(bool updateCardReaderIDResult) {
            this.updateCardReaderIDResult = updateCardReaderIDResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getStudentsListRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getStudentsList", Namespace="http://schoolservice.example/", Order=0)]
        public LorneNia.ServiceReference1.getStudentsListRequestBody Body;
        
        public getStudentsListRequest() {
        }
        
        public getStudentsListRequest(LorneNia.ServiceReference1.getStudentsListRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schoolservice.example/")]
    public partial class getStudentsListRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string schoolID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string From;
        
        public getStudentsListRequestBody() {
        }
        
        public getStudentsListRequestBody(string schoolID, string From) {
            this.schoolID = schoolID;
            this.From = From;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getStudentsListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getStudentsListResponse", Namespace="http://schoolservice.example/", Order=0)]
        public LorneNia.ServiceReference1.getStudentsListResponseBody Body;
        
        public getStudentsListResponse() {
        }
        
        public getStudentsListResponse(LorneNia.ServiceReference1.getStudentsListResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schoolservice.example/")]
    public partial class getStudentsListResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public LorneNia.ServiceReference1.ArrayOfString getStudentsListResult;
        
        public getStudentsListResponseBody() {
        }
        
        public getStudentsListResponseBody(LorneNia.ServiceReference1.ArrayOfString getStudentsListResult) {
            this.getStudentsListResult = getStudentsListResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getStudentsDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getStudentsData", Namespace="http://schoolservice.example/", Order=0)]
        public LorneNia.ServiceReference1.getStudentsDataRequestBody Body;
        
        public getStudentsDataRequest() {
        }
        
        public getStudentsDataRequest(LorneNia.ServiceReference1.getStudentsDataRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schoolservice.example/")]
    public partial class getStudentsDataRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string schoolCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool getImageData;
        
        public getStudentsDataRequestBody() {
        }
        
        public getStudentsDataRequestBody(string schoolCode, bool getImageData) {
            this.schoolCode = schoolCode;
            this.getImageData = getImageData;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getStudentsDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getStudentsDataResponse", Namespace="http://schoolservice.example/", Order=0)]
        public LorneNia.ServiceReference1.getStudentsDataResponseBody Body;
        
        public getStudentsDataResponse() {
        }
        
        public getStudentsDataResponse(LorneNia.ServiceReference1.getStudentsDataResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schoolservice.example/")]
    public partial class getStudentsDataResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string getStudentsDataResult;
        
        public getStudentsDataResponseBody() {
        }
        
        public getStudentsDataResponseBody(string getStudentsDataResult) {
            this.getStudentsDataResult = getStudentsDataResult;
        }
    }
}
