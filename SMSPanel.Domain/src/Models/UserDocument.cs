/*
 * Entity for a document a user has sent: its type, file extension, send time, status and
 * description, with creator and last-changer ids, times and IPs, and navigation to both users. The
 * constructor gives the Cartable collection an empty list, so a new instance never holds null
 * there.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// جدول مدارک ارسال شده توسط کاربران
    /// </summary>
    public class UserDocument : CommonModelEntity
    {

        public UserDocument()
        {
            // Lets code add Cartable items to a new document at once, without a null check.
            UserDocumentFromCartables = new List<Cartable>();
        }

        public int ID { get; set; }

        [Display(Name = "نوع مدرک")]
        [Required(ErrorMessage = "لطفا نوع مدرک را وارد کنید")]
        public DocumentType Type { get; set; }

        /// <summary>
        /// Only the extension is stored in this class, not the file content.
        /// </summary>
        public string FileExtension { get; set; }

        [Display(Name = "تاریخ ارسال")]
        public DateTime SendDateTime { get; set; }

        [Display(Name = "وضعیت مدرک")]
        public DocumentStatus Status { get; set; }

        [Display(Name = "توضیحات")]
        public string Desc { get; set; }

        public int Users_ID_Creator { get; set; }

        public int Users_ID_LastChanger { get; set; }

        public DateTime CreateDateTime { get; set; }

        public DateTime LastChangeDateTime { get; set; }

        public string CreatorIP { get; set; }

        public string LastChangerIP { get; set; }


        //_____________  Relationships:

        public virtual User Creator { get; set; }

        public virtual User LastChanger { get; set; }

        public virtual ICollection<Cartable> UserDocumentFromCartables { get; set; }
    }
}
