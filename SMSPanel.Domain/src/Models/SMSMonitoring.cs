/*
 * Holds a row for monitoring SMS traffic. It carries the user name and id, content, action time,
 * sender and receiver, pages, status, count, and a separate record count.
 */
using System;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class SMSMonitoring
    {
        public int ID { get; set; }
        public string UserName { get; set; }
        public int UserId { get; set; }
        public string Content { get; set; }
        public DateTime ActionDateTime { get; set; }
        public string From { get; set; }
        public string Receiver { get; set; }
        public int Pages { get; set; }
        public SMSStatus Status { get; set; }
        public int Count { get; set; }
        public int TotalRecordsCount { get; set; }
    }
}
