using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;

namespace SMSPanel.Domain.RahyabSendWebService
{
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped = false)]
    public class SendSMS_Batch_NormalRequest
    {
        [MessageBodyMember(Name = "SendSMS_Batch_Normal", Namespace = "http://tempuri.org/", Order = 0)]
        public SendSMS_Batch_NormalRequestBody Body;

        public SendSMS_Batch_NormalRequest()
        {
        }
    }
}
