namespace SMSPanel.RPGWebService.Rpg5000WebService {
    
    // The Service passes and returns arrays of this type through smsSoapClient without reading
    // any field of it, so the contract declares no data members.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataServiceSendIn", Namespace="http://srv-pardis.sms1000.ir/")]
    [System.SerializableAttribute()]
    public partial class DataServiceSendIn : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }
}
