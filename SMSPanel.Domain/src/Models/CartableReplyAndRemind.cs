/*
 * Stores one reply or reminder sent between two organization posts about a task. Cartable_ID and
 * the Cartable navigation tie it to its task, which lists these entries in
 * CartableReplyAndReminders, while Sender and Receiver pair with the From and To post keys.
 * Besides audit fields it records when it was sent and viewed, whether it is public, and an
 * optional file extension.
 */
using System;
using System.Web;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class CartableReplyAndRemind:CommonModelEntity
    {
        public int ID { get; set; }
        public int Cartable_ID { get; set; }
        [Display(Name = "پست فرستنده")]
        [Required(ErrorMessage = "لطفا پست فرستنده را وارد کنید")]
        public int OrganizationPosts_ID_From { get; set; }
        [Display(Name = "پست گیرنده")]
        [Required(ErrorMessage = "لطفا پست گیرنده را وارد کنید")]
        public int OrganizationPosts_ID_To { get; set; }
        [Display(Name = "نوع")]
        [Required(ErrorMessage = "لطفا نوع را وارد کنید")]
        public CartableReplyAndRemindType Type { get; set; }
        /// <summary>
        /// DisplayAsPublic has no Display or Required attribute, so forms get no label or message
        /// for it from this class.
        /// </summary>
        public bool DisplayAsPublic { get; set; }
        [Display(Name = "زمان ارسال")]
        [Required(ErrorMessage = "لطفا زمان ارسال را وارد کنید")]
        public DateTime SendDateTime { get; set; }
        [Display(Name = "زمان مشاهده")]
        public DateTime? ViewDateTime { get; set; }
        [Display(Name = "شرح")]
        [Required(ErrorMessage = "لطفا شرح را وارد کنید")]
        public string Desc { get; set; }
        /// <summary>
        /// Nullable, so besides true and false it can hold no answer at all.
        /// </summary>
        public bool? ReplyIsHelpful { get; set; }
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }
        public virtual OrganizationPost Sender { get; set; }
        public virtual OrganizationPost Receiver { get; set; }
        public virtual Cartable Cartable { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }

        public string FileExtension { get; set; }
    }
}
