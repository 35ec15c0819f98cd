using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SMSPanel.Domain.Models
{
    using Enums;
    using SMSPanel.Domain.Abstract;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Account record for customers, resellers and staff. Members marked NotMapped are never stored
    /// by Entity Framework and exist only to carry form input and validation. Every other scalar
    /// maps to a column, and each virtual member is a navigation that Entity Framework can
    /// lazy-load through its proxy.
    /// </summary>
    public class User : CommonModelEntity
    {
        /// <summary>
        /// Form-only flag. Setting it does not persist anything through this entity.
        /// </summary>
        [NotMapped]
        [Display(Name = "وضعیت(فعال/غیرفعال)")]
        public bool Locked { get; set; }
        /// <summary>
        /// Form-only field. It is never saved with the entity.
        /// </summary>
        [NotMapped]
        [Display(Name = "کارت ملی")]
        public string MeliCard { get; set; }
        /// <summary>
        /// Unmapped scratch value carried with the entity. It is never saved.
        /// </summary>
        [NotMapped]
        public int Tag { get; set; }
        /// <summary>
        /// Form-only selection that is not stored on the user row.
        /// </summary>
        [NotMapped]
        [Display(Name = "'گروه تعرفه")]
        public int TariffCategorys_ID { get; set; }
        /// <summary>
        /// Form-only copy of the email. It is not stored on this record.
        /// </summary>
        [NotMapped]
        [Display(Name = "ایمیل")]
        [Required(ErrorMessage = "لطفا ایمیل را وارد کنید")]
        [RegularExpression(@"^([0-9a-zA-Z]([-\.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$", ErrorMessage = "ایمیل به شکل صحیح وارد نشده است")]
        public string ___Email { get; set; }
        /// <summary>
        /// Form-only mobile number. It is not stored on this record.
        /// </summary>
        [NotMapped]
        [Display(Name = "موبایل")]
        [RegularExpression(@"((\+989)|(989)|(00989)|(0989)|09|9)\d{9}", ErrorMessage = "شماره موبایل به شکل صحیح وارد نشده است")]
        [Required(ErrorMessage = "لطفا موبایل را وارد کنید")]
        public string ___MobileAlias { get; set; }
        /// <summary>
        /// NotMapped means the password only passes through the form and is never written to the
        /// User table by this entity.
        /// </summary>
        [NotMapped]
        [Required(ErrorMessage = "لطفا کلمه عبور را وارد کنید")]
        [StringLength(100, ErrorMessage = "{0} حداقل باید {2} کاراکتر  باشد", MinimumLength = 4)]
        [DataType(DataType.Password)]
        [Display(Name = "کلمه عبور")]
        public string ___Password { get; set; }
        /// <summary>
        /// This field is not marked Required, so a null confirmation is still compared against the
        /// password and fails whenever a password is given.
        /// </summary>
        [NotMapped]
        [DataType(DataType.Password)]
        [Display(Name = "تکرار کلمه عبور")]
        [Compare("___Password", ErrorMessage = "کلمه عبور و تکرار آن مطابقت ندارند")]
        public string ___ConfirmPassword { get; set; }
        /// <summary>
        /// Form-only user name. It is not stored on this record.
        /// </summary>
        [NotMapped]
        [Display(Name = "نام کاربری ")]
        [Required(ErrorMessage = "لطفا نام کاربری را وارد کنید")]
        public string ___UserName { get; set; }

        /// <summary>
        /// کد خودکار
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// مربوط به متد افزودن به همکار که شامل مشخصلت شخص بالا دستی می¬باشد
        /// </summary>
        public Nullable<int> Users_ID { get; set; }
        /// <summary>
        /// شناسه کاربر منبع در صورتی که کاربر مشتق شده باشد
        /// </summary>
        public Nullable<int> TopParentUserId { get; set; }
        /// <summary>
        /// ضد لاگین
        /// </summary>
        public Nullable<bool> ForceLogout { get; set; }
        /// <summary>
        /// نقش کاربر
        /// </summary>
        [Display(Name = "نوع کاربر")]
        [Required(ErrorMessage = "لطفا نوع کاربر را وارد کنید")]
        public UserType UserType { get; set; }
        /// <summary>
        /// نوع سیستم سازمانی
        /// </summary>
        public SubSystemType SubSystemType { get; set; }
        /// <summary>
        /// کد کاربر در جدول INROLES
        /// as usersId
        /// </summary>
        public System.Guid aspnet_Users_ID { get; set; }
        /// <summary>
        /// اطلاعات بسته مربوط به کاربر
        /// </summary>
        [Display(Name = "بسته")]
        public Nullable<int> Products_ID_Template { get; set; }
        /// <summary>
        /// شناسه بسته ای که داده هایش مانند لاگ و ... باید در آن ذخیره شود
        /// </summary>
        public Nullable<int> Products_ID_Data { get; set; }
        /// <summary>
        /// وضعیت استان
        /// </summary>
        public Nullable<int> DynamicOptions_ID_States { get; set; }
        /// <summary>
        /// وضعیت شهر
        /// </summary>
        public Nullable<int> DynamicOptions_ID_Cities { get; set; }
        /// <summary>
        /// نام
        /// </summary>
        [Display(Name = "نام")]
        [Required(ErrorMessage = "لطفا نام را وارد کنید")]
        public string FirstName { get; set; }
        /// <summary>
        /// تلفن ثابت
        /// </summary>
        [Display(Name = "تلفن ثابت")]
        [Required(ErrorMessage = "لطفا تلفن ثابت را مشخص کنید")]
        public string Tel { get; set; }
        /// <summary>
        /// نام خانوادگی
        /// </summary>
        [Display(Name = "نام خانوادگی")]
        [Required(ErrorMessage = "لطفا نام خانوادگی را وارد کنید")]
        public string LastName { get; set; }
        /// <summary>
        /// ویژگی کاربر
        /// </summary>
        [Display(Name = "ویژگی کاربر")]
        public UserSpecialType SpecialType { get; set; }
        /// <summary>
        /// آدرس
        /// </summary>
        [Display(Name = "آدرس")]
        [Required(ErrorMessage = "لطفا آدرس را وارد کنید")]
        public string Address { get; set; }
        /// <summary>
        /// کد پستی
        /// </summary>
        [Display(Name = "کد پستی")]
        [Required(ErrorMessage = "لطفا کد پستی را وارد نمایید")]
        public string ZipCode { get; set; }
        /// <summary>
        /// فکس
        /// </summary>
        [Display(Name = "فکس")]
        public string Fax { get; set; }
        /// <summary>
        /// کدملی
        /// </summary>
        [Display(Name = "کد ملی")]
        [Required(ErrorMessage = "لطفا کد ملی را مشخص کنید")]
        [StringLength(10, ErrorMessage = "کد ملی باید از نوع عددی و 8 یا 10 رقم باشد", MinimumLength = 8)]
        public string SSN { get; set; }

        /// <summary>
        /// A null FirstName or LastName concatenates as empty text. A user with neither name
        /// therefore yields a single space, not null or an empty string.
        /// </summary>
        [Display(Name = "نام کامل")]
        public string FullName
        {
            // The value is computed on every read and has no column behind it.
            get
            {
                // There is always exactly one space between the two parts, even when one part is
                // empty.
                return FirstName + " " + LastName;
            }
        }

        /// <summary>
        /// True only when today's local date is strictly after the expiry date. The time of day is
        /// dropped on both sides, so an account expiring 2020-03-10 at 23:59 counts as expired from
        /// 2020-03-11 onward and is still live on 2020-03-10 itself. A null ExpireDateTime means
        /// the account never expires, so this returns false.
        /// </summary>
        public bool IsExpired
        {
            // The value is computed from ExpireDateTime on each read using the server's local
            // clock, so the result can change between reads across midnight.
            get
            {
                // The default of false covers every path where the expiry has not passed.
                bool x = false;

                // No expiry date means the account never expires.
                if (ExpireDateTime == null)
                    return false;

                // Both sides are cut to whole dates before subtracting, so TotalDays is always a
                // whole number. With today 2020-03-12 and expiry 2020-03-10 the difference is 2,
                // which is above 0, so the account is expired. With both on 2020-03-10 the
                // difference is 0, so it is not.
                if ((DateTime.Now.Date - ExpireDateTime.Value.Date).TotalDays > 0)
                    x = true;

                return x;
            }
        }

        /// <summary>
        /// True when the expiry date is from today to seven days ahead, both ends included. This
        /// overlaps with IsExpired's boundary: on the expiry day itself IsExpired is false and
        /// InExpire is true, so the warning still shows on the last valid day. After that day the
        /// difference turns negative and only IsExpired is true. A null expiry returns false.
        /// </summary>
        public bool InExpire
        {
            // The value is computed on each read from the local clock, like IsExpired.
            get
            {
                // The default of false covers dates more than seven days ahead and dates already
                // past.
                bool x = false;

                // No expiry date means the account is never shown as about to expire.
                if (ExpireDateTime == null)
                    return false;

                // The order is the reverse of IsExpired, expiry minus today, so future dates give
                // positive days. With today 2020-03-03 and expiry 2020-03-10, days is 7, which is
                // still inside the window. With expiry 2020-03-11, days is 8, which is outside it.
                var days = (ExpireDateTime.Value.Date - DateTime.Now.Date).TotalDays;

                // Both bounds are inclusive, so the window covers eight calendar days: today plus
                // the next seven.
                if (days >= 0 && days <= 7)
                    x = true;

                return x;
            }
        }

        /// <summary>
        /// نام شرکت / موسسه
        /// </summary>
        [Display(Name = "نام شرکت/موسسه")]
        [Required(ErrorMessage = "لطفا نام شرکت/موسسه را مشخص کنید")]
        public string Company { get; set; }

        /// <summary>
        /// دسترسی به امکانات بانکی
        /// </summary>
        public bool UserBanksAccess { get; set; }
        /// <summary>
        /// وضعیت
        /// </summary>
        [Display(Name = "وضعیت کاربر")]
        public UserStatus Status { get; set; }
        /// <summary>
        /// توضیحات
        /// </summary>
        [Display(Name = "توضیحات")]
        public string Desc { get; set; }
        /// <summary>
        /// تخلفات ثبت شده
        /// </summary>
        [Display(Name = "تخلفات")]
        public string Infractions { get; set; }
        /// <summary>
        /// تاریخ انقضاء حساب
        /// </summary>
        [Display(Name = "تاریخ انقضاء")]
        public Nullable<DateTime> ExpireDateTime { get; set; }
        /// <summary>
        /// نحوه آشنایی
        /// </summary>
        [Display(Name = "نحوه آشنایی")]
        public UserFindMethod FindMethod { get; set; }
        /// <summary>
        /// برای دموی فرم عمومی استفاده می¬شود
        /// </summary>
        [Display(Name = "برای نسخه دمو استفاده شود؟")]
        public bool UseForDemo { get; set; }
        /// <summary>
        /// فاکتور رسمی
        /// </summary>
        [Display(Name = "فاکتور رسمی")]
        public bool OfficialInvoice { get; set; }
        /// <summary>
        /// کد بازاریاب
        /// </summary>
        [Display(Name = "بازاریاب")]
        public int? CreatorCode { get; set; }
        /// <summary>
        /// نوع حقوقی و حقیقی کاربر
        /// </summary>
        public UserNationalityType? NationalityType { get; set; }
        /// <summary>
        /// کد موضوع فعال
        /// </summary>
        public int? ActiveTheme { get; set; }
        /// <summary>
        /// آیا ثبت نام تکمیل شده است
        /// </summary>
        public bool? RegisterNotComplete { get; set; }
        /// <summary>
        /// شماره پنل که تکراری نباشد
        /// شماره سفارش که برای کاربرانی که از طریق خرید آنلاین ثبت نام می کنند در نظر گرفته شده است
        /// در همان بستر سیستم جاری
        /// پنل سفارش ها به همراه این شماره پیامک لوگ می¬شوند
        /// </summary>
        public int? PanelOrderId { get; set; }
        /// <summary>
        /// شناسه کاربر ایجاد کننده
        /// </summary>
        public Nullable<int> Users_ID_Creator { get; set; }
        /// <summary>
        /// شناسه کاربر آخرین آپدیت کننده
        /// </summary>
        public Nullable<int> Users_ID_LastChanger { get; set; }
        /// <summary>
        /// تاریخ و زمان ایجاد
        /// </summary>
        public System.DateTime CreateDateTime { get; set; }
        /// <summary>
        /// تاریخ و زمان آخرین آپدیت
        /// </summary>
        public System.DateTime LastChangeDateTime { get; set; }
        /// <summary>
        /// آیپی سازنده
        /// </summary>
        public string CreatorIP { get; set; }
        /// <summary>
        /// آیپی آخرین آپدیت کننده
        /// </summary>
        public string LastChangerIP { get; set; }
        /// <summary>
        /// تعداد نمایش داده های جستجو در هر صفحه جاری
        /// </summary>
        public Nullable<int> DefaultItemsPerPage { get; set; }
        /// <summary>
        /// نوع احراز هویت
        /// </summary>
        public Nullable<UserMembershipType> MembershipType { get; set; }
        /// <summary>
        /// جنسیت
        /// </summary>
        public Nullable<UserGenderType> Gender { get; set; }
        /// <summary>
        /// نام پدر
        /// </summary>
        public string FatherName { get; set; }
        /// <summary>
        /// تاریخ تولد
        /// </summary>
        public Nullable<System.DateTime> BirthDate { get; set; }
        /// <summary>
        /// شماره شناسنامه
        /// </summary>
        public string CertificateNo { get; set; }
        /// <summary>
        /// محل تولد
        /// </summary>
        public string BirthPlace { get; set; }
        /// <summary>
        /// نوع شرکت
        /// </summary>
        public Nullable<UserCompanyType> CompanyType { get; set; }
        /// <summary>
        /// شماره شناسایی شرکت
        /// </summary>
        public string CompanyIdentificationNo { get; set; }
        /// <summary>
        /// شماره ثبت شرکت
        /// </summary>
        public string CompanyRegisterNumber { get; set; }
        /// <summary>
        /// تایید پیام¬هایی که کاربران ایجاد می¬کنند به صورت خودکار
        /// نسخه تخصصی
        /// </summary>
        public Nullable<bool> AutoConfirmMessage { get; set; }
        /// <summary>
        /// عدم بررسی کلمات فیلتر شده
        /// نسخه تخصصی
        /// </summary>
        public Nullable<bool> DisableCheckFilteredWords { get; set; }
        /// <summary>
        /// کد اقتصادی شرکت
        /// </summary>
        public string CompanyEconomicCode { get; set; }
        /// <summary>
        /// تاریخ ثبت شرکت
        /// </summary>
        public Nullable<System.DateTime> CompanyRegisterDate { get; set; }
        /// <summary>
        /// آیا مجاز است سیم¬کارت با تاریخ انقضای کمتر از حد نصاب خریداری
        /// شود
        /// نسخه تخصصی
        /// </summary>
        public bool AllowSimcardForLessThanMin { get; set; }
        /// <summary>
        /// آیا اطلاعات احراز هویت کاربر کامل است یا خیر
        /// </summary>
        public bool AuthenticationInfoIsCompleted
        {
            // The result depends only on MembershipType and the identity fields on this object.
            // Nothing is loaded from storage.
            get
            {
                // The starting value of true stays only for a MembershipType that is neither
                // Personal nor Legal, because such a value has no fields checked and is treated as
                // complete.
                var res = true;
                // With no MembershipType set, identity data always counts as incomplete, whatever
                // other fields hold.
                if (!MembershipType.HasValue)
                    res = false;
                else if (MembershipType.Value == UserMembershipType.Personal)
                {
                    // A Personal member needs gender, father's name, birth date, certificate
                    // number and birth place. A text field that holds only whitespace counts as
                    // missing.
                    if (
                        Gender.HasValue == false ||
                        string.IsNullOrWhiteSpace(FatherName) ||
                        BirthDate.HasValue == false ||
                        string.IsNullOrWhiteSpace(CertificateNo) ||
                        string.IsNullOrWhiteSpace(BirthPlace)
                        )
                        return false;
                    // Reached only when every personal field is present.
                    res = true;
                }
                else if (MembershipType.Value == UserMembershipType.Legal)
                {
                    // A Legal member needs only the company type, identification number and
                    // registration number. The economic code and the registration date are not
                    // checked here.
                    if (
                        CompanyType.HasValue == false ||
                        string.IsNullOrWhiteSpace(CompanyIdentificationNo) ||
                        string.IsNullOrWhiteSpace(CompanyRegisterNumber)
                        )
                        res = false;
                }
                // This is the single exit for the Legal branch and for any unlisted membership
                // types. The Personal branch can also leave early from inside its own check.
                return res;
            }
        }
        /// <summary>
        /// تاریخ پنهان سازی اطلاعات کاربر
        /// </summary>
        public Nullable<System.DateTime> HidingToDate { get; set; }
        /// <summary>
        /// منبع اطلاعات کاربر در عضویت
        /// </summary>
        public virtual aspnet_Users aspnet_User { get; set; }
        /// <summary>
        /// منبع دومین¬های ایجاد شده توسط این کاربر
        /// </summary>
        public virtual ICollection<Domain> CreatorDomains { get; set; }
        /// <summary>
        /// منبع دومین¬های آخرین بار اصلاح شده توسط کاربر
        /// </summary>
        public virtual ICollection<Domain> LastChangerDomains { get; set; }
        /// <summary>
        /// منبع دومین¬هایی که این کاربر در نقش مالک آن فعالیت می¬کند
        /// </summary>
        public virtual ICollection<Domain> OwnerDomains { get; set; }
        /// <summary>
        /// منبع حساب¬های بانکی ایجاد شده توسط این کاربر
        /// </summary>
        public virtual ICollection<BankContact> CreatorBankContacts { get; set; }
        /// <summary>
        /// منبع حساب¬های بانکی که توسط این کاربر ویرایش شده است
        /// </summary>
        public virtual ICollection<BankContact> LastChangerBankContacts { get; set; }
        /// <summary>
        /// منبع حساب¬های بانکی که تحت مالکیت این کاربر می¬باشد
        /// </summary>
        public virtual ICollection<BankContact> OwnerBankContacts { get; set; }
        /// <summary>
        /// منبع اطلاعات استان این کاربر
        /// </summary>
        public virtual DynamicOption LocationState { get; set; }
        /// <summary>
        /// منبع اطلاعات شهر این کاربر
        /// </summary>
        public virtual DynamicOption LocationCity { get; set; }
        /// <summary>
        /// منبع لاگ فعالیت های ایجاد شده این کاربر
        /// </summary>
        public virtual ICollection<Log> Logs { get; set; }
        /// <summary>
        /// منبع پیام¬های ایجاد شده توسط این کاربر
        /// </summary>
        public virtual ICollection<Message> CreatorMessages { get; set; }
        /// <summary>
        /// منبع لیست پیام¬هایی که این کاربر آن¬ها را ارسال یا دریافت کرده است
        /// </summary>
        public virtual ICollection<Message> UserMessages { get; set; }
        /// <summary>
        /// منبع پرداخت¬های این کاربر
        /// </summary>
        public virtual ICollection<Payment> CreatorPayments { get; set; }
        /// <summary>
        /// منبع پرداخت¬هایی که توسط این کاربر ویرایش شده است
        /// </summary>
        public virtual ICollection<Payment> LastChangerPayments { get; set; }
        /// <summary>
        /// منبع لیست دسترسی های ثبت شده برای این کاربر
        /// </summary>
        public virtual ICollection<Permission> Permissions { get; set; }
        /// <summary>
        /// منبع دفتر تلفن این کاربر
        /// </summary>
        public virtual ICollection<PhoneBook> CreatorPhoneBooks { get; set; }
        /// <summary>
        /// منبع همکارانی که این کاربر آن¬ها را تعریف کرده است
        /// </summary>
        public virtual ICollection<User> Creators { get; set; }
        /// <summary>
        /// منبع همکاری که این کاربر تعریف کرده است
        /// </summary>
        public virtual User Creator { get; set; }
        /// <summary>
        /// منبع همکارانی که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<User> LastChangers { get; set; }
        /// <summary>
        /// منبع همکاری که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual User LastChanger { get; set; }
        /// <summary>
        /// منبع لیست شایخ این کاربر
        /// </summary>
        public virtual ICollection<User> Parents { get; set; }
        /// <summary>
        /// منبع اطلاعات شیخ این کاربر
        /// </summary>
        public virtual User Parent { get; set; }
        /// <summary>
        /// منبع اطلاعات بسته داده(همکار-همکارمحور-کاربرنهایی) این کاربر
        /// </summary>
        public virtual Product ProductData { get; set; }
        /// <summary>
        /// منبع اطلاعات بسته ارائه(ادمین-همکار) این کاربر
        /// </summary>
        public virtual Product ProductTemplate { get; set; }
        /// <summary>
        /// منبع بسته های ایجاد شده توسط این کاربر
        /// </summary>
        public virtual ICollection<Product> CreatorProducts { get; set; }
        /// <summary>
        /// منبع بسته هایی که توسط این کاربر آخرین بار اصلاح شده است
        /// </summary>
        public virtual ICollection<Product> LastChangerProducts { get; set; }
        /// <summary>
        /// منبع اطلاعات دسترسی هایی که توسط این کاربر ثبت شده است
        /// </summary>
        public virtual ICollection<Permission> CreatorPermissions { get; set; }
        /// <summary>
        /// منبع اطلاعات دسترسی هایی که توسط این کاربر آخرین بار اصلاع شده است
        /// </summary>
        public virtual ICollection<Permission> LastChangerPermissions { get; set; }
        /// <summary>
        /// منبع اطلاعات مالی هایی که فرستنده آنها این کاربر می باشد
        /// </summary>
        public virtual ICollection<Transaction> SenderTransactions { get; set; }
        /// <summary>
        /// منبع اطلاعات مالیی که دریافت کننده آن این کاربر می باشد
        /// </summary>
        public virtual ICollection<Transaction> RecieverTransactions { get; set; }
        /// <summary>
        /// منبع اطلاعات مالیی که توسط این کاربر ایجاد شده است
        /// </summary>
        public virtual ICollection<Transaction> CreatorTransactions { get; set; }
        /// <summary>
        /// منبع اطلاعات مالیی که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<Transaction> LastChangerTransactions { get; set; }
        /// <summary>
        /// منبع لیست گروه تعرفهایی که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<TariffCategory> CreatorTariffCategories { get; set; }
        /// <summary>
        /// منبع اطلاعات گروه تعرفه هایی که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<TariffCategory> LastChangerTariffCategories { get; set; }
        /// <summary>
        /// منبع اطلاعات اعتبارات تعرفه هایی که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<Tariff> CreatorTariffs { get; set; }
        /// <summary>
        /// منبع اطلاعات اعتبارات تعرفه هایی که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<Tariff> LastChangerTariffs { get; set; }
        /// <summary>
        /// منبع اطلاعات تعرفه هشای ایجاد شده توسط این کاربر
        /// </summary>
        public virtual ICollection<TariffPrice> CreatorTariffPrices { get; set; }
        /// <summary>
        /// منبع اطلاعات تعرفه هایی که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<TariffPrice> LastChangerTariffPrices { get; set; }
        /// <summary>
        /// منبع اطلاعات خطوط ارسالی هایی که این کاربر ثبت کرده است
        /// </summary>
        public virtual ICollection<SMSLine> CreatorSMSLines { get; set; }
        /// <summary>
        /// منبع اطلاعات خطوط ارسالی هایی که این کاربر آخرین بار آنها را
        /// اصلاح کرده است
        /// </summary>
        public virtual ICollection<SMSLine> LastChangerSMSLines { get; set; }
        /// <summary>
        /// منبع اطلاعات دفترتلفن هایی که این کاربر آخرین بار آنها را اصلاح
        /// کرده است
        /// </summary>
        public virtual ICollection<PhoneBook> LastChangerPhoneBooks { get; set; }
        /// <summary>
        /// منبع پیام¬هایی که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<Message> LastChangerMessages { get; set; }
        /// <summary>
        /// منبع پیام¬های ارسالی و دریافتی ایجاد شده توسط این کاربر
        /// </summary>
        public virtual ICollection<SMSInOutBox> CreatorSMSInOutBoxes { get; set; }
        /// <summary>
        /// منبع پیام¬های ارسالی و دریافتی که توسط این کاربر آخرین بار آنها
        /// را اصلاح کرده است
        /// </summary>
        public virtual ICollection<SMSInOutBox> LastChangerSMSInOutBoxes { get; set; }
        /// <summary>
        /// منبع پیام¬های مربوط به کارتابل پاسخ خودکار و یا ارسال خودکار که
        /// توسط این کاربر ایجاد شده است
        /// </summary>
        public virtual ICollection<CartableReplyAndRemind> CreatorCartableReplyAndReminders { get; set; }
        /// <summary>
        /// منبع پیام¬های مربوط به کارتابل ارسال خودکار و یا پاسخ خودکار که
        /// توسط این کاربر آخرین بار آن¬ها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<CartableReplyAndRemind> LastChangerCartableReplyAndReminders { get; set; }
        /// <summary>
        /// منبع لیست تیکت های ایحاد شده توسط این کاربر
        /// </summary>
        public virtual ICollection<Ticket> CreatorTickets { get; set; }
        /// <summary>
        /// منبع اطلاعات تیکت هایی که این کاربر آخرین بار آنها را اصلاح کرده
        /// است
        /// </summary>
        public virtual ICollection<Ticket> LastChangerTickets { get; set; }
        /// <summary>
        /// منبع اطلاعات کارتابل هایی که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<Cartable> CreatorCartables { get; set; }
        /// <summary>
        /// منبع اطلاعات کارتابل هایی که این کاربر آخرین بار آنها را اصلاح
        /// کرده است
        /// </summary>
        public virtual ICollection<Cartable> LastChangerCartables { get; set; }
        /// <summary>
        /// منبع اطلاعات جایگاه های درخواستی که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<ResponsiblePost> CreatorResponsiblePosts { get; set; }
        /// <summary>
        /// منبع اطلاعات جایگاه های هایی که این کاربر آخرین بار آنها را اصلاح
        /// کرده است
        /// </summary>
        public virtual ICollection<ResponsiblePost> LastChangerResponsiblePosts { get; set; }
        /// <summary>
        /// منبع اطلاعات جایگاه هایی که این کاربر در آن¬ها مشتری محسوب
        /// می¬شود
        /// </summary>
        public virtual ICollection<ResponsiblePost> ClientResponsiblePosts { get; set; }
        /// <summary>
        /// منبع لیست درخواست های ایجاد شده توسط این کاربر
        /// </summary>
        public virtual ICollection<LineRequest> CreatorLineRequests { get; set; }
        /// <summary>
        /// منبع لیست انتصاباتی که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<OrganizationPost> CreatorOrganizationPosts { get; set; }
        /// <summary>
        /// منبع لیست پست هایی که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<OrganizationPost> LastChangerOrganizationPosts { get; set; }
        /// <summary>
        /// منبع لیست پست هایی که به این کاربر تعلق دارد
        /// </summary>
        public virtual ICollection<OrganizationPost> OwnerOrganizationPosts { get; set; }
        /// <summary>
        /// منبع لیست آیتم های بالای سلسله مراتب سازمانی که به این کاربر تعلق دارد
        /// </summary>
        public virtual ICollection<OrganizationUnit> OwnerOrganizationUnits { get; set; }
        /// <summary>
        /// منبع لیست آیتم های سلسله مراتب سازمانی که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<OrganizationUnit> CreatorOrganizationUnits { get; set; }
        /// <summary>
        /// منبع لیست آیتم های سلسله مراتب سازمانی که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<OrganizationUnit> LastChangerOrganizationUnits { get; set; }
        /// <summary>
        /// منبع لیست ثبت نام ها و افرادی که به این کاربر تعلق دارند
        /// </summary>
        public virtual ICollection<IncompleteUser> OwnerIncompleteUsers { get; set; }
        /// <summary>
        /// منبع لیست حساب های بانکی که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<BankAccount> CreatorBankAccounts { get; set; }
        /// <summary>
        /// منبع لیست حساب های بانکی که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<BankAccount> LastChangerBankAccounts { get; set; }
        /// <summary>
        /// منبع لیست وظایف تکرارشونده ای که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<TaskRecurrence> CreatorTaskRecurrences { get; set; }
        /// <summary>
        /// منبع لیست وظایف تکرارشونده ای که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<TaskRecurrence> LastChangerTaskRecurrences { get; set; }
        /// <summary>
        /// منبع لیست تنظیماتی که توسط این کاربر ثبت شده است
        /// </summary>
        public virtual ICollection<SettingValue> OwnerSettingValues { get; set; }
        /// <summary>
        /// منبع اطلاعات منشی هایی که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<Secretary> CreatorSecretaries { get; set; }
        /// <summary>
        /// منبع اطلاعات منشی هایی که این کاربر آخرین بار آنها را اصلاح کرده
        /// است
        /// </summary>
        public virtual ICollection<Secretary> LastChangerSecretaries { get; set; }
        /// <summary>
        /// منبع اطلاعات پویایی هایی که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<DynamicOption> CreatorDynamicOptions { get; set; }
        /// <summary>
        /// منبع اطلاعات پویایی هایی که این کاربر آخرین بار آنها را اصلاح کرده
        /// است
        /// </summary>
        public virtual ICollection<DynamicOption> LastChangerDynamicOptions { get; set; }
        /// <summary>
        /// منبع لیست مدارک کاربری که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<UserDocument> CreatorUserDocuments { get; set; }
        /// <summary>
        /// منبع لیست مدارک کاربری که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<UserDocument> LastChangerUserDocuments { get; set; }
        /// <summary>
        /// منبع پیامک های قفل کد دستورالعملی که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<SMSCodeReader> CreatorSmsCodeReaders { get; set; }
        /// <summary>
        /// منبع پیامک های قفل کد دستورالعملی که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<SMSCodeReader> LastChangerSmsCodeReaders { get; set; }
        /// <summary>
        /// منبع لیست نظرسنجی هایی که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<Poll> CreatorPolls { get; set; }
        /// <summary>
        /// منبع لیست نظرسنجی هایی که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<Poll> LastChangerPolls { get; set; }
        /// <summary>
        /// منبع لیست کالاهای مبادله شده ایجاد شده توسط این کاربر
        /// </summary>
        public virtual ICollection<Transfer> CreatorTransfers { get; set; }
        /// <summary>
        /// منبع لیست کالاهای مبادله شده که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<Transfer> LastChangerTransfers { get; set; }
        /// <summary>
        /// منبع اطلاعات ارسال هوشمند هایی که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<IntelligentSend> CreatorIntelligentSend { get; set; }
        /// <summary>
        /// منبع اطلاعات ارسال هوشمند هایی که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<IntelligentSend> LastChangerIntelligentSend { get; set; }
        /// <summary>
        /// منبع ارسال های مشابه ایجاد شده توسط این کاربر
        /// </summary>
        public virtual ICollection<CorrespondingSend> CreatorCorrespondingSend { get; set; }
        /// <summary>
        /// منبع ارسال های مشابه که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<CorrespondingSend> LastChangerCorrespondingSend { get; set; }
        /// <summary>
        /// منبع لیست خطوط ایجاد شده توسط این کاربر
        /// </summary>
        public virtual ICollection<UserLine> CreatorUserLines { get; set; }
        /// <summary>
        /// منبع لیست خطوط هایی که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<UserLine> LastChangerUserLines { get; set; }
        /// <summary>
        /// منبع اطلاعات ارسال هوشمند بر اساس تاور های ایرانسل که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<IrancellBTS> CreatorIrancellBts { get; set; }
        /// <summary>
        /// منبع اطلاعات ارسال هوشمند بر اساس تاور های ایرانسل که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<IrancellBTS> LastChangerIrancellBts { get; set; }
        /// <summary>
        /// منبع اطلاعات ارسال به سن و جنسیت که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<AgeAndSexSend> CreatorAgeAndSexSends { get; set; }
        /// <summary>
        /// منبع اطلاعات ارسال به سن و جنسیت که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<AgeAndSexSend> LastChangerAgeAndSexSend { get; set; }
        /// <summary>
        /// منبع لیست گروه هایی که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<Group> LastChangerGroup { get; set; }
        /// <summary>
        /// منبع لیست گروه هایی که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<Group> CreatorGroup { get; set; }
        /// <summary>
        /// منبع لیست موضوعاتی که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<FrequentTopic> CreatorFrequentTopics { get; set; }
        /// <summary>
        /// منبع لیست موضوعاتی که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<FrequentTopic> LastChangerFrequentTopics { get; set; }
        /// <summary>
        /// منبع اطلاعات لیست های خاصی که این کاربر ثبت کرده است
        /// </summary>
        public virtual ICollection<SpecialList> CreatorSpecialLists { get; set; }
        /// <summary>
        /// منبع اطلاعات لیست های خاص هایی که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<SpecialList> LastChangerSpecialLists { get; set; }
        /// <summary>
        /// منبع اطلاعات رویداد هایی که این کاربر ثبت کرده است
        /// </summary>
        public virtual ICollection<SMSEvent> CreatorSMSEvents { get; set; }
        /// <summary>
        /// منبع اطلاعات رویداد هایی که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<SMSEvent> LastChangerSMSEvents { get; set; }
        /// <summary>
        /// منبع لیست درخواست هایی که این کاربر در آنها مشتری محسوب می شود
        /// </summary>
        public virtual ICollection<LineRequest> OwnerLineRequests { get; set; }
        /// <summary>
        /// منبع لیست مقدار تعرفه هر خط که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<LineTariff> LineTariffs { get; set; }
        /// <summary>
        /// منبع لیست پاسخ های هوشمند که این کاربر ایجاد کرده است
        /// </summary>
        public virtual ICollection<IntelligentSecretary> CreatorIntelligentSecretaries { get; set; }
        /// <summary>
        /// منبع لیست پاسخ های هوشمند که این کاربر آخرین بار آنها را اصلاح کرده است
        /// </summary>
        public virtual ICollection<IntelligentSecretary> LastChangerIntelligentSecretaries { get; set; }
        /// <summary>
        /// منبع دسترسی های کاربر به کارتابل
        /// کاربران نقش نمایندگان و تفکیک شده که می توانند به زیر مجموعه های خود دسترسی داشته باشند در این جدول تعریف می شود
        /// </summary>
        public virtual ICollection<UserAccessCartable> OwnerUserAccessCartables { get; set; }
        /// <summary>
        /// منبع دسترسی های کاربران در کارتابل
        /// </summary>
        public virtual ICollection<UserAccessCartable> SlaveUserAccessCartables { get; set; }
        /// <summary>
        /// منبع واگذاری کارتابل ها و دسترسی های آن
        /// </summary>
        public virtual ICollection<Cartable> TransferorCartables { get; set; }

        /// <summary>
        /// These collection navigations are also set to empty lists in the constructor, the same as
        /// the documented ones above.
        /// </summary>
        public virtual ICollection<AddToPhoneBook> CreatorAddToPhoneBooks { get; set; }

        public virtual ICollection<AddToPhoneBook> LastChangerAddToPhoneBooks { get; set; }

        /// <summary>
        /// Like the other Creator and LastChanger pairs, one user can appear on both sides of a
        /// renewal request record.
        /// </summary>
        public virtual ICollection<RenewPanelRequest> CreatorRenewPanelRequests { get; set; }
        public virtual ICollection<RenewPanelRequest> LastChangerRenewPanelRequests { get; set; }

        /// <summary>
        /// Creator, LastChanger and Owner sides of the Android version, contact setting, kiosk,
        /// LBS request and user product records (their maps name these collections).
        /// </summary>
        public virtual ICollection<AndroidVersion> CreatorAndroidVersion { get; set; }
        public virtual ICollection<AndroidVersion> LastChangerAndroidVersion { get; set; }
        public virtual ICollection<ContactSetting> CreatorContactSetting { get; set; }
        public virtual ICollection<ContactSetting> LastChangerContactSetting { get; set; }
        public virtual ICollection<KioskUserSetting> OwnerKioskUserSetting { get; set; }
        public virtual ICollection<KioskUserSetting> CreatorKioskUserSetting { get; set; }
        public virtual ICollection<KioskUserSetting> LastChangerKioskUserSetting { get; set; }
        public virtual ICollection<LBSRequest> CreatorLBSRequests { get; set; }
        public virtual ICollection<LBSRequest> LastChangerLBSRequests { get; set; }
        public virtual ICollection<UserProduct> OwnerUserProduct { get; set; }
        public virtual ICollection<UserProduct> CreatorUserProduct { get; set; }
        public virtual ICollection<UserProduct> LastChangerUserProduct { get; set; }


        /// <summary>
        /// Every collection navigation starts as an empty list. This lets a new User take child
        /// records through Add before it is saved, and it keeps loops over the collections from
        /// hitting null. Entity Framework replaces or fills these when it loads an existing row.
        /// Any new collection navigation added to the class should also be initialized here.
        /// </summary>
        public User()
        {
            // Self-referencing collections come first. Their order among the assignments has no
            // effect, since each assignment is independent.
            this.Parents = new List<User>();
            this.Creators = new List<User>();
            this.LastChangers = new List<User>();
            this.CreatorProducts = new List<Product>();
            this.LastChangerProducts = new List<Product>();
            this.CreatorPermissions = new List<Permission>();
            this.LastChangerPermissions = new List<Permission>();
            this.CreatorTariffCategories = new List<TariffCategory>();
            this.LastChangerTariffCategories = new List<TariffCategory>();
            this.CreatorTariffs = new List<Tariff>();
            this.LastChangerTariffs = new List<Tariff>();
            this.CreatorTariffPrices = new List<TariffPrice>();
            this.LastChangerTariffPrices = new List<TariffPrice>();
            this.CreatorSMSLines = new List<SMSLine>();
            this.LastChangerSMSLines = new List<SMSLine>();
            this.CreatorDomains = new List<Domain>();
            this.LastChangerDomains = new List<Domain>();
            this.OwnerDomains = new List<Domain>();
            this.SenderTransactions = new List<Transaction>();
            this.RecieverTransactions = new List<Transaction>();
            this.CreatorTransactions = new List<Transaction>();
            this.LastChangerTransactions = new List<Transaction>();
            this.CreatorBankContacts = new List<BankContact>();
            this.LastChangerBankContacts = new List<BankContact>();
            this.OwnerBankContacts = new List<BankContact>();
            this.CreatorPhoneBooks = new List<PhoneBook>();
            this.LastChangerPhoneBooks = new List<PhoneBook>();
            this.LastChangerMessages = new List<Message>();
            this.CreatorSMSInOutBoxes = new List<SMSInOutBox>();
            this.LastChangerSMSInOutBoxes = new List<SMSInOutBox>();
            this.CreatorCartableReplyAndReminders = new List<CartableReplyAndRemind>();
            this.LastChangerCartableReplyAndReminders = new List<CartableReplyAndRemind>();
            this.CreatorTickets = new List<Ticket>();
            this.LastChangerTickets = new List<Ticket>();
            this.CreatorCartables = new List<Cartable>();
            this.LastChangerCartables = new List<Cartable>();
            this.CreatorResponsiblePosts = new List<ResponsiblePost>();
            this.LastChangerResponsiblePosts = new List<ResponsiblePost>();
            this.ClientResponsiblePosts = new List<ResponsiblePost>();
            this.CreatorLineRequests = new List<LineRequest>();
            this.CreatorPayments = new List<Payment>();
            this.LastChangerPayments = new List<Payment>();
            this.CreatorOrganizationPosts = new List<OrganizationPost>();
            this.LastChangerOrganizationPosts = new List<OrganizationPost>();
            this.OwnerOrganizationPosts = new List<OrganizationPost>();
            this.OwnerOrganizationUnits = new List<OrganizationUnit>();
            this.CreatorOrganizationUnits = new List<OrganizationUnit>();
            this.LastChangerOrganizationUnits = new List<OrganizationUnit>();
            this.OwnerIncompleteUsers = new List<IncompleteUser>();
            this.CreatorBankAccounts = new List<BankAccount>();
            this.LastChangerBankAccounts = new List<BankAccount>();
            this.CreatorTaskRecurrences = new List<TaskRecurrence>();
            this.LastChangerTaskRecurrences = new List<TaskRecurrence>();
            this.OwnerSettingValues = new List<SettingValue>();
            this.CreatorSecretaries = new List<Secretary>();
            this.LastChangerSecretaries = new List<Secretary>();
            this.CreatorDynamicOptions = new List<DynamicOption>();
            this.LastChangerDynamicOptions = new List<DynamicOption>();
            this.CreatorUserDocuments = new List<UserDocument>();
            this.LastChangerUserDocuments = new List<UserDocument>();
            this.CreatorSmsCodeReaders = new List<SMSCodeReader>();
            this.LastChangerSmsCodeReaders = new List<SMSCodeReader>();
            this.CreatorPolls = new List<Poll>();
            this.LastChangerPolls = new List<Poll>();
            this.CreatorIntelligentSend = new List<IntelligentSend>();
            this.LastChangerIntelligentSend = new List<IntelligentSend>();
            this.CreatorCorrespondingSend = new List<CorrespondingSend>();
            this.LastChangerCorrespondingSend = new List<CorrespondingSend>();
            this.CreatorUserLines = new List<UserLine>();
            this.LastChangerUserLines = new List<UserLine>();
            this.CreatorIrancellBts = new List<IrancellBTS>();
            this.LastChangerIrancellBts = new List<IrancellBTS>();
            this.CreatorAgeAndSexSends = new List<AgeAndSexSend>();
            this.LastChangerAgeAndSexSend = new List<AgeAndSexSend>();
            this.LastChangerGroup = new List<Group>();
            this.CreatorGroup = new List<Group>();
            this.CreatorFrequentTopics = new List<FrequentTopic>();
            this.LastChangerFrequentTopics = new List<FrequentTopic>();
            this.CreatorSpecialLists = new List<SpecialList>();
            this.LastChangerSpecialLists = new List<SpecialList>();
            this.CreatorSMSEvents = new List<SMSEvent>();
            this.LastChangerSMSEvents = new List<SMSEvent>();
            this.OwnerLineRequests = new List<LineRequest>();
            this.LineTariffs = new List<LineTariff>();
            this.CreatorIntelligentSecretaries = new List<IntelligentSecretary>();
            this.LastChangerIntelligentSecretaries = new List<IntelligentSecretary>();
            this.OwnerUserAccessCartables = new List<UserAccessCartable>();
            this.SlaveUserAccessCartables = new List<UserAccessCartable>();
            // TransferorCartables is a third link to Cartable, separate from the creator and
            // last-changer sides, so it needs its own list.
            this.TransferorCartables = new List<Cartable>();
            this.CreatorMessages = new List<Message>();
            // UserMessages is distinct from CreatorMessages. Both point at Message through
            // different relations and are kept as separate lists.
            this.UserMessages = new List<Message>();
            this.CreatorAddToPhoneBooks = new List<AddToPhoneBook>();
            this.LastChangerAddToPhoneBooks = new List<AddToPhoneBook>();
            this.Logs = new List<Log>();
            this.Permissions = new List<Permission>();
            // The last pair is initialized the same way, so no collection on a fresh User is ever
            // null.
            this.CreatorRenewPanelRequests = new List<RenewPanelRequest>();
            this.LastChangerRenewPanelRequests = new List<RenewPanelRequest>();
            this.CreatorAndroidVersion = new List<AndroidVersion>();
            this.LastChangerAndroidVersion = new List<AndroidVersion>();
            this.CreatorContactSetting = new List<ContactSetting>();
            this.LastChangerContactSetting = new List<ContactSetting>();
            this.OwnerKioskUserSetting = new List<KioskUserSetting>();
            this.CreatorKioskUserSetting = new List<KioskUserSetting>();
            this.LastChangerKioskUserSetting = new List<KioskUserSetting>();
            this.CreatorLBSRequests = new List<LBSRequest>();
            this.LastChangerLBSRequests = new List<LBSRequest>();
            this.OwnerUserProduct = new List<UserProduct>();
            this.CreatorUserProduct = new List<UserProduct>();
            this.LastChangerUserProduct = new List<UserProduct>();
        }
    }
}
