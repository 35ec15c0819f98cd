namespace SMSPanel.Domain.AsanakWebService {
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/")]
    public class sendSmsResult : baseResult {
        
        private long[] msgIdsField;
        
        [System.Xml.Serialization.XmlElementAttribute("msgIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public long[] msgIds {
            get {
                return this.msgIdsField;
            }
            set {
                this.msgIdsField = value;
                this.RaisePropertyChanged("msgIds");
            }
        }
    }
}
