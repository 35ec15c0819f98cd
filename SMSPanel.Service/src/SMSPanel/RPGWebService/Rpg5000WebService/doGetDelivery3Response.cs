namespace SMSPanel.RPGWebService.Rpg5000WebService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class doGetDelivery3Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="doGetDelivery3Response", Namespace="http://srv-pardis.sms1000.ir/", Order=0)]
        public doGetDelivery3ResponseBody Body;
        
        public doGetDelivery3Response() {
        }
    }
}
