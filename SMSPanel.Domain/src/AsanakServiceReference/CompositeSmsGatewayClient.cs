namespace SMSPanel.Domain.AsanakServiceReference {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using System.Threading.Tasks;
    using System.ComponentModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CompositeSmsGatewayClient : System.ServiceModel.ClientBase<SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway>, SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway {
        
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
        SMSPanel.Domain.AsanakServiceReference.getReportByMsgIdResponse SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway.getReportByMsgId(SMSPanel.Domain.AsanakServiceReference.getReportByMsgId request) {
            return base.Channel.getReportByMsgId(request);
        }
        
        public SMSPanel.Domain.AsanakServiceReference.getReportByMsgIdResult getReportByMsgId(SMSPanel.Domain.AsanakServiceReference.userCredential userCredential, long[] msgIds) {
            SMSPanel.Domain.AsanakServiceReference.getReportByMsgId inValue = new SMSPanel.Domain.AsanakServiceReference.getReportByMsgId();
            inValue.userCredential = userCredential;
            inValue.msgIds = msgIds;
            SMSPanel.Domain.AsanakServiceReference.getReportByMsgIdResponse retVal = ((SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway)(this)).getReportByMsgId(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.getReportByMsgIdResponse> SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway.getReportByMsgIdAsync(SMSPanel.Domain.AsanakServiceReference.getReportByMsgId request) {
            return base.Channel.getReportByMsgIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.getReportByMsgIdResponse> getReportByMsgIdAsync(SMSPanel.Domain.AsanakServiceReference.userCredential userCredential, long[] msgIds) {
            SMSPanel.Domain.AsanakServiceReference.getReportByMsgId inValue = new SMSPanel.Domain.AsanakServiceReference.getReportByMsgId();
            inValue.userCredential = userCredential;
            inValue.msgIds = msgIds;
            return ((SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway)(this)).getReportByMsgIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Domain.AsanakServiceReference.getReceivedMsgResponse SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway.getReceivedMsg(SMSPanel.Domain.AsanakServiceReference.getReceivedMsg request) {
            return base.Channel.getReceivedMsg(request);
        }
        
        public SMSPanel.Domain.AsanakServiceReference.getReceivedMsgResult getReceivedMsg(SMSPanel.Domain.AsanakServiceReference.userCredential userCredential, string[] destAddresses, long fromTime, int maxReturnedMsg) {
            SMSPanel.Domain.AsanakServiceReference.getReceivedMsg inValue = new SMSPanel.Domain.AsanakServiceReference.getReceivedMsg();
            inValue.userCredential = userCredential;
            inValue.destAddresses = destAddresses;
            inValue.fromTime = fromTime;
            inValue.maxReturnedMsg = maxReturnedMsg;
            SMSPanel.Domain.AsanakServiceReference.getReceivedMsgResponse retVal = ((SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway)(this)).getReceivedMsg(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.getReceivedMsgResponse> SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway.getReceivedMsgAsync(SMSPanel.Domain.AsanakServiceReference.getReceivedMsg request) {
            return base.Channel.getReceivedMsgAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.getReceivedMsgResponse> getReceivedMsgAsync(SMSPanel.Domain.AsanakServiceReference.userCredential userCredential, string[] destAddresses, long fromTime, int maxReturnedMsg) {
            SMSPanel.Domain.AsanakServiceReference.getReceivedMsg inValue = new SMSPanel.Domain.AsanakServiceReference.getReceivedMsg();
            inValue.userCredential = userCredential;
            inValue.destAddresses = destAddresses;
            inValue.fromTime = fromTime;
            inValue.maxReturnedMsg = maxReturnedMsg;
            return ((SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway)(this)).getReceivedMsgAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Domain.AsanakServiceReference.sendSmsToPortResponse SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway.sendSmsToPort(SMSPanel.Domain.AsanakServiceReference.sendSmsToPort request) {
            return base.Channel.sendSmsToPort(request);
        }
        
        public SMSPanel.Domain.AsanakServiceReference.sendSmsResult sendSmsToPort(SMSPanel.Domain.AsanakServiceReference.userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding, int[] sourcePorts, int[] destinationPorts) {
            SMSPanel.Domain.AsanakServiceReference.sendSmsToPort inValue = new SMSPanel.Domain.AsanakServiceReference.sendSmsToPort();
            inValue.userCredential = userCredential;
            inValue.srcAddresses = srcAddresses;
            inValue.destAddresses = destAddresses;
            inValue.msgBody = msgBody;
            inValue.msgEncoding = msgEncoding;
            inValue.sourcePorts = sourcePorts;
            inValue.destinationPorts = destinationPorts;
            SMSPanel.Domain.AsanakServiceReference.sendSmsToPortResponse retVal = ((SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway)(this)).sendSmsToPort(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.sendSmsToPortResponse> SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway.sendSmsToPortAsync(SMSPanel.Domain.AsanakServiceReference.sendSmsToPort request) {
            return base.Channel.sendSmsToPortAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.sendSmsToPortResponse> sendSmsToPortAsync(SMSPanel.Domain.AsanakServiceReference.userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding, int[] sourcePorts, int[] destinationPorts) {
            SMSPanel.Domain.AsanakServiceReference.sendSmsToPort inValue = new SMSPanel.Domain.AsanakServiceReference.sendSmsToPort();
            inValue.userCredential = userCredential;
            inValue.srcAddresses = srcAddresses;
            inValue.destAddresses = destAddresses;
            inValue.msgBody = msgBody;
            inValue.msgEncoding = msgEncoding;
            inValue.sourcePorts = sourcePorts;
            inValue.destinationPorts = destinationPorts;
            return ((SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway)(this)).sendSmsToPortAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Domain.AsanakServiceReference.sendSmsResponse SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway.sendSms(SMSPanel.Domain.AsanakServiceReference.sendSms request) {
            return base.Channel.sendSms(request);
        }
        
        public SMSPanel.Domain.AsanakServiceReference.sendSmsResult sendSms(SMSPanel.Domain.AsanakServiceReference.userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding, string[] orderIds) {
            SMSPanel.Domain.AsanakServiceReference.sendSms inValue = new SMSPanel.Domain.AsanakServiceReference.sendSms();
            inValue.userCredential = userCredential;
            inValue.srcAddresses = srcAddresses;
            inValue.destAddresses = destAddresses;
            inValue.msgBody = msgBody;
            inValue.msgEncoding = msgEncoding;
            inValue.orderIds = orderIds;
            SMSPanel.Domain.AsanakServiceReference.sendSmsResponse retVal = ((SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway)(this)).sendSms(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.sendSmsResponse> SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway.sendSmsAsync(SMSPanel.Domain.AsanakServiceReference.sendSms request) {
            return base.Channel.sendSmsAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.sendSmsResponse> sendSmsAsync(SMSPanel.Domain.AsanakServiceReference.userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding, string[] orderIds) {
            SMSPanel.Domain.AsanakServiceReference.sendSms inValue = new SMSPanel.Domain.AsanakServiceReference.sendSms();
            inValue.userCredential = userCredential;
            inValue.srcAddresses = srcAddresses;
            inValue.destAddresses = destAddresses;
            inValue.msgBody = msgBody;
            inValue.msgEncoding = msgEncoding;
            inValue.orderIds = orderIds;
            return ((SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway)(this)).sendSmsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Domain.AsanakServiceReference.getMessageIdsResponse SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway.getMessageIds(SMSPanel.Domain.AsanakServiceReference.getMessageIds request) {
            return base.Channel.getMessageIds(request);
        }
        
        public SMSPanel.Domain.AsanakServiceReference.reportMessageIdsResponse getMessageIds(SMSPanel.Domain.AsanakServiceReference.userCredential userCredential, string[] orderIds) {
            SMSPanel.Domain.AsanakServiceReference.getMessageIds inValue = new SMSPanel.Domain.AsanakServiceReference.getMessageIds();
            inValue.userCredential = userCredential;
            inValue.orderIds = orderIds;
            SMSPanel.Domain.AsanakServiceReference.getMessageIdsResponse retVal = ((SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway)(this)).getMessageIds(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.getMessageIdsResponse> SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway.getMessageIdsAsync(SMSPanel.Domain.AsanakServiceReference.getMessageIds request) {
            return base.Channel.getMessageIdsAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.getMessageIdsResponse> getMessageIdsAsync(SMSPanel.Domain.AsanakServiceReference.userCredential userCredential, string[] orderIds) {
            SMSPanel.Domain.AsanakServiceReference.getMessageIds inValue = new SMSPanel.Domain.AsanakServiceReference.getMessageIds();
            inValue.userCredential = userCredential;
            inValue.orderIds = orderIds;
            return ((SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway)(this)).getMessageIdsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Domain.AsanakServiceReference.getUserCreditResponse SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway.getUserCredit(SMSPanel.Domain.AsanakServiceReference.getUserCredit request) {
            return base.Channel.getUserCredit(request);
        }
        
        public SMSPanel.Domain.AsanakServiceReference.userCreditResult getUserCredit(SMSPanel.Domain.AsanakServiceReference.userCredential userCredential) {
            SMSPanel.Domain.AsanakServiceReference.getUserCredit inValue = new SMSPanel.Domain.AsanakServiceReference.getUserCredit();
            inValue.userCredential = userCredential;
            SMSPanel.Domain.AsanakServiceReference.getUserCreditResponse retVal = ((SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway)(this)).getUserCredit(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.getUserCreditResponse> SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway.getUserCreditAsync(SMSPanel.Domain.AsanakServiceReference.getUserCredit request) {
            return base.Channel.getUserCreditAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.getUserCreditResponse> getUserCreditAsync(SMSPanel.Domain.AsanakServiceReference.userCredential userCredential) {
            SMSPanel.Domain.AsanakServiceReference.getUserCredit inValue = new SMSPanel.Domain.AsanakServiceReference.getUserCredit();
            inValue.userCredential = userCredential;
            return ((SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway)(this)).getUserCreditAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Domain.AsanakServiceReference.getUserExactCreditResponse SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway.getUserExactCredit(SMSPanel.Domain.AsanakServiceReference.getUserExactCredit request) {
            return base.Channel.getUserExactCredit(request);
        }
        
        public SMSPanel.Domain.AsanakServiceReference.userExactCreditResult getUserExactCredit(SMSPanel.Domain.AsanakServiceReference.userCredential userCredential) {
            SMSPanel.Domain.AsanakServiceReference.getUserExactCredit inValue = new SMSPanel.Domain.AsanakServiceReference.getUserExactCredit();
            inValue.userCredential = userCredential;
            SMSPanel.Domain.AsanakServiceReference.getUserExactCreditResponse retVal = ((SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway)(this)).getUserExactCredit(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.getUserExactCreditResponse> SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway.getUserExactCreditAsync(SMSPanel.Domain.AsanakServiceReference.getUserExactCredit request) {
            return base.Channel.getUserExactCreditAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.getUserExactCreditResponse> getUserExactCreditAsync(SMSPanel.Domain.AsanakServiceReference.userCredential userCredential) {
            SMSPanel.Domain.AsanakServiceReference.getUserExactCredit inValue = new SMSPanel.Domain.AsanakServiceReference.getUserExactCredit();
            inValue.userCredential = userCredential;
            return ((SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway)(this)).getUserExactCreditAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Domain.AsanakServiceReference.getChargeOnDeliveryReportResponse SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway.getChargeOnDeliveryReport(SMSPanel.Domain.AsanakServiceReference.getChargeOnDeliveryReport request) {
            return base.Channel.getChargeOnDeliveryReport(request);
        }
        
        public SMSPanel.Domain.AsanakServiceReference.chargeOnDeliveryResult getChargeOnDeliveryReport(SMSPanel.Domain.AsanakServiceReference.userCredential userCredential, string resourceNumber, long fromTime, long toTime) {
            SMSPanel.Domain.AsanakServiceReference.getChargeOnDeliveryReport inValue = new SMSPanel.Domain.AsanakServiceReference.getChargeOnDeliveryReport();
            inValue.userCredential = userCredential;
            inValue.resourceNumber = resourceNumber;
            inValue.fromTime = fromTime;
            inValue.toTime = toTime;
            SMSPanel.Domain.AsanakServiceReference.getChargeOnDeliveryReportResponse retVal = ((SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway)(this)).getChargeOnDeliveryReport(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.getChargeOnDeliveryReportResponse> SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway.getChargeOnDeliveryReportAsync(SMSPanel.Domain.AsanakServiceReference.getChargeOnDeliveryReport request) {
            return base.Channel.getChargeOnDeliveryReportAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.getChargeOnDeliveryReportResponse> getChargeOnDeliveryReportAsync(SMSPanel.Domain.AsanakServiceReference.userCredential userCredential, string resourceNumber, long fromTime, long toTime) {
            SMSPanel.Domain.AsanakServiceReference.getChargeOnDeliveryReport inValue = new SMSPanel.Domain.AsanakServiceReference.getChargeOnDeliveryReport();
            inValue.userCredential = userCredential;
            inValue.resourceNumber = resourceNumber;
            inValue.fromTime = fromTime;
            inValue.toTime = toTime;
            return ((SMSPanel.Domain.AsanakServiceReference.CompositeSmsGateway)(this)).getChargeOnDeliveryReportAsync(inValue);
        }
    }
}
