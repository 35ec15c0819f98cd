using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SMSPanel.Domain.RahyabSendWebService
{
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace = "http://tempuri.org/")]
    public class SendSMS_SingleRequestBody
    {
        [DataMemberAttribute(EmitDefaultValue = false, Order=0)]
        public string strServiceID;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=1)]
        public string strServiceToken;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=2)]
        public string strMessageText;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=3)]
        public string strRecipientNumber;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=4)]
        public string strSenderNumber;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=5)]
        public string strNumberUsername;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=6)]
        public string strNumberPassword;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=7)]
        public string strNumberCompany;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=8)]
        public string strIP;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=9)]
        public string strResultMessage;
        
        public SendSMS_SingleRequestBody()
        {
        }
        
        public SendSMS_SingleRequestBody(string strServiceID, string strServiceToken, string strMessageText, string strRecipientNumber, string strSenderNumber, string strNumberUsername, string strNumberPassword, string strNumberCompany, string strIP, string strResultMessage)
        {
            this.strServiceID = strServiceID;
            this.strServiceToken = strServiceToken;
            this.strMessageText = strMessageText;
            this.strRecipientNumber = strRecipientNumber;
            this.strSenderNumber = strSenderNumber;
            this.strNumberUsername = strNumberUsername;
            this.strNumberPassword = strNumberPassword;
            this.strNumberCompany = strNumberCompany;
            this.strIP = strIP;
            this.strResultMessage = strResultMessage;
        }
    }
}
