/*
 * Records one user's SMSQR setup: an optional phone book group, optional links to a sender and a
 * receiver SMSQRSendAndReceive record, message and reply text, a settings string, and trial and
 * completion flags. Both foreign keys are nullable, so a row can point at a sender record, a
 * receiver record, both or neither.
 */
using SMSPanel.Domain.Abstract;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SMSPanel.Domain.Models
{
    public class SMSQRUser : CommonModelEntity
    {
        public int ID { get; set; }

        public int UserId { get; set; }

        public int? PhoneBookGroupsId { get; set; }

        [Display(Name = " شماره تلفن ارسال پیامک")]
        public int? SMSQRSend_Id { get; set; }

        [Display(Name = "شماره تلفن پیامک های دریافتی ")]
        public int? SMSQRReceiver_Id { get; set; }
        public string Settings { get; set; }
        public string Text { get; set; }
        public string TempReplyMessage { get; set; }
        public bool IsTrial { get; set; }

        public string UserCreatorMobile { get; set; }

        public bool? IsCompleted { set; get; }

        public string PurchasedProductCode { set; get; }

        public string Desc { get; set; }

        public virtual SMSQRSendAndReceive SMSQRSender { get; set; }

        public virtual SMSQRSendAndReceive SMSQRReceiver { get; set; }

        public virtual PhoneBookGroup PhoneBookGroup { get; set; }
    }    

  
}
