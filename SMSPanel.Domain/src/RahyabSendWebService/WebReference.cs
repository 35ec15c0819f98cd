namespace SMSPanel.Domain.RahyabSendWebService {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class SingleStatusSMSRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strServiceID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strServiceToken;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string strNumberUsername;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string strNumberPassword;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string strNumberCompany;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string strIP;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string strSMSID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string strResultMessage;
        
        public SingleStatusSMSRequestBody() {
        }
        
        public SingleStatusSMSRequestBody(string strServiceID, string strServiceToken, string strNumberUsername, string strNumberPassword, string strNumberCompany, string strIP, string strSMSID, string strResultMessage) {
            this.strServiceID = strServiceID;
            this.strServiceToken = strServiceToken;
            this.strNumberUsername = strNumberUsername;
            this.strNumberPassword = strNumberPassword;
            this.strNumberCompany = strNumberCompany;
            this.strIP = strIP;
            this.strSMSID = strSMSID;
            this.strResultMessage = strResultMessage;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetRemainCreditRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strServiceID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strServiceToken;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string strNumberUsername;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string strNumberPassword;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string strNumberCompany;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string strIP;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string strResultMessage;
        
        public GetRemainCreditRequestBody() {
        }
        
        public GetRemainCreditRequestBody(string strServiceID, string strServiceToken, string strNumberUsername, string strNumberPassword, string strNumberCompany, string strIP, string strResultMessage) {
            this.strServiceID = strServiceID;
            this.strServiceToken = strServiceToken;
            this.strNumberUsername = strNumberUsername;
            this.strNumberPassword = strNumberPassword;
            this.strNumberCompany = strNumberCompany;
            this.strIP = strIP;
            this.strResultMessage = strResultMessage;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class IsBlackListRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strServiceID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strServiceToken;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string strMobileNumber;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string strResultMessage;
        
        public IsBlackListRequestBody() {
        }
        
        public IsBlackListRequestBody(string strServiceID, string strServiceToken, string strMobileNumber, string strResultMessage) {
            this.strServiceID = strServiceID;
            this.strServiceToken = strServiceToken;
            this.strMobileNumber = strMobileNumber;
            this.strResultMessage = strResultMessage;
        }
    }
}
