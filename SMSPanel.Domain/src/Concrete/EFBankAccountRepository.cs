/*
 * Reads and changes bank accounts and the per-user settings for large payments, all through the
 * shared context. IsDeletable and UserIsOwnerOfThisAccount query entity sets directly. Both
 * account-list methods map the rows of a stored procedure onto BankAccount. The three
 * large-payment methods each call a procedure and read back either an output parameter or the
 * affected-row count.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    public class EFBankAccountRepository : EFRepository<BankAccount>, IBankAccountRepository
    {

        public EFBankAccountRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {

        }

        /// <summary>
        /// An account can be deleted only when no payment row references it.
        /// </summary>
        public bool IsDeletable(int id)
        {
            return !context.Payments.Any(x => x.BankAccounts_ID == id);
        }

        public IEnumerable<BankAccount> GetBankAccounts(int bankAccountUserId, int userId)
        {
            SqlParameter bankAccountUserIdParam = new SqlParameter
            {
                ParameterName = "bankAccountUserId",
                SqlDbType = SqlDbType.Int,
                Value = bankAccountUserId
            };

            SqlParameter userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                SqlDbType = SqlDbType.Int,
                Value = userId
            };

            return context.Database
                .SqlQuery<BankAccount>("[dbo].[uspBankAccounts_GetAllForPayment] @bankAccountUserId, @userId", new object[] { bankAccountUserIdParam, userIdParam })
                .ToList();
        }


        /// <summary>
        /// The second argument is compared with the account's own ID, not with a user ID, so this
        /// checks that the given user created that account.
        /// </summary>
        public bool UserIsOwnerOfThisAccount(int userId , int bankAccountUserId)
        {
            return context.BankAccounts.Any(x=> x.ID == bankAccountUserId && x.Users_ID_Creator == userId);
        }





        /// <summary>
        /// This returns the value that ExecuteSqlCommand reports, which is the affected-row count
        /// from the database and not a new record ID. Without a TransactionalBehavior argument, EF
        /// wraps the call in a transaction.
        /// </summary>
        public int InsertUserHugePaymentInfo(int userId , bool isChecked)
        {
            SqlParameter userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

                SqlParameter isCheckedParam = new SqlParameter
            {
                ParameterName = "isChecked",
                Value = isChecked
            };



            return context.Database.ExecuteSqlCommand("dbo.uspHugePaymentManage_InsertUserInfo  @userId, @isChecked ", new object[] { userIdParam, isCheckedParam });
        }



        public IEnumerable<BankAccount> GetBankAccountsForOfflinePayment(int userIdCreator, BankAccountPaymentMethod paymentMethod)
        {
            SqlParameter userIdCreatorParam = new SqlParameter
            {
                ParameterName = "userIdCreator",
                SqlDbType = SqlDbType.Int,
                Value = userIdCreator
            };

            // The enum is sent with SqlDbType.Int, so the procedure receives its numeric value.
            SqlParameter paymentMethodParam = new SqlParameter
            {
                ParameterName = "paymentMethod",
                SqlDbType = SqlDbType.Int,
                Value = paymentMethod
            };

            return context.Database
                .SqlQuery<BankAccount>("[dbo].[uspBankAccounts_GetAllForOfflinePayment] @userIdCreator, @paymentMethod", new object[] { userIdCreatorParam, paymentMethodParam })
                .ToList();
        }

        public bool IsCheckedDontShowNextTimeHugePaymentModal(int userId, out int mappingBankAccountId)
        {
            // The out argument gets a default value first, as C# requires before the method can
            // return.
            mappingBankAccountId = 0;
            SqlParameter userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            // The initial values decide the inferred parameter types: false gives Bit and 0 gives
            // Int. The bool and int casts after the call rely on these types.
            SqlParameter isCheckedParam = new SqlParameter
            {
                ParameterName = "isChecked",
                Value = false,
                Direction = ParameterDirection.Output,
            };

            SqlParameter hasMappingAccountParam = new SqlParameter
            {
                ParameterName = "hasMappingAccount",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand("dbo.uspUsers_IsCheckedDontShowMeHugePaymentManage @userId, @isChecked out, @hasMappingAccount out", userIdParam, isCheckedParam , hasMappingAccountParam);
            // The output named hasMappingAccount is read as an account ID and passed to the caller
            // through mappingBankAccountId, not as a yes/no flag.
            mappingBankAccountId = (int)hasMappingAccountParam.Value;
            return (bool)isCheckedParam.Value;
        }

        public int AssignBankAccountForHugePaymentToUser(int userId, int bankId)
        {
            SqlParameter userIdParam = new SqlParameter
            {
                ParameterName = "userId",
                Value = userId
            };

            SqlParameter bankIdParam = new SqlParameter
            {
                ParameterName = "bankId",
                Value = bankId
            };

            // The meaning of the result code is set by the procedure. Its initial value of 0 gives
            // the parameter an Int type, which the cast on return requires.
            SqlParameter resParam = new SqlParameter
            {
                ParameterName = "res",
                Value = 0,
                Direction = ParameterDirection.Output,
            };

            context.Database.ExecuteSqlCommand("dbo.uspBankAccount_AssignToUser @userId, @bankId, @res out ", userIdParam, bankIdParam, resParam);
           return (int)resParam.Value ;
        }
    }
}
