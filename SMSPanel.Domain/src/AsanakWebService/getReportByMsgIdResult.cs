namespace SMSPanel.Domain.AsanakWebService {
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/")]
    public class getReportByMsgIdResult : baseResult {
        
        private reportItem[] reportItemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("reportItems", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public reportItem[] reportItems {
            get {
                return this.reportItemsField;
            }
            set {
                this.reportItemsField = value;
                this.RaisePropertyChanged("reportItems");
            }
        }
    }
}
