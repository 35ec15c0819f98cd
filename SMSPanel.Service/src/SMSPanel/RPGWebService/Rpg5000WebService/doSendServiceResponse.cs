namespace SMSPanel.RPGWebService.Rpg5000WebService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class doSendServiceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="doSendServiceResponse", Namespace="http://srv-pardis.sms1000.ir/", Order=0)]
        public doSendServiceResponseBody Body;
        
        public doSendServiceResponse() {
        }
    }
}
