/*
 * Describes a bank account record with its bank name, card, account and Sheba numbers, owner,
 * payment method, gateway, online-payment credentials and audit fields, plus the payments linked
 * to it. Validation requires the account type, bank name, payment method, owner and active flag,
 * and leaves every number field optional.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class BankAccount : CommonModelEntity
    {
        /// <summary>
        /// Starts Payments as an empty list, so code that adds to or enumerates the payments of a
        /// new account does not hit null.
        /// </summary>
        public BankAccount()
        {
            Payments = new List<Payment>();
        }
        [Display(Name = "کد شناسه")]
        public int ID { get; set; }
        [Required(ErrorMessage = "لطفا نوع حساب را وارد کنید")]
        [Display(Name = "حساب حقوقی")]
        public bool CorporateAccount { get; set; }
        [Required(ErrorMessage = "لطفا نام بانک را وارد کنید")]
        [Display(Name = "نام بانک")]
        public string BankName { get; set; }
        [Display(Name = "شماره کارت")]
        public string CardNumber { get; set; }
        [Required(ErrorMessage = "لطفا روش واریز به حساب را مشخص نمایید")]
        [Display(Name = "روش واریز به حساب")]
        public BankAccountPaymentMethod AccountPaymentMethod { get; set; }
        [Display(Name = "شماره حساب")]
        public string AccountNumber { get; set; }
        [Required(ErrorMessage = "لطفا نام صاحب حساب را مشخص نمایید")]
        [Display(Name = "نام صاحب حساب")]
        public string AccountOwner { get; set; }
        [Display(Name = "شماره شبا")]
        public string Sheba { get; set; }
        [Display(Name = "شماره مشتری")]
        public string CustomerCode { get; set; }
        /// <summary>
        /// Neither online credential is required by validation, whatever Gateway holds.
        /// </summary>
        [Display(Name = "نام کاربری پرداخت آنلاین")]
        public string UserName { get; set; }
        [Display(Name = "رمز عبور پرداخت آنلاین")]
        public string Password { get; set; }
        [Display(Name = "درگاه الکترونیک")]
        public BankAccountGateway Gateway { get; set; }
        [Required(ErrorMessage = "لطفا وضعیت را وارد کنید")]
        [Display(Name = "وضعیت(فعال/غیرفعال)")]
        public bool IsActive { get; set; }
        /// <summary>
        /// Audit fields: the creator and last changer IDs here match the Creator and LastChanger
        /// navigations below.
        /// </summary>
        public int Users_ID_Creator { get; set; }
        public int Users_ID_LastChanger { get; set; }
        public DateTime CreateDateTime { get; set; }
        public DateTime LastChangeDateTime { get; set; }
        public string CreatorIP { get; set; }
        public string LastChangerIP { get; set; }
        public virtual User Creator { get; set; }

        public virtual User LastChanger { get; set; }
        public ICollection<Payment> Payments { get; set; }
    }
}
