namespace SMSPanel.Service.Rpg5000WebService {
    using SMSPanel.RPGWebService.Rpg5000WebService;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class smsSoapClient : System.ServiceModel.ClientBase<smsSoap>, smsSoap {
        
        public smsSoapClient() {
        }
        
        public smsSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public smsSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public smsSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public smsSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HelloWorldResponse smsSoap.HelloWorld(HelloWorldRequest request) {
            return base.Channel.HelloWorld(request);
        }
        
        public string HelloWorld() {
            HelloWorldRequest inValue = new HelloWorldRequest();
            inValue.Body = new HelloWorldRequestBody();
            HelloWorldResponse retVal = ((smsSoap)(this)).HelloWorld(inValue);
            return retVal.Body.HelloWorldResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<HelloWorldResponse> smsSoap.HelloWorldAsync(HelloWorldRequest request) {
            return base.Channel.HelloWorldAsync(request);
        }

        public System.Threading.Tasks.Task<HelloWorldResponse> HelloWorldAsync() {
            HelloWorldRequest inValue = new HelloWorldRequest();
            inValue.Body = new HelloWorldRequestBody();
            return ((smsSoap)(this)).HelloWorldAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        doGetInfoResponse smsSoap.doGetInfo(doGetInfoRequest request) {
            return base.Channel.doGetInfo(request);
        }

		public string doGetInfo(string uUsername, string uPassword) {
            doGetInfoRequest inValue = new doGetInfoRequest();
            inValue.Body = new doGetInfoRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            doGetInfoResponse retVal = ((smsSoap)(this)).doGetInfo(inValue);
            return retVal.Body.doGetInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<doGetInfoResponse> smsSoap.doGetInfoAsync(doGetInfoRequest request) {
            return base.Channel.doGetInfoAsync(request);
        }

		public System.Threading.Tasks.Task<doGetInfoResponse> doGetInfoAsync(string uUsername, string uPassword) {
            doGetInfoRequest inValue = new doGetInfoRequest();
            inValue.Body = new doGetInfoRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            return ((smsSoap)(this)).doGetInfoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        doSendSMSResponse smsSoap.doSendSMS(doSendSMSRequest request) {
            return base.Channel.doSendSMS(request);
        }
        
        public string doSendSMS(string uUsername, string uPassword, string uNumber, string uCellphones, string uMessage, bool uFarsi, bool uTopic, bool uFlash, string uUDH) {
            doSendSMSRequest inValue = new doSendSMSRequest();
            inValue.Body = new doSendSMSRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            inValue.Body.uNumber = uNumber;
            inValue.Body.uCellphones = uCellphones;
            inValue.Body.uMessage = uMessage;
            inValue.Body.uFarsi = uFarsi;
            inValue.Body.uTopic = uTopic;
            inValue.Body.uFlash = uFlash;
            inValue.Body.uUDH = uUDH;
            doSendSMSResponse retVal = ((smsSoap)(this)).doSendSMS(inValue);
            return retVal.Body.doSendSMSResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<doSendSMSResponse> smsSoap.doSendSMSAsync(doSendSMSRequest request) {
            return base.Channel.doSendSMSAsync(request);
        }

		public System.Threading.Tasks.Task<doSendSMSResponse> doSendSMSAsync(string uUsername, string uPassword, string uNumber, string uCellphones, string uMessage, bool uFarsi, bool uTopic, bool uFlash, string uUDH) {
            doSendSMSRequest inValue = new doSendSMSRequest();
            inValue.Body = new doSendSMSRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            inValue.Body.uNumber = uNumber;
            inValue.Body.uCellphones = uCellphones;
            inValue.Body.uMessage = uMessage;
            inValue.Body.uFarsi = uFarsi;
            inValue.Body.uTopic = uTopic;
            inValue.Body.uFlash = uFlash;
            inValue.Body.uUDH = uUDH;
            return ((smsSoap)(this)).doSendSMSAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        doSendServiceResponse smsSoap.doSendService(doSendServiceRequest request) {
            return base.Channel.doSendService(request);
        }
        
        public string doSendService(string uUsername, string uPassword, string uNumber, string uCellphones, string uMessage, string uUDH, long uServiceID, string uServiceCode) {
            doSendServiceRequest inValue = new doSendServiceRequest();
            inValue.Body = new doSendServiceRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            inValue.Body.uNumber = uNumber;
            inValue.Body.uCellphones = uCellphones;
            inValue.Body.uMessage = uMessage;
            inValue.Body.uUDH = uUDH;
            inValue.Body.uServiceID = uServiceID;
            inValue.Body.uServiceCode = uServiceCode;
            doSendServiceResponse retVal = ((smsSoap)(this)).doSendService(inValue);
            return retVal.Body.doSendServiceResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<doSendServiceResponse> smsSoap.doSendServiceAsync(doSendServiceRequest request) {
            return base.Channel.doSendServiceAsync(request);
        }
        
        public System.Threading.Tasks.Task<doSendServiceResponse> doSendServiceAsync(string uUsername, string uPassword, string uNumber, string uCellphones, string uMessage, string uUDH, long uServiceID, string uServiceCode) {
            doSendServiceRequest inValue = new doSendServiceRequest();
            inValue.Body = new doSendServiceRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            inValue.Body.uNumber = uNumber;
            inValue.Body.uCellphones = uCellphones;
            inValue.Body.uMessage = uMessage;
            inValue.Body.uUDH = uUDH;
            inValue.Body.uServiceID = uServiceID;
            inValue.Body.uServiceCode = uServiceCode;
            return ((smsSoap)(this)).doSendServiceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        doSendServiceArrayResponse smsSoap.doSendServiceArray(doSendServiceArrayRequest request) {
            return base.Channel.doSendServiceArray(request);
        }
        
        public DataSendOut[] doSendServiceArray(string uUsername, string uPassword, DataServiceSendIn[] uDataSendIn) {
            doSendServiceArrayRequest inValue = new doSendServiceArrayRequest();
            inValue.Body = new doSendServiceArrayRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            inValue.Body.uDataSendIn = uDataSendIn;
            doSendServiceArrayResponse retVal = ((smsSoap)(this)).doSendServiceArray(inValue);
            return retVal.Body.doSendServiceArrayResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<doSendServiceArrayResponse> smsSoap.doSendServiceArrayAsync(doSendServiceArrayRequest request) {
            return base.Channel.doSendServiceArrayAsync(request);
        }
        
        public System.Threading.Tasks.Task<doSendServiceArrayResponse> doSendServiceArrayAsync(string uUsername, string uPassword, DataServiceSendIn[] uDataSendIn) {
            doSendServiceArrayRequest inValue = new doSendServiceArrayRequest();
            inValue.Body = new doSendServiceArrayRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            inValue.Body.uDataSendIn = uDataSendIn;
            return ((smsSoap)(this)).doSendServiceArrayAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        doSendArraySMSResponse smsSoap.doSendArraySMS(doSendArraySMSRequest request) {
            return base.Channel.doSendArraySMS(request);
        }
        
        public string doSendArraySMS(string uUsername, string uPassword, ArrayOfString uNumber, ArrayOfString uCellphone, ArrayOfString uMessage, ArrayOfBoolean uFarsi, ArrayOfBoolean uTopic, ArrayOfBoolean uFlash, ArrayOfString uUDH) {
            doSendArraySMSRequest inValue = new doSendArraySMSRequest();
            inValue.Body = new doSendArraySMSRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            inValue.Body.uNumber = uNumber;
            inValue.Body.uCellphone = uCellphone;
            inValue.Body.uMessage = uMessage;
            inValue.Body.uFarsi = uFarsi;
            inValue.Body.uTopic = uTopic;
            inValue.Body.uFlash = uFlash;
            inValue.Body.uUDH = uUDH;
            doSendArraySMSResponse retVal = ((smsSoap)(this)).doSendArraySMS(inValue);
            return retVal.Body.doSendArraySMSResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<doSendArraySMSResponse> smsSoap.doSendArraySMSAsync(doSendArraySMSRequest request) {
            return base.Channel.doSendArraySMSAsync(request);
        }
        
        public System.Threading.Tasks.Task<doSendArraySMSResponse> doSendArraySMSAsync(string uUsername, string uPassword, ArrayOfString uNumber, ArrayOfString uCellphone, ArrayOfString uMessage, ArrayOfBoolean uFarsi, ArrayOfBoolean uTopic, ArrayOfBoolean uFlash, ArrayOfString uUDH) {
            doSendArraySMSRequest inValue = new doSendArraySMSRequest();
            inValue.Body = new doSendArraySMSRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            inValue.Body.uNumber = uNumber;
            inValue.Body.uCellphone = uCellphone;
            inValue.Body.uMessage = uMessage;
            inValue.Body.uFarsi = uFarsi;
            inValue.Body.uTopic = uTopic;
            inValue.Body.uFlash = uFlash;
            inValue.Body.uUDH = uUDH;
            return ((smsSoap)(this)).doSendArraySMSAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        doSendSMSArrayCResponse smsSoap.doSendSMSArrayC(doSendSMSArrayCRequest request) {
            return base.Channel.doSendSMSArrayC(request);
        }
        
        public DataSendOut[] doSendSMSArrayC(string uUsername, string uPassword, DataSendIn[] uDataSendIn) {
            doSendSMSArrayCRequest inValue = new doSendSMSArrayCRequest();
            inValue.Body = new doSendSMSArrayCRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            inValue.Body.uDataSendIn = uDataSendIn;
            doSendSMSArrayCResponse retVal = ((smsSoap)(this)).doSendSMSArrayC(inValue);
            return retVal.Body.doSendSMSArrayCResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<doSendSMSArrayCResponse> smsSoap.doSendSMSArrayCAsync(doSendSMSArrayCRequest request) {
            return base.Channel.doSendSMSArrayCAsync(request);
        }
        
        public System.Threading.Tasks.Task<doSendSMSArrayCResponse> doSendSMSArrayCAsync(string uUsername, string uPassword, DataSendIn[] uDataSendIn) {
            doSendSMSArrayCRequest inValue = new doSendSMSArrayCRequest();
            inValue.Body = new doSendSMSArrayCRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            inValue.Body.uDataSendIn = uDataSendIn;
            return ((smsSoap)(this)).doSendSMSArrayCAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        doCheckClientIDResponse smsSoap.doCheckClientID(doCheckClientIDRequest request) {
            return base.Channel.doCheckClientID(request);
        }

		public string doCheckClientID(string uUsername, string uClientIDs) {
            doCheckClientIDRequest inValue = new doCheckClientIDRequest();
            inValue.Body = new doCheckClientIDRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uClientIDs = uClientIDs;
            doCheckClientIDResponse retVal = ((smsSoap)(this)).doCheckClientID(inValue);
            return retVal.Body.doCheckClientIDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<doCheckClientIDResponse> smsSoap.doCheckClientIDAsync(doCheckClientIDRequest request) {
            return base.Channel.doCheckClientIDAsync(request);
        }

		public System.Threading.Tasks.Task<doCheckClientIDResponse> doCheckClientIDAsync(string uUsername, string uClientIDs) {
            doCheckClientIDRequest inValue = new doCheckClientIDRequest();
            inValue.Body = new doCheckClientIDRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uClientIDs = uClientIDs;
            return ((smsSoap)(this)).doCheckClientIDAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        doGetDeliveryResponse smsSoap.doGetDelivery(doGetDeliveryRequest request) {
            return base.Channel.doGetDelivery(request);
        }

		public string doGetDelivery(string uUsername, string uReturnIDs) {
            doGetDeliveryRequest inValue = new doGetDeliveryRequest();
            inValue.Body = new doGetDeliveryRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uReturnIDs = uReturnIDs;
            doGetDeliveryResponse retVal = ((smsSoap)(this)).doGetDelivery(inValue);
            return retVal.Body.doGetDeliveryResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<doGetDeliveryResponse> smsSoap.doGetDeliveryAsync(doGetDeliveryRequest request) {
            return base.Channel.doGetDeliveryAsync(request);
        }

		public System.Threading.Tasks.Task<doGetDeliveryResponse> doGetDeliveryAsync(string uUsername, string uReturnIDs) {
            doGetDeliveryRequest inValue = new doGetDeliveryRequest();
            inValue.Body = new doGetDeliveryRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uReturnIDs = uReturnIDs;
            return ((smsSoap)(this)).doGetDeliveryAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        doGetDelivery3Response smsSoap.doGetDelivery3(doGetDelivery3Request request) {
            return base.Channel.doGetDelivery3(request);
        }

		public string doGetDelivery3(string uUsername, string uReturnIDs) {
            doGetDelivery3Request inValue = new doGetDelivery3Request();
            inValue.Body = new doGetDelivery3RequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uReturnIDs = uReturnIDs;
            doGetDelivery3Response retVal = ((smsSoap)(this)).doGetDelivery3(inValue);
            return retVal.Body.doGetDelivery3Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<doGetDelivery3Response> smsSoap.doGetDelivery3Async(doGetDelivery3Request request) {
            return base.Channel.doGetDelivery3Async(request);
        }

		public System.Threading.Tasks.Task<doGetDelivery3Response> doGetDelivery3Async(string uUsername, string uReturnIDs) {
            doGetDelivery3Request inValue = new doGetDelivery3Request();
            inValue.Body = new doGetDelivery3RequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uReturnIDs = uReturnIDs;
            return ((smsSoap)(this)).doGetDelivery3Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        doGetDeliveryOlderResponse smsSoap.doGetDeliveryOlder(doGetDeliveryOlderRequest request) {
            return base.Channel.doGetDeliveryOlder(request);
        }

		public string doGetDeliveryOlder(string uUsername, string uReturnIDs) {
            doGetDeliveryOlderRequest inValue = new doGetDeliveryOlderRequest();
            inValue.Body = new doGetDeliveryOlderRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uReturnIDs = uReturnIDs;
            doGetDeliveryOlderResponse retVal = ((smsSoap)(this)).doGetDeliveryOlder(inValue);
            return retVal.Body.doGetDeliveryOlderResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<doGetDeliveryOlderResponse> smsSoap.doGetDeliveryOlderAsync(doGetDeliveryOlderRequest request) {
            return base.Channel.doGetDeliveryOlderAsync(request);
        }

		public System.Threading.Tasks.Task<doGetDeliveryOlderResponse> doGetDeliveryOlderAsync(string uUsername, string uReturnIDs) {
            doGetDeliveryOlderRequest inValue = new doGetDeliveryOlderRequest();
            inValue.Body = new doGetDeliveryOlderRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uReturnIDs = uReturnIDs;
            return ((smsSoap)(this)).doGetDeliveryOlderAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        doGetDeliveryOlder2Response smsSoap.doGetDeliveryOlder2(doGetDeliveryOlder2Request request) {
            return base.Channel.doGetDeliveryOlder2(request);
        }

		public string doGetDeliveryOlder2(string uUsername, string uReturnIDs) {
            doGetDeliveryOlder2Request inValue = new doGetDeliveryOlder2Request();
            inValue.Body = new doGetDeliveryOlder2RequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uReturnIDs = uReturnIDs;
            doGetDeliveryOlder2Response retVal = ((smsSoap)(this)).doGetDeliveryOlder2(inValue);
            return retVal.Body.doGetDeliveryOlder2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<doGetDeliveryOlder2Response> smsSoap.doGetDeliveryOlder2Async(doGetDeliveryOlder2Request request) {
            return base.Channel.doGetDeliveryOlder2Async(request);
        }

		public System.Threading.Tasks.Task<doGetDeliveryOlder2Response> doGetDeliveryOlder2Async(string uUsername, string uReturnIDs) {
            doGetDeliveryOlder2Request inValue = new doGetDeliveryOlder2Request();
            inValue.Body = new doGetDeliveryOlder2RequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uReturnIDs = uReturnIDs;
            return ((smsSoap)(this)).doGetDeliveryOlder2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        doReceiveSMSResponse smsSoap.doReceiveSMS(doReceiveSMSRequest request) {
            return base.Channel.doReceiveSMS(request);
        }

		public string doReceiveSMS(string uUsername, string uPassword, long uLastRowID) {
            doReceiveSMSRequest inValue = new doReceiveSMSRequest();
            inValue.Body = new doReceiveSMSRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            inValue.Body.uLastRowID = uLastRowID;
            doReceiveSMSResponse retVal = ((smsSoap)(this)).doReceiveSMS(inValue);
            return retVal.Body.doReceiveSMSResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<doReceiveSMSResponse> smsSoap.doReceiveSMSAsync(doReceiveSMSRequest request) {
            return base.Channel.doReceiveSMSAsync(request);
        }

		public System.Threading.Tasks.Task<doReceiveSMSResponse> doReceiveSMSAsync(string uUsername, string uPassword, long uLastRowID) {
            doReceiveSMSRequest inValue = new doReceiveSMSRequest();
            inValue.Body = new doReceiveSMSRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            inValue.Body.uLastRowID = uLastRowID;
            return ((smsSoap)(this)).doReceiveSMSAsync(inValue);
        }
        

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        doReceiveSMSArrayResponse smsSoap.doReceiveSMSArray(doReceiveSMSArrayRequest request) {
            return base.Channel.doReceiveSMSArray(request);
        }
        

        public MessageReceive[] doReceiveSMSArray(string uUsername, string uPassword, long uLastRowID) {
            doReceiveSMSArrayRequest inValue = new doReceiveSMSArrayRequest();
            inValue.Body = new doReceiveSMSArrayRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            inValue.Body.uLastRowID = uLastRowID;
            doReceiveSMSArrayResponse retVal = ((smsSoap)(this)).doReceiveSMSArray(inValue);
            return retVal.Body.doReceiveSMSArrayResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<doReceiveSMSArrayResponse> smsSoap.doReceiveSMSArrayAsync(doReceiveSMSArrayRequest request) {
            return base.Channel.doReceiveSMSArrayAsync(request);
        }
        

        public System.Threading.Tasks.Task<doReceiveSMSArrayResponse> doReceiveSMSArrayAsync(string uUsername, string uPassword, long uLastRowID) {
            doReceiveSMSArrayRequest inValue = new doReceiveSMSArrayRequest();
            inValue.Body = new doReceiveSMSArrayRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            inValue.Body.uLastRowID = uLastRowID;
            return ((smsSoap)(this)).doReceiveSMSArrayAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        doReceiveSMSByFlagResponse smsSoap.doReceiveSMSByFlag(doReceiveSMSByFlagRequest request) {
            return base.Channel.doReceiveSMSByFlag(request);
        }

		public string doReceiveSMSByFlag(string uUsername, string uPassword) {
            doReceiveSMSByFlagRequest inValue = new doReceiveSMSByFlagRequest();
            inValue.Body = new doReceiveSMSByFlagRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            doReceiveSMSByFlagResponse retVal = ((smsSoap)(this)).doReceiveSMSByFlag(inValue);
            return retVal.Body.doReceiveSMSByFlagResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<doReceiveSMSByFlagResponse> smsSoap.doReceiveSMSByFlagAsync(doReceiveSMSByFlagRequest request) {
            return base.Channel.doReceiveSMSByFlagAsync(request);
        }

		public System.Threading.Tasks.Task<doReceiveSMSByFlagResponse> doReceiveSMSByFlagAsync(string uUsername, string uPassword) {
            doReceiveSMSByFlagRequest inValue = new doReceiveSMSByFlagRequest();
            inValue.Body = new doReceiveSMSByFlagRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            return ((smsSoap)(this)).doReceiveSMSByFlagAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getInfoXMLResponse smsSoap.getInfoXML(getInfoXMLRequest request) {
            return base.Channel.getInfoXML(request);
        }
        
        public string getInfoXML(string uUsername, string uPassword) {
            getInfoXMLRequest inValue = new getInfoXMLRequest();
            inValue.Body = new getInfoXMLRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            getInfoXMLResponse retVal = ((smsSoap)(this)).getInfoXML(inValue);
            return retVal.Body.getInfoXMLResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getInfoXMLResponse> smsSoap.getInfoXMLAsync(getInfoXMLRequest request) {
            return base.Channel.getInfoXMLAsync(request);
        }
        
        public System.Threading.Tasks.Task<getInfoXMLResponse> getInfoXMLAsync(string uUsername, string uPassword) {
            getInfoXMLRequest inValue = new getInfoXMLRequest();
            inValue.Body = new getInfoXMLRequestBody();
            inValue.Body.uUsername = uUsername;
            inValue.Body.uPassword = uPassword;
            return ((smsSoap)(this)).getInfoXMLAsync(inValue);
        }
    }
}
