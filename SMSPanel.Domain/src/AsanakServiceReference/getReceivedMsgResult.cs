namespace SMSPanel.Domain.AsanakServiceReference {
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/")]
    public class getReceivedMsgResult : baseResult {
        
        private receivedMsg[] receivedMegsField;
        
        [System.Xml.Serialization.XmlElementAttribute("receivedMegs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public receivedMsg[] receivedMegs {
            get {
                return this.receivedMegsField;
            }
            set {
                this.receivedMegsField = value;
                this.RaisePropertyChanged("receivedMegs");
            }
        }
    }
}
