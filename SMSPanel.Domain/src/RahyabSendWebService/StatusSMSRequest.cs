using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;

namespace SMSPanel.Domain.RahyabSendWebService
{
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped = false)]
    public class StatusSMSRequest
    {
        [MessageBodyMember(Name = "StatusSMS", Namespace = "http://tempuri.org/", Order = 0)]
        public StatusSMSRequestBody Body;

        public StatusSMSRequest()
        {
        }
    }
}
