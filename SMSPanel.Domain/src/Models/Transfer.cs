/*
 * Transfer defines an active or inactive link from a sender SMS line to a receiver line over a
 * start-to-end date range. It also keeps audit fields and navigation to the lines and users
 * involved. TransferList is the flattened form for listings, giving line numbers as strings
 * instead of keys.
 */
using System;
using SMSPanel.Domain.Abstract;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class Transfer : CommonModelEntity
    {
        public int ID { get; set; }
        [Display(Name = "نوع انتقال")]
        public TransferType Type { get; set; }

        [Display(Name = "عنوان")]
        [Required(ErrorMessage = "لطفا عنوان انتقال پیامک را وارد کنید")]
        public string Title { get; set; }

        [Display(Name = "شماره فرستنده")]
        [Required(ErrorMessage = "لطفا شماره فرستنده را وارد کنید")]
        public int SMSLines_ID_Sender { get; set; }

        /// <summary>
        /// Nullable, so a missing receiver reaches validation as null, which the Required attribute
        /// then rejects.
        /// </summary>
        [Display(Name = "شماره گیرنده")]
        [Required(ErrorMessage = "لطفا شماره گیرنده را وارد کنید")]
        public Nullable<int> SMSLines_ID_Receiver { get; set; }

        /// <summary>
        /// UIHint picks the AmibPersianDate editor template for rendering this date, and
        /// EndDateTime uses it the same way.
        /// </summary>
        [Display(Name = "تاریخ شروع")]
        [Required(ErrorMessage = "لطفا تاریخ شروع را وارد کنید")]
        [UIHint("AmibPersianDate")]
        public DateTime StartDateTime { get; set; }

        [Display(Name = "تاریخ خاتمه")]
        [Required(ErrorMessage = "لطفا تاریخ خاتمه را وارد کنید")]
        [UIHint("AmibPersianDate")]
        public DateTime EndDateTime { get; set; }

        [Display(Name = "وضعیت(فعال/غیرفعال)")]
        public bool IsActive { get; set; }
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }

        /// <summary>
        /// SenderLine and ReceiverLine pair with SMSLines_ID_Sender and SMSLines_ID_Receiver.
        /// </summary>
        public virtual Models.SMSLine SenderLine { get; set; }
        public virtual Models.SMSLine ReceiverLine { get; set; }
        public virtual Models.User Creator { get; set; }
        public virtual Models.User LastChanger { get; set; }
    }
    /// <summary>
    /// Listing row that shows lines by their number text rather than by key.
    /// </summary>
    public class TransferList
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string SenderNumber { get; set; }
        public string ReceiverNumber { get; set; }
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public bool IsActive { get; set; }
    }
}
