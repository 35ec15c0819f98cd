/*
 * Names the kind of process a cartable item tracks, such as tickets, payments, line orders,
 * registration, documents and send requests.
 */
using System.ComponentModel;

namespace SMSPanel.Domain.Enums
{
    public enum CartableProcessType
    {
        [Description("-")]
        None = -10,

        [Description("درخواست")]
        Ticket = 1,
        [Description("فیش بانکی")]
        BankReceiptPayment = 2,
        [Description("پرداخت الکترونیکی")]
        ElectronicPayment = 3,
        [Description("سفارش خط")]
        LineRequest = 4,
        [Description("ثبت نام")]
        UserRegister = 5,
        [Description("مدرک")]
        Document = 6,
        /// <summary>
        /// IrancellBTS and AgeAndSexSend have labels describing send requests, one to BTS and one
        /// to age and sex targeting.
        /// </summary>
        [Description("ارسال به BTS")]
        IrancellBTS = 7,
        [Description("ارسال به سن و جنسیت")]
        AgeAndSexSend = 8,
        /// <summary>
        /// Values 1 to 9 run without gaps.
        /// </summary>
        [Description("تمدید پنل")]
        RenewPanelRequest = 9,
    }
}
