/*
 * Reads and updates marketing users' payment records through the shared context: a paged list,
 * lookup by ID, status changes, a sum of paid amounts over a date range, and a check for a reused
 * payment identification. Status changes are written through SaveChanges or the inherited Save, so
 * each one is committed as soon as it is made.
 */
using System;
using System.Data.Entity;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Concrete
{
    public class EFMarketingPaymentInfoRepository : EFRepository<MarketingUserPaymentInfo>, IMarketingPaymentInfoRepository
    {
        public EFMarketingPaymentInfoRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

     
        /// <summary>
        /// Page numbers start at 1: page 3 with size 10 skips 20 rows and returns rows 21–30 in
        /// descending ID order, while totalRecord counts every row, not just the page.
        /// </summary>
        public IEnumerable<MarketingUserPaymentInfo> GetMarketingUserPaymentList(int pageNumber, int pageSize, out int totalRecord)
        {
            totalRecord = context.MarketingUserPaymentsInfo.Count();
            return context.MarketingUserPaymentsInfo.OrderByDescending(s => s.ID).Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList();
        }

        public int ChangeStatusMarketingPayments(int id, PaymentStatus paymentStatus)
        {
            var item = context.MarketingUserPaymentsInfo.Where(m => m.ID == id).FirstOrDefault();
            item.PayStatus = paymentStatus;
            return context.SaveChanges();
        }

        public MarketingUserPaymentInfo GetMarketingPaymentInfo(int id)
        {
            return context.MarketingUserPaymentsInfo.FirstOrDefault(f => f.ID == id);
        }

        public bool DoChangeStatus(int id, CartableTaskStatus status)
        {
            var item = GetByID(id);
            // Accepted maps to Paid, and any other cartable status maps to Cancel.
            item.PayStatus = status == CartableTaskStatus.Accepted ? PaymentStatus.Paid : PaymentStatus.Cancel;
            item.ViewDateTime = DateTime.Now;
            return Save(item, System.Data.Entity.EntityState.Unchanged) > 0;
        }

        public decimal GetSumOfConfirmedMarketingBankReceipt(DateTime startDate, DateTime endDate)
        {
            // Both date bounds are inclusive and only Paid rows count; the ?? 0 turns the null sum
            // of an empty match into 0.
            return context.MarketingUserPaymentsInfo.Where(m => m.CreateDateTime >= startDate
                && m.CreateDateTime <= endDate
                && m.PayStatus == PaymentStatus.Paid).Sum(s=>s.PayAmount) ?? 0;
        }

        public bool IsDublicatedPaymentIdentification(string paymentIdentification)
        {
            return context.MarketingUserPaymentsInfo.Any(m => m.PaymentIdentification 
                == paymentIdentification && m.PayStatus == PaymentStatus.Paid);
        }
    }
}
