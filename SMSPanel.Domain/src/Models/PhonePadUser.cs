/*
 * Holds one user's device settings for a product type, tied to exactly one phone book group
 * through a non-nullable key.
 */
using System.Web.Mvc;
using SMSPanel.Common;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System.ComponentModel.DataAnnotations;
using System.Security.AccessControl;

namespace SMSPanel.Domain.Models
{
    public class PhonePadUser : CommonModelEntity
    {
        public int ID { get; set; }
        public int UserId { get; set; }

        /// <summary>
        /// Settings is stored as a single free-form string, and the code that reads and writes it
        /// decides its layout.
        /// </summary>
        [Display(Name = "تنظیمات دستگاه")]
        public string Settings { get; set; }

        public SMSPanel.Domain.Enums.ProductType productType { get; set; }

        /// <summary>
        /// Non-nullable, so every row references a group, which is reached through PhoneBookGroup
        /// below.
        /// </summary>
        public int PhoneBookGroupsId { get; set; }

        public string TempReplyMessage { get; set; }

        /// <summary>
        /// Nullable, so an unset value stays null, apart from an explicit false.
        /// </summary>
        public bool? ShowAdditionalInfoInForm { get; set; }
        public virtual PhoneBookGroup PhoneBookGroup { get; set; }
    }

}
