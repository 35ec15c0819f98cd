/*
 * Holds the user fields that an account form edits and validates, together with values derived
 * from them. Properties marked NotMapped, including the login, password and contact inputs with
 * triple-underscore names, carry form input only and are left out of the EF model. Data
 * annotations supply the validation rules and messages. Computed getters report the full name, the
 * expiry state and whether the identity details needed for the chosen membership type are filled
 * in.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ElmetroCommon;
using SMSPanel.Domain.Enums;

namespace SMSPanel.Domain.Models
{
    public class UserPoco
    {
        [Display(Name = "وضعیت(فعال/غیرفعال)")]
        [NotMapped]
        public bool Locked { get; set; }

        [Display(Name = "کارت ملی")]
        [NotMapped]
        public string MeliCard { get; set; }

        [NotMapped]
        public int Tag { get; set; }

        /// <summary>
        ///     گروه بندی تعرفه
        /// </summary>
        [Display(Name = "'گروه تعرفه")]
        [NotMapped]
        public int TariffCategorys_ID { get; set; }


        [Display(Name = "ایمیل")]
        [Required(ErrorMessage = "لطفا ایمیل را وارد کنید")]
        [RegularExpression(@"^([0-9a-zA-Z]([-\.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$",
            ErrorMessage = "ایمیل به شکل صحیح وارد نشده است")]
        [NotMapped]
        public string ___Email { get; set; }

        /// <summary>
        /// RegularExpressionAttribute requires the whole value to match, so the value must be one
        /// of the listed prefixes followed by exactly nine digits; 09123456789 passes as 09 plus
        /// nine digits, while 0912345678 has only eight digits after 09 and fails.
        /// </summary>
        [Display(Name = "موبایل")]
        [RegularExpression(@"((\+989)|(989)|(00989)|(0989)|09|9)\d{9}", ErrorMessage = "شماره موبایل به شکل صحیح وارد نشده است")]
        [Required(ErrorMessage = "لطفا موبایل را وارد کنید")]
        [NotMapped]
        public string ___MobileAlias { get; set; }

        /// <summary>
        /// StringLength allows 4 to 100 characters; in the message, {0} becomes the display name
        /// and {2} becomes the minimum length, 4.
        /// </summary>
        [Required(ErrorMessage = "لطفا کلمه عبور را وارد کنید")]
        [StringLength(100, ErrorMessage = "{0} حداقل باید {2} کاراکتر  باشد", MinimumLength = 4)]
        [DataType(DataType.Password)]
        [Display(Name = "کلمه عبور")]
        [NotMapped]
        public string ___Password { get; set; }

        /// <summary>
        /// Compare checks that this value equals ___Password, so the form validates only when both
        /// fields hold the same text.
        /// </summary>
        [NotMapped]
        [DataType(DataType.Password)]
        [Display(Name = "تکرار کلمه عبور")]
        [System.ComponentModel.DataAnnotations.Compare("___Password",
            ErrorMessage = "کلمه عبور و تکرار آن مطابقت ندارند")]
        public string ___ConfirmPassword { get; set; }

        [Display(Name = "نام کاربری ")]
        [Required(ErrorMessage = "لطفا نام کاربری را وارد کنید")]
        [NotMapped]
        public string ___UserName { get; set; }

        #region agahiNet

        public int ID { get; set; }
        public int? Users_ID { get; set; }
        public int? TopParentUserId { get; set; }
        public bool? ForceLogout { get; set; }
        public bool? WasLegalBefore { get; set; }

        [Display(Name = "نوع کاربر")]
        [Required(ErrorMessage = "لطفا نوع کاربر را وارد کنید")]
        public UserType UserType { get; set; }

        public SubSystemType SubSystemType { get; set; }
        public Guid aspnet_Users_ID { get; set; }
        [Display(Name = "بسته")]
        public int? Products_ID_Template { get; set; }
        [Display(Name = "فاکتور صادر شود؟")]
        public bool IssueInvoice { get; set; }

        public int? Products_ID_Data { get; set; }
        public int? DynamicOptions_ID_States { get; set; }
        public int? DynamicOptions_ID_Cities { get; set; }

        [Display(Name = "نام")]
        [Required(ErrorMessage = "لطفا نام را وارد کنید")]
        public string FirstName { get; set; }
        [Display(Name = "تلفن ثابت")]
        [Required(ErrorMessage = "لطفا تلفن ثابت را مشخص کنید")]
        public string Tel { get; set; }


        [Display(Name = "نام خانوادگی")]
        [Required(ErrorMessage = "لطفا نام خانوادگی را وارد کنید")]
        public string LastName { get; set; }
        [Display(Name = "ویژگی کاربر")]
        public UserSpecialType SpecialType { get; set; }

        [Display(Name = "آدرس")]
        [Required(ErrorMessage = "لطفا آدرس را وارد کنید")]
        public string Address { get; set; }

        [Display(Name = "کد پستی")]
        [Required(ErrorMessage = "لطفا کد پستی را وارد نمایید")]
        public string ZipCode { get; set; }

        /// <summary>
        /// Returns the same fixed text every time and has no setter, so input never assigns it.
        /// </summary>
        public string Nationality
        {
            get { return "ایرانی"; }
        }
        [Display(Name = "فکس")]
        public string Fax { get; set; }

        /// <summary>
        /// StringLength checks length only, so any text of 8, 9 or 10 characters passes, whether or
        /// not it is digits.
        /// </summary>
        [Display(Name = "کد ملی")]
        [Required(ErrorMessage = "لطفا کد ملی را مشخص کنید")]
        [StringLength(10, ErrorMessage = "کد ملی باید از نوع عددی و 8 یا 10 رقم باشد", MinimumLength = 8)]
        public string SSN { get; set; }

        /// <summary>
        /// Joins the names with one space, and concatenation turns null into empty text, so a null
        /// FirstName with LastName X gives " X".
        /// </summary>
        [Display(Name = "نام کامل")]
        public string FullName
        {
            get { return FirstName + " " + LastName; }
        }


        /// <summary>
        /// True only when today is strictly after the expiry date; it compares local calendar dates
        /// and ignores the time of day. An expiry of yesterday gives 1 and true, an expiry of today
        /// gives 0 and false, and no expiry date gives false.
        /// </summary>
        public bool IsExpired
        {
            get
            {
                var flag = false;
                if (!ExpireDateTime.HasValue)
                    return false;
                else
                {
                    if ((DateTime.Now.Date - ExpireDateTime.Value.Date).TotalDays > 0)
                        flag = true;
                }

                return flag;
            }
        }

        /// <summary>
        /// True when the expiry date is from today through seven days ahead, inclusive. Today gives
        /// 0 and true, eight days ahead gives 8 and false, and a past date gives a negative count
        /// and false. On the expiry day itself, this is true while IsExpired is false.
        /// </summary>
        public bool InExpire
        {
            get
            {
                var flag = false;
                if (!ExpireDateTime.HasValue)
                    return false;
                else
                {
                    var days = (ExpireDateTime.Value.Date - DateTime.Now.Date).TotalDays;
                    if (days >= 0 && days <= 7)
                        flag = true;
                }

                return flag;
            }
        }

        [Display(Name = "نام شرکت/موسسه")]
        [Required(ErrorMessage = "لطفا نام شرکت/موسسه را مشخص کنید")]
        public string Company { get; set; }

        public bool UserBanksAccess { get; set; }

        [Display(Name = "وضعیت کاربر")]
        public UserStatus Status { get; set; }

        [Display(Name = "توضیحات")]
        public string Desc { get; set; }

        [Display(Name = "تخلفات")]
        public string Infractions { get; set; }

        [Display(Name = "تاریخ انقضاء")]
        public DateTime? ExpireDateTime { get; set; }

        [Display(Name = "نحوه آشنایی")]
        public UserFindMethod FindMethod { get; set; }

        [Display(Name = "موضوع پیامک")]
        public int? SmsTopic_Id { get; set; }

        [Display(Name = "برای نسخه دمو استفاده شود؟")]
        public bool UseForDemo { get; set; }

        public int? ActiveTheme { get; set; }

        public bool? RegisterNotComplete { get; set; }

        public int? PanelOrderId { get; set; }

        public int? Users_ID_Creator { get; set; }

        public int? Users_ID_LastChanger { get; set; }

        public DateTime CreateDateTime { get; set; }

        public DateTime LastChangeDateTime { get; set; }

        public string CreatorIP { get; set; }

        public string LastChangerIP { get; set; }

        public int? DefaultItemsPerPage { get; set; }

        public UserMembershipType? MembershipType { get; set; }

        public UserGenderType? Gender { get; set; }

        public string FatherName { get; set; }

        public DateTime? BirthDate { get; set; }

        public string CertificateNo { get; set; }

        public string BirthPlace { get; set; }

        public UserCompanyType? CompanyType { get; set; }

        public string CompanyIdentificationNo { get; set; }

        public string CompanyRegisterNumber { get; set; }

        public bool AutoConfirmMessage { get; set; }

        public bool? DisableCheckFilteredWords { get; set; }

        public bool? ForceConfirmQuickAndTestMessages { get; set; }


        public string CompanyEconomicCode { get; set; }

        public DateTime? CompanyRegisterDate { get; set; }

        public bool? IsSpecialForInvoice { get; set; }

        public decimal? InvoiceUserPrice { get; set; }

        /// <summary>
        /// Starts as true and becomes false when MembershipType is null. Personal needs Gender and
        /// BirthDate plus non-blank FatherName, CertificateNo and BirthPlace. Legal needs
        /// CompanyType plus non-blank CompanyIdentificationNo and CompanyRegisterNumber. Any other
        /// membership value leaves the result true, and CompanyEconomicCode and CompanyRegisterDate
        /// are not checked.
        /// </summary>
        public bool AuthenticationInfoIsCompleted
        {
            get
            {
                var result = true;
                if (!MembershipType.HasValue)
                    result = false;
                else
                {
                    switch (MembershipType)
                    {
                        case UserMembershipType.Personal:

                            result = Gender.HasValue && !string.IsNullOrWhiteSpace(FatherName) &&
                                     BirthDate.HasValue && !string.IsNullOrWhiteSpace(CertificateNo) &&
                                     !string.IsNullOrWhiteSpace(BirthPlace);

                            break;

                        case UserMembershipType.Legal:
                            result = (CompanyType.HasValue && !string.IsNullOrWhiteSpace(CompanyIdentificationNo) &&
                                      !string.IsNullOrWhiteSpace(CompanyRegisterNumber));

                            break;
                    }
                }

                return result;
            }
        }

        #endregion
    }
}
