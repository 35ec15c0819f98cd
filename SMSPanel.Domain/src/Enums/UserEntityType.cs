using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    /// <summary>
    /// نوع کاربر
    /// </summary>
    public enum UserType
    {
        /// <summary>
        /// هیچکدام
        /// </summary>
        [Description("")]
        None=-10,

        /// <summary>
        /// مدیر سیستم
        /// </summary>
        [Description("مدیر سیستم")]
        SysAdmin = 1,
        /// <summary>
        /// کاربر
        /// </summary>
        [Description("کاربر")]
        User = 2,
        /// <summary>
        /// نماینده
        /// </summary>
        [Description("نماینده")]
        Reseller = 3,
        /// <summary>
        /// کارمند
        /// </summary>
        [Description("کارمند")]
        Employee = 4,
        /// <summary>
        /// بازاریاب
        /// </summary>
        [Description("بازاریاب")]
        Marketer = 5,
        /// <summary>
        /// نماینده
        /// </summary>
        [Description("نماینده")]
        Admin = Reseller,
        /// <summary>
        /// نماینده
        /// </summary>
        [Description("نماینده")]
        ResellerMember = Reseller
    }
    /// <summary>
    /// وضعیت کاربر
    /// </summary>
    public enum UserStatus
    {
        /// <summary>
        /// هیچکدام
        /// </summary>
        [Description("")]
        None = -10,

        /// <summary>
        /// فعال
        /// </summary>
        [Description("فعال")]
        Active = 1,
        /// <summary>
        /// غیر فعال
        /// </summary>
        [Description("غیر فعال")]
        Disable = 2,
        /// <summary>
        /// مسدود
        /// </summary>
        [Description("مسدود")]
        Block = 3
    }
    /// <summary>
    /// وضعیت ثبت اطلاعات عضویت
    /// </summary>
    public enum UserRegisterStatus
    {
        /// <summary>
        /// همه
        /// </summary>
        [Description("همه")]
        None = -10,

        /// <summary>
        /// ناقص
        /// </summary>
        [Description("ناقص")]
        Incomplete = 1,
        /// <summary>
        /// تکمیل شده
        /// </summary>
        [Description("تکمیل شده")]
        Completed = 2,
        /// <summary>
        /// تایید شده
        /// </summary>
        [Description("تایید شده")]
        Approved = 3,
        /// <summary>
        /// تایید نشده
        /// </summary>
        [Description("تایید نشده")]
        NotApproved = 4
    }
    /// <summary>
    /// نوع حساب
    /// </summary>
    public enum UserMembershipType
    {
        /// <summary>
        /// هیچکدام
        /// </summary>
        [Description("")]
        None=-10,

        /// <summary>
        /// حقیقی
        /// </summary>
        [Description("حقیقی")]
        Personal = 1,
        /// <summary>
        /// حقوقی
        /// </summary>
        [Description("حقوقی")]
        Legal = 2
    }
    /// <summary>
    /// نوع شرکت
    /// </summary>
    public enum UserCompanyType
    {
        /// <summary>
        /// هیچکدام
        /// </summary>
        [Description("")]
        None=-10,

        /// <summary>
        /// سهامی عام
        /// </summary>
        [Description("سهامی عام")]
        PublicStock = 1,
        /// <summary>
        /// سهامی خاص
        /// </summary>
        [Description("سهامی خاص")]
        PrivateStock = 2,
        /// <summary>
        /// با مسئولیت
        /// </summary>
        [Description("با مسئولیت")]
        WithLimitedResponsibility = 3,
        /// <summary>
        /// تضامنی
        /// </summary>
        [Description("تضامنی")]
        Guaranteed = 4,
        /// <summary>
        /// مختلط غیر سهامی
        /// </summary>
        [Description("مختلط غیر سهامی")]
        MixedNonStock = 5,
        /// <summary>
        /// مختلط سهامی
        /// </summary>
        [Description("مختلط سهامی")]
        MixedStock = 6,
        /// <summary>
        /// نسبی
        /// </summary>
        [Description("نسبی")]
        Relative = 7,
        /// <summary>
        /// تعاونی
        /// </summary>
        [Description("تعاونی")]
        Cooperative = 8,
        /// <summary>
        /// دولتی
        /// </summary>
        [Description("دولتی")]
        Governmental = 9,
        /// <summary>
        /// وزارتخانه
        /// </summary>
        [Description("وزارتخانه")]
        Ministry = 10,
        /// <summary>
        /// سفارتخانه
        /// </summary>
        [Description("سفارتخانه")]
        Embassy = 11,
        /// <summary>
        /// مسجد
        /// </summary>
        [Description("مسجد")]
        Mosque = 12,
        /// <summary>
        /// مدرسه
        /// </summary>
        [Description("مدرسه")]
        School = 13,
        /// <summary>
        /// NGO
        /// </summary>
        [Description("NGO")]
        Ngo = 14
    }
    /// <summary>
    /// نحوه آشنایی کاربر
    /// </summary>
    public enum UserFindMethod
    {
        /// <summary>
        /// هیچکدام
        /// </summary>
        [Description("")]
        None = -10,

        /// <summary>
        /// تماس تلفنی بازاریاب ها
        /// </summary>
        [Description("تماس تلفنی بازاریاب ها")]
        Marketer = 1,
        /// <summary>
        /// دریافت ایمیل تبلیغاتی
        /// </summary>
        [Description("دریافت ایمیل تبلیغاتی")]
        AdvertiseEmail = 2,
        /// <summary>
        /// تبلیغات در سایت ها
        /// </summary>
        [Description("تبلیغات در سایت ها")]
        AdvertiseInOtherSite = 3,
        /// <summary>
        /// موتورهای جستجو
        /// </summary>
        [Description("موتورهای جستجو")]
        SearchEngine = 4,
        /// <summary>
        /// معرفی دیگران
        /// </summary>
        [Description("معرفی دیگران")]
        RecommendedByOthers = 5,
        /// <summary>
        /// دریافت پیامک تبلیغاتی
        /// </summary>
        [Description("دریافت پیامک تبلیغاتی")]
        AdvertiseSms = 6,
        /// <summary>
        /// معرفی دوستان
        /// </summary>
        [Description("معرفی دوستان")]
        RecommendedByFriends = 7,
        /// <summary>
        /// سایر موارد
        /// </summary>
        [Description("سایر موارد")]
        Others = 8
    }
    /// <summary>
    /// جنسیت
    /// </summary>
    public enum UserGenderType
    {
        /// <summary>
        /// هیچکدام
        /// </summary>
        [Description("")]
        None=-10,

        /// <summary>
        /// مرد
        /// </summary>
        [Description("مرد")]
        Male = 1,
        /// <summary>
        /// زن
        /// </summary>
        [Description("زن")]
        Female = 2
    }
    /// <summary>
    /// تابعیت
    /// </summary>
    public enum UserNationalityType
    {
        /// <summary>
        /// هیچکدام
        /// </summary>
        [Description("")]
        None=-10,

        /// <summary>
        /// ایرانی
        /// </summary>
        [Description("ایرانی")]
        Iranian = 1,
        /// <summary>
        /// اتباع خارجی
        /// </summary>
        [Description("اتباع خارجی")]
        Foreign = 2
    }
    /// <summary>
    /// ضعیت تایید خط خدماتی (خط خدماتها و نوع سرویسشونو کاربر در زمان سفارش خط پر میکنه و نیاز به دو بار تایید از سمت پشتیبانی داره)
    /// </summary>
    public enum UserServiceLinePatternStatus
    {
        /// <summary>
        /// هیچکدام
        /// </summary>
        [Description("")]
        None = -10,

        /// <summary>
        /// منتظر تایید
        /// </summary>
        [Description("منتظر تایید")]
        Pending = 1,
        /// <summary>
        /// تایید شده
        /// </summary>
        [Description("تایید شده")]
        Confirmed = 2,
        /// <summary>
        /// رد شده
        /// </summary>
        [Description("رد شده")]
        NotConfirmed = 3
    }

    /// <summary>
    /// وضعیت انقضا خط خدماتی (خط خدماتها و نوع سرویسشونو کاربر در زمان سفارش خط پر میکنه و نیاز به تایید از سمت پشتیبانی داره)
    /// </summary>
    public enum UserServiceLineExpireDateStatus
    {
        /// <summary>
        /// هیچکدام
        /// </summary>
        [Description("")]
        None = -10,

        /// <summary>
        /// منقضی شده
        /// </summary>
        [Description("منقضی شده")]
        Expire = 0,

        /// <summary>
        /// فعال
        /// </summary>
        [Description("فعال")]
        Active = 1
    }
}
