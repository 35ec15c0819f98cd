namespace SMSPanel.RPGWebService.Rpg5000WebService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://srv-pardis.sms1000.ir/")]
    public partial class doSendSMSRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string uUsername;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string uPassword;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string uNumber;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string uCellphones;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string uMessage;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool uFarsi;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool uTopic;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool uFlash;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string uUDH;
        
        public doSendSMSRequestBody() {
        }
    }
}
