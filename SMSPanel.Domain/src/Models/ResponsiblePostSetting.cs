/*
 * Holds a default organization post ID and a ResponsiblePostSettingManageType for each of seven
 * kinds of request: tickets, bank receipts, electronic payments, line requests, documents,
 * Irancell BTS and age-and-sex sending. All are plain properties with Persian display labels.
 */
using SMSPanel.Domain.Enums;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Default organization post for each kind of request, and how that post manages it, from the
    /// ResponsiblePost section.
    /// </summary>
    public class ResponsiblePostSetting
    {
        /// <summary>
        /// The post IDs are plain ints, so on a new instance an unset one reads as 0 rather than
        /// null.
        /// </summary>
        [Display(Name = "پست پیش فرض تیکت")]
        public int TicketPostId { get; set; }

        [Display(Name = "پست پیش فرض فیش بانکی")]
        public int BankReceiptPaymentPostId { get; set; }

        [Display(Name = "پست پیش فرض پرداخت الکترونیک")]
        public int ElectronicPaymentPostId { get; set; }

        [Display(Name = "پست پیش فرض درخواست خط")]
        public int LineRequestPostId { get; set; }

        [Display(Name = "پست پیش فرض مدارک")]
        public int DocumentPostId { get; set; }

        [Display(Name = "پست پیش فرض BTS ایرانسل")]
        public int IrancellBtsPostId { get; set; }

        /// <summary>
        /// AgeAndSexSendPostId and its ManageType follow the same pairing as the other six kinds of
        /// request.
        /// </summary>
        [Display(Name = "پست پیش فرض ارسال سنی و جنسیتی")]
        public int AgeAndSexSendPostId { get; set; }

        /// <summary>
        /// Each ManageType pairs with the PostId of the same request kind above. A new instance
        /// starts every one at the enum's 0 value.
        /// </summary>
        [Display(Name = "نحوه مدیریت تیکت")]
        public ResponsiblePostSettingManageType TicketManageType { get; set; }

        [Display(Name = "نحوه مدیریت فیش بانکی")]
        public ResponsiblePostSettingManageType BankReceiptPaymentManageType { get; set; }

        [Display(Name = "نحوه مدیریت پرداخت الکترونیک")]
        public ResponsiblePostSettingManageType ElectronicPaymentManageType { get; set; }

        [Display(Name = "نحوه مدیریت درخواست خط")]
        public ResponsiblePostSettingManageType LineRequestManageType { get; set; }

        [Display(Name = "نحوه مدیریت مدارک")]
        public ResponsiblePostSettingManageType DocumentManageType { get; set; }

        [Display(Name = "نحوه مدیریت BTS ایرانسل")]
        public ResponsiblePostSettingManageType IrancellBtsManageType { get; set; }

        [Display(Name = "نحوه مدیریت ارسال سنی و جنسیتی")]
        public ResponsiblePostSettingManageType AgeAndSexSendManageType { get; set; }
    }
}
