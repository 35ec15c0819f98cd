using SMSPanel.Common.Enums;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Enums;
using System;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// One send (or one delivery query) handed to a carrier: the line and credentials, the text,
    /// the recipients, and for delivery queries the carrier reference of each recipient in
    /// RefItems. Unlike ManyToManySmsInfo this is a class, so a carrier helper can return null
    /// when it has nothing to query.
    /// </summary>
    public class SmsInfo
    {
        public string Title { get; set; }
        public String vUser { get; set; }
        public String vPass { get; set; }
        /// <summary>
        /// Sender line number.
        /// </summary>
        public String vNumber { get; set; }
        public String vIpAddress { get; set; }
        public String vPort { get; set; }
        public String vCompany { get; set; }
        /// <summary>
        /// Carrier batch id of an earlier send, used to query its delivery.
        /// </summary>
        public String vBatchId { get; set; }
        public bool IsFlash { get; set; }
        public bool IsPersian { get; set; }
        public SMSRoutes SMSRoute { get; set; }
        public SMSSendMethod SendMethod { get; set; }
        public bool IsBulk { get; set; }
        /// <summary>
        /// Recipients as one text, numbers separated by spaces.
        /// </summary>
        public string MobileNumbers { get; set; }
        public string Message { get; set; }
        public SMSParts SmsParts { get; set; }
        /// <summary>
        /// Carrier references of the recipients, read back in delivery queries.
        /// </summary>
        public RefItem[] RefItems { get; set; }
        /// <summary>
        /// Outbox detail ids, at the same index as RefItems.
        /// </summary>
        public long[] Ids { get; set; }
        public int SmsInOutBoxId { get; set; }
        public int SmsOutboxCreatorUserId { get; set; }
        /// <summary>
        /// Number of outbox detail rows behind this send; one number sent twice counts twice.
        /// </summary>
        public int SmsOutboxNumbersCount { get; set; }
        public SimCardSmsProvider SmsOutboxSimCardSmsProvider { get; set; }
        public int SmsOutboxSimCardSmsGatewayDeviceNumber { get; set; }
    }
}
