/*
 * Models a task referred from one organization post to another, with its kind, timing, status,
 * priority, archiving and termination details plus audit fields. Tasks form a tree through
 * Cartable_ID_Parent, Parent and Children, and each task holds a collection of
 * CartableReplyAndRemind entries that point back to it. The record that raised the task is
 * referenced through one of several nullable *_From keys, most of which have a matching navigation
 * property. Display and Required attributes supply labels and validation messages for forms bound
 * to this model.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Enums;
using System.ComponentModel;
using SMSPanel.Domain.Abstract;

namespace SMSPanel.Domain.Models
{
    public class Cartable:CommonModelEntity
    {
        /// <summary>
        /// Starts both collections empty so code can add replies or child tasks to a new instance
        /// without a null check, and sets AssignPrivate to false explicitly.
        /// </summary>
        public Cartable()
        {
            CartableReplyAndReminders = new List<CartableReplyAndRemind>();
            Children = new List<Cartable>();
            AssignPrivate = false;
        }
        public int ID { get; set; }
        /// <summary>
        /// Null for a top-level task; otherwise the ID of the parent whose Children include this
        /// one, reached through the Parent navigation.
        /// </summary>
        public int? Cartable_ID_Parent { get; set; }
        [Display(Name = "نوع کار")]
        [Required(ErrorMessage = "لطفا نوع کار را وارد کنید")]
        public CartableProcessType ProcessesType_From { get; set; }
        [Display(Name = "پست فرستنده")]
        [Required(ErrorMessage = "لطفا فرستنده را وارد کنید")]
        public int OrganizationPosts_ID_From { get; set; }
        [Display(Name = "پست گیرنده")]
        [Required(ErrorMessage = "لطفا گیرنده را وارد کنید")]
        public int OrganizationPosts_ID_To { get; set; }
        public int? Payments_ID_From { get; set; }
        public int? Ticket_ID_From { get; set; }
        public int? LineRequests_ID_From { get; set; }
        /// <summary>
        /// Unlike the int source keys, this Guid key has no navigation property in this class.
        /// </summary>
        public Guid? aspnet_Users_UserId_From { get; set; }
        public int? UserDocuments_ID_From { get; set; }
        public int? IrancellBTS_ID_From { get; set; }
        public int? AgeAndSexSends_ID_From { get; set; }
        public int? RenewPanelRequests_ID_From { get; set; }
        /// <summary>
        /// DefaultValue only describes a default and does not assign one, so a new instance holds
        /// the enum's zero value until AssignType is set; the same holds for Priority and IsArchive
        /// below.
        /// </summary>
        [Display(Name = "نوع دسترسی")]
        [DefaultValue(CartableAssignType.Action)]
        public CartableAssignType AssignType { get; set; }
        [Display(Name = "زمان ارسال")]
        [Required(ErrorMessage = "لطفا زمان ارجاع را وارد کنید")]
        public DateTime AssignDateTime { get; set; }
        [Display(Name = "شرح")]
        public string AssignDesc { get; set; }
        [Display(Name = "زمان مشاهده")]
        public DateTime? ViewDateTime { get; set; }
        [Display(Name = "زمان تغییر وضعیت کار")]
        public DateTime? ChangeStatusDateTime { get; set; }
        [Display(Name = "وضعیت کار")]
        [Required(ErrorMessage = "لطفا وضعیت کار را وارد کنید")]
        public CartableTaskStatus TaskStatus { get; set; }
        [Display(Name = "زمان شروع کار")]
        public DateTime? StartDate { get; set; }
        [Display(Name = "زمان سررسید")]
        public DateTime? DueDate { get; set; }
        [Display(Name = "اولویت")]
        [DefaultValue(CartablePriority.Normal)]
        public CartablePriority Priority { get; set; }
        [Display(Name = "آرشیو شده؟")]
        [DefaultValue(false)]
        public bool IsArchive { get; set; }
        [Display(Name = "کد پیگیری")]
        public int? Cartable_ID_Trace { get; set; }
        /// <summary>
        /// TerminateByReceiver, OrganizationPosts_ID_Terminator and TerminateDateTime together
        /// record who closed the task and when; the terminator key pairs with
        /// OrganizationPostTerminator.
        /// </summary>
        [Display(Name = "خاتمه توسط گیرنده")]
        public bool TerminateByReceiver { get; set; }
        [Display(Name = "خاتمه دهنده")]
        public int? OrganizationPosts_ID_Terminator { get; set; }
        [Display(Name = "زمان خاتمه کار")]
        public DateTime? TerminateDateTime { get; set; }
        [Display(Name = "ارجاع مخفی")]
        public bool AssignPrivate { get; set; }
        [Display(Name = "شرح تغییر وضعیت")]
        public string ChangeStatusDesc { get; set; }
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }

        [Display(Name = "انتقال دهنده")]
        public int? Users_ID_Transferor { get; set; }

        public virtual Cartable Parent { get; set; }
        public virtual LineRequest LineRequestFrom { get; set; }
        public virtual OrganizationPost OrganizationPostFrom { get; set; }
        public virtual OrganizationPost OrganizationPostTo { get; set; }
        public virtual OrganizationPost OrganizationPostTerminator { get; set; }
        public virtual Payment PaymentFrom { get; set; }
        public virtual Ticket TicketFrom { get; set; }
        public virtual UserDocument UserDocumentFrom { get; set; }
        public virtual User Transferor { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        public virtual ICollection<CartableReplyAndRemind>  CartableReplyAndReminders { get; set; }
        public virtual ICollection<Cartable> Children { get; set; }
        public virtual IrancellBTS IrancellBTSFrom { get; set; }
        public virtual AgeAndSexSend AgeAndSexSendFrom { get; set; }
        public virtual RenewPanelRequest RenewPanelRequestFrom { get; set; }
    }
}
