namespace SMSPanel.Domain.AsanakServiceReference {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", ConfigurationName="AsanakServiceReference.CompositeSmsGateway")]
    public interface CompositeSmsGateway {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SMSPanel.Domain.AsanakServiceReference.baseEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SMSPanel.Domain.AsanakServiceReference.baseResult))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        SMSPanel.Domain.AsanakServiceReference.getReportByMsgIdResponse getReportByMsgId(SMSPanel.Domain.AsanakServiceReference.getReportByMsgId request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.getReportByMsgIdResponse> getReportByMsgIdAsync(SMSPanel.Domain.AsanakServiceReference.getReportByMsgId request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SMSPanel.Domain.AsanakServiceReference.baseEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SMSPanel.Domain.AsanakServiceReference.baseResult))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        SMSPanel.Domain.AsanakServiceReference.getReceivedMsgResponse getReceivedMsg(SMSPanel.Domain.AsanakServiceReference.getReceivedMsg request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.getReceivedMsgResponse> getReceivedMsgAsync(SMSPanel.Domain.AsanakServiceReference.getReceivedMsg request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SMSPanel.Domain.AsanakServiceReference.baseEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SMSPanel.Domain.AsanakServiceReference.baseResult))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        SMSPanel.Domain.AsanakServiceReference.sendSmsToPortResponse sendSmsToPort(SMSPanel.Domain.AsanakServiceReference.sendSmsToPort request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.sendSmsToPortResponse> sendSmsToPortAsync(SMSPanel.Domain.AsanakServiceReference.sendSmsToPort request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SMSPanel.Domain.AsanakServiceReference.baseEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SMSPanel.Domain.AsanakServiceReference.baseResult))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        SMSPanel.Domain.AsanakServiceReference.sendSmsResponse sendSms(SMSPanel.Domain.AsanakServiceReference.sendSms request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.sendSmsResponse> sendSmsAsync(SMSPanel.Domain.AsanakServiceReference.sendSms request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SMSPanel.Domain.AsanakServiceReference.baseEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SMSPanel.Domain.AsanakServiceReference.baseResult))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        SMSPanel.Domain.AsanakServiceReference.getMessageIdsResponse getMessageIds(SMSPanel.Domain.AsanakServiceReference.getMessageIds request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.getMessageIdsResponse> getMessageIdsAsync(SMSPanel.Domain.AsanakServiceReference.getMessageIds request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SMSPanel.Domain.AsanakServiceReference.baseEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SMSPanel.Domain.AsanakServiceReference.baseResult))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        SMSPanel.Domain.AsanakServiceReference.getUserCreditResponse getUserCredit(SMSPanel.Domain.AsanakServiceReference.getUserCredit request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.getUserCreditResponse> getUserCreditAsync(SMSPanel.Domain.AsanakServiceReference.getUserCredit request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SMSPanel.Domain.AsanakServiceReference.baseEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SMSPanel.Domain.AsanakServiceReference.baseResult))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        SMSPanel.Domain.AsanakServiceReference.getUserExactCreditResponse getUserExactCredit(SMSPanel.Domain.AsanakServiceReference.getUserExactCredit request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.getUserExactCreditResponse> getUserExactCreditAsync(SMSPanel.Domain.AsanakServiceReference.getUserExactCredit request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SMSPanel.Domain.AsanakServiceReference.baseEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SMSPanel.Domain.AsanakServiceReference.baseResult))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        SMSPanel.Domain.AsanakServiceReference.getChargeOnDeliveryReportResponse getChargeOnDeliveryReport(SMSPanel.Domain.AsanakServiceReference.getChargeOnDeliveryReport request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<SMSPanel.Domain.AsanakServiceReference.getChargeOnDeliveryReportResponse> getChargeOnDeliveryReportAsync(SMSPanel.Domain.AsanakServiceReference.getChargeOnDeliveryReport request);
    }
}
