namespace SMSPanel.Domain.AsanakWebService {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CompositeSmsGatewayClient : System.ServiceModel.ClientBase<CompositeSmsGateway>, CompositeSmsGateway {

        public CompositeSmsGatewayClient() {
        }

        public CompositeSmsGatewayClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public CompositeSmsGatewayClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public CompositeSmsGatewayClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CompositeSmsGatewayClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        sendSmsResponse CompositeSmsGateway.sendSms(sendSms request) {
            return base.Channel.sendSms(request);
        }
        
        public sendSmsResult sendSms(userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding) {
            sendSms inValue = new sendSms();
            inValue.userCredential = userCredential;
            inValue.srcAddresses = srcAddresses;
            inValue.destAddresses = destAddresses;
            inValue.msgBody = msgBody;
            inValue.msgEncoding = msgEncoding;
            sendSmsResponse retVal = ((CompositeSmsGateway)(this)).sendSms(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<sendSmsResponse> CompositeSmsGateway.sendSmsAsync(sendSms request) {
            return base.Channel.sendSmsAsync(request);
        }
        
        public System.Threading.Tasks.Task<sendSmsResponse> sendSmsAsync(userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding) {
            sendSms inValue = new sendSms();
            inValue.userCredential = userCredential;
            inValue.srcAddresses = srcAddresses;
            inValue.destAddresses = destAddresses;
            inValue.msgBody = msgBody;
            inValue.msgEncoding = msgEncoding;
            return ((CompositeSmsGateway)(this)).sendSmsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getUserCreditResponse CompositeSmsGateway.getUserCredit(getUserCredit request) {
            return base.Channel.getUserCredit(request);
        }
        
        public SMSPanel.Domain.AsanakWebService.userCreditResult getUserCredit(SMSPanel.Domain.AsanakWebService.userCredential userCredential) {
            getUserCredit inValue = new getUserCredit();
            inValue.userCredential = userCredential;
            getUserCreditResponse retVal = ((CompositeSmsGateway)(this)).getUserCredit(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getUserCreditResponse> CompositeSmsGateway.getUserCreditAsync(getUserCredit request) {
            return base.Channel.getUserCreditAsync(request);
        }
        
        public System.Threading.Tasks.Task<getUserCreditResponse> getUserCreditAsync(SMSPanel.Domain.AsanakWebService.userCredential userCredential) {
            getUserCredit inValue = new getUserCredit();
            inValue.userCredential = userCredential;
            return ((CompositeSmsGateway)(this)).getUserCreditAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getReceivedMsgResponse CompositeSmsGateway.getReceivedMsg(getReceivedMsg request) {
            return base.Channel.getReceivedMsg(request);
        }
        
        public getReceivedMsgResult getReceivedMsg(userCredential userCredential, string[] destAddresses, long fromTime, int maxReturnedMsg) {
            getReceivedMsg inValue = new getReceivedMsg();
            inValue.userCredential = userCredential;
            inValue.destAddresses = destAddresses;
            inValue.fromTime = fromTime;
            inValue.maxReturnedMsg = maxReturnedMsg;
            getReceivedMsgResponse retVal = ((CompositeSmsGateway)(this)).getReceivedMsg(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getReceivedMsgResponse> CompositeSmsGateway.getReceivedMsgAsync(getReceivedMsg request) {
            return base.Channel.getReceivedMsgAsync(request);
        }
        
        public System.Threading.Tasks.Task<getReceivedMsgResponse> getReceivedMsgAsync(userCredential userCredential, string[] destAddresses, long fromTime, int maxReturnedMsg) {
            getReceivedMsg inValue = new getReceivedMsg();
            inValue.userCredential = userCredential;
            inValue.destAddresses = destAddresses;
            inValue.fromTime = fromTime;
            inValue.maxReturnedMsg = maxReturnedMsg;
            return ((CompositeSmsGateway)(this)).getReceivedMsgAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getReportByMsgIdResponse CompositeSmsGateway.getReportByMsgId(getReportByMsgId request) {
            return base.Channel.getReportByMsgId(request);
        }
        
        public getReportByMsgIdResult getReportByMsgId(userCredential userCredential, long[] msgIds) {
            getReportByMsgId inValue = new getReportByMsgId();
            inValue.userCredential = userCredential;
            inValue.msgIds = msgIds;
            getReportByMsgIdResponse retVal = ((CompositeSmsGateway)(this)).getReportByMsgId(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getReportByMsgIdResponse> CompositeSmsGateway.getReportByMsgIdAsync(getReportByMsgId request) {
            return base.Channel.getReportByMsgIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<getReportByMsgIdResponse> getReportByMsgIdAsync(userCredential userCredential, long[] msgIds) {
            getReportByMsgId inValue = new getReportByMsgId();
            inValue.userCredential = userCredential;
            inValue.msgIds = msgIds;
            return ((CompositeSmsGateway)(this)).getReportByMsgIdAsync(inValue);
        }
    }
}
