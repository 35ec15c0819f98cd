using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SMSPanel.Domain.RahyabSendWebService
{
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace = "http://tempuri.org/")]
    public class StatusSMSRequestBody
    {
        [DataMemberAttribute(EmitDefaultValue = false, Order=0)]
        public string strServiceID;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=1)]
        public string strServiceToken;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=2)]
        public string strNumberUsername;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=3)]
        public string strNumberPassword;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=4)]
        public string strNumberCompany;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=5)]
        public string strIP;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=6)]
        public string strBatchID;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=7)]
        public string strResultMessage;
        
        public StatusSMSRequestBody()
        {
        }
        
        public StatusSMSRequestBody(string strServiceID, string strServiceToken, string strNumberUsername, string strNumberPassword, string strNumberCompany, string strIP, string strBatchID, string strResultMessage)
        {
            this.strServiceID = strServiceID;
            this.strServiceToken = strServiceToken;
            this.strNumberUsername = strNumberUsername;
            this.strNumberPassword = strNumberPassword;
            this.strNumberCompany = strNumberCompany;
            this.strIP = strIP;
            this.strBatchID = strBatchID;
            this.strResultMessage = strResultMessage;
        }
    }
}
