/*
 * Ticket entity holding a request's title, description and SMS-notify flag, plus creator and
 * last-changer audit fields tied to User records, with a collection of related Cartable entries
 * that starts out empty.
 */
using SMSPanel.Domain.Abstract;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class Ticket : CommonModelEntity
    {
        public Ticket()
        {
            // Starting with an empty list lets callers add Cartable entries to a new ticket
            // without a null check.
            TicketFromCartables = new List<Cartable>();
        }

        public int ID { get; set; }

        [Display(Name = "عنوان درخواست")]
        [Required(ErrorMessage = "لطفا عنوان درخواست را وارد کنید")]
        public string Title { get; set; }

        [Display(Name = "شرح درخواست")]
        [Required(ErrorMessage = "لطفا شرح درخواست را وارد کنید")]
        public string Desc { get; set; }

        [Display(Name = "در هنگام پاسخگویی از طریق ارسال پیامک اطلاع داده شود")]
        public bool SMSNotify { get; set; }

        public string FileExtension { get; set; }
        /// <summary>
        /// These audit ids pair with the Creator and LastChanger navigation properties below.
        /// </summary>
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }

        public virtual ICollection<Cartable> TicketFromCartables { get; set; }
        public virtual Models.User Creator { get; set; }
        public virtual Models.User LastChanger { get; set; }
    }
}
