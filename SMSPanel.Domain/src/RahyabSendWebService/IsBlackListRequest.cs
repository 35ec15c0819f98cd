using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;

namespace SMSPanel.Domain.RahyabSendWebService
{
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped = false)]
    public class IsBlackListRequest
    {
        [MessageBodyMember(Name = "IsBlackList", Namespace = "http://tempuri.org/", Order = 0)]
        public IsBlackListRequestBody Body;

        public IsBlackListRequest()
        {
        }
    }
}
