/*
 * Plain record for a domain entry: its name, owning company, whether online registration and the
 * domain itself are enabled, and its protocol type.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System.Web.Mvc;

namespace SMSPanel.Domain.Models
{
    public class DomainList
    {
        public int ID { get; set; }
        public string DomainName { get; set; }
        public string Company { get; set; }
        public bool OnlineRegisteration { get; set; }
        public bool IsActive { get; set; }
        public DomainProtocolType Protocol { get; set; } 
    }
}
