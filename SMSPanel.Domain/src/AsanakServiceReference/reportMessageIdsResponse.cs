namespace SMSPanel.Domain.AsanakServiceReference {
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/")]
    public class reportMessageIdsResponse : baseResult {
        
        private reportMessageIds[] reportMessageIdsField;
        
        [System.Xml.Serialization.XmlElementAttribute("reportMessageIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public reportMessageIds[] reportMessageIds {
            get {
                return this.reportMessageIdsField;
            }
            set {
                this.reportMessageIdsField = value;
                this.RaisePropertyChanged("reportMessageIds");
            }
        }
    }
}
