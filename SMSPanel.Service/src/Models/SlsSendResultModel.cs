/*
 * Holds an SLS send outcome, with the IsBulk and IsManyToMany flags beside separate slots for a
 * bulk model, a simple model and a list of simple models.
 */
using SLS.SmartSms.Samples.Logic;
using System.Collections.Generic;

namespace SMSPanel.Service.Models
{
    public class SlsSendResultModel
    {
        public bool IsBulk { get; set; }
        public bool IsManyToMany { get; set; }
        public BulkSendSmsModel BulkSendSmsModel { get; set; }
        public SimpleSendSmsModel SimpleSendSmsModel { get; set; }
        public IList<SimpleSendSmsModel> ManyToManySendSmsModel { get; set; }
    }
}
