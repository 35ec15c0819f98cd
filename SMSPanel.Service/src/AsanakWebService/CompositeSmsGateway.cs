namespace SMSPanel.Service.AsanakWebService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", ConfigurationName="AsanakWebService.CompositeSmsGateway")]
    public interface CompositeSmsGateway {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseResult))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getReportByMsgIdResponse getReportByMsgId(getReportByMsgId request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<getReportByMsgIdResponse> getReportByMsgIdAsync(getReportByMsgId request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseResult))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getReceivedMsgResponse getReceivedMsg(getReceivedMsg request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<getReceivedMsgResponse> getReceivedMsgAsync(getReceivedMsg request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseResult))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        sendSmsToPortResponse sendSmsToPort(sendSmsToPort request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<sendSmsToPortResponse> sendSmsToPortAsync(sendSmsToPort request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseResult))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        sendSmsResponse sendSms(sendSms request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<sendSmsResponse> sendSmsAsync(sendSms request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseResult))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getMessageIdsResponse getMessageIds(getMessageIds request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<getMessageIdsResponse> getMessageIdsAsync(getMessageIds request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseResult))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getUserCreditResponse getUserCredit(getUserCredit request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<getUserCreditResponse> getUserCreditAsync(getUserCredit request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseResult))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getUserExactCreditResponse getUserExactCredit(getUserExactCredit request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<getUserExactCreditResponse> getUserExactCreditAsync(getUserExactCredit request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(baseResult))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getChargeOnDeliveryReportResponse getChargeOnDeliveryReport(getChargeOnDeliveryReport request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<getChargeOnDeliveryReportResponse> getChargeOnDeliveryReportAsync(getChargeOnDeliveryReport request);
    }
}
