using System.Collections.Generic;
using SMSPanel.Common.Enums;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Service.Abstract
{
    /// <summary>
    /// Discount codes and gift credit; gift credit is tracked per SMS route, so checks and balances
    /// take a route.
    /// </summary>
    public interface IDiscountService
    {
        /// <summary>
        /// اطلاعات کد تخفیف را بر می گرداند
        /// </summary>
        Discount GetDiscount(int discountId);

        /// <summary>
        /// بررسی وجود کد تخفیف
        /// </summary>
        bool DiscountExists(int discountId);

        /// <summary>
        /// ثبت یا ویرایش کد تخفیف
        /// </summary>
        bool SaveOrUpdate(Discount discount);

        /// <summary>
        /// حذف کد تخفیف
        /// </summary>
        void Delete(int discountId);

        /// <summary>
        /// اختصاص یک خط به یک کد تخفیف
        /// </summary>
        bool UpdateDiscountRouteMapping(int discountId, List<int> routeIds);

        /// <summary>
        /// ثبت اعتبار جایزه
        /// </summary>
        bool ApplyGiftCreditCharge(User user, string discountCode, int paymentId, decimal payAmount,
                                   TransactionType paymentType, string ip);

        /// <summary>
        /// بررسی وجود اعتبار جایزه برای ارسال پیامک
        /// </summary>
        (bool hasGiftCredit, decimal giftCreditPerRouteId) HasUserGiftCreditAccordingToSMSRouteForSendingSMS(int userId, SMSRoutes smsRoute);

        /// <summary>
        /// بررسی جایزه کافی برای ارسال پیامک بر اساس مسیر ارسالی
        /// </summary>
        bool IsEnoughGiftCreditForSending(decimal smsCost, int userId, SMSRoutes smsRoute);

        /// <summary>
        /// مصرف جایزه
        /// </summary>
        bool InsertIntoDiscountHistory(int paymentId, int discountId, decimal amount);

        /// <summary>
        /// لیست جوایز فعال کاربر
        /// </summary>
        IEnumerable<GiftCreditCodeModel> GetGiftCreditList(int userId, int routeId, out decimal giftCreditPerRouteId);
    }
}
