/*
 * Records one access: which user reached which URL, when, and any extra data as free text.
 */
using System;

namespace SMSPanel.Domain.Models
{
    public class LastIpActivityModel
    {
        public string UserName { get; set; }
        public string URLAccessed { get; set; }
        public DateTime TimeAccessed { get; set; }
        public string Data { get; set; }
    }
}
