/*
 * Models one location-based SMS request: the message count, a named place with its coordinates
 * string, an optional prefix filter, start and end times, an optional test number, the text, a
 * status and notes. The Required fields share one message pattern, and the record carries creator
 * and last-changer audit fields plus cartable and transaction collections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;


namespace SMSPanel.Domain.Models
{
    public class LBSRequest : CommonModelEntity
    {
        /// <summary>
        /// Starting both collections as empty lists lets callers add cartables or transactions to a
        /// new request without a null check, though the public setters can still replace them.
        /// </summary>
        public LBSRequest()
        {
            LBSRequestFromCartables = new List<Cartable>();
            Transactions = new List<Transaction>();
        }
        public int ID { get; set; }

        /// <summary>
        /// Validation fills {0} with the Display name, so a missing value here gives that label
        /// followed by the rest of the message.
        /// </summary>
        [Display(Name = "تعداد ارسال"), Required(ErrorMessage = "{0} را وارد کنید")]
        public int RequestCount { get; set; }

        [Display(Name = "شهر و محله"), Required(ErrorMessage = "{0} را وارد کنید")]
        public string LocationName { get; set; }

        [Display(Name = "مختصات جغرافیایی"), Required(ErrorMessage = "{0} را وارد کنید")]
        public string Location { get; set; }

        [Display(Name = "پیش شماره")]
        public string PreNumberFilter { get; set; }

        [Display(Name = "زمان شروع"), Required(ErrorMessage = "{0} را وارد کنید")]
        [UIHint("AmibPersianDate")]
        public DateTime StartDateTime { get; set; }

        /// <summary>
        /// Nothing in this class requires EndDateTime to fall after StartDateTime.
        /// </summary>
        [Display(Name = "زمان پایان"), Required(ErrorMessage = "{0} را وارد کنید")]
        [UIHint("AmibPersianDate")]
        public DateTime EndDateTime { get; set; }

        [Display(Name = "شماره همراه تست")]
        public string TestNumber { get; set; }

        [Display(Name = "متن پیامک"), Required(ErrorMessage = "{0} را وارد کنید")]
        public string MessageContent { get; set; }


        [Display(Name = "وضعیت")]
        public LBSRequestStatus Status { get; set; }

        [Display(Name = "توضیحات")]
        public string Desc { get; set; }



        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        public virtual ICollection<Cartable> LBSRequestFromCartables { get; set; }
        public virtual ICollection<Transaction> Transactions { get; set; }
    }
}
