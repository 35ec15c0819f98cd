using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SMSPanel.Domain.RahyabSendWebService
{
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace = "http://tempuri.org/")]
    public class SendSMS_SingleResponseBody
    {
        [DataMember(Order = 0)]
        public bool SendSMS_SingleResult;

        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string strResultMessage;

        public SendSMS_SingleResponseBody()
        {
        }
    }
}
