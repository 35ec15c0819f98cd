/*
 * Extends the generic repository for marketing payment info with a paged listing whose total comes
 * through an out parameter, and two status changes using different status enums. It also sums
 * confirmed receipts over a date range and checks payment identifications for duplicates.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IMarketingPaymentInfoRepository : IRepository<MarketingUserPaymentInfo>
    {
        IEnumerable<MarketingUserPaymentInfo> GetMarketingUserPaymentList(int pageNumber, int pageSize, out int totalRecord);
        int ChangeStatusMarketingPayments(int id, PaymentStatus paymentStatus);
        MarketingUserPaymentInfo GetMarketingPaymentInfo(int id);
        bool DoChangeStatus(int id, CartableTaskStatus status);
        decimal GetSumOfConfirmedMarketingBankReceipt(System.DateTime startDate, System.DateTime endDate);
        bool IsDublicatedPaymentIdentification(string paymentIdentification);
    }
}
