using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;

namespace SMSPanel.Domain.RahyabSendWebService
{
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped = false)]
    public class SendSMS_LikeToLike_FullRequest
    {
        [MessageBodyMember(Name = "SendSMS_LikeToLike_Full", Namespace = "http://tempuri.org/", Order = 0)]
        public SendSMS_LikeToLike_FullRequestBody Body;

        public SendSMS_LikeToLike_FullRequest()
        {
        }
    }
}
