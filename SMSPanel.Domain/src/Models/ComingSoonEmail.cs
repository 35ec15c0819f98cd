/*
 * Records one email address submitted for a chosen item, with the time, IP and agent string of the
 * submission.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class ComingSoonEmail : CommonModelEntity
    {
        public int ID { get; set; }
        public string Email { get; set; }
        public ComingSoonEmailItemType Item { get; set; }
        public DateTime Date { get; set; }
        public string IP { get; set; }
        public string Agent { get; set; }
    }
}
