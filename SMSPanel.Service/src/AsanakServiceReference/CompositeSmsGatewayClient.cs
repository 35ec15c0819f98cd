namespace SMSPanel.Service.AsanakServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getChargeOnDeliveryReportResponse", WrapperNamespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", IsWrapped=true)]
    public class getChargeOnDeliveryReportResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SMSPanel.Service.AsanakServiceReference.chargeOnDeliveryResult @return;
        
        public getChargeOnDeliveryReportResponse() {
        }
        
        public getChargeOnDeliveryReportResponse(SMSPanel.Service.AsanakServiceReference.chargeOnDeliveryResult @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CompositeSmsGatewayClient : System.ServiceModel.ClientBase<SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway>, SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway {
        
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
        SMSPanel.Service.AsanakServiceReference.getReportByMsgIdResponse SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway.getReportByMsgId(SMSPanel.Service.AsanakServiceReference.getReportByMsgId request) {
            return base.Channel.getReportByMsgId(request);
        }
        
        public SMSPanel.Service.AsanakServiceReference.getReportByMsgIdResult getReportByMsgId(SMSPanel.Service.AsanakServiceReference.userCredential userCredential, long[] msgIds) {
            SMSPanel.Service.AsanakServiceReference.getReportByMsgId inValue = new SMSPanel.Service.AsanakServiceReference.getReportByMsgId();
            inValue.userCredential = userCredential;
            inValue.msgIds = msgIds;
            SMSPanel.Service.AsanakServiceReference.getReportByMsgIdResponse retVal = ((SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway)(this)).getReportByMsgId(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Service.AsanakServiceReference.getReportByMsgIdResponse> SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway.getReportByMsgIdAsync(SMSPanel.Service.AsanakServiceReference.getReportByMsgId request) {
            return base.Channel.getReportByMsgIdAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Service.AsanakServiceReference.getReportByMsgIdResponse> getReportByMsgIdAsync(SMSPanel.Service.AsanakServiceReference.userCredential userCredential, long[] msgIds) {
            SMSPanel.Service.AsanakServiceReference.getReportByMsgId inValue = new SMSPanel.Service.AsanakServiceReference.getReportByMsgId();
            inValue.userCredential = userCredential;
            inValue.msgIds = msgIds;
            return ((SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway)(this)).getReportByMsgIdAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Service.AsanakServiceReference.getReceivedMsgResponse SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway.getReceivedMsg(SMSPanel.Service.AsanakServiceReference.getReceivedMsg request) {
            return base.Channel.getReceivedMsg(request);
        }
        
        public SMSPanel.Service.AsanakServiceReference.getReceivedMsgResult getReceivedMsg(SMSPanel.Service.AsanakServiceReference.userCredential userCredential, string[] destAddresses, long fromTime, int maxReturnedMsg) {
            SMSPanel.Service.AsanakServiceReference.getReceivedMsg inValue = new SMSPanel.Service.AsanakServiceReference.getReceivedMsg();
            inValue.userCredential = userCredential;
            inValue.destAddresses = destAddresses;
            inValue.fromTime = fromTime;
            inValue.maxReturnedMsg = maxReturnedMsg;
            SMSPanel.Service.AsanakServiceReference.getReceivedMsgResponse retVal = ((SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway)(this)).getReceivedMsg(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Service.AsanakServiceReference.getReceivedMsgResponse> SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway.getReceivedMsgAsync(SMSPanel.Service.AsanakServiceReference.getReceivedMsg request) {
            return base.Channel.getReceivedMsgAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Service.AsanakServiceReference.getReceivedMsgResponse> getReceivedMsgAsync(SMSPanel.Service.AsanakServiceReference.userCredential userCredential, string[] destAddresses, long fromTime, int maxReturnedMsg) {
            SMSPanel.Service.AsanakServiceReference.getReceivedMsg inValue = new SMSPanel.Service.AsanakServiceReference.getReceivedMsg();
            inValue.userCredential = userCredential;
            inValue.destAddresses = destAddresses;
            inValue.fromTime = fromTime;
            inValue.maxReturnedMsg = maxReturnedMsg;
            return ((SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway)(this)).getReceivedMsgAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Service.AsanakServiceReference.sendSmsToPortResponse SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway.sendSmsToPort(SMSPanel.Service.AsanakServiceReference.sendSmsToPort request) {
            return base.Channel.sendSmsToPort(request);
        }
        
        public SMSPanel.Service.AsanakServiceReference.sendSmsResult sendSmsToPort(SMSPanel.Service.AsanakServiceReference.userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding, int[] sourcePorts, int[] destinationPorts) {
            SMSPanel.Service.AsanakServiceReference.sendSmsToPort inValue = new SMSPanel.Service.AsanakServiceReference.sendSmsToPort();
            inValue.userCredential = userCredential;
            inValue.srcAddresses = srcAddresses;
            inValue.destAddresses = destAddresses;
            inValue.msgBody = msgBody;
            inValue.msgEncoding = msgEncoding;
            inValue.sourcePorts = sourcePorts;
            inValue.destinationPorts = destinationPorts;
            SMSPanel.Service.AsanakServiceReference.sendSmsToPortResponse retVal = ((SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway)(this)).sendSmsToPort(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Service.AsanakServiceReference.sendSmsToPortResponse> SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway.sendSmsToPortAsync(SMSPanel.Service.AsanakServiceReference.sendSmsToPort request) {
            return base.Channel.sendSmsToPortAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Service.AsanakServiceReference.sendSmsToPortResponse> sendSmsToPortAsync(SMSPanel.Service.AsanakServiceReference.userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding, int[] sourcePorts, int[] destinationPorts) {
            SMSPanel.Service.AsanakServiceReference.sendSmsToPort inValue = new SMSPanel.Service.AsanakServiceReference.sendSmsToPort();
            inValue.userCredential = userCredential;
            inValue.srcAddresses = srcAddresses;
            inValue.destAddresses = destAddresses;
            inValue.msgBody = msgBody;
            inValue.msgEncoding = msgEncoding;
            inValue.sourcePorts = sourcePorts;
            inValue.destinationPorts = destinationPorts;
            return ((SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway)(this)).sendSmsToPortAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Service.AsanakServiceReference.sendSmsResponse SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway.sendSms(SMSPanel.Service.AsanakServiceReference.sendSms request) {
            return base.Channel.sendSms(request);
        }
        
        public SMSPanel.Service.AsanakServiceReference.sendSmsResult sendSms(SMSPanel.Service.AsanakServiceReference.userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding, string[] orderIds) {
            SMSPanel.Service.AsanakServiceReference.sendSms inValue = new SMSPanel.Service.AsanakServiceReference.sendSms();
            inValue.userCredential = userCredential;
            inValue.srcAddresses = srcAddresses;
            inValue.destAddresses = destAddresses;
            inValue.msgBody = msgBody;
            inValue.msgEncoding = msgEncoding;
            inValue.orderIds = orderIds;
            SMSPanel.Service.AsanakServiceReference.sendSmsResponse retVal = ((SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway)(this)).sendSms(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Service.AsanakServiceReference.sendSmsResponse> SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway.sendSmsAsync(SMSPanel.Service.AsanakServiceReference.sendSms request) {
            return base.Channel.sendSmsAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Service.AsanakServiceReference.sendSmsResponse> sendSmsAsync(SMSPanel.Service.AsanakServiceReference.userCredential userCredential, string[] srcAddresses, string[] destAddresses, string[] msgBody, int[] msgEncoding, string[] orderIds) {
            SMSPanel.Service.AsanakServiceReference.sendSms inValue = new SMSPanel.Service.AsanakServiceReference.sendSms();
            inValue.userCredential = userCredential;
            inValue.srcAddresses = srcAddresses;
            inValue.destAddresses = destAddresses;
            inValue.msgBody = msgBody;
            inValue.msgEncoding = msgEncoding;
            inValue.orderIds = orderIds;
            return ((SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway)(this)).sendSmsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Service.AsanakServiceReference.getMessageIdsResponse SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway.getMessageIds(SMSPanel.Service.AsanakServiceReference.getMessageIds request) {
            return base.Channel.getMessageIds(request);
        }
        
        public SMSPanel.Service.AsanakServiceReference.reportMessageIdsResponse getMessageIds(SMSPanel.Service.AsanakServiceReference.userCredential userCredential, string[] orderIds) {
            SMSPanel.Service.AsanakServiceReference.getMessageIds inValue = new SMSPanel.Service.AsanakServiceReference.getMessageIds();
            inValue.userCredential = userCredential;
            inValue.orderIds = orderIds;
            SMSPanel.Service.AsanakServiceReference.getMessageIdsResponse retVal = ((SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway)(this)).getMessageIds(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Service.AsanakServiceReference.getMessageIdsResponse> SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway.getMessageIdsAsync(SMSPanel.Service.AsanakServiceReference.getMessageIds request) {
            return base.Channel.getMessageIdsAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Service.AsanakServiceReference.getMessageIdsResponse> getMessageIdsAsync(SMSPanel.Service.AsanakServiceReference.userCredential userCredential, string[] orderIds) {
            SMSPanel.Service.AsanakServiceReference.getMessageIds inValue = new SMSPanel.Service.AsanakServiceReference.getMessageIds();
            inValue.userCredential = userCredential;
            inValue.orderIds = orderIds;
            return ((SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway)(this)).getMessageIdsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Service.AsanakServiceReference.getUserCreditResponse SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway.getUserCredit(SMSPanel.Service.AsanakServiceReference.getUserCredit request) {
            return base.Channel.getUserCredit(request);
        }
        
        public SMSPanel.Service.AsanakServiceReference.userCreditResult getUserCredit(SMSPanel.Service.AsanakServiceReference.userCredential userCredential) {
            SMSPanel.Service.AsanakServiceReference.getUserCredit inValue = new SMSPanel.Service.AsanakServiceReference.getUserCredit();
            inValue.userCredential = userCredential;
            SMSPanel.Service.AsanakServiceReference.getUserCreditResponse retVal = ((SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway)(this)).getUserCredit(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Service.AsanakServiceReference.getUserCreditResponse> SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway.getUserCreditAsync(SMSPanel.Service.AsanakServiceReference.getUserCredit request) {
            return base.Channel.getUserCreditAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Service.AsanakServiceReference.getUserCreditResponse> getUserCreditAsync(SMSPanel.Service.AsanakServiceReference.userCredential userCredential) {
            SMSPanel.Service.AsanakServiceReference.getUserCredit inValue = new SMSPanel.Service.AsanakServiceReference.getUserCredit();
            inValue.userCredential = userCredential;
            return ((SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway)(this)).getUserCreditAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Service.AsanakServiceReference.getUserExactCreditResponse SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway.getUserExactCredit(SMSPanel.Service.AsanakServiceReference.getUserExactCredit request) {
            return base.Channel.getUserExactCredit(request);
        }
        
        public SMSPanel.Service.AsanakServiceReference.userExactCreditResult getUserExactCredit(SMSPanel.Service.AsanakServiceReference.userCredential userCredential) {
            SMSPanel.Service.AsanakServiceReference.getUserExactCredit inValue = new SMSPanel.Service.AsanakServiceReference.getUserExactCredit();
            inValue.userCredential = userCredential;
            SMSPanel.Service.AsanakServiceReference.getUserExactCreditResponse retVal = ((SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway)(this)).getUserExactCredit(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Service.AsanakServiceReference.getUserExactCreditResponse> SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway.getUserExactCreditAsync(SMSPanel.Service.AsanakServiceReference.getUserExactCredit request) {
            return base.Channel.getUserExactCreditAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Service.AsanakServiceReference.getUserExactCreditResponse> getUserExactCreditAsync(SMSPanel.Service.AsanakServiceReference.userCredential userCredential) {
            SMSPanel.Service.AsanakServiceReference.getUserExactCredit inValue = new SMSPanel.Service.AsanakServiceReference.getUserExactCredit();
            inValue.userCredential = userCredential;
            return ((SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway)(this)).getUserExactCreditAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SMSPanel.Service.AsanakServiceReference.getChargeOnDeliveryReportResponse SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway.getChargeOnDeliveryReport(SMSPanel.Service.AsanakServiceReference.getChargeOnDeliveryReport request) {
            return base.Channel.getChargeOnDeliveryReport(request);
        }
        
        public SMSPanel.Service.AsanakServiceReference.chargeOnDeliveryResult getChargeOnDeliveryReport(SMSPanel.Service.AsanakServiceReference.userCredential userCredential, string resourceNumber, long fromTime, long toTime) {
            SMSPanel.Service.AsanakServiceReference.getChargeOnDeliveryReport inValue = new SMSPanel.Service.AsanakServiceReference.getChargeOnDeliveryReport();
            inValue.userCredential = userCredential;
            inValue.resourceNumber = resourceNumber;
            inValue.fromTime = fromTime;
            inValue.toTime = toTime;
            SMSPanel.Service.AsanakServiceReference.getChargeOnDeliveryReportResponse retVal = ((SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway)(this)).getChargeOnDeliveryReport(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SMSPanel.Service.AsanakServiceReference.getChargeOnDeliveryReportResponse> SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway.getChargeOnDeliveryReportAsync(SMSPanel.Service.AsanakServiceReference.getChargeOnDeliveryReport request) {
            return base.Channel.getChargeOnDeliveryReportAsync(request);
        }
        
        public System.Threading.Tasks.Task<SMSPanel.Service.AsanakServiceReference.getChargeOnDeliveryReportResponse> getChargeOnDeliveryReportAsync(SMSPanel.Service.AsanakServiceReference.userCredential userCredential, string resourceNumber, long fromTime, long toTime) {
            SMSPanel.Service.AsanakServiceReference.getChargeOnDeliveryReport inValue = new SMSPanel.Service.AsanakServiceReference.getChargeOnDeliveryReport();
            inValue.userCredential = userCredential;
            inValue.resourceNumber = resourceNumber;
            inValue.fromTime = fromTime;
            inValue.toTime = toTime;
            return ((SMSPanel.Service.AsanakServiceReference.CompositeSmsGateway)(this)).getChargeOnDeliveryReportAsync(inValue);
        }
    }
}
