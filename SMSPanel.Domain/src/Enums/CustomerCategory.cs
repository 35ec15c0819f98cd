/*
 * Groups customers for targeting, by the behaviour each Persian label describes, such as testing
 * without buying or long inactivity.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum CustomerCategory
    {
        /// <summary>
        /// Unlike its neighbours this enum has no None member, so default(CustomerCategory) is 0,
        /// which names no member.
        /// </summary>
        [Description("مشتریانی که تست ارسال زدند و خرید نکردند")]
        TestSentNoBuy = 1,
        [Description("مشتریانی که اولین شارژ را هنوز انجام ندادند")]
        NoInitialCharge = 2,
        [Description("کاربرانی که دو هفته از آخرین ارسالشان گذشته و vip  نیستند")]
        InactiveTwoWeeksNonVip = 3,
        [Description("کاربران فعال غیر Vip برای روت ها و تعرفه های مختلف")]
        ActiveHighTariffsNonVip = 4,
    }
}
