/*
 * Trace row with a process label, an IP and a date-time, all kept as strings.
 */
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class UserTraceInfoModel
    {
        public string TraceProcess { get; set; }
        public string TraceIp { get; set; }
        public string TraceDateTime { get; set; }
    }
}
