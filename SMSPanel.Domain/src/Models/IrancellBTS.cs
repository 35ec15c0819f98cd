/*
 * Request to send an SMS to a requested count of numbers in an area, described by a state option,
 * a city option and a free-text region. It also holds a send date, a test number, content, page
 * count, a status and notes. Location joins the two option titles and the region into one label.
 * Cartables and transactions hang off the request, along with the usual creator/changer audit
 * fields.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    public class IrancellBTS : CommonModelEntity
    {
        /// <summary>
        /// Cartable and transaction collections start empty, so a new request can take entries
        /// without null checks.
        /// </summary>
        public IrancellBTS()
        {
            IrancellBTSFromCartables = new List<Cartable>();
            Transactions = new List<Transaction>();
        }
        public int ID { get; set; }
        [Display(Name = "تعداد شماره های درخواستی")]
        [Required(ErrorMessage = "لطفا تعداد شماره های درخواستی را وارد کنید")]
        public int NumberCount { get; set; }
        [Display(Name = "منطقه یا خیابان")]
        [Required(ErrorMessage = "لطفا منطقه یا خیابان را وارد کنید")]
        public string RegionName { get; set; }
        [Display(Name = "تعداد صفحات")]
        public int PageCount { get; set; }
        [Display(Name = "تاریخ ارسال")]
        [Required(ErrorMessage = "لطفا تاریخ ارسال را وارد کنید")]
        [UIHint("AmibPersianDate")]
        public DateTime SendDateTime { get; set; }
        [Display(Name = "شماره همراه تست")]
        [Required(ErrorMessage = "لطفا شماره همراه تست را وارد کنید")]
        public string TestNumber { get; set; }
        [Display(Name = "متن پیامک")]
        [Required(ErrorMessage = "لطفا متن پیامک را وارد کنید")]
        public string Content { get; set; }
        [Display(Name = "وضعیت")]
        public IrancellBtsStatus Status { get; set; }
        [Display(Name = "توضیحات")]
        public string Desc { get; set; }
        /// <summary>
        /// Trims and joins three parts with "، ". For example, state " A ", city "B " and region "
        /// C" give "A، B، C". Both LocationState and LocationCity must be loaded and RegionName
        /// set, or a NullReferenceException is thrown.
        /// </summary>
        public string Location
        {
            get
            {
                return LocationState.Title.Trim() + "، " + LocationCity.Title.Trim() + "، " + RegionName.Trim();
            }
        }
        /// <summary>
        /// Both keys point at DynamicOption rows and back LocationState and LocationCity, which
        /// Location reads.
        /// </summary>
        [Display(Name = "استان")]
        [Required(ErrorMessage = "لطفا استان را انتخاب کنید")]
        public int DynamicOptions_ID_States { get; set; }
        [Display(Name = "شهر")]
        [Required(ErrorMessage = "لطفا شهر را انتخاب کنید")]
        public int DynamicOptions_ID_Cities { get; set; }
        /// <summary>
        /// Audit data: creator and last-changer IDs, reached through Creator and LastChanger, with
        /// their timestamps and IP strings.
        /// </summary>
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }

        #region Relations
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        public virtual ICollection<Cartable> IrancellBTSFromCartables { get; set; }
        public virtual DynamicOption LocationState { get; set; }
        public virtual DynamicOption LocationCity { get; set; }
        public virtual ICollection<Transaction> Transactions { get; set; }
        #endregion Relations
    }
}
