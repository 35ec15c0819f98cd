using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using SMSPanel.Service.Enums;

namespace SMSPanel.Service.Models
{
    /// <summary>
    /// Bundles the state of one web-service send: invocation type, user, outbox and web-service
    /// outbox ids, status, message info, operator setting, caller IP, a nullable flag that can be
    /// unset, true or false, and the group send result.
    /// </summary>
    public class WebServiceBulk
    {
        public SMSSendInvokedType SendInvokedType { get; set; }
        public User User { get; set; }
        public int outBoxID { get; set; }
        public int WebServiceOutBoxID { get; set; }
        public SMSStatus SmsStatus { get; set; }
        public SmsInfo SmsInfo { get; set; }
        public SmsOperatorSetting OperatorSetting { get; set; }
        public string Ip { get; set; }
        public bool? DecreaseCostIsDone { get; set; }

        public GroupSendResultModel Result { get; set; }
    }
}
