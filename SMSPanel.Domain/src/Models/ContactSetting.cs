/*
 * Holds one domain's contact details as plain strings: social links, a map location, an address
 * and several named contact entries, plus DomainId and the usual creator and last-changer audit
 * fields. No property carries validation attributes, so any of the strings may be null or empty.
 */
using System;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class ContactSetting : CommonModelEntity
    {
        public int ID { get; set; }
        public string Instagram { get; set; }
        public string Telegram { get; set; }
        public string Facebook { get; set; }
        public string Twitter { get; set; }
        public string GooglePlus { get; set; }

        public string LocationOnMap { get; set; }

        public string Address { get; set; }

        public string Aparat { get; set; }

        public string TamasBaSherkat { get; set; }

        public string Foroush { get; set; }

        public string Poshtibani { get; set; }

        public string Maali { get; set; }

        /// <summary>
        /// DomainId is a plain int next to the DomainOwnor navigation property, and nothing in the
        /// class keeps the two consistent.
        /// </summary>
        public int DomainId { get; set; }

        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        public virtual Domain DomainOwnor { get; set; }
    }
}
