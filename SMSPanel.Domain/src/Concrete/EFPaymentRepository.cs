/*
 * Answers payment queries: whether a bank receipt or electronic reference was already used,
 * today's successful total for a user, a user's paid payments in a date range, and profit data
 * from a stored procedure. LINQ queries run on context.Payments, while the total and the profit
 * data come from procedures.
 */
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace SMSPanel.Domain.Concrete
{
    public class EFPaymentRepository : EFRepository<Payment>, IPaymentRepository
    {
        public EFPaymentRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        public bool CheckDuplicateBankReceipt(int userId, string paymentIdentification)
        {
            // Only the digits of the identifier are compared, so "12-34 56" becomes "123456".
            // paymentIdentification must not be null, because its Length is read directly.
            string paymentIdentificationOnlyDigit = string.Empty;

            for (int i = 0; i < paymentIdentification.Length; i++)
            {
                if (Char.IsDigit(paymentIdentification[i]))
                    paymentIdentificationOnlyDigit += paymentIdentification[i];
            }

            // Returns true when the digits match either a receipt number or an electronic
            // reference. Only bank receipt or electronic payments that are paid or waiting for
            // confirmation count.
            return context.Payments.Any(x =>
                (x.PaymentMethodType == PaymentMethodType.BankReceipt || x.PaymentMethodType == PaymentMethodType.Electronic) &&
                (x.PaymentIdentification == paymentIdentificationOnlyDigit.Trim() || x.ElectronicPaymentRefId == paymentIdentificationOnlyDigit.Trim()) &&
                (x.PayStatus == PaymentStatus.Paid || x.PayStatus == PaymentStatus.WaitingForConfirm));
        }

        public decimal GetTotalTodaySuccessPayment(int userId)
        {
            SqlParameter paramUserId = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };
            // Precision 18 and Scale 0 make the output a decimal(18,0), so the total comes back
            // with no fractional digits.
            SqlParameter paramResult = new SqlParameter
            {
                ParameterName = "result",
                SqlDbType = SqlDbType.Decimal,
                Precision = 18,
                Scale = 0,
                Value = 0,
                Direction = ParameterDirection.Output
            };
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspPayments_GetTotalTodaySuccessPayment @userId, @result out", paramUserId, paramResult);

            return (decimal)paramResult.Value;
        }

        public IEnumerable<Payment> GetUserPaymentsHistory(int userId, DateTime from, DateTime to)
        {
            // Both ends of the range are inclusive, and only payments with status Paid are
            // returned.
            return context.Payments.Where(p => p.Users_ID_Creator == userId && p.PayStatus == PaymentStatus.Paid &&
                                               p.CreateDateTime >= from && p.CreateDateTime <= to).ToList();
        }

        public IEnumerable<VipUserSentSmsDetailsModel> GetVipUserSentData(int userId, DateTime from, DateTime to)
        {
            // These parameter names carry a leading @, unlike the others here; SqlClient accepts
            // either form.
            SqlParameter paramUserId = new SqlParameter
            {
                ParameterName = "@userId",
                Value = userId
            };
            SqlParameter paramFrom = new SqlParameter
            {
                ParameterName = "@from",
                Value = from
            };
            SqlParameter paramTo = new SqlParameter
            {
                ParameterName = "@to",
                Value = to
            };

            return context.Database.SqlQuery<VipUserSentSmsDetailsModel>("dbo.uspCalculateUserProfit @userId, @from, @to ", paramUserId, paramFrom, paramTo).ToList();
        }
    }
}
