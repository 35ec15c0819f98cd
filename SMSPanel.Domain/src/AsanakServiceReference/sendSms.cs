namespace SMSPanel.Domain.AsanakServiceReference {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendSms", WrapperNamespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", IsWrapped=true)]
    public class sendSms {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public userCredential userCredential;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("srcAddresses", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] srcAddresses;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("destAddresses", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] destAddresses;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("msgBody", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] msgBody;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute("msgEncoding", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int[] msgEncoding;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute("orderIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] orderIds;
        
        public sendSms() {
        }
    }
}
