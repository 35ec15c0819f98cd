/*
 * Tells which feature a frequent topic is used in: general use, or group, regional, scheduled,
 * postal code, phone book registration, usance, customer club or quick sends.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum FrequentTopicUsedForType
    {
        /// <summary>
        /// None is -10, and the real values 1 to 9 are contiguous.
        /// </summary>
        [Description("")]
        None = -10,
        [Description("عمومی")]
        Public = 1,
        [Description("ارسال گروهی")]
        GroupSend = 2,
        [Description("ارسال منطقه ای")]
        RegionalSend = 3,
        [Description("ارسال زماندار")]
        ScheduledSend = 4,
        [Description("ارسال کد پستی")]
        PostalCodeSend = 5,
        [Description("ثبت نام دفترچه تلفن")]
        PhoneBookRegisterSend = 6,
        [Description("ارسال سررسید")]
        UsanceSend = 7,
        [Description("ارسال باشگاه مشتریان")]
        CustomerClubSend = 8,
        [Description("ارسال سریع")]
        QuickSend = 9,
    }
}
