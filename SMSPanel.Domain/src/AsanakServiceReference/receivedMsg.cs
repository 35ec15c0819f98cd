namespace SMSPanel.Domain.AsanakServiceReference {
    
    /// <summary>
    /// One message received on one of the account's numbers.
    /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/")]
    public class receivedMsg : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string srcAddressField;
        
        private string destAddressField;
        
        private string msgBodyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string srcAddress {
            get {
                return this.srcAddressField;
            }
            set {
                this.srcAddressField = value;
                this.RaisePropertyChanged("srcAddress");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string destAddress {
            get {
                return this.destAddressField;
            }
            set {
                this.destAddressField = value;
                this.RaisePropertyChanged("destAddress");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string msgBody {
            get {
                return this.msgBodyField;
            }
            set {
                this.msgBodyField = value;
                this.RaisePropertyChanged("msgBody");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
