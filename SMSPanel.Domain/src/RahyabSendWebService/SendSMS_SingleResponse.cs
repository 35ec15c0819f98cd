using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;

namespace SMSPanel.Domain.RahyabSendWebService
{
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped = false)]
    public class SendSMS_SingleResponse
    {
        [MessageBodyMember(Name = "SendSMS_SingleResponse", Namespace = "http://tempuri.org/", Order = 0)]
        public SendSMS_SingleResponseBody Body;

        public SendSMS_SingleResponse()
        {
        }
    }
}
