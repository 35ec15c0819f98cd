/*
 * Declares the money ledger for user credit. It covers credit and gift-credit balances, manual,
 * electronic and gift charges, deduction and refund of SMS send costs, and reseller benefits. It
 * also covers line and service payments, and existence checks for the entities a transaction
 * references. Operations that move money return a bool, and some also return text or computed
 * figures through out parameters.
 */
using System;
using System.Collections.Generic;
using SMSPanel.Domain.Entities;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface ITransactionRepository : IRepository<Transaction>
    {
        /// <summary>
        /// GetUnsafeUserCredit, declared further down, also returns a decimal credit for a user id
        /// alongside this one.
        /// </summary>
        decimal GetUserCredit(int userId);

        decimal GetUserGiftCredit(int userId);

        /// <summary>
        /// showGiftCreditTransactions comes last, after the out total, and has no default, so every
        /// caller must pass it.
        /// </summary>
        IEnumerable<TransactionList> List(int userId, string query, bool returnParentTransaction,
            TransactionType transactionType, DateTime? startDateTime, DateTime? endDateTime,
            int pageNumber, int pageSize, out int totalRecordsCount, bool showGiftCreditTransactions);

        /// <summary>
        /// Takes both the parent and target User along with separate user and parent descriptions.
        /// paymentId and tariffId are nullable.
        /// </summary>
        bool ApplyUserManualCharge(User parentUser, User user, TransactionType transactionType, bool applyTax,
            string userChargeDesc,
            string parentChargeDesc, decimal amount, int? paymentId, bool useCurrentTariff, int? tariffId, string ip);

        bool ApplyUserCreditAfterPaymentsWithPanelCredit(User user, TransactionType transactionType, decimal amount,
            int? paymentId, string ip);

        bool ApplySMSTabAppPriceElectronicPayment(User user, string userChargeDesc,
            decimal amount, int paymentId, string ip);

        bool ApplyUserElectronicCharge(User user,
            string userChargeDesc,
            string parentChargeDesc, decimal amount,
            int paymentId, string ip);

        /// <summary>
        /// Same inputs as ApplyUserElectronicCharge plus bankAccountId, which defaults to 0.
        /// </summary>
        bool ApplyUserElectronicCharge_New(User user,
            string userChargeDesc,
            string parentChargeDesc, decimal amount,
            int paymentId, string ip, int bankAccountId = 0);

        bool DoDecSendSmsCost(User user, int smsInOutBoxId, decimal cost, string desc, string ip);

        /// <summary>
        /// Also takes a route id and returns remainingSmsCost through an out parameter.
        /// </summary>
        bool DoDecSendSmsCostFromGiftCredit(User user, int smsInOutBoxId, int routeId, decimal cost, string desc,
            string ip, out decimal remainingSmsCost);

        bool DoRefundSmsCost(User user, int smsInOutBoxId, TransactionType transactionType, decimal cost, string desc,
            string ip);

        /// <summary>
        /// Same parameters as DoRefundSmsCost, giving two refund entry points with identical
        /// signatures.
        /// </summary>
        bool DoRefundSmsCostUseSQLStoredProcedure(User user, int smsInOutBoxId, TransactionType transactionType,
            decimal cost, string desc, string ip);

        decimal GetDailySuccessPaymentSum(int useId);

        IEnumerable<SMSPaymentSummary> SmsPaymentSummaryReport(int userId, int pageIndex, int pageSize,
            TransactionType transactionType, DateTime startDateTime, DateTime endDateTime,
            out int totalRecordsCount, out decimal totalAmount);

        bool ApplyUserTransaction(User user, TransactionType transactionType, ChargeDirection chargeDirection,
            int processId, decimal cost, string desc, string ip);

        /// <summary>
        /// Computes tax percent, unit price and SMS count from an amount, returning all three
        /// through out parameters. tariffId is nullable.
        /// </summary>
        void DoCalcSmsCountByUserCharge(int userId, bool useCurrentTariff, int? tariffId, decimal amount,
            out int taxPercent, out int unitPrice, out decimal smsCount);

        bool ExistSmsInOutBox(int smsInOutBoxId);

        bool ExistSmsInOutBoxToApplyResellerBenefit(int smsInOutBoxId);

        bool ExistCorrespondingSend(int correspondingSendId);

        bool ExistIntelligentSend(int intelligentSendId);

        /// <summary>
        /// Many-to-many cost and refund calls key the charge by EntityType and entity id rather
        /// than by an SMSInOutBox id.
        /// </summary>
        bool DoDecSendManyToManySmsCost(int userId,
            EntityType entityType, int entityId, decimal cost, string desc, string ip);

        bool DoRefundManyToManySmsCost(int userId,
            EntityType entityType, int entityId, TransactionType transactionType, decimal cost, string desc,
            string ip);

        /// <summary>
        /// The line price is an int here, while other amounts in this interface are decimal.
        /// Failure text comes back through errorMessage.
        /// </summary>
        bool ApplyPaymentServiceSmsLine(int userId, int purchaseServiceSmsLineId, int smsLinePrice,
            string description, string ip, out string errorMessage);

        decimal GetUnsafeUserCredit(int userId);

        bool ExistLineRequest(int lineRequestId);

        bool ApplyPaymentLineRequest(int userId, int lineRequestId, int lineRequestPrice,
            string description, string ip, out string errorMessage);

        /// <summary>
        /// Like DoCalcSmsCountByUserCharge but returns only unit price and SMS count, with no tax
        /// percent.
        /// </summary>
        void DoCalcSmsCountForLineRequestPayment(int userId, bool useCurrentTariff, int? tariffId, decimal amount,
            out int unitPrice, out decimal smsCount);

        string CheckUserDeletedTransactionAndRestore(int userId);
        bool ExistUserDeletedTransaction(int userId);
        User GetUserById(int userId);
        bool ApplyUserGiftCharge(User user, string discountCode, int paymentId, decimal payAmount, int discountId,
            decimal discountPercent, TransactionType paymentType, string ip);
        decimal GetUserProductGiftCredit(int userId);

        /// <summary>
        /// The reseller charge and web-service benefit methods share one parameter list keyed by
        /// parent id, user id and SMSInOutBox id.
        /// </summary>
        bool ApplyResellerChargeOnDifferenceBetweenResellerAndUserTariff(int parentId, int userId, int smsInOutBoxId,
            TransactionType transactionType, string ChargeDesc, decimal cost, string ip);
        bool ApplyWebServiceSendBenefitToReseller(int parentId, int userId, int smsInOutBoxId,
            TransactionType transactionType, string ChargeDesc, decimal cost, string ip);
        bool DiscountCodeAlreadyUsed(int userId, int discountId);
        bool ExistRefundCostEntity(int smsInOutBoxId);
    }
}
