namespace SMSPanel.Domain.AsanakServiceReference {
    
    /// <summary>
    /// Common part of every result the gateway returns: the status code of the call and its text.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(chargeOnDeliveryResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getReceivedMsgResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(getReportByMsgIdResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(reportMessageIdsResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(sendSmsResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(userCreditResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(userExactCreditResult))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webService.compositeSmsGateway.services.sdp.peykasa.com/")]
    public class baseResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int statusField;
        
        private string descriptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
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
