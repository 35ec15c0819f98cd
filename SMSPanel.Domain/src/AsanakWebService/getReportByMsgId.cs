namespace SMSPanel.Domain.AsanakWebService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getReportByMsgId", WrapperNamespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", IsWrapped=true)]
    public class getReportByMsgId {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public userCredential userCredential;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("msgIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] msgIds;
        
        public getReportByMsgId() {
        }
    }
}
