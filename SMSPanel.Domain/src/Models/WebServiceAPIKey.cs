/*
 * Entity holding a named key value per user, with create and expire dates and an active flag.
 * Nothing in this class ties ExpireDate to IsActive.
 */
using SMSPanel.Domain.Abstract;
using System;

namespace SMSPanel.Domain.Models
{
    public class WebServiceAPIKey: CommonModelEntity
    {
        public int ID { get; set; }
        public int UserId { get; set; }
        public string KeyName { get; set; }
        public string KeyValue { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime ExpireDate { get; set; }
        public bool IsActive { get; set; }
    }
}
