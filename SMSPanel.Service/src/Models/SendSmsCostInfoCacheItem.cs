/*
 * Pairs a SendSmsCostInfo with a user id, sender, language, page count and send method, plus a
 * CacheTime timestamp; it holds data only and has no expiry logic.
 */
using System;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Service.Models
{
    public class SendSmsCostInfoCacheItem
    {
        public int UserId { get; set; }
        public string Sender { get; set; }
        public SMSLang SmsLang { get; set; }
        public int PageCount { get; set; }

        public SendSmsCostInfo SendSmsCostInfo { get; set; }

        public SMSSendMethod SendMethod { get; set; }
        
        public DateTime CacheTime { get; set; }
    }
}
