namespace SMSPanel.Domain.AsanakServiceReference {
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/")]
    public class chargeOnDeliveryResult : baseResult {
        
        private chargeOnDelivery[] chargeOnDeliveriesField;
        
        [System.Xml.Serialization.XmlElementAttribute("chargeOnDeliveries", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public chargeOnDelivery[] chargeOnDeliveries {
            get {
                return this.chargeOnDeliveriesField;
            }
            set {
                this.chargeOnDeliveriesField = value;
                this.RaisePropertyChanged("chargeOnDeliveries");
            }
        }
    }
}
