using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;

namespace SMSPanel.Domain.RahyabSendWebService
{
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped = false)]
    public class SendSMS_SingleRequest
    {
        [MessageBodyMember(Name = "SendSMS_Single", Namespace = "http://tempuri.org/", Order = 0)]
        public SendSMS_SingleRequestBody Body;

        public SendSMS_SingleRequest()
        {
        }
    }
}
