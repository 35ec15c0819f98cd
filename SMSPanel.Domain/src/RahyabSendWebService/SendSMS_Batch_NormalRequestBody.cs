using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SMSPanel.Domain.RahyabSendWebService
{
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace = "http://tempuri.org/")]
    public class SendSMS_Batch_NormalRequestBody
    {
        [DataMemberAttribute(EmitDefaultValue = false, Order=0)]
        public string strServiceID;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=1)]
        public string strServiceToken;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=2)]
        public string strMessageText;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=3)]
        public ArrayOfString arrRecipientNumbers;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=4)]
        public string strSenderNumber;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=5)]
        public string strNumberUsername;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=6)]
        public string strNumberPassword;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=7)]
        public string strNumberCompany;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=8)]
        public ArrayOfString arrBatch;
        
        [DataMemberAttribute(EmitDefaultValue = false, Order=9)]
        public string strResultMessage;
        
        public SendSMS_Batch_NormalRequestBody()
        {
        }
        
        public SendSMS_Batch_NormalRequestBody(string strServiceID, string strServiceToken, string strMessageText, SMSPanel.Domain.RahyabSendWebService.ArrayOfString arrRecipientNumbers, string strSenderNumber, string strNumberUsername, string strNumberPassword, string strNumberCompany, SMSPanel.Domain.RahyabSendWebService.ArrayOfString arrBatch, string strResultMessage)
        {
            this.strServiceID = strServiceID;
            this.strServiceToken = strServiceToken;
            this.strMessageText = strMessageText;
            this.arrRecipientNumbers = arrRecipientNumbers;
            this.strSenderNumber = strSenderNumber;
            this.strNumberUsername = strNumberUsername;
            this.strNumberPassword = strNumberPassword;
            this.strNumberCompany = strNumberCompany;
            this.arrBatch = arrBatch;
            this.strResultMessage = strResultMessage;
        }
    }
}
