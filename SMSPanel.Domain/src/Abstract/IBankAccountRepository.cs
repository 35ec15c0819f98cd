/*
 * Contract for BankAccount storage, built on IRepository. It covers deletability, listing by
 * account owner and caller, an ownership check, huge-payment preference records and choosing
 * accounts by payment method.
 */
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface IBankAccountRepository : IRepository<BankAccount>
    {
        bool IsDeletable(int id);
        IEnumerable<BankAccount> GetBankAccounts(int bankAccountUserId, int userId);
        bool UserIsOwnerOfThisAccount(int userId, int bankAccountUserId);
        int InsertUserHugePaymentInfo(int userId, bool isChecked);
        IEnumerable<BankAccount> GetBankAccountsForOfflinePayment(int userIdCreator, BankAccountPaymentMethod paymentMethod);
        /// <summary>
        /// Besides the bool result, hands back a mapping bank account id through the out parameter.
        /// </summary>
        bool IsCheckedDontShowNextTimeHugePaymentModal(int userId, out int mappingBankAccountId);
        int AssignBankAccountForHugePaymentToUser(int userId, int bankId);
    }

}
