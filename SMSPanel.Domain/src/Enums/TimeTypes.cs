using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    /// <summary>
    /// نوع بازه زمانی
    /// </summary>
    public enum TimeIntervalType
    {
        /// <summary>
        /// هیچکدام
        /// </summary>
        [Description("")]
        None = -10,

        /// <summary>
        /// هفتگی
        /// </summary>
        [Description("هفتگی")]
        Weekly = 2,
        /// <summary>
        /// ماهانه
        /// </summary>
        [Description("ماهانه")]
        Monthly = 3
    }

    /// <summary>
    /// نوع پایان تناوب تسک زمان دار
    /// </summary>
    public enum TaskRecurrenceEndType
    {
        /// <summary>
        /// هیچکدام
        /// </summary>
        None = -10,
        /// <summary>
        /// تاریخ مشخص
        /// </summary>
        [Description("تاریخ مشخص")]
        SpecificDate = 1,
        /// <summary>
        /// تعداد دفعات
        /// </summary>
        [Description("تعداد دفعات")]
        NumberOfOccurrences = 2,
        /// <summary>
        /// بدون پایان
        /// </summary>
        [Description("بدون پایان")]
        NoEndDate = 3
    }

    /// <summary>
    /// تناوب تسک زمان دار
    /// </summary>
    public enum TaskRecurrenceType
    {
        /// <summary>
        /// هیچکدام
        /// </summary>
        [Description("")]
        None = -10,

        /// <summary>
        /// یکبار
        /// </summary>
        [Description("یکبار")]
        Once = 1,

        /// <summary>
        /// روزانه
        /// </summary>
        [Description("روزانه")]
        Daily = 2,

        /// <summary>
        /// هفتگی
        /// </summary>
        [Description("هفتگی")]
        Weekly = 3,

        /// <summary>
        /// ماهانه
        /// </summary>
        [Description("ماهانه")]
        Monthly = 4,

        /// <summary>
        /// سالانه
        /// </summary>
        [Description("سالانه")]
        Yearly = 5
    }

    /// <summary>
    /// گام زمان 
    /// </summary>
    public enum TimeSteps
    {
        /// <summary>
        /// هیچکدام
        /// </summary>
        [Description("")]
        None = -10,

        /// <summary>
        /// دقیقه
        /// </summary>
        [Description("دقیقه")]
        Minute = 1,
        /// <summary>
        /// ساعت
        /// </summary>
        [Description("ساعت")]
        Houre = 2,
        /// <summary>
        /// روز
        /// </summary>
        [Description("روز")]
        Daily = 3,
        /// <summary>
        /// هفته
        /// </summary>
        [Description("هفته")]
        Weekly = 4,
        /// <summary>
        /// ماه
        /// </summary>
        [Description("ماه")]
        Monthly = 5
    }
}
