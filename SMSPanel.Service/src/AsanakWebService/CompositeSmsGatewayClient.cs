namespace SMSPanel.Service.AsanakWebService {
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.ServiceModel;
    using System.Threading.Tasks;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CompositeSmsGatewayClient : System.ServiceModel.ClientBase<SMSPanel.Service.AsanakWebService.CompositeSmsGateway>, SMSPanel.Service.AsanakWebService.CompositeSmsGateway {
        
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
        SMSPanel.Service.AsanakWebService.getReportByMsgIdResponse SMSPanel.Service.AsanakWebService.CompositeSmsGateway.getReportByMsgId(SMSPanel.Service.AsanakWebService.getReportByMsgId request) {
            return base.Channel.getReportByMsgId(request);
        }
        
        public SMSPanel.Service.AsanakWebService.getReportByMsgIdResult getReportByMsgId(SMSPanel.Service.AsanakWebService.userCredential userCredential, long[] msgIds) {
            SMSPanel.Service.AsanakWebService.getReportByMsgId inValue = new SMSPanel.Service.AsanakWebService.getReportByMsgId();
            inValue.userCredential = userCredential;
            inValue.msgIds = msgIds;
            SMSPanel.Service.AsanakWebService.getReportByMsgIdResponse retVal = ((SMSPanel.Service.AsanakWebService.CompositeSmsGateway)(this)).getReportByMsgId(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Service.AsanakWebService.getReportByMsgIdResponse> SMSPanel.Service.AsanakWebService.CompositeSmsGateway.getReportByMsgIdAsync(SMSPanel.Service.AsanakWebService.getReportByMsgId request) {
            return base.Channel.getReportByMsgIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Service.AsanakWebService.getReportByMsgIdResponse> getReportByMsgIdAsync(SMSPanel.Service.AsanakWebService.userCredential userCredential, long[] msgIds) {
            SMSPanel.Service.AsanakWebService.getReportByMsgId inValue = new SMSPanel.Service.AsanakWebService.getReportByMsgId();
            inValue.userCredential = userCredential;
            inValue.msgIds = msgIds;
            return ((SMSPanel.Service.AsanakWebService.CompositeSmsGateway)(this)).getReportByMsgIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Service.AsanakWebService.getReceivedMsgResponse SMSPanel.Service.AsanakWebService.CompositeSmsGateway.getReceivedMsg(SMSPanel.Service.AsanakWebService.getReceivedMsg request) {
            return base.Channel.getReceivedMsg(request);
        }
        
        public SMSPanel.Service.AsanakWebService.getReceivedMsgResult getReceivedMsg(SMSPanel.Service.AsanakWebService.userCredential userCredential, string[] destAddresses, long fromTime, int maxReturnedMsg) {
            SMSPanel.Service.AsanakWebService.getReceivedMsg inValue = new SMSPanel.Service.AsanakWebService.getReceivedMsg();
            inValue.userCredential = userCredential;
            inValue.destAddresses = destAddresses;
            inValue.fromTime = fromTime;
            inValue.maxReturnedMsg = maxReturnedMsg;
            SMSPanel.Service.AsanakWebService.getReceivedMsgResponse retVal = ((SMSPanel.Service.AsanakWebService.CompositeSmsGateway)(this)).getReceivedMsg(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Service.AsanakWebService.getReceivedMsgResponse> SMSPanel.Service.AsanakWebService.CompositeSmsGateway.getReceivedMsgAsync(SMSPanel.Service.AsanakWebService.getReceivedMsg request) {
            return base.Channel.getReceivedMsgAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Service.AsanakWebService.getReceivedMsgResponse> getReceivedMsgAsync(SMSPanel.Service.AsanakWebService.userCredential userCredential, string[] destAddresses, long fromTime, int maxReturnedMsg) {
            SMSPanel.Service.AsanakWebService.getReceivedMsg inValue = new SMSPanel.Service.AsanakWebService.getReceivedMsg();
            inValue.userCredential = userCredential;
            inValue.destAddresses = destAddresses;
            inValue.fromTime = fromTime;
            inValue.maxReturnedMsg = maxReturnedMsg;
            return ((SMSPanel.Service.AsanakWebService.CompositeSmsGateway)(this)).getReceivedMsgAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Service.AsanakWebService.sendSmsToPortResponse SMSPanel.Service.AsanakWebService.CompositeSmsGateway.sendSmsToPort(SMSPanel.Service.AsanakWebService.sendSmsToPort request) {
            return base.Channel.sendSmsToPort(request);
        }
        
        public SMSPanel.Service.AsanakWebService.sendSmsResult sendSmsToPort(SMSPanel.Service.AsanakWebService.userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding, int[] sourcePorts, int[] destinationPorts) {
            SMSPanel.Service.AsanakWebService.sendSmsToPort inValue = new SMSPanel.Service.AsanakWebService.sendSmsToPort();
            inValue.userCredential = userCredential;
            inValue.srcAddresses = srcAddresses;
            inValue.destAddresses = destAddresses;
            inValue.msgBody = msgBody;
            inValue.msgEncoding = msgEncoding;
            inValue.sourcePorts = sourcePorts;
            inValue.destinationPorts = destinationPorts;
            SMSPanel.Service.AsanakWebService.sendSmsToPortResponse retVal = ((SMSPanel.Service.AsanakWebService.CompositeSmsGateway)(this)).sendSmsToPort(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Service.AsanakWebService.sendSmsToPortResponse> SMSPanel.Service.AsanakWebService.CompositeSmsGateway.sendSmsToPortAsync(SMSPanel.Service.AsanakWebService.sendSmsToPort request) {
            return base.Channel.sendSmsToPortAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Service.AsanakWebService.sendSmsToPortResponse> sendSmsToPortAsync(SMSPanel.Service.AsanakWebService.userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding, int[] sourcePorts, int[] destinationPorts) {
            SMSPanel.Service.AsanakWebService.sendSmsToPort inValue = new SMSPanel.Service.AsanakWebService.sendSmsToPort();
            inValue.userCredential = userCredential;
            inValue.srcAddresses = srcAddresses;
            inValue.destAddresses = destAddresses;
            inValue.msgBody = msgBody;
            inValue.msgEncoding = msgEncoding;
            inValue.sourcePorts = sourcePorts;
            inValue.destinationPorts = destinationPorts;
            return ((SMSPanel.Service.AsanakWebService.CompositeSmsGateway)(this)).sendSmsToPortAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Service.AsanakWebService.sendSmsResponse SMSPanel.Service.AsanakWebService.CompositeSmsGateway.sendSms(SMSPanel.Service.AsanakWebService.sendSms request) {
            return base.Channel.sendSms(request);
        }
        
        public SMSPanel.Service.AsanakWebService.sendSmsResult sendSms(SMSPanel.Service.AsanakWebService.userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding, string[] orderIds) {
            SMSPanel.Service.AsanakWebService.sendSms inValue = new SMSPanel.Service.AsanakWebService.sendSms();
            inValue.userCredential = userCredential;
            inValue.srcAddresses = srcAddresses;
            inValue.destAddresses = destAddresses;
            inValue.msgBody = msgBody;
            inValue.msgEncoding = msgEncoding;
            inValue.orderIds = orderIds;
            SMSPanel.Service.AsanakWebService.sendSmsResponse retVal = ((SMSPanel.Service.AsanakWebService.CompositeSmsGateway)(this)).sendSms(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Service.AsanakWebService.sendSmsResponse> SMSPanel.Service.AsanakWebService.CompositeSmsGateway.sendSmsAsync(SMSPanel.Service.AsanakWebService.sendSms request) {
            return base.Channel.sendSmsAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Service.AsanakWebService.sendSmsResponse> sendSmsAsync(SMSPanel.Service.AsanakWebService.userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding, string[] orderIds) {
            SMSPanel.Service.AsanakWebService.sendSms inValue = new SMSPanel.Service.AsanakWebService.sendSms();
            inValue.userCredential = userCredential;
            inValue.srcAddresses = srcAddresses;
            inValue.destAddresses = destAddresses;
            inValue.msgBody = msgBody;
            inValue.msgEncoding = msgEncoding;
            inValue.orderIds = orderIds;
            return ((SMSPanel.Service.AsanakWebService.CompositeSmsGateway)(this)).sendSmsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Service.AsanakWebService.getMessageIdsResponse SMSPanel.Service.AsanakWebService.CompositeSmsGateway.getMessageIds(SMSPanel.Service.AsanakWebService.getMessageIds request) {
            return base.Channel.getMessageIds(request);
        }
        
        public SMSPanel.Service.AsanakWebService.reportMessageIdsResponse getMessageIds(SMSPanel.Service.AsanakWebService.userCredential userCredential, string[] orderIds) {
            SMSPanel.Service.AsanakWebService.getMessageIds inValue = new SMSPanel.Service.AsanakWebService.getMessageIds();
            inValue.userCredential = userCredential;
            inValue.orderIds = orderIds;
            SMSPanel.Service.AsanakWebService.getMessageIdsResponse retVal = ((SMSPanel.Service.AsanakWebService.CompositeSmsGateway)(this)).getMessageIds(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Service.AsanakWebService.getMessageIdsResponse> SMSPanel.Service.AsanakWebService.CompositeSmsGateway.getMessageIdsAsync(SMSPanel.Service.AsanakWebService.getMessageIds request) {
            return base.Channel.getMessageIdsAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Service.AsanakWebService.getMessageIdsResponse> getMessageIdsAsync(SMSPanel.Service.AsanakWebService.userCredential userCredential, string[] orderIds) {
            SMSPanel.Service.AsanakWebService.getMessageIds inValue = new SMSPanel.Service.AsanakWebService.getMessageIds();
            inValue.userCredential = userCredential;
            inValue.orderIds = orderIds;
            return ((SMSPanel.Service.AsanakWebService.CompositeSmsGateway)(this)).getMessageIdsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Service.AsanakWebService.getUserCreditResponse SMSPanel.Service.AsanakWebService.CompositeSmsGateway.getUserCredit(SMSPanel.Service.AsanakWebService.getUserCredit request) {
            return base.Channel.getUserCredit(request);
        }
        
        public SMSPanel.Service.AsanakWebService.userCreditResult getUserCredit(SMSPanel.Service.AsanakWebService.userCredential userCredential) {
            SMSPanel.Service.AsanakWebService.getUserCredit inValue = new SMSPanel.Service.AsanakWebService.getUserCredit();
            inValue.userCredential = userCredential;
            SMSPanel.Service.AsanakWebService.getUserCreditResponse retVal = ((SMSPanel.Service.AsanakWebService.CompositeSmsGateway)(this)).getUserCredit(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Service.AsanakWebService.getUserCreditResponse> SMSPanel.Service.AsanakWebService.CompositeSmsGateway.getUserCreditAsync(SMSPanel.Service.AsanakWebService.getUserCredit request) {
            return base.Channel.getUserCreditAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Service.AsanakWebService.getUserCreditResponse> getUserCreditAsync(SMSPanel.Service.AsanakWebService.userCredential userCredential) {
            SMSPanel.Service.AsanakWebService.getUserCredit inValue = new SMSPanel.Service.AsanakWebService.getUserCredit();
            inValue.userCredential = userCredential;
            return ((SMSPanel.Service.AsanakWebService.CompositeSmsGateway)(this)).getUserCreditAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Service.AsanakWebService.getUserExactCreditResponse SMSPanel.Service.AsanakWebService.CompositeSmsGateway.getUserExactCredit(SMSPanel.Service.AsanakWebService.getUserExactCredit request) {
            return base.Channel.getUserExactCredit(request);
        }
        
        public SMSPanel.Service.AsanakWebService.userExactCreditResult getUserExactCredit(SMSPanel.Service.AsanakWebService.userCredential userCredential) {
            SMSPanel.Service.AsanakWebService.getUserExactCredit inValue = new SMSPanel.Service.AsanakWebService.getUserExactCredit();
            inValue.userCredential = userCredential;
            SMSPanel.Service.AsanakWebService.getUserExactCreditResponse retVal = ((SMSPanel.Service.AsanakWebService.CompositeSmsGateway)(this)).getUserExactCredit(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Service.AsanakWebService.getUserExactCreditResponse> SMSPanel.Service.AsanakWebService.CompositeSmsGateway.getUserExactCreditAsync(SMSPanel.Service.AsanakWebService.getUserExactCredit request) {
            return base.Channel.getUserExactCreditAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Service.AsanakWebService.getUserExactCreditResponse> getUserExactCreditAsync(SMSPanel.Service.AsanakWebService.userCredential userCredential) {
            SMSPanel.Service.AsanakWebService.getUserExactCredit inValue = new SMSPanel.Service.AsanakWebService.getUserExactCredit();
            inValue.userCredential = userCredential;
            return ((SMSPanel.Service.AsanakWebService.CompositeSmsGateway)(this)).getUserExactCreditAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Service.AsanakWebService.getChargeOnDeliveryReportResponse SMSPanel.Service.AsanakWebService.CompositeSmsGateway.getChargeOnDeliveryReport(SMSPanel.Service.AsanakWebService.getChargeOnDeliveryReport request) {
            return base.Channel.getChargeOnDeliveryReport(request);
        }
        
        public SMSPanel.Service.AsanakWebService.chargeOnDeliveryResult getChargeOnDeliveryReport(SMSPanel.Service.AsanakWebService.userCredential userCredential, string resourceNumber, long fromTime, long toTime) {
            SMSPanel.Service.AsanakWebService.getChargeOnDeliveryReport inValue = new SMSPanel.Service.AsanakWebService.getChargeOnDeliveryReport();
            inValue.userCredential = userCredential;
            inValue.resourceNumber = resourceNumber;
            inValue.fromTime = fromTime;
            inValue.toTime = toTime;
            SMSPanel.Service.AsanakWebService.getChargeOnDeliveryReportResponse retVal = ((SMSPanel.Service.AsanakWebService.CompositeSmsGateway)(this)).getChargeOnDeliveryReport(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Service.AsanakWebService.getChargeOnDeliveryReportResponse> SMSPanel.Service.AsanakWebService.CompositeSmsGateway.getChargeOnDeliveryReportAsync(SMSPanel.Service.AsanakWebService.getChargeOnDeliveryReport request) {
            return base.Channel.getChargeOnDeliveryReportAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Service.AsanakWebService.getChargeOnDeliveryReportResponse> getChargeOnDeliveryReportAsync(SMSPanel.Service.AsanakWebService.userCredential userCredential, string resourceNumber, long fromTime, long toTime) {
            SMSPanel.Service.AsanakWebService.getChargeOnDeliveryReport inValue = new SMSPanel.Service.AsanakWebService.getChargeOnDeliveryReport();
            inValue.userCredential = userCredential;
            inValue.resourceNumber = resourceNumber;
            inValue.fromTime = fromTime;
            inValue.toTime = toTime;
            return ((SMSPanel.Service.AsanakWebService.CompositeSmsGateway)(this)).getChargeOnDeliveryReportAsync(inValue);
        }
    }
}
