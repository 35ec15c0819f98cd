using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;

namespace SMSPanel.Domain.RahyabSendWebService
{
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped = false)]
    public class SendSMS_LikeToLikeResponse
    {
        [MessageBodyMember(Name = "SendSMS_LikeToLikeResponse", Namespace = "http://tempuri.org/", Order = 0)]
        public SendSMS_LikeToLikeResponseBody Body;

        public SendSMS_LikeToLikeResponse()
        {
        }
    }
}
