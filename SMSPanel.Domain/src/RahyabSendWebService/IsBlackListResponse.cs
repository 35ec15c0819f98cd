using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;

namespace SMSPanel.Domain.RahyabSendWebService
{
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped = false)]
    public class IsBlackListResponse
    {
        [MessageBodyMember(Name = "IsBlackListResponse", Namespace = "http://tempuri.org/", Order = 0)]
        public IsBlackListResponseBody Body;

        public IsBlackListResponse()
        {
        }
    }
}
