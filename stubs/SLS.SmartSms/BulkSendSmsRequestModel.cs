// Stand-in for SLS.SmartSms.Samples.Logic.BulkSendSmsRequestModel from the SLS carrier's client library (not
// served by any package registry): a bulk send request, the text, the sender line, the recipient batches
// (each a BulksSendBatchModel as text) and when it may be sent.
using System;
using System.Collections.Generic;

namespace SLS.SmartSms.Samples.Logic
{
    public class BulkSendSmsRequestModel
    {
        public string Message { get; set; }

        public string Originator { get; set; }

        public ICollection<string> Recipients { get; set; }

        public RequestSendDate SendDate { get; set; }

        /// <summary>
        /// Send window: from StartDate until ExpireDate, each day only between the hours
        /// StartAllowTime and EndAllowTime.
        /// </summary>
        public class RequestSendDate
        {
            public int StartAllowTime { get; set; }

            public int EndAllowTime { get; set; }

            public DateTime StartDate { get; set; }

            public DateTime ExpireDate { get; set; }
        }
    }
}
