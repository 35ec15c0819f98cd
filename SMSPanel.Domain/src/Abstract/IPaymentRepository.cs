/*
 * Extends the generic repository for payments with a per-user duplicate bank-receipt check,
 * today's successful payment total, and per-user payment history and sent-data rows between two
 * dates.
 */
using System;
using System.Collections.Generic;
using SMSPanel.Domain.Entities;

namespace SMSPanel.Domain.Abstract
{
    public interface IPaymentRepository : IRepository<Models.Payment>
    {
        bool CheckDuplicateBankReceipt(int userId, string paymentIdentification);
        decimal GetTotalTodaySuccessPayment(int userId);
        IEnumerable<Models.Payment> GetUserPaymentsHistory(int userId,DateTime from,DateTime to);
        IEnumerable<Models.VipUserSentSmsDetailsModel> GetVipUserSentData(int userId, DateTime from,DateTime to);
    }
}
