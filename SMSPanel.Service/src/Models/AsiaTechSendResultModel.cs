/*
 * Plain container with two bool flags plus bulk, single and many-to-many send models; it has no
 * logic tying the flags to the payloads.
 */
using System.Collections.Generic;

namespace SMSPanel.Service.Models
{
   public class AsiaTechSendResultModel
    {
        public bool IsBulk { get; set; }
        public bool IsManyToMany { get; set; }
        public SLS.SmartSms.Samples.Logic.BulkSendSmsModel BulkSendSmsModel { get; set; }
        public SLS.SmartSms.Samples.Logic.SimpleSendSmsModel SimpleSendSmsModel { get; set; }
        public IList<SLS.SmartSms.Samples.Logic.SimpleSendSmsModel> ManyToManySendSmsModel { get; set; }
    }
}
