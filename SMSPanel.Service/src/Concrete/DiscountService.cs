/*
 * Puts discount and gift-credit operations behind IDiscountService. Most methods pass straight
 * through to IDiscountRepository. ApplyGiftCreditCharge combines the discount lookups with
 * ITransactionRepository to credit a user. The gift-credit check compares the repository's
 * per-route credit with a message cost.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Models;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Enums;
using SMSPanel.Service.Abstract;
using SMSPanel.Common;
using SMSPanel.Common.Enums;

namespace SMSPanel.Service.Concrete
{
    public class DiscountService : IDiscountService
    {
        private readonly IDiscountRepository _discountRepository;
        private readonly ITransactionRepository _transactionRepository;
        public DiscountService(IDiscountRepository discountRepository, ITransactionRepository transactionRepository)
        {
            _discountRepository = discountRepository;
            _transactionRepository = transactionRepository;
        }

        public Discount GetDiscount(int discountId)
        {
            return _discountRepository.GetDiscount(discountId);
        }

        public bool DiscountExists(int discountId)
        {
            return _discountRepository.DiscountExists(discountId);
        }

        public bool SaveOrUpdate(Discount discount)
        {
            return _discountRepository.SaveOrUpdate(discount);
        }

        public void Delete(int discountId)
        {
            _discountRepository.Delete(discountId);
        }

        public bool UpdateDiscountRouteMapping(int discountId, List<int> routeIds)
        {
            return _discountRepository.UpdateDiscountRouteMapping(discountId, routeIds); ;
        }

        public bool ApplyGiftCreditCharge(User user, string discountCode, int paymentId, decimal payAmount, TransactionType paymentType, string ip)
        {
            try
            {
                int discountId = 0;
                // Defaults to FinancialPayment; only TransactionType.SmsCharge switches to
                // SMSChargePayment, so every other payment type looks up codes as a financial
                // payment.
                UsageDiscountCodeBasedOnPaymentType usageDiscountCodeBasedOnPaymentType = UsageDiscountCodeBasedOnPaymentType.FinancialPayment;
                if (paymentType == TransactionType.SmsCharge)
                {
                    usageDiscountCodeBasedOnPaymentType = UsageDiscountCodeBasedOnPaymentType.SMSChargePayment;
                }
                discountId = _discountRepository.GetDiscountId(discountCode, usageDiscountCodeBasedOnPaymentType);
                // A zero percent short-circuits the &&, so ApplyUserGiftCharge is never called and
                // false is returned.
                decimal discountPercent = _discountRepository.GetDiscountPercent(paymentId, usageDiscountCodeBasedOnPaymentType, discountCode);
                if (discountPercent != decimal.Zero &&
                    _transactionRepository.ApplyUserGiftCharge(user, discountCode, paymentId, payAmount, discountId, discountPercent, paymentType, ip))
                {
                    return true;
                }

                return false;
            }
            catch (System.Exception ex)
            {
                // An exception from the lookups or the charge is logged with its message and inner
                // message and becomes false instead of being thrown.
                QuickLog.Log("ApplyGiftCreditTransaction_Error", "ErrorMessage : " + ex.Message + " and InnerMessge: " + ex.InnerException?.Message, "");
                return false;
            }
        }

        public (bool, decimal) HasUserGiftCreditAccordingToSMSRouteForSendingSMS(int userId, SMSRoutes smsRoute)
        {
            var result = _discountRepository.HasUserGiftCreditAccordingToSMSRouteForSendingSMS(userId, smsRoute);
            return (result.Item1, result.Item2);
        }

        public bool IsEnoughGiftCreditForSending(decimal smsCost, int userId, SMSRoutes smsRoute)
        {
            var isEnoughGiftCredit = false;
            // Only the credit amount in Item2 is compared, and the flag in Item1 is not checked.
            // Example: a credit of 100 covers a cost of 100, but a credit of 99.5 does not.
            if (HasUserGiftCreditAccordingToSMSRouteForSendingSMS(userId, smsRoute).Item2 >= smsCost)
                isEnoughGiftCredit = true;

            return isEnoughGiftCredit;
        }

        public bool InsertIntoDiscountHistory(int paymentId, int discountId, decimal amount)
        {
            return _discountRepository.InsertIntoDiscountHistory(paymentId, discountId, amount);
        }

        public IEnumerable<GiftCreditCodeModel> GetGiftCreditList(int userId, int routeId, out decimal giftCreditPerRouteId)
        {
            // The repository fills giftCreditPerRouteId alongside the returned list.
            return _discountRepository.GetGiftCreditList(userId, routeId, out giftCreditPerRouteId);
        }
    }
}
