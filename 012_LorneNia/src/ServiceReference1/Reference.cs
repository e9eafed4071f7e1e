namespace LorneNia.ServiceReference1 {
    // The class LorneNia.LorneNia hides the namespace LorneNia in the qualified names below.
    using LorneNia = global::LorneNia;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schoolservice.example/", ConfigurationName="ServiceReference1.regLoginSoap")]
    public interface regLoginSoap {
        
        // CODEGEN: Generating message contract since the wrapper name (sendTransactionRequest) of message sendTransactionRequest does not match the default value (sendTransaction)
        [System.ServiceModel.OperationContractAttribute(Action="http://schoolservice.example/sendTransaction", ReplyAction="*")]
        sendTransactionResponse sendTransaction(sendTransactionRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (sendTrackingTransactionRequest) of message sendTrackingTransactionRequest does not match the default value (sendTrackingTransaction)
        [System.ServiceModel.OperationContractAttribute(Action="http://schoolservice.example/sendTrackingTransaction", ReplyAction="*")]
        sendTrackingTransactionResponse sendTrackingTransaction(sendTrackingTransactionRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (sendControlMessageRequest) of message sendControlMessageRequest does not match the default value (sendControlMessage)
        [System.ServiceModel.OperationContractAttribute(Action="http://schoolservice.example/sendControlMessage", ReplyAction="*")]
        sendControlMessageResponse sendControlMessage(sendControlMessageRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateReaderIDRequest) of message updateReaderIDRequest does not match the default value (updateReaderID)
        [System.ServiceModel.OperationContractAttribute(Action="http://schoolservice.example/updateReaderID", ReplyAction="*")]
        updateReaderIDResponse updateReaderID(updateReaderIDRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (updateCardReaderIDRequest) of message updateCardReaderIDRequest does not match the default value (updateCardReaderID)
        [System.ServiceModel.OperationContractAttribute(Action="http://schoolservice.example/updateCardReaderID", ReplyAction="*")]
        updateCardReaderIDResponse updateCardReaderID(updateCardReaderIDRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (getStudentsListRequest) of message getStudentsListRequest does not match the default value (getStudentsList)
        [System.ServiceModel.OperationContractAttribute(Action="http://schoolservice.example/getStudentsList", ReplyAction="*")]
        getStudentsListResponse getStudentsList(getStudentsListRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (getStudentsDataRequest) of message getStudentsDataRequest does not match the default value (getStudentsData)
        [System.ServiceModel.OperationContractAttribute(Action="http://schoolservice.example/getStudentsData", ReplyAction="*")]
        getStudentsDataResponse getStudentsData(getStudentsDataRequest request);
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class regLoginSoapClient : System.ServiceModel.ClientBase<LorneNia.ServiceReference1.regLoginSoap>, LorneNia.ServiceReference1.regLoginSoap {
        
        public regLoginSoapClient() {
        }
        
        public regLoginSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public regLoginSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public regLoginSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public regLoginSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorneNia.ServiceReference1.sendTransactionResponse LorneNia.ServiceReference1.regLoginSoap.sendTransaction(LorneNia.ServiceReference1.sendTransactionRequest request) {
            return base.Channel.sendTransaction(request);
        }
        
        public int sendTransaction(string schoolID, string From, string Date, LorneNia.ServiceReference1.ArrayOfString Students, LorneNia.ServiceReference1.ArrayOfString Times, byte[] transactionTypes, int arrayLen) {
            LorneNia.ServiceReference1.sendTransactionRequest inValue = new LorneNia.ServiceReference1.sendTransactionRequest();
            inValue.Body = new LorneNia.ServiceReference1.sendTransactionRequestBody();
            inValue.Body.schoolID = schoolID;
            inValue.Body.From = From;
            inValue.Body.Date = Date;
            inValue.Body.Students = Students;
            inValue.Body.Times = Times;
            inValue.Body.transactionTypes = transactionTypes;
            inValue.Body.arrayLen = arrayLen;
            LorneNia.ServiceReference1.sendTransactionResponse retVal = ((LorneNia.ServiceReference1.regLoginSoap)(this)).sendTransaction(inValue);
            return retVal.Body.sendTransactionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorneNia.ServiceReference1.sendTrackingTransactionResponse LorneNia.ServiceReference1.regLoginSoap.sendTrackingTransaction(LorneNia.ServiceReference1.sendTrackingTransactionRequest request) {
            return base.Channel.sendTrackingTransaction(request);
        }
        
        public int sendTrackingTransaction(string schoolCode, string Date, LorneNia.ServiceReference1.ArrayOfString IDs, LorneNia.ServiceReference1.ArrayOfString Times, byte[] transactionTypes) {
            LorneNia.ServiceReference1.sendTrackingTransactionRequest inValue = new LorneNia.ServiceReference1.sendTrackingTransactionRequest();
            inValue.Body = new LorneNia.ServiceReference1.sendTrackingTransactionRequestBody();
            inValue.Body.schoolCode = schoolCode;
            inValue.Body.Date = Date;
            inValue.Body.IDs = IDs;
            inValue.Body.Times = Times;
            inValue.Body.transactionTypes = transactionTypes;
            LorneNia.ServiceReference1.sendTrackingTransactionResponse retVal = ((LorneNia.ServiceReference1.regLoginSoap)(this)).sendTrackingTransaction(inValue);
            return retVal.Body.sendTrackingTransactionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorneNia.ServiceReference1.sendControlMessageResponse LorneNia.ServiceReference1.regLoginSoap.sendControlMessage(LorneNia.ServiceReference1.sendControlMessageRequest request) {
            return base.Channel.sendControlMessage(request);
        }
        
        public int sendControlMessage(string schoolCode, string Date, string Time, byte Message) {
            LorneNia.ServiceReference1.sendControlMessageRequest inValue = new LorneNia.ServiceReference1.sendControlMessageRequest();
            inValue.Body = new LorneNia.ServiceReference1.sendControlMessageRequestBody();
            inValue.Body.schoolCode = schoolCode;
            inValue.Body.Date = Date;
            inValue.Body.Time = Time;
            inValue.Body.Message = Message;
            LorneNia.ServiceReference1.sendControlMessageResponse retVal = ((LorneNia.ServiceReference1.regLoginSoap)(this)).sendControlMessage(inValue);
            return retVal.Body.sendControlMessageResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorneNia.ServiceReference1.updateReaderIDResponse LorneNia.ServiceReference1.regLoginSoap.updateReaderID(LorneNia.ServiceReference1.updateReaderIDRequest request) {
            return base.Channel.updateReaderID(request);
        }
        
        public bool updateReaderID(string schoolID, string From, LorneNia.ServiceReference1.ArrayOfString Students, LorneNia.ServiceReference1.ArrayOfString readerIDs, int arrayLen) {
            LorneNia.ServiceReference1.updateReaderIDRequest inValue = new LorneNia.ServiceReference1.updateReaderIDRequest();
            inValue.Body = new LorneNia.ServiceReference1.updateReaderIDRequestBody();
            inValue.Body.schoolID = schoolID;
            inValue.Body.From = From;
            inValue.Body.Students = Students;
            inValue.Body.readerIDs = readerIDs;
            inValue.Body.arrayLen = arrayLen;
            LorneNia.ServiceReference1.updateReaderIDResponse retVal = ((LorneNia.ServiceReference1.regLoginSoap)(this)).updateReaderID(inValue);
            return retVal.Body.updateReaderIDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorneNia.ServiceReference1.updateCardReaderIDResponse LorneNia.ServiceReference1.regLoginSoap.updateCardReaderID(LorneNia.ServiceReference1.updateCardReaderIDRequest request) {
            return base.Channel.updateCardReaderID(request);
        }
        
        public bool updateCardReaderID(string schoolCode, byte memberType, LorneNia.ServiceReference1.ArrayOfString Members, LorneNia.ServiceReference1.ArrayOfString readerIDs) {
            LorneNia.ServiceReference1.updateCardReaderIDRequest inValue = new LorneNia.ServiceReference1.updateCardReaderIDRequest();
            inValue.Body = new LorneNia.ServiceReference1.updateCardReaderIDRequestBody();
            inValue.Body.schoolCode = schoolCode;
            inValue.Body.memberType = memberType;
            inValue.Body.Members = Members;
            inValue.Body.readerIDs = readerIDs;
            LorneNia.ServiceReference1.updateCardReaderIDResponse retVal = ((LorneNia.ServiceReference1.regLoginSoap)(this)).updateCardReaderID(inValue);
            return retVal.Body.updateCardReaderIDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorneNia.ServiceReference1.getStudentsListResponse LorneNia.ServiceReference1.regLoginSoap.getStudentsList(LorneNia.ServiceReference1.getStudentsListRequest request) {
            return base.Channel.getStudentsList(request);
        }
        
        public LorneNia.ServiceReference1.ArrayOfString getStudentsList(string schoolID, string From) {
            LorneNia.ServiceReference1.getStudentsListRequest inValue = new LorneNia.ServiceReference1.getStudentsListRequest();
            inValue.Body = new LorneNia.ServiceReference1.getStudentsListRequestBody();
            inValue.Body.schoolID = schoolID;
            inValue.Body.From = From;
            LorneNia.ServiceReference1.getStudentsListResponse retVal = ((LorneNia.ServiceReference1.regLoginSoap)(this)).getStudentsList(inValue);
            return retVal.Body.getStudentsListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LorneNia.ServiceReference1.getStudentsDataResponse LorneNia.ServiceReference1.regLoginSoap.getStudentsData(LorneNia.ServiceReference1.getStudentsDataRequest request) {
            return base.Channel.getStudentsData(request);
        }
        
        public string getStudentsData(string schoolCode, bool getImageData) {
            LorneNia.ServiceReference1.getStudentsDataRequest inValue = new LorneNia.ServiceReference1.getStudentsDataRequest();
            inValue.Body = new LorneNia.ServiceReference1.getStudentsDataRequestBody();
            inValue.Body.schoolCode = schoolCode;
            inValue.Body.getImageData = getImageData;
            LorneNia.ServiceReference1.getStudentsDataResponse retVal = ((LorneNia.ServiceReference1.regLoginSoap)(this)).getStudentsData(inValue);
            return retVal.Body.getStudentsDataResult;
        }
    }
}
