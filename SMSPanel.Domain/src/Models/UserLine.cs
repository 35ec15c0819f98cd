/*
 * UserLine is an entity that gives a user access to an SMS line. It holds an access type, flags
 * for assignable, active, default, public use by sub-users and customer-club use, an optional
 * service price, and creator and last-changer audit data. The other four classes are flat
 * projections with no base class. They carry line numbers, owner names, route ids or QR direction
 * data, shaped for lists, lookups and bulk assignment.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// جدول دسترسی های شماره های خدماتی برای کاربران
    /// </summary>
    public class UserLine : CommonModelEntity
    {
        /// <summary>
        /// A new line starts assignable and active and not default. When an instance is filled from
        /// stored values, those values replace these defaults.
        /// </summary>
        public UserLine()
        {
            IsAssignable = true;
            IsActive = true;
            IsDefault = false;
        }

        public int ID { get; set; }

        /// <summary>
        /// Nullable, unlike the other ids in this class.
        /// </summary>
        public int? UserLines_ID { get; set; }

        public int Users_ID_Owner { get; set; }

        [Display(Name = "شماره خط")]
        [Required(ErrorMessage = "لطفا شماره خط را وارد کنید")]
        public int SMSLines_ID { get; set; }

        [Display(Name = "نوع دسترسی")]
        [Required(ErrorMessage = "لطفا نوع دسترسی را وارد کنید")]
        public UserLineAccessType AccessType { get; set; }

        [Display(Name = "خط قابل تخصیص می باشد")]
        public bool IsAssignable { get; set; }

        [Display(Name = "وضعیت(فعال/غیرفعال)")]
        public bool IsActive { get; set; }

        public bool IsDefault { get; set; }

        public bool AssignableForSubUsersAsPublic { get; set; }

        [Display(Name = "شرح وضعیت")]
        public string Desc { get; set; }

        [Display(Name = "قابل تخصیص برای باشگاه مشتریان")]
        public bool IsUseForCustomerClub { get; set; }

        /// <summary>
        /// The format "{0:#,##}" groups thousands and shows no decimals, so 12500.75 shows as
        /// "12,501". Zero shows as an empty string, and so does null. ApplyFormatInEditMode applies
        /// the same text in edit boxes.
        /// </summary>
        [Display(Name = "قیمت خدماتی (پیامک)")]
        [DisplayFormat(DataFormatString = "{0:#,##}", ApplyFormatInEditMode = true)]
        public decimal? ServiceLinePrice { get; set; }

        public int Users_ID_Creator { get; set; }

        public int Users_ID_LastChanger { get; set; }

        public DateTime CreateDateTime { get; set; }

        public DateTime LastChangeDateTime { get; set; }

        public string CreatorIP { get; set; }

        public string LastChangerIP { get; set; }


        //_____________ Relationships:

        public virtual SMSLine SMSLine { get; set; }

        public virtual User Creator { get; set; }

        public virtual User LastChanger { get; set; }

        /// <summary>
        /// Unlike the constructor defaults above, this collection is not set, so it is null on a
        /// new instance until it is assigned.
        /// </summary>
        public virtual ICollection<UserOTPLine> UserOTPLines { get; set; }
    }

    /// <summary>
    /// Read model for line listings, with the line number and subject, owner name and username,
    /// flags, price and free-text info.
    /// </summary>
    public class UserLineList
    {
        public int ID { get; set; }

        public string Number { get; set; }

        public string Subject { get; set; }

        public UserLineAccessType AccessType { get; set; }

        public string OwnerFullName { get; set; }

        public string OwnerUserName { get; set; }

        public bool IsActive { get; set; }

        public bool IsAssignable { get; set; }

        public bool IsService { get; set; }

        public bool IsCommercialUsage { get; set; }

        public bool IsUseForCustomerClub { get; set; }

        public decimal?  ServiceLinePrice { get; set; }

        public DateTime CreateDateTime { get; set; }

        public string Desc { get; set; }

        public string LineInfo { get; set; }
    }

    /// <summary>
    /// Small lookup of a user line: its number, access type, route id and service flag.
    /// </summary>
    public class UserLineInfo
    {
        public int ID { get; set; }

        public string Number { get; set; }

        public UserLineAccessType AccessType { get; set; }

        public int SMSRoutes_ID { get; set; }

        public bool IsService { get; set; }
    }

    /// <summary>
    /// Line data with a QR direction and the id of the send-and-receive record it relates to.
    /// </summary>
    public class SMSQrLineInfo
    {
        public int ID { get; set; }

        public string Number { get; set; }

        public UserLineAccessType AccessType { get; set; }

        public SMSQRDirectionType SMSQRDirectionType { get; set; }

        public int SMSQRSendAndRecive_Id { get; set; }
    }

    /// <summary>
    /// Pairs an SMS line id with a user-line id, its number, an active flag and a description, for
    /// bulk assignment.
    /// </summary>
    public class BulkAssginLineInfo
    {
        public int SMSLineId { get; set; }

        public int UserLineId { get; set; }

        public string Number { get; set; }

        public bool IsActive { get; set; }

        public string Desc { get; set; }
    }
}
