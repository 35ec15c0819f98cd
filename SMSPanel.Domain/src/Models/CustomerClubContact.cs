/*
 * Entity linking a phone book entry and an SMS line to a status enum and creation time, with an
 * optional SMSInOutBox record.
 */
namespace SMSPanel.Domain.Models
{
    using SMSPanel.Domain.Abstract;   
    using SMSPanel.Domain.Enums;
    using System;

    public partial class CustomerClubContact : CommonModelEntity
    {
        public int ID { get; set; }
        public int PhoneBookId { get; set; }
        /// <summary>
        /// Nullable, so a contact row can exist without any SMSInOutBox record tied to it.
        /// </summary>
        public int? SmsInOutBoxId { get; set; }
        public int SmsLineId { get; set; }
        public CustomerClubContactStatus Status { get; set; }
        public DateTime CreateDateTime { get; set; }

        public SMSInOutBox SmsInOutBox { get; set; }
        public PhoneBook PhoneBook { get; set; }
        public SMSLine SmsLine { get; set; }
    }
}
