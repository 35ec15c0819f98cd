/*
 * Row shape describing a discount code: its start and expiry times, maximum and actual use counts,
 * parent username, and a TotalRecordCount field.
 */
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using System;

namespace SMSPanel.Domain.Models
{
    public class GiftCodeMonitoringInfoModel
    {
        public int DiscountId { get; set; }
        public string Code { get; set; }
        public DateTime StartDateTime { get; set; }
        public DateTime ExpireDateTime { get; set; }
        public int MaxNumberOfCodeUses { get; set; }
        public string ParentUserName { get; set; }
        public int CountOfCodeUses { get; set; }
        public int TotalRecordCount { get; set; }
    }
}
