/*
 * Declares data access for discount and gift-credit codes. It covers lookup, save and delete,
 * percent calculation, route mappings, usage history and paged listings. A code is looked up by
 * the pair of its text and a payment-type value, so every lookup by code takes both.
 */
using System;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IDiscountRepository
    {
        Models.Discount GetDiscount(int discountId);
        Models.Discount GetDiscount(string code, Common.Enums.UsageDiscountCodeBasedOnPaymentType paymentType);
        bool SaveOrUpdate(Models.Discount discount);
        void Delete(int discountId);
        decimal GetDiscountPercent(int paymentId, Common.Enums.UsageDiscountCodeBasedOnPaymentType paymentType,
            string discountCode);
        /// <summary>
        /// Unlike the payment-id overload, this one takes the user id and the amount paid. Beside
        /// the returned percent, it passes out an error message and a string of usable routes.
        /// </summary>
        decimal GetDiscountPercent(int userId, Common.Enums.UsageDiscountCodeBasedOnPaymentType paymentType, string discountCode,
            decimal payAmount, out string errorMessge, out string usableRoutes);
        bool ExpireUseOnlyOnceTimesDiscountCode(int paymentId);
        bool DiscountExists(int discountId);
        bool DiscountExists(string code, Common.Enums.UsageDiscountCodeBasedOnPaymentType paymentType);

        (IEnumerable<Models.DiscountInformationModel>, int) GetAllDiscount(string query, int pageNumber, int pageSize, int parentId);

        bool UpdateDiscountRouteMapping(int discountId, List<int> routeIds);

        int GetDiscountId(string code, Common.Enums.UsageDiscountCodeBasedOnPaymentType paymentType);

        string GetGiftCreditCodeUsedByUser(int paymentId);

        (bool, decimal) HasUserGiftCreditAccordingToSMSRouteForSendingSMS(int userId, Common.Enums.SMSRoutes smsRoute);

        bool InsertIntoDiscountHistory(int paymentId, int discountId, decimal amount);

        IEnumerable<Models.GiftCreditCodeModel> GetGiftCreditList(int userId, int routeId,
            out decimal giftCreditPerRouteId);

        IEnumerable<Models.GiftCodeMonitoringInfoModel> GetMonitoringInfoList(
            int pageNumber, int parentId, int pageSize, DateTime startDate, DateTime endDate);

        IEnumerable<string> GetUsersThatUsesGiftCode(int discountId);

        Models.DiscountInformationModel GetDiscountInformation(int discountId);

        void RemoveDiscountRouteMappingInformation(int discountId);
    }
}
