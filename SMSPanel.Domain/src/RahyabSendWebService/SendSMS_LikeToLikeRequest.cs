using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;

namespace SMSPanel.Domain.RahyabSendWebService
{
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped = false)]
    public class SendSMS_LikeToLikeRequest
    {
        [MessageBodyMember(Name = "SendSMS_LikeToLike", Namespace = "http://tempuri.org/", Order = 0)]
        public SendSMS_LikeToLikeRequestBody Body;

        public SendSMS_LikeToLikeRequest()
        {
        }
    }
}
