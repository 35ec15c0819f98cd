/*
 * Holds one domain's settings as a model bound from ASP.NET MVC forms. Data annotations give the
 * labels and required-field messages, and AllowHtml marks the text blocks that may hold markup.
 * Virtual properties link the record to its users and its Android versions.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace SMSPanel.Domain.Models
{
    /// <summary>
    /// Per-domain reseller settings: branding text and logos, mail sender details, registration
    /// switch, and audit columns.
    /// </summary>
    public class Domain : CommonModelEntity
    {
        public int ID { get; set; }
        [Display(Name = "دامنه")]
        [Required(ErrorMessage = "لطفا دامنه را وارد کنید")]
        public string DomainName { get; set; }
        [Display(Name = "نام شرکت")]
        [Required(ErrorMessage = "لطفا نام شرکت را وارد کنید")]
        public string Company { get; set; }
        [Display(Name = "ثبت نام آنلاین(فعال/غیرفعال)")]
        [Required(ErrorMessage = "لطفا ثبت نام آنلاین را وارد کنید")]
        public bool OnlineRegisteration { get; set; }
        [Display(Name = "پروتکل")]
        [Required(ErrorMessage = "لطفا نوع پروتکل را مشخص کنید")]
        public DomainProtocolType Protocol { get; set; }
        [Display(Name = "وضعیت(فعال/غیرفعال)")]
        [Required(ErrorMessage = "لطفا وضعیت را وارد کنید")]
        public bool IsActive { get; set; }
        [Display(Name = "اس ام تی پی")]
        [Required(ErrorMessage = "لطفا اس ام تی پی را وارد کنید")]
        public string MailSMTP { get; set; }
        [Display(Name = "ایمیل فرستنده")]
        [Required(ErrorMessage = "لطفا ایمیل فرستنده را وارد کنید")]
        public string MailSender { get; set; }
        [Display(Name = "پسورد ایمیل فرستنده")]
        [Required(ErrorMessage = "لطفا پسورد ایمیل فرستنده را وارد کنید")]
        public string MailPassword { get; set; }
        /// <summary>
        /// The audit columns carry no Required attribute, so form binding leaves them unset and the
        /// saving code must fill them.
        /// </summary>
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public int Users_ID_Owner { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }
        /// <summary>
        /// Unannotated strings such as this logo field are optional and stay null when they are not
        /// posted.
        /// </summary>
        public string LoginPageLogo { get; set; }
        /// <summary>
        /// MVC request validation rejects posted values that look like HTML. AllowHtml lifts that
        /// check for this property only, so string properties without it keep the check.
        /// </summary>
        [AllowHtml]
        public string LoginPageText { get; set; }
        public string InternalPageLogo { get; set; }
        public string LoginPageCopyright { get; set; }
        [AllowHtml]
        public string InternalPageTitle { get; set; }
        [AllowHtml]
        public string InternalPageCopyright { get; set; }
        [AllowHtml]
        public string LoginPageTitle { get; set; }
        [AllowHtml]
        public string ContactUs { get; set; }
        [AllowHtml]
        public string AccountInfo { get; set; }
        [AllowHtml]
        public string AboutUs { get; set; }

        [AllowHtml]
        public string ChargeTariff { get; set; }

        [AllowHtml]
        public string LineTariff { get; set; }

        [AllowHtml]
        public string PanelTariff { get; set; }

        [AllowHtml]
        public string ResellerTariff { get; set; }

        [AllowHtml]
        public string DedicatedTariff { get; set; }

        [AllowHtml]
        public string CodeSymbolTrust { get; set; }

        /// <summary>
        /// RedirectUrl and AllowSubsetLogin have no annotations. The bool stays false on a new
        /// object when it is not posted.
        /// </summary>
        public string RedirectUrl { get; set; }

        public bool AllowSubsetLogin { get; set; }

        [AllowHtml]
        public string CodeSymbolMedia { get; set; }


        /// <summary>
        /// These three references match, by name, Users_ID_Creator, Users_ID_LastChanger and
        /// Users_ID_Owner. Being virtual, they can be overridden by a subclass.
        /// </summary>
        public virtual User Creator { get; set; }
        public virtual User LastChanger { get; set; }
        public virtual User Owner { get; set; }
        /// <summary>
        /// Android app versions published for this domain (AndroidVersionMap).
        /// </summary>
        public virtual System.Collections.Generic.ICollection<AndroidVersion> AndroidVersion { get; set; }

        /// <summary>
        /// FooterText is the only HTML block after the mail fields that carries a Display label.
        /// </summary>
        [AllowHtml]
        [Display(Name = "متن فوتر")]
        public string FooterText { get; set; }

        [AllowHtml]
        public string BanksLogo { get; set; }

    }
}
