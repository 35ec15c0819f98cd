/*
 * Stores one version record, a version string and a URL, tied to an owning domain through DomainId
 * and DomainOwnor, with the creator and last-changer user ids, times and IPs.
 */
using System;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class AndroidVersion :CommonModelEntity
    {
     
        public int ID { get; set; }
        public string VersionNumber { get; set; }

        public string URLLink { get; set; }

   
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        public virtual Domain DomainOwnor { get; set; }
        /// <summary>
        /// DomainId is a plain int next to the DomainOwnor navigation property, and the class
        /// itself does not keep the two in step.
        /// </summary>
        public int DomainId { get; set; }
    }
}
