/*
 * Records and queries movements of user credit for the SMS panel. Each charge, purchase, send
 * cost, refund or gift becomes a ledger row: Amount holds the signed change and Credit holds the
 * owner's balance after that change. Most write methods work the same way inside a serializable
 * TransactionScope: they read the current balance through a stored procedure (GetUserCredit or
 * GetUserGiftCredit), add the signed amount, insert the row, and complete the scope only when
 * SaveChanges reports written rows. Charges that move credit between two accounts write paired
 * rows, a debit on the giver and a credit on the receiver, each naming the other in
 * Users_ID_OtherSide. Money is turned into SMS units by tariff stored procedures, and the
 * electronic and gift charges retry after exceptions, logging each failure against the payment
 * through LogTransaction.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using SMSPanel.Common;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;
using Transaction = SMSPanel.Domain.Models.Transaction;

namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// Entity Framework repository for the ledger. The context used throughout comes from the
    /// EFRepository base, and most stored procedures here run through that context's connection.
    /// Calls made inside a TransactionScope therefore take part in its ambient transaction.
    /// </summary>
    public class EFTransactionRepository : EFRepository<Models.Transaction>, ITransactionRepository
    {
        /// <summary>
        /// Hands the context to the base class. This class keeps no per-instance state of its own.
        /// </summary>
        public EFTransactionRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }
        /// <summary>
        /// Pages through a user's ledger with dbo.uspTransactions_List. Parameters are bound by
        /// name in the command text, so the order of the C# arguments does not have to match the
        /// order in the call. The total is not an output parameter: rows carry it in
        /// TotalRecordsCount and the first row's value is copied out.
        /// </summary>
        public IEnumerable<TransactionList> List(int userId, string query, bool returnParentTransaction
            , TransactionType transactionType, DateTime? startDateTime, DateTime? endDateTime
            , int pageNumber, int pageSize, out int totalRecordsCount, bool showGiftCreditTransactions)
        {
            // An out parameter must be set on every path. It stays 0 when the page comes back
            // empty.
            totalRecordsCount = 0;


            SqlParameter userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            // A null search text is sent as an empty string rather than as NULL.
            SqlParameter queryParameter = new SqlParameter { ParameterName = "query", Value = query ?? string.Empty };
            SqlParameter returnParentTransactionParameter = new SqlParameter
            {
                ParameterName = "returnParentTransaction",
                Value = returnParentTransaction
            };
            // An open date bound goes to the procedure as NULL. SqlDbType is fixed to DateTime
            // because DBNull on its own carries no type.
            SqlParameter startDateTimeParameter = new SqlParameter
            {
                ParameterName = "startDateTime",
                SqlDbType = SqlDbType.DateTime,
                Value = startDateTime ?? (object)DBNull.Value
            };
            SqlParameter endDateTimeParameter = new SqlParameter
            {
                ParameterName = "endDateTime",
                SqlDbType = SqlDbType.DateTime,
                Value = endDateTime ?? (object)DBNull.Value
            };
            SqlParameter transactionTypeParameter = new SqlParameter
            {
                ParameterName = "transactionType",
                Value = transactionType
            };
            SqlParameter pageNumberParameter = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
            SqlParameter pageSizeParameter = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            // Sent as a bit so the procedure can include or leave out gift credit rows.
            SqlParameter showGiftCreditTransactionRecordsParameter = new SqlParameter { ParameterName = "showGiftCreditTransactionRecords", Value = showGiftCreditTransactions, SqlDbType = SqlDbType.Bit };

            // ToList runs the procedure once and keeps the rows, so reading the first row below
            // does not execute the query a second time.
            var transactions = context.Database.SqlQuery<TransactionList>("dbo.uspTransactions_List @userId, @transactionType, @query, @startDateTime, @endDateTime, @returnParentTransaction, @pageNumber, @pageSize, @showGiftCreditTransactionRecords "
                , userIdParameter, transactionTypeParameter, queryParameter, startDateTimeParameter,
                endDateTimeParameter, returnParentTransactionParameter, pageNumberParameter, pageSizeParameter,
                showGiftCreditTransactionRecordsParameter).ToList();


            // Example: if the procedure reports 137 matches, the first row's TotalRecordsCount of
            // 137 is what the caller receives, whatever the page size.
            var transactionList = transactions.FirstOrDefault();
            if (transactionList != null)
            {
                totalRecordsCount = transactionList.TotalRecordsCount;
            }

            return transactions;
        }

        /// <summary>
        /// Returns the user's current balance as computed by dbo.uspTransactions_GetUserCredit. The
        /// Credit values written to Transaction and ResellerBenefitTransaction rows in this class
        /// are derived from it. DoNotEnsureTransaction keeps EF from opening a transaction of its
        /// own, so inside a TransactionScope the read runs in the ambient transaction.
        /// </summary>
        public decimal GetUserCredit(int userId)
        {
            SqlParameter userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            // Declared as decimal(19,4) output. The cast on return throws if the procedure leaves
            // the value NULL, so the procedure has to set it.
            SqlParameter resultParameter = new SqlParameter
            {
                ParameterName = "result",
                SqlDbType = SqlDbType.Decimal,
                Precision = 19,
                Scale = 4,
                Value = DBNull.Value,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction
                , "dbo.uspTransactions_GetUserCredit @userId, @result out", userIdParameter, resultParameter);

            return (decimal)resultParameter.Value;
        }

        /// <summary>
        /// Same pattern as GetUserCredit, but reads the gift balance. ApplyUserGiftCharge and
        /// DoDecSendSmsCostFromGiftCredit build their GiftCredit running values from it.
        /// </summary>
        public decimal GetUserGiftCredit(int userId)
        {
            SqlParameter userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            SqlParameter resultParameter = new SqlParameter
            {
                ParameterName = "result",
                SqlDbType = SqlDbType.Decimal,
                Precision = 19,
                Scale = 4,
                Value = DBNull.Value,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction
                , "dbo.uspTransactions_GetUserGiftCredit @userId, @result out", userIdParameter, resultParameter);

            return (decimal)resultParameter.Value;
        }

        /// <summary>
        /// Moves credit from parentUser to user. The amount is converted into SMS units; the parent
        /// is debited (unless user has ID 1) and the user is credited, all in one serializable
        /// scope. Returns false without saving when a resulting balance would go negative. Also
        /// returns false when anything throws, because the catch logs the exception and swallows
        /// it. Both rows are created by parentUser, and each row names the other account in
        /// Users_ID_OtherSide.
        /// </summary>
        public bool ApplyUserManualCharge(User parentUser, User user
            , TransactionType transactionType, bool applyTax
            , string userChargeDesc, string parentChargeDesc
            , decimal amount, int? paymentId, bool useCurrentTariff
            , int? tariffId, string ip)
        {
            try
            {
                //اگر مالیات اعمال شده باشد
                int unitPrice;
                decimal smsCount;
                // With tax applied, the tariff procedure returns the tax percent, the unit price
                // and the unit count together. useCurrentTariff and tariffId are passed through
                // for the procedure to choose the tariff. The tax percent is appended to the
                // user's description.
                if (applyTax)
                {
                    int taxPercent;
                    DoCalcSmsCountByUserCharge(user.ID, useCurrentTariff, tariffId, amount, out taxPercent
                        , out unitPrice, out smsCount);
                    userChargeDesc = $"{userChargeDesc} (با احتساب {taxPercent} درصد مالیات)";
                }
                else
                {
                    // Without tax, the unit count is a plain division by the user's own tariff
                    // unit price. Example: amount 50000 at UnitPrice 125 gives 400 units. If no
                    // user row matches, FirstOrDefault gives 0, the decimal division throws
                    // DivideByZeroException, and the catch returns false.
                    unitPrice = context.Users.Where(x => x.ID == user.ID).Select(x => x.ProductData.Tariff.UnitPrice).FirstOrDefault();

                    smsCount = amount / unitPrice;
                }

                // Required joins the caller's ambient transaction if there is one; otherwise it
                // starts a serializable one. The balance reads below and SaveChanges all run
                // inside it.
                using (var scope = new TransactionScope(TransactionScopeOption.Required,
                    new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.Serializable }))
                {
                    // The parent debit is skipped for user ID 1, so that account is credited with
                    // no matching debit row.
                    if (user.ID != 1)
                    {
                        // Parent balance after the debit. Example: a balance of 1000 minus 400
                        // units gives 600. With 1200 units the result is -200, and the method
                        // returns false before any row is added.
                        var parentCredit = -smsCount + this.GetUserCredit(parentUser.ID);
                        if (parentCredit < 0)
                        {
                            string httpUserName =
                                "اعتبار نماینده " + parentUser.aspnet_User.UserName +
                                " در آستانه منفی شدن است - " + transactionType.GetDescription();
                            return false;
                        }

                        // The parent row records the parent's own tariff price. The user row
                        // records the price used for the conversion.
                        int parentUnitPrice = parentUser.ProductData.Tariff.UnitPrice;

                        var parentTransaction = new Transaction()
                        {
                            TransactionType = transactionType
                            ,
                            TransactionDateTime = DateTime.Now
                            ,
                            SMSInOutBox_ID = null
                            ,
                            Payments_ID = paymentId
                            ,
                            Amount = -smsCount
                            ,
                            Credit = parentCredit
                            ,
                            Desc = parentChargeDesc
                            ,
                            Users_ID_Creator = parentUser.ID
                            ,
                            Users_ID_LastChanger = parentUser.ID
                            ,
                            CreatorIP = ip
                            ,
                            LastChangerIP = ip
                            ,
                            CreateDateTime = DateTime.Now
                            ,
                            LastChangeDateTime = DateTime.Now
                            ,
                            TariffUnitPrice = parentUnitPrice
                            ,
                            Users_ID_OtherSide = user.ID
                            ,
                            Users_ID_Owner = parentUser.ID
                        };
                        this.context.Transactions.Add(parentTransaction);
                    }


                    // User balance after the charge. Example: 400 units on a balance of 50 gives
                    // Credit 450. The result can only be negative when the units are negative or
                    // the stored balance is already below zero.
                    var credit = smsCount + this.GetUserCredit(user.ID);
                    if (credit < 0)
                    {
                        string httpUserName =
                            "اعتبار کاربر " + user.aspnet_User.UserName +
                            " در آستانه منفی شدن است - " + transactionType.GetDescription();
                        return false;
                    }


                    var transaction = new Transaction()
                    {
                        TransactionType = transactionType
                        ,
                        TransactionDateTime = DateTime.Now
                        ,
                        SMSInOutBox_ID = null
                        ,
                        Payments_ID = paymentId
                        ,
                        Amount = smsCount
                        ,
                        Credit = credit
                        ,
                        Users_ID_Creator = parentUser.ID
                        ,
                        Users_ID_LastChanger = parentUser.ID
                        ,
                        CreatorIP = ip
                        ,
                        LastChangerIP = ip
                        ,
                        CreateDateTime = DateTime.Now
                        ,
                        LastChangeDateTime = DateTime.Now
                        ,
                        Desc = userChargeDesc
                        ,
                        TariffUnitPrice = unitPrice
                        ,
                        Users_ID_OtherSide = parentUser.ID
                        ,
                        Users_ID_Owner = user.ID
                    };
                    this.context.Transactions.Add(transaction);

                    // The parent row and the user row are saved in one call. Complete runs only
                    // when at least one row was written; otherwise disposing the scope rolls it
                    // back.
                    var result = this.context.SaveChanges() > 0;

                    if (result)
                    {
                        scope.Complete();
                    }

                    // The outcome is logged whether it is true or false. The catch below logs the
                    // exception message under a label that lacks the type.
                    QuickLog.Log("ApplyUserManualCharge-type=" + transactionType.ToString(),
                        "result=" + result.ToString(), ip);
                    return result;
                }
            }
            catch (Exception ex)
            {
                QuickLog.Log("ApplyUserManualCharge-type=", ex.Message, ip);
                return false;
            }
        }

        /// <summary>
        /// Pays out of the user's own panel credit. The amount is converted to units at the user's
        /// tariff, and one debit row is written with the user as both owner and other side. Returns
        /// false when the balance is below the unit count, or on any exception (which is logged and
        /// swallowed). For user ID 1 no row is added, so SaveChanges writes nothing and the result
        /// is also false.
        /// </summary>
        public bool ApplyUserCreditAfterPaymentsWithPanelCredit(User user, TransactionType transactionType
                , decimal amount, int? paymentId, string ip)
        {
            try
            {

                int unitPrice = context.Users.Where(x => x.ID == user.ID).Select(x => x.ProductData.Tariff.UnitPrice).FirstOrDefault();

                // Example: amount 20000 at UnitPrice 100 is 200 units. A balance of 150 fails the
                // check below; a balance of 250 leaves Credit 50.
                decimal smsCount = amount / unitPrice;

                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required,
                    new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.Serializable }))
                {
                    if (user.ID != 1)
                    {
                        // The balance is read twice, once for the comparison and once for the
                        // running Credit. Both reads run inside the same serializable scope.
                        decimal creditSum = GetUserCredit(user.ID);

                        if (creditSum < smsCount)
                            return false;

                        var parentCredit = -smsCount + this.GetUserCredit(user.ID);

                        // Holds the user's own unit price from above, because the debited account
                        // is the user itself.
                        int parentUnitPrice = unitPrice;

                        var parentTransaction = new Transaction()
                        {
                            TransactionType = transactionType
                           ,
                            TransactionDateTime = DateTime.Now
                           ,
                            SMSInOutBox_ID = null
                           ,
                            Payments_ID = paymentId
                           ,
                            Amount = -smsCount
                           ,
                            Credit = parentCredit
                           ,
                            Desc = transactionType.GetDescription()
                           ,
                            Users_ID_Creator = user.ID
                           ,
                            Users_ID_LastChanger = user.ID
                           ,
                            CreatorIP = ip
                           ,
                            LastChangerIP = ip
                           ,
                            CreateDateTime = DateTime.Now
                           ,
                            LastChangeDateTime = DateTime.Now
                           ,
                            TariffUnitPrice = parentUnitPrice
                           ,
                            Users_ID_OtherSide = user.ID
                           ,
                            Users_ID_Owner = user.ID
                        };
                        this.context.Transactions.Add(parentTransaction);
                    }

                    var result = this.context.SaveChanges() > 0;

                    if (result)
                    {
                        scope.Complete();
                    }

                    QuickLog.Log("ApplySMSTabAppPricePayment-type=" + transactionType.ToString(),
                        "result=" + result.ToString(), ip);
                    return result;
                }
            }
            catch (Exception ex)
            {
                QuickLog.Log("ApplySMSTabAppPricePayment-type=", ex.Message, ip);
                return false;
            }
        }

        /// <summary>
        /// Credits a user after an online payment. The amount is converted with tax at the user's
        /// tariff; the parent (Users_ID, or ID 1 when there is none) is debited that many units and
        /// the user is credited the same count. The body returns after its first pass that finishes
        /// without an exception, so only an exception starts another pass. At most six passes run
        /// (reperation 0 to 5), and each failure is logged against paymentId and followed by a
        /// sleep of 100, 200, and so on up to 600 ms.
        /// </summary>
        public bool ApplyUserElectronicCharge(User user
            , string userChargeDesc, string parentChargeDesc
            , decimal amount, int paymentId, string ip)
        {
            int userId = user.ID;
            bool useCurrentTariff = false;
            int? tariffId = null;

            int taxPercent;
            int unitPrice;
            decimal smsCount;
            // The conversion runs once, outside the retry loop, so every pass uses the same unit
            // count and unit price. useCurrentTariff is false and no tariffId is given.
            DoCalcSmsCountByUserCharge(userId, useCurrentTariff, tariffId, amount, out taxPercent
                , out unitPrice, out smsCount);
            userChargeDesc = $"{userChargeDesc} (با احتساب {taxPercent} درصد مالیات)";

            int reperation = 0;
            bool success = false;

            while (!success && reperation <= 5)
            {
                try
                {
                    // RequiresNew gives each pass its own transaction, separate from any
                    // transaction the caller holds. A failed pass therefore rolls back only its
                    // own work.
                    using (TransactionScope scope = new TransactionScope(TransactionScopeOption.RequiresNew,
                        new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.Serializable }))
                    {
                        // A user with no parent is charged against account ID 1.
                        var parentId = user.Users_ID ?? 1;

                        if (user.ID != 1)
                        {
                            // Parent balance after the debit. A negative result returns false and
                            // leaves the loop; it is not retried.
                            var parentCredit = -smsCount + this.GetUserCredit(parentId);
                            if (parentCredit < 0)
                            {
                                string httpUserName =
                                    "اعتبار نماینده " + user.Parent.aspnet_User.UserName +
                                    " در آستانه منفی شدن است - " +
                                    TransactionType.ElectronicCharge.GetDescription();
                                return false;
                            }

                            // user.Parent, its ProductData and its Tariff must be loaded. A null
                            // anywhere in that chain throws here, and the pass counts as a failure
                            // to be retried.
                            int parentUnitPrice = user.Parent.ProductData.Tariff.UnitPrice;

                            var parentTransaction = new Transaction()
                            {
                                TransactionType = TransactionType.ElectronicCharge
                                ,
                                TransactionDateTime = DateTime.Now
                                ,
                                SMSInOutBox_ID = null
                                ,
                                Payments_ID = paymentId
                                ,
                                Amount = -smsCount
                                ,
                                Credit = parentCredit
                                ,
                                Desc = parentChargeDesc
                                ,
                                Users_ID_Creator = parentId
                                ,
                                Users_ID_LastChanger = parentId
                                ,
                                CreatorIP = ip
                                ,
                                LastChangerIP = ip
                                ,
                                CreateDateTime = DateTime.Now
                                ,
                                LastChangeDateTime = DateTime.Now
                                ,
                                TariffUnitPrice = parentUnitPrice
                                ,
                                Users_ID_OtherSide = user.ID
                                ,
                                Users_ID_Owner = parentId
                            };
                            this.context.Transactions.Add(parentTransaction);
                        }


                        // User balance after the credit. Example: a balance of 30 plus 500 units
                        // gives Credit 530.
                        var credit = smsCount + this.GetUserCredit(user.ID);
                        if (credit < 0)
                        {
                            string httpUserName =
                                "اعتبار کاربر " + user.aspnet_User.UserName +
                                " در آستانه منفی شدن است - " +
                                TransactionType.ElectronicCharge.GetDescription();
                            return false;
                        }

                        var transaction = new Transaction()
                        {
                            TransactionType = TransactionType.ElectronicCharge
                            ,
                            TransactionDateTime = DateTime.Now
                            ,
                            SMSInOutBox_ID = null
                            ,
                            Payments_ID = paymentId
                            ,
                            Amount = smsCount
                            ,
                            Credit = credit
                            ,
                            Users_ID_Creator = parentId
                            ,
                            Users_ID_LastChanger = parentId
                            ,
                            CreatorIP = ip
                            ,
                            LastChangerIP = ip
                            ,
                            CreateDateTime = DateTime.Now
                            ,
                            LastChangeDateTime = DateTime.Now
                            ,
                            Desc = userChargeDesc
                            ,
                            TariffUnitPrice = unitPrice
                            ,
                            Users_ID_OtherSide = parentId
                            ,
                            Users_ID_Owner = user.ID
                        };
                        this.context.Transactions.Add(transaction);

                        // success is set only when rows were written. Either way the method
                        // returns from here, so a pass that reaches this point is never repeated.
                        if (this.context.SaveChanges() > 0)
                        {
                            scope.Complete();

                            success = true;
                        }
                        return success;

                    }
                }
                catch (Exception ex)
                {
                    // The catch lies outside the using block, so the failed scope has already been
                    // disposed and rolled back before the error is logged and the thread sleeps.
                    LogTransaction(paymentId, CommonHelper.GetExceptionErrorMessage(ex));
                    System.Threading.Thread.Sleep(reperation * 100 + 100);
                    reperation++;
                }

                if (success)
                {
                    return true;
                }
            }

            // Reached only after six passes that each ended in an exception.
            return false;
        }

        /// <summary>
        /// Electronic charge that can route funds through the reseller chain. Normally the direct
        /// parent is debited and the user credited, as in ApplyUserElectronicCharge. Direct pay
        /// runs instead when a non-Marketer parent's balance is below the user's units, or when the
        /// payment arrived on one of the listed bank accounts under the listed conditions. In
        /// direct pay the top parent is debited the amount priced at the parent's tariff and the
        /// parent is credited that; then the parent is debited and the user is credited the user's
        /// units. All rows are saved in one SaveChanges, using the same retry loop.
        /// </summary>
        public bool ApplyUserElectronicCharge_New(User user, string userChargeDesc, string parentChargeDesc,
            decimal amount, int paymentId, string ip, int bankAccountId = 0)
        {
            int userId = user.ID;
            bool useCurrentTariff = false;
            int? tariffId = null;

            int taxPercent;
            int unitPrice;
            decimal smsCount;
            DoCalcSmsCountByUserCharge(userId, useCurrentTariff, tariffId, amount, out taxPercent, out unitPrice,
                out smsCount);
            userChargeDesc = $"{userChargeDesc} (با احتساب {taxPercent} درصد مالیات)";

            int reperation = 0;
            bool success = false;

            decimal netPayAmount = smsCount;
            int netUnitPrice = unitPrice;
            string netUserChargeDesc = userChargeDesc;
            // Users_ID is cast without a null check, so a user with no parent throws here, outside
            // the retry loop's catch. typeOfUser is the parent's type, not the user's.
            var typeOfUser = this.GetUserById((int)user.Users_ID).UserType;
            bool particularAccountIsForDirectPay = false;
            // particularAccountIsForDirectPay forces direct pay for the listed bank account ids.
            // It does not apply for the listed parent id or when the parent is a Marketer.
            if (user.Users_ID != 2201 && typeOfUser != UserType.Marketer
                && (bankAccountId == 620
                || bankAccountId == 630
                || bankAccountId == 550))
            {
                 particularAccountIsForDirectPay = true;
            }

            while (!success && reperation <= 5)
            {
                try
                {
                    // ReSharper disable once UseObjectOrCollectionInitializer
                    using (TransactionScope scope = new TransactionScope(TransactionScopeOption.RequiresNew,
                        new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.Serializable }))
                    {
                        // parentId is the account debited by the first row and topParentId the
                        // account credited by the second. They start as the direct parent and the
                        // user; direct pay moves both one level up the chain.
                        int parentId = user.Users_ID ?? 1;
                        int topParentId = user.ID;

                        if (user.ID != 1)
                        {
                            // For a Marketer parent the debit goes to the user's TopParentUserId
                            // instead. useDirectPay cannot be true here, because both of its
                            // branches require a non-Marketer parent.
                            if (typeOfUser == UserType.Marketer)
                            {
                                parentId = (int)user.TopParentUserId;
                            }
                            decimal parentCredit = -netPayAmount + this.GetUserCredit(parentId);
                            int parentUnitPrice = user.Parent.ProductData.Tariff.UnitPrice;
                            // Compares against the parent's saved balance, before any row of this
                            // pass exists. Example: the user needs 500 units and the parent has
                            // 200, so direct pay is chosen.
                            bool useDirectPay = ((netPayAmount > this.GetUserCredit(parentId) && typeOfUser != UserType.Marketer) || particularAccountIsForDirectPay);
                            /////////////////////// Automatic Parent Charge
                            if (useDirectPay)
                            {
                                Slack.Services.SlackNotification.SendMessageToSlack(string.Format("عملیات تخصیص شارژ به نماینده {0} سپس تخصیص از نماینده با کاربرش {1}  به مبلغ {2}", user.Users_ID, user.ID, amount), "smspanel");
                                int autoPaySmsUnitPrice;
                                decimal autoPaySmsCount;
                                // Re-prices the same money amount at the parent's tariff.
                                // taxPercent is overwritten, but userChargeDesc was already built,
                                // so the user's description keeps the first value.
                                DoCalcSmsCountByUserCharge(user.Users_ID.Value, false, null, amount, out taxPercent, out autoPaySmsUnitPrice,
                                    out autoPaySmsCount);
                                netUserChargeDesc = userChargeDesc + " (( درصد مالیات فقط یکبار روی پرداختی کاربر اعمال می شود) پرداخت الکترونیکی کاربر به نماینده)";
                                // From here the first row debits the top parent (or ID 1) and the
                                // second row credits the direct parent, both counted in the
                                // parent's units.
                                parentId = user.TopParentUserId ?? 1;
                                parentCredit = -autoPaySmsCount + this.GetUserCredit(parentId);
                                // Loads the parent entity again so that its Parent gives the top
                                // parent's tariff price.
                                parentUnitPrice = this.GetUserById((int)user.Users_ID).Parent.ProductData.Tariff.UnitPrice;
                                // Update variables for next query
                                topParentId = (int)user.Users_ID;
                                netPayAmount = autoPaySmsCount;
                                netUnitPrice = autoPaySmsUnitPrice;

                            }
                            /////////////////////// Transfer net pay from parent to user

                            var netTopToParentTransaction = new Transaction()
                            {
                                TransactionType = TransactionType.ElectronicCharge,
                                TransactionDateTime = DateTime.Now,
                                SMSInOutBox_ID = null,
                                Payments_ID = paymentId,
                                Amount = -netPayAmount,
                                Credit = parentCredit,
                                Desc = parentChargeDesc,
                                Users_ID_Creator = parentId,
                                Users_ID_LastChanger = parentId,
                                CreatorIP = ip,
                                LastChangerIP = ip,
                                CreateDateTime = DateTime.Now,
                                LastChangeDateTime = DateTime.Now,
                                TariffUnitPrice = parentUnitPrice,
                                Users_ID_OtherSide = topParentId,
                                Users_ID_Owner = parentId
                            };
                            // Added only for users other than ID 1. For ID 1 only the credit row
                            // below is written.
                            this.context.Transactions.Add(netTopToParentTransaction);
                        }

                        // اضافه کردن مبلغ خالص به نماینده مربوطه بدون مالیات
                        var topParentCredit = netPayAmount + this.GetUserCredit(topParentId);
                        // ↓ پرداخت خالص به شارژ کاربر اصلی
                        var netPayToParentTransaction = new Transaction()
                        {
                            TransactionType = TransactionType.ElectronicCharge,
                            TransactionDateTime = DateTime.Now,
                            SMSInOutBox_ID = null,
                            Payments_ID = paymentId,
                            Amount = netPayAmount,
                            Credit = topParentCredit,
                            Users_ID_Creator = parentId,
                            Users_ID_LastChanger = parentId,
                            CreatorIP = ip,
                            LastChangerIP = ip,
                            CreateDateTime = DateTime.Now,
                            LastChangeDateTime = DateTime.Now,
                            Desc = netUserChargeDesc,
                            TariffUnitPrice = netUnitPrice,
                            Users_ID_OtherSide = parentId,
                            Users_ID_Owner = topParentId
                        };
                        this.context.Transactions.Add(netPayToParentTransaction);


                        // Repeats the direct-pay test with the user's smsCount against the
                        // parent's saved balance, which this pass has not yet changed. For a user
                        // other than ID 1 with a non-Marketer parent, it gives the same answer as
                        // useDirectPay did.
                        if ((smsCount > this.GetUserCredit((int)user.Users_ID) && typeOfUser != UserType.Marketer) || particularAccountIsForDirectPay)
                        {
                            decimal direct_credit = topParentCredit;
                            // Parent balance after passing the user's units on. Worked through:
                            // the parent at 200 receives 520 (Credit 720) and gives 500 (Credit
                            // 220). The top parent at 1000 ends at 480, and a user at 30 ends at
                            // 530.
                            var direct_parent_credit = -smsCount + direct_credit;
                            parentId = (int)user.Users_ID;
                            // User balance after receiving smsCount units.
                            decimal user_credit_before = smsCount + this.GetUserCredit((int)user.ID);
                            // This debit is typed ManualCharge, while the matching credit to the
                            // user is typed ElectronicCharge.
                            var directParentTransaction = new Transaction()
                            {
                                TransactionType = TransactionType.ManualCharge,
                                TransactionDateTime = DateTime.Now,
                                SMSInOutBox_ID = null,
                                Payments_ID = paymentId,
                                Amount = -smsCount,
                                Credit = direct_parent_credit,
                                Desc = parentChargeDesc,
                                Users_ID_Creator = parentId,
                                Users_ID_LastChanger = parentId,
                                CreatorIP = ip,
                                LastChangerIP = ip,
                                CreateDateTime = DateTime.Now,
                                LastChangeDateTime = DateTime.Now,
                                TariffUnitPrice = netUnitPrice,
                                Users_ID_OtherSide = user.ID,
                                Users_ID_Owner = parentId
                            };
                            this.context.Transactions.Add(directParentTransaction);

                            var transaction_direct = new Transaction()
                            {
                                TransactionType = TransactionType.ElectronicCharge,
                                TransactionDateTime = DateTime.Now,
                                SMSInOutBox_ID = null,
                                Payments_ID = paymentId,
                                Amount = smsCount,
                                Credit = user_credit_before,
                                Users_ID_Creator = parentId,
                                Users_ID_LastChanger = parentId,
                                CreatorIP = ip,
                                LastChangerIP = ip,
                                CreateDateTime = DateTime.Now,
                                LastChangeDateTime = DateTime.Now,
                                Desc = userChargeDesc,
                                TariffUnitPrice = unitPrice,
                                Users_ID_OtherSide = parentId,
                                Users_ID_Owner = user.ID
                            };
                            this.context.Transactions.Add(transaction_direct);
                        }


                        // Rows from all branches are saved together, so either every row of the
                        // pass is committed or none is.
                        if (this.context.SaveChanges() > 0)
                        {
                            scope.Complete();

                            success = true;
                        }
                        return success;
                    }
                }
                catch (Exception ex)
                {
                    LogTransaction(paymentId, CommonHelper.GetExceptionErrorMessage(ex));
                    System.Threading.Thread.Sleep(reperation * 100 + 100);
                    reperation++;
                }

                if (success)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Records an app purchase as a zero-amount PurchaseSMSTabApp row. Its Credit is the user's
        /// unchanged balance, and it carries the payment id. Uses the same retry loop as the
        /// electronic charges. For user ID 1 no row is added, SaveChanges writes nothing, and the
        /// result is false.
        /// </summary>
        public bool ApplySMSTabAppPriceElectronicPayment(User user
            , string userChargeDesc, decimal amount, int paymentId, string ip)
        {
            int reperation = 0;
            bool success = false;

            while (!success && reperation <= 5)
            {
                try
                {
                    using (TransactionScope scope = new TransactionScope(TransactionScopeOption.RequiresNew,
                        new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.Serializable }))
                    {
                        if (user.ID != 1)
                        {
                            var credit = this.GetUserCredit(user.ID);
                            // user.ProductData.Tariff must be loaded. A null in that chain throws,
                            // and the pass is retried.
                            int parentUnitPrice = user.ProductData.Tariff.UnitPrice;

                            var parentTransaction = new Transaction()
                            {
                                TransactionType = TransactionType.PurchaseSMSTabApp
                                ,
                                TransactionDateTime = DateTime.Now
                                ,
                                SMSInOutBox_ID = null
                                ,
                                Payments_ID = paymentId
                                ,
                                Amount = 0
                                ,
                                Credit = credit
                                ,
                                Desc = userChargeDesc
                                ,
                                Users_ID_Creator = user.ID
                                ,
                                Users_ID_LastChanger = user.ID
                                ,
                                CreatorIP = ip
                                ,
                                LastChangerIP = ip
                                ,
                                CreateDateTime = DateTime.Now
                                ,
                                LastChangeDateTime = DateTime.Now
                                ,
                                TariffUnitPrice = parentUnitPrice
                                ,
                                Users_ID_OtherSide = user.ID
                                ,
                                Users_ID_Owner = user.ID
                            };
                            this.context.Transactions.Add(parentTransaction);
                        }

                        var result = this.context.SaveChanges() > 0;

                        if (result)
                        {
                            scope.Complete();

                            success = true;
                        }
                        return success;
                    }
                }
                catch (Exception ex)
                {
                    LogTransaction(paymentId, CommonHelper.GetExceptionErrorMessage(ex));
                    System.Threading.Thread.Sleep(reperation * 100 + 100);
                    reperation++;
                }

                if (success)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Writes a payment log line through dbo.uspUserPaymentLog_Insert on its own SqlConnection,
        /// built from the SmsPanelContext connection string rather than through the EF context. The
        /// connection string is read before the try. Failures while connecting or executing are
        /// swallowed, so a logging error does not end the caller's retry loop.
        /// </summary>
        public static void LogTransaction(int paymentId, string description)
        {
            string connectionString = ConfigurationManager.ConnectionStrings["SmsPanelContext"].ConnectionString;
            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand
                    {
                        Connection = conn,
                        CommandType = CommandType.StoredProcedure,
                        CommandText = "dbo.uspUserPaymentLog_Insert"
                    })
                    {
                        SqlParameter paymentIdParameter = new SqlParameter { ParameterName = "paymentId", Value = paymentId };
                        SqlParameter descriptionParameter = new SqlParameter { ParameterName = "description", Value = description };

                        cmd.Parameters.Add(paymentIdParameter);
                        cmd.Parameters.Add(descriptionParameter);

                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Asks dbo.uspCanRefundSentSms whether the send can still be refunded. The output
        /// parameter has no explicit type, so its initial false value makes ADO.NET infer a bit.
        /// The cast on return expects the procedure to set the value.
        /// </summary>
        public bool CanRefundSentSms(int id)
        {
            SqlParameter smsOutboxIdParameter = new SqlParameter { ParameterName = "smsOutboxId", Value = id };
            SqlParameter outputParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            this.context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspCanRefundSentSms @smsOutboxId, @result out", smsOutboxIdParameter, outputParameter);

            return (bool)outputParameter.Value;
        }

        /// <summary>
        /// Many-to-many counterpart of CanRefundSentSms. The entity type is passed as its enum
        /// value, and the same bit inference and cast apply to the result.
        /// </summary>
        public bool CanRefundManyToManySentSms(int entityId, EntityType entityType)
        {
            SqlParameter parameterEntityId = new SqlParameter { ParameterName = "entityId", Value = entityId };
            SqlParameter parameterEntityType = new SqlParameter { ParameterName = "entityType", Value = entityType };
            SqlParameter outputParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = false,
                Direction = ParameterDirection.Output
            };

            this.context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspCanRefundManyToManySentSms @entityId, @entityType, @result out", parameterEntityId,
                parameterEntityType, outputParameter);

            return (bool)outputParameter.Value;
        }

        /// <summary>
        /// True when any ledger row links this send to the given transaction type; EF translates
        /// Any into an existence query.
        /// </summary>
        private bool IsSmsCostRefunded(int smsInOutBoxId, TransactionType transactionType)
        {
            return
                context.Transactions.Any(
                    t => t.SMSInOutBox_ID == smsInOutBoxId && t.TransactionType == transactionType);
        }

        /// <summary>
        /// Credits cost back to the user for a failed send. Any type other than RefundFailedSms is
        /// refused with false. When the procedure says the send cannot be refunded, the method
        /// returns true without writing, so the return value alone does not show whether a row was
        /// added. Eligibility is checked before the scope and again inside it, so the final
        /// decision and the insert share one transaction.
        /// </summary>
        public bool DoRefundSmsCost(User user, int smsInOutBoxId, TransactionType transactionType
            , decimal cost, string desc, string ip)
        {
            if (transactionType != TransactionType.RefundFailedSms)
            {
                return false;
            }

            if (!CanRefundSentSms(smsInOutBoxId))
            {
                return true;
            }

            int unitPrice = context.Users.Where(x => x.ID == user.ID).Select(x => x.ProductData.Tariff.UnitPrice).FirstOrDefault();
            using (var scope = new TransactionScope(TransactionScopeOption.Required,
                 new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.Serializable }))
            {
                if (!CanRefundSentSms(smsInOutBoxId))
                {
                    return true;
                }

                // Example: cost 12.5 on a balance of 100 writes Amount 12.5 and Credit 112.5. No
                // negative-balance check is made here.
                var credit = cost + this.GetUserCredit(user.ID);
                var transaction = new Transaction()
                {
                    SMSInOutBox_ID = smsInOutBoxId
                   ,
                    TransactionType = transactionType
                   ,
                    TransactionDateTime = DateTime.Now
                   ,
                    Amount = cost
                   ,
                    Credit = credit
                   ,
                    Users_ID_Creator = user.ID
                   ,
                    Users_ID_LastChanger = user.ID
                   ,
                    CreatorIP = ip
                   ,
                    LastChangerIP = ip
                   ,
                    CreateDateTime = DateTime.Now
                   ,
                    LastChangeDateTime = DateTime.Now
                   ,
                    Desc = desc
                   ,
                    TariffUnitPrice = unitPrice
                 ,
                    Users_ID_OtherSide = user.ID
                 ,
                    Users_ID_Owner = user.ID
                };
                context.Transactions.Add(transaction);

                var result = context.SaveChanges() > 0;

                if (result)
                {
                    scope.Complete();
                }

                return result;
            }
        }

        /// <summary>
        /// Applies the same type and eligibility checks as DoRefundSmsCost, but
        /// dbo.uspTransaction_InsertRefundCost does the insert. The balance and unit price are read
        /// here, outside any TransactionScope, and passed in, so the Credit sent is the balance at
        /// the moment of that read. The result is the first bool the procedure returns, or false
        /// when it returns no rows.
        /// </summary>
        public bool DoRefundSmsCostUseSQLStoredProcedure(User user, int smsInOutBoxId, TransactionType transactionType
            , decimal cost, string desc, string ip)
        {
            if (transactionType != TransactionType.RefundFailedSms)
            {
                return false;
            }

            if (!CanRefundSentSms(smsInOutBoxId))
            {
                return true;
            }

            int unitPrice = context.Users.Where(x => x.ID == user.ID).Select(x => x.ProductData.Tariff.UnitPrice).FirstOrDefault();

            var credit = cost + this.GetUserCredit(user.ID);

            SqlParameter userIdParameter = new SqlParameter { ParameterName = "userId", Value = user.ID };
            SqlParameter smsinoutboxIdParameter = new SqlParameter { ParameterName = "smsinoutboxId", Value = smsInOutBoxId };
            // Money parameters use precision 19 and scale 4, like the balance output parameters.
            // The ip and desc parameters are sized 100 and 200.
            SqlParameter costParameter = new SqlParameter { ParameterName = "cost", Value = cost, Precision = 19, Scale = 4 };
            SqlParameter creditParameter = new SqlParameter { ParameterName = "credit", Value = credit, Precision = 19, Scale = 4 };
            SqlParameter ipParameter = new SqlParameter { ParameterName = "ip", Value = ip, Size = 100 };
            SqlParameter descParameter = new SqlParameter { ParameterName = "desc", Value = desc, Size = 200 };
            SqlParameter unitPriceParameter = new SqlParameter { ParameterName = "unitPrice", Value = unitPrice };


            return context.Database.SqlQuery<bool>("dbo.uspTransaction_InsertRefundCost @smsinoutboxId, @userId, @cost, @credit, @ip, @desc, @unitPrice "
               , smsinoutboxIdParameter, userIdParameter, costParameter, creditParameter, ipParameter, descParameter, unitPriceParameter).FirstOrDefault();

        }

        /// <summary>
        /// Total paid today for successful sends. It sums the debit rows of type SendSms or
        /// AgeAndSexSend owned by the user and returns the sum as a positive number.
        /// </summary>
        public decimal GetDailySuccessPaymentSum(int useId)
        {
            // DateTime.Now.Date is local midnight, so the window starts at the beginning of today
            // by the server clock.
            DateTime startdate = DateTime.Now.Date;
            var sum = context.Transactions
                .Where(x => x.Users_ID_Owner == useId
                            && x.TransactionDateTime >= startdate && x.Amount < 0
                            && ((int)x.TransactionType == (int)TransactionType.SendSms || (int)x.TransactionType == (int)TransactionType.AgeAndSexSend)).Sum(x => (decimal?)x.Amount);
            // Example: rows of -30 and -20 sum to -50, returned as 50. With no rows, Sum over
            // decimal? gives null, which is reported as 0.
            return Math.Abs(sum ?? 0);
        }

        /// <summary>
        /// Pages the user's send payment summary and also returns the grand total. The rows are
        /// materialized with ToList before totalAmount is read, because ADO.NET fills output
        /// parameter values only after the result set has been read to the end. totalAmount is
        /// declared decimal(18,0), so it carries no fractional part.
        /// </summary>
        public IEnumerable<SMSPaymentSummary> SmsPaymentSummaryReport(int userId, int pageIndex, int pageSize,
            TransactionType transactionType, DateTime startDateTime
            , DateTime endDateTime
            , out int totalRecordsCount, out decimal totalAmount)
        {
            totalRecordsCount = 0;


            SqlParameter userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            SqlParameter pageIndexParameter = new SqlParameter { ParameterName = "pageIndex", Value = pageIndex };
            SqlParameter pageSizeParameter = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            SqlParameter transactionTypeParameter = new SqlParameter
            {
                ParameterName = "transactionType",
                Value = transactionType
            };
            SqlParameter startDateTimeParameter = new SqlParameter
            {
                ParameterName = "startDateTime",
                Value = startDateTime
            };
            SqlParameter endDateTimeParameter = new SqlParameter
            {
                ParameterName = "endDateTime",
                Value = endDateTime
            };
            SqlParameter totalAmountParameter = new SqlParameter
            {
                ParameterName = "totalAmount",
                Value = 0,
                SqlDbType = SqlDbType.Decimal,
                Precision = 18,
                Scale = 0,
                Direction = ParameterDirection.Output
            };

            var transactions = context.Database.SqlQuery<SMSPaymentSummary>("dbo.uspTransaction_GetSMSSuccessPaymentSummaryReport @userId, @transactionType, @startDateTime, @endDateTime, @pageIndex, @pageSize, @totalAmount out"
                , userIdParameter, transactionTypeParameter, startDateTimeParameter, endDateTimeParameter, pageIndexParameter, pageSizeParameter
                , totalAmountParameter).ToList();

            var transaction = transactions.FirstOrDefault();
            if (transaction != null)
            {
                totalRecordsCount = transaction.TotalRecordsCount;
            }
            // Converts the boxed output value to decimal for the caller.
            totalAmount = Convert.ToDecimal(totalAmountParameter.Value);
            return transactions;
        }


        /// <summary>
        /// Debits the cost of one send from the user's main credit as a SendSms row linked through
        /// SMSInOutBox_ID. Returns false without writing when the balance would drop below zero,
        /// e.g. balance 10 and cost 12. Exceptions are not caught here and reach the caller.
        /// </summary>
        public bool DoDecSendSmsCost(User user, int smsInOutBoxId, decimal cost, string desc
            , string ip)
        {
            // unitPrice is 0 when no user row matches. It is only recorded on the row, never used
            // in arithmetic.
            var unitPrice = context.Users.Where(x => x.ID == user.ID).Select(x => x.ProductData.Tariff.UnitPrice).FirstOrDefault();

            using (var scope = new TransactionScope(TransactionScopeOption.Required,
                new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.Serializable }))
            {

                var credit = -cost + this.GetUserCredit(user.ID);
                if (credit < 0)
                {
                    return false;
                }

                var transaction = new Transaction()
                {
                    SMSInOutBox_ID = smsInOutBoxId
                    ,
                    TransactionType = TransactionType.SendSms
                    ,
                    TransactionDateTime = DateTime.Now
                    ,
                    Amount = -cost
                    ,
                    Credit = credit
                    ,
                    Users_ID_Creator = user.ID
                    ,
                    Users_ID_LastChanger = user.ID
                    ,
                    CreatorIP = ip
                    ,
                    LastChangerIP = ip
                    ,
                    CreateDateTime = DateTime.Now
                    ,
                    LastChangeDateTime = DateTime.Now
                    ,
                    Desc = desc
                    ,
                    TariffUnitPrice = unitPrice
                    ,
                    Users_ID_OtherSide = user.ID
                    ,
                    Users_ID_Owner = user.ID
                };
                context.Transactions.Add(transaction);

                var result = context.SaveChanges() > 0;

                if (result)
                {
                    scope.Complete();
                }

                return result;
            }
        }

        /// <summary>
        /// Pays for a send out of gift credit first; remainingSmsCost reports what is still to be
        /// charged elsewhere. The gift items and the route's usable gift total come from
        /// dbo.uspGiftCredit_GetGiftCreditList, and one GiftCreditTransaction is written for each
        /// item used. With no gift credit for the route, or a non-positive gift balance, it returns
        /// false with remainingSmsCost equal to cost. On any exception it logs, resets
        /// remainingSmsCost to cost, and returns false.
        /// </summary>
        public bool DoDecSendSmsCostFromGiftCredit(User user, int smsInOutBoxId, int routeId, decimal cost, string desc
            , string ip, out decimal remainingSmsCost)
        {
            remainingSmsCost = cost;
            try
            {
                decimal giftCreditPerRouteId;
                var giftCreditList = this.GetGiftCreditList(user.ID, routeId, out giftCreditPerRouteId).ToList();

                if (giftCreditPerRouteId == 0)
                {

                    return false;
                }

                int unitPrice = context.Users.Where(x => x.ID == user.ID).Select(x => x.ProductData.Tariff.UnitPrice).FirstOrDefault();

                // giftCreditSum is the user's whole gift balance and serves as the running
                // GiftCredit value. It is reduced after each item, so consecutive rows show a
                // falling balance.
                decimal giftCreditSum = GetUserGiftCredit(user.ID);

                if (giftCreditSum <= 0)
                    return false;
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions()
                { IsolationLevel = System.Transactions.IsolationLevel.Serializable }))
                {
                    // When the route's gift total is below the cost, every positive item is spent
                    // in full. Example: items 30 and 20, cost 80, gift balance 50 give rows -30
                    // (GiftCredit 20) and -20 (GiftCredit 0), and remainingSmsCost becomes 80 - 50
                    // = 30.
                    if (giftCreditPerRouteId < cost)
                    {
                        foreach (var item in giftCreditList)
                        {
                            if (item.GiftCredit <= 0) continue;
                            GiftCreditTransaction giftCreditTransaction = new GiftCreditTransaction()
                            {
                                SMSInOutBox_ID = smsInOutBoxId
                                ,
                                TransactionType = TransactionType.SendSms
                                ,
                                TransactionDateTime = DateTime.Now
                                ,
                                Amount = -(item.GiftCredit)
                                ,
                                GiftCredit = giftCreditSum - item.GiftCredit
                                ,
                                Users_ID_Creator = user.ID
                                ,
                                CreatorIP = ip
                                ,
                                Desc = desc
                                ,
                                TariffUnitPrice = unitPrice
                                ,
                                Users_ID_OtherSide = user.ID
                                ,
                                Users_ID_Owner = user.ID
                                ,
                                DiscountId = item.DiscountId
                            };
                            context.GiftCreditTransactions.Add(giftCreditTransaction);
                            giftCreditSum -= item.GiftCredit;
                        }

                        // The subtraction includes every listed item, even those with zero or
                        // negative GiftCredit that were skipped above.
                        remainingSmsCost = cost - giftCreditList.Sum(s => s.GiftCredit);
                    }
                    else
                    {
                        // Otherwise the cost is drawn from the items in list order until it is
                        // covered. Example: cost 40, items 30 and 20, balance 50 give row -30
                        // (GiftCredit 20); costTemp falls to 10, then row -10 (GiftCredit 10) is
                        // written and the loop stops.
                        decimal costTemp = cost;
                        foreach (var item in giftCreditList)
                        {
                            if (item.GiftCredit <= 0) continue;

                            if (item.GiftCredit >= costTemp)
                            {
                                GiftCreditTransaction giftCreditTransaction = new GiftCreditTransaction()
                                {
                                    SMSInOutBox_ID = smsInOutBoxId
                                  ,
                                    TransactionType = TransactionType.SendSms
                                  ,
                                    TransactionDateTime = DateTime.Now
                                  ,
                                    Amount = -costTemp
                                  ,
                                    GiftCredit = giftCreditSum - costTemp
                                  ,
                                    Users_ID_Creator = user.ID
                                  ,
                                    CreatorIP = ip
                                  ,
                                    Desc = desc
                                  ,
                                    TariffUnitPrice = unitPrice
                                  ,
                                    Users_ID_OtherSide = user.ID
                                  ,
                                    Users_ID_Owner = user.ID
                                  ,
                                    DiscountId = item.DiscountId
                                };
                                context.GiftCreditTransactions.Add(giftCreditTransaction);
                                break;
                            }
                            else
                            {
                                GiftCreditTransaction giftCreditTransaction = new GiftCreditTransaction()
                                {
                                    SMSInOutBox_ID = smsInOutBoxId
                                    ,
                                    TransactionType = TransactionType.SendSms
                                    ,
                                    TransactionDateTime = DateTime.Now
                                    ,
                                    Amount = -(item.GiftCredit)
                                    ,
                                    GiftCredit = giftCreditSum - item.GiftCredit
                                    ,
                                    Users_ID_Creator = user.ID
                                    ,
                                    CreatorIP = ip
                                    ,
                                    Desc = desc
                                    ,
                                    TariffUnitPrice = unitPrice
                                    ,
                                    Users_ID_OtherSide = user.ID
                                    ,
                                    Users_ID_Owner = user.ID
                                    ,
                                    DiscountId = item.DiscountId
                                };
                                context.GiftCreditTransactions.Add(giftCreditTransaction);
                                giftCreditSum -= item.GiftCredit;
                                costTemp -= item.GiftCredit;
                            }

                        }
                        // Set to 0 because the route's gift total covered the whole cost.
                        remainingSmsCost = 0;
                    }




                    var result = context.SaveChanges() > 0;

                    if (result)
                    {
                        scope.Complete();
                    }

                    return result;
                }
            }
            catch (Exception e)
            {
                remainingSmsCost = cost;
                QuickLog.Log("DoDecSendSmsCostFromGiftCredit_Error", "Error : " + e.Message + " and Inner : " + e.InnerException?.Message, "");
                return false;

            }
        }

        /// <summary>
        /// Reads a user's gift items for a route. giftCreditPerRouteId comes from an output
        /// parameter that is filled only after the list is fully read, which is why ToList runs
        /// before the parameter is inspected. A NULL output becomes 0, which the caller treats as
        /// no gift credit for the route.
        /// </summary>
        private IEnumerable<GiftCreditCodeModel> GetGiftCreditList(int userId, int routeId, out decimal giftCreditPerRouteId)
        {
            SqlParameter userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            SqlParameter routeIdParameter = new SqlParameter { ParameterName = "routeId", Value = routeId };
            SqlParameter giftCreditPerRouteIdParameter = new SqlParameter
            {
                ParameterName = "giftCreditPerRouteId",
                Direction = ParameterDirection.Output,
                SqlDbType = SqlDbType.Decimal,
                Value = DBNull.Value,
                Precision = 19,
                Scale = 4
            };

            var giftCreditList = context.Database.SqlQuery<GiftCreditCodeModel>("dbo.uspGiftCredit_GetGiftCreditList  @userId, @routeId,  @giftCreditPerRouteId out "
            , userIdParameter, routeIdParameter, giftCreditPerRouteIdParameter).ToList();


            giftCreditPerRouteId = 0;
            if (giftCreditPerRouteIdParameter.Value != DBNull.Value)
            {
                giftCreditPerRouteId = (decimal)giftCreditPerRouteIdParameter.Value;
            }

            return giftCreditList;
        }

        /// <summary>
        /// Writes one signed ledger row for the user. The sign comes from chargeDirection, and
        /// processId goes into the foreign key that matches the type: Payments_ID for BankReceipt
        /// or ElectronicCharge, SMSInOutBox_ID for SendSms or RefundFailedSms, AgeAndSexSends_ID,
        /// or IrancellBTS_ID. Other types leave all four keys null.
        /// </summary>
        public bool ApplyUserTransaction(User user, TransactionType transactionType, ChargeDirection chargeDirection
            , int processId, decimal cost, string desc, string ip)
        {
            using (var scope = new TransactionScope(TransactionScopeOption.Required,
                new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.Serializable }))
            {
                // Example: Dec with cost 30 on a balance of 20 gives -10 and returns false; Inc
                // with cost 30 gives Credit 50.
                var amount = chargeDirection == ChargeDirection.Inc ? cost : -cost;
                var credit = amount + this.GetUserCredit(user.ID);

                if (credit < 0)
                {
                    return false;
                }
                // The unit price comes from user.ProductData.Tariff, which must be loaded on the
                // entity passed in; a null in that chain throws.
                var transaction = new Transaction()
                {
                    Payments_ID = transactionType == TransactionType.BankReceipt || transactionType == TransactionType.ElectronicCharge ? processId : (int?)null
                    ,
                    SMSInOutBox_ID = transactionType == TransactionType.SendSms || transactionType == TransactionType.RefundFailedSms ? processId : (int?)null
                    ,
                    AgeAndSexSends_ID = transactionType == TransactionType.AgeAndSexSend ? processId : (int?)null
                    ,
                    IrancellBTS_ID = transactionType == TransactionType.IrancellBts ? processId : (int?)null
                    ,
                    TransactionType = transactionType
                    ,
                    TransactionDateTime = DateTime.Now
                    ,
                    Amount = amount
                    ,
                    Credit = credit
                    ,
                    Users_ID_Creator = user.ID
                    ,
                    Users_ID_LastChanger = user.ID
                    ,
                    CreatorIP = ip
                    ,
                    LastChangerIP = ip
                    ,
                    CreateDateTime = DateTime.Now
                    ,
                    LastChangeDateTime = DateTime.Now
                    ,
                    Desc = desc
                    ,
                    TariffUnitPrice = user.ProductData.Tariff.UnitPrice
                    ,
                    Users_ID_OtherSide = user.ID
                    ,
                    Users_ID_Owner = user.ID
                };
                context.Transactions.Add(transaction);

                var result = context.SaveChanges() > 0;

                if (result)
                {
                    scope.Complete();
                }

                return result;
            }
        }

        /// <summary>
        /// Converts a money amount into SMS units for a user with
        /// dbo.uspTariffs_CalcSmsCountByUserCharge, which also returns the tax percent and unit
        /// price it used. Nothing is written. The untyped outputs seeded with 0 become int
        /// parameters, and the casts at the end require the procedure to set all three outputs.
        /// </summary>
        public void DoCalcSmsCountByUserCharge(int userId, bool useCurrentTariff, int? tariffId, decimal amount
            , out int taxPercent, out int unitPrice ,out decimal smsCount)
        {
            SqlParameter userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            SqlParameter useCurrentTariffParameter = new SqlParameter
            {
                ParameterName = "useCurrentTariff",
                Value = useCurrentTariff
            };
            // A null tariffId is sent as NULL. DBNull is boxed as object so that both sides of ??
            // have a common type.
            SqlParameter tariffIdParameter = new SqlParameter
            {
                ParameterName = "tariffId",
                Value = tariffId ?? (object)DBNull.Value
            };
            SqlParameter amountParameter = new SqlParameter { ParameterName = "amount", Value = amount };
            SqlParameter taxPercentParameter = new SqlParameter
            {
                ParameterName = "taxPercent",
                Value = 0,
                Direction = ParameterDirection.Output
            };
            SqlParameter unitPriceParameter = new SqlParameter
            {
                ParameterName = "unitPrice",
                Value = 0,
                Direction = ParameterDirection.Output
            };
            SqlParameter resultParameter = new SqlParameter
            {
                ParameterName = "smsCount",
                SqlDbType = SqlDbType.Decimal,
                Precision = 19,
                Scale = 4,
                Value = 0,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction
                , "dbo.uspTariffs_CalcSmsCountByUserCharge @userId, @useCurrentTariff, @tariffId, @amount, @taxPercent out, @unitPrice out, @smsCount out"
                , userIdParameter, useCurrentTariffParameter, tariffIdParameter, amountParameter, taxPercentParameter
                , unitPriceParameter, resultParameter);
            taxPercent = (int)taxPercentParameter.Value;
            unitPrice = (int)unitPriceParameter.Value;
            smsCount = (decimal)resultParameter.Value;
        }

        /// <summary>
        /// True when a debit row already exists for this send.
        /// </summary>
        public bool ExistSmsInOutBox(int smsInOutBoxId)
        {
            return
                context.Transactions.Any(
                    x => x.SMSInOutBox_ID == smsInOutBoxId && x.Amount < 0);
        }

        /// <summary>
        /// True when any ledger row is linked to this corresponding send.
        /// </summary>
        public bool ExistCorrespondingSend(int correspondingSendId)
        {
            return
              context.Transactions.Any(
                  x => x.CorrespondingSend_ID == correspondingSendId);
        }

        /// <summary>
        /// True when any ledger row is linked to this intelligent send.
        /// </summary>
        public bool ExistIntelligentSend(int intelligentSendId)
        {
            return
                context.Transactions.Any(
                    x => x.IntelligentSend_ID == intelligentSendId);
        }

        /// <summary>
        /// Debits the cost of a corresponding or intelligent send from the user's credit and links
        /// the row through the matching foreign key. Any other entityType throws inside the try, so
        /// it is logged and returns false like any other failure. For the one listed user id, an
        /// extra log line records the entity before the work starts.
        /// </summary>
        public bool DoDecSendManyToManySmsCost(int userId, EntityType entityType, int entityId, decimal cost, string desc
            , string ip)
        {
            try
            {

                if (userId == 50516)
                    QuickLog.Log("DoDecSendManyToManySmsCost Transactions", $"Transactions entiyId : {entityId}", "");

                TransactionType type;
                if (entityType == EntityType.CorrespondingSend)
                {
                    type = TransactionType.CorrespondingSend;
                }
                else if (entityType == EntityType.IntelligentSend)
                {
                    type = TransactionType.IntelligentSend;
                }
                else
                {
                    throw new Exception("پارامتر اشتباه ارسال شده است");
                }


                var unitPrice = context.Users.Where(x => x.ID == userId).Select(x => x.ProductData.Tariff.UnitPrice).FirstOrDefault();

                using (var scope = new TransactionScope(TransactionScopeOption.Required,
                    new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.Serializable }))
                {

                    // Balance after the debit. Example: balance 100 and cost 35 give Credit 65;
                    // cost 120 returns false without writing.
                    var credit = -cost + this.GetUserCredit(userId);
                    if (credit < 0)
                    {
                        return false;
                    }

                    var transaction = new Transaction()
                    {
                        TransactionType = type
                        ,
                        TransactionDateTime = DateTime.Now
                        ,
                        Amount = -cost
                        ,
                        Credit = credit
                        ,
                        Users_ID_Creator = userId
                        ,
                        Users_ID_LastChanger = userId
                        ,
                        CreatorIP = ip
                        ,
                        LastChangerIP = ip
                        ,
                        CreateDateTime = DateTime.Now
                        ,
                        LastChangeDateTime = DateTime.Now
                        ,
                        Desc = desc
                        ,
                        TariffUnitPrice = unitPrice
                        ,
                        Users_ID_OtherSide = userId
                        ,
                        Users_ID_Owner = userId

                    };

                    // The foreign key is set after the initializer because only one of the two
                    // columns applies.
                    if (entityType == EntityType.CorrespondingSend)
                    {
                        transaction.CorrespondingSend_ID = entityId;
                    }
                    else if (entityType == EntityType.IntelligentSend)
                    {
                        transaction.IntelligentSend_ID = entityId;
                    }

                    context.Transactions.Add(transaction);

                    var result = context.SaveChanges() > 0;

                    if (result)
                    {
                        scope.Complete();
                    }

                    return result;
                }
            }
            catch (Exception e)
            {
                if (userId == 50516)
                {
                    QuickLog.Log("DoDecSendManyToManySmsCost Transactions Error", "message : " + e.Message + e.InnerException?.Message + e.StackTrace, "");
                    return false;
                }
                QuickLog.Log("DoDecSendManyToManySmsCost Transactions Error", "message : " + e.Message + e.InnerException?.Message + e.StackTrace, "");
                return false;
            }


        }

        /// <summary>
        /// Refund counterpart of DoDecSendManyToManySmsCost. There is no try here, so an
        /// unsupported entityType throws out to the caller. Types other than RefundFailedSms return
        /// false, and a refund the procedure disallows returns true without writing. Eligibility is
        /// checked once, before the scope opens.
        /// </summary>
        public bool DoRefundManyToManySmsCost(int userId, EntityType entityType, int entityId, TransactionType transactionType, decimal cost, string desc
            , string ip)
        {
            if (entityType != EntityType.IntelligentSend && entityType != EntityType.CorrespondingSend)
            {
                throw new Exception($"بروز مشکل در برگشت هزینه {entityType.GetDescription()} با کد پیگیری {entityId}");
            }

            if (transactionType == TransactionType.RefundFailedSms)
            {
                if (!CanRefundManyToManySentSms(entityId, entityType))
                {
                    return true;
                }

                var unitPrice = context.Users.Where(x => x.ID == userId).Select(x => x.ProductData.Tariff.UnitPrice).FirstOrDefault();

                using (var scope = new TransactionScope(TransactionScopeOption.Required,
                    new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.Serializable }))
                {

                    // Balance after the refund, e.g. 65 plus cost 35 gives Credit 100. No
                    // negative-balance check is made.
                    var credit = cost + this.GetUserCredit(userId);
                    var transaction = new Transaction()
                    {

                        TransactionType = transactionType
                        ,
                        TransactionDateTime = DateTime.Now
                        ,
                        Amount = cost
                        ,
                        Credit = credit
                        ,
                        Users_ID_Creator = userId
                        ,
                        Users_ID_LastChanger = userId
                        ,
                        CreatorIP = ip
                        ,
                        LastChangerIP = ip
                        ,
                        CreateDateTime = DateTime.Now
                        ,
                        LastChangeDateTime = DateTime.Now
                        ,
                        Desc = desc
                        ,
                        TariffUnitPrice = unitPrice
                        ,
                        Users_ID_OtherSide = userId
                        ,
                        Users_ID_Owner = userId
                    };

                    if (entityType == EntityType.CorrespondingSend)
                        transaction.CorrespondingSend_ID = entityId;
                    else if (entityType == EntityType.IntelligentSend)
                        transaction.IntelligentSend_ID = entityId;

                    context.Transactions.Add(transaction);

                    var result = context.SaveChanges() > 0;

                    if (result)
                    {
                        scope.Complete();
                    }

                    return result;
                }

            }

            return false;
        }

        /// <summary>
        /// Charges for a service line by debiting smsLinePrice straight from the balance, without
        /// converting it through a tariff, and links the row through PurchaseServiceSmsLines_ID.
        /// errorMessage stays empty unless the balance is too short; then it holds a Persian
        /// message and the method returns false.
        /// </summary>
        public bool ApplyPaymentServiceSmsLine(int userId, int purchaseServiceSmsLineId, int smsLinePrice
            , string description, string ip, out string errorMessage)
        {
            errorMessage = string.Empty;
            var unitPrice = context.Users.Where(x => x.ID == userId).Select(x => x.ProductData.Tariff.UnitPrice).FirstOrDefault();

            using (var scope = new TransactionScope(TransactionScopeOption.Required,
                new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.Serializable }))
            {
                // Example: balance 5000 and price 3000 give Credit 2000; a price of 6000 gives
                // -1000 and is refused.
                var credit = -smsLinePrice + GetUserCredit(userId);

                if (credit < 0)
                {
                    errorMessage = "اعتبار برای خرید خط خدماتی کافی نمی باشد";
                    return false;
                }

                var transaction = new Transaction()
                {
                    TransactionType = TransactionType.PurchaseSmsLine
                    ,
                    TransactionDateTime = DateTime.Now
                    ,
                    Amount = -smsLinePrice
                    ,
                    Credit = credit
                    ,
                    Users_ID_Creator = userId
                    ,
                    Users_ID_LastChanger = userId
                    ,
                    CreatorIP = ip
                    ,
                    LastChangerIP = ip
                    ,
                    CreateDateTime = DateTime.Now
                    ,
                    LastChangeDateTime = DateTime.Now
                    ,
                    Desc = description
                    ,
                    TariffUnitPrice = unitPrice
                    ,
                    Users_ID_OtherSide = userId
                    ,
                    Users_ID_Owner = userId
                    ,
                    PurchaseServiceSmsLines_ID = purchaseServiceSmsLineId
                };
                context.Transactions.Add(transaction);

                var result = context.SaveChanges() > 0;

                if (result)
                {
                    scope.Complete();
                }

                return result;
            }
        }

        /// <summary>
        /// Like ApplyPaymentServiceSmsLine, but the price is first turned into units by
        /// DoCalcSmsCountForLineRequestPayment, outside the scope. The row records the unit price
        /// that call returns, and it is linked through LineRequest_ID.
        /// </summary>
        public bool ApplyPaymentLineRequest(int userId, int lineRequestId, int lineRequestPrice
            , string description, string ip, out string errorMessage)
        {
            errorMessage = string.Empty;

            int unitPrice;
            decimal smsCount;
            DoCalcSmsCountForLineRequestPayment(userId, false, null, lineRequestPrice, out unitPrice, out smsCount);

            using (var scope = new TransactionScope(TransactionScopeOption.Required,
                new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.Serializable }))
            {
                // Example: a price that converts to 800 units on a balance of 1000 leaves Credit
                // 200; 1200 units are refused.
                var credit = -smsCount + GetUserCredit(userId);

                if (credit < 0)
                {
                    errorMessage = "اعتبار برای خرید خط کافی نمی باشد";
                    return false;
                }

                var transaction = new Transaction()
                {
                    TransactionType = TransactionType.PurchaseSmsLine
                    ,
                    TransactionDateTime = DateTime.Now
                    ,
                    Amount = -smsCount
                    ,
                    Credit = credit
                    ,
                    Users_ID_Creator = userId
                    ,
                    Users_ID_LastChanger = userId
                    ,
                    CreatorIP = ip
                    ,
                    LastChangerIP = ip
                    ,
                    CreateDateTime = DateTime.Now
                    ,
                    LastChangeDateTime = DateTime.Now
                    ,
                    Desc = description
                    ,
                    TariffUnitPrice = unitPrice
                    ,
                    Users_ID_OtherSide = userId
                    ,
                    Users_ID_Owner = userId
                    ,
                    LineRequest_ID = lineRequestId
                };
                context.Transactions.Add(transaction);

                var result = context.SaveChanges() > 0;

                if (result)
                {
                    scope.Complete();
                }

                return result;
            }
        }

        /// <summary>
        /// Returns the top parent id computed by dbo.uspUsers_GetTopParent. The int seed types the
        /// output, and the cast requires the procedure to set it.
        /// </summary>
        private int GetUserTopParent(int userId)
        {
            SqlParameter userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            SqlParameter resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = 0,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction
                , "dbo.uspUsers_GetTopParent @userId, @result out", userIdParameter, resultParameter);

            return (int)resultParameter.Value;
        }

        /// <summary>
        /// Returns the procedure's rows as a deferred query, which runs again each time the result
        /// is enumerated.
        /// </summary>
        public IEnumerable<InvalidUserTransactionList> GetInvaildUserTransactions()
        {
            return context.Database.SqlQuery<InvalidUserTransactionList>("dbo.uspGetInvaildUserTransactions");
        }

        /// <summary>
        /// Deferred in the same way; userId is the only parameter forwarded.
        /// </summary>
        public IEnumerable<UsersHasUnbalancedInputOuputList> GetUsersHasUnbalancedInputOuput(int userId)
        {
            SqlParameter userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            return context.Database.SqlQuery<UsersHasUnbalancedInputOuputList>(
                "dbo.uspManual_GetUsersHasUnbalancedInputOuput @userId", userIdParameter);
        }

        /// <summary>
        /// Same shape as GetUserCredit, backed by its own stored procedure. The write methods in
        /// this class use GetUserCredit, not this method, for their balance checks.
        /// </summary>
        public decimal GetUnsafeUserCredit(int userId)
        {
            SqlParameter userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            SqlParameter resultParameter = new SqlParameter
            {
                ParameterName = "result",
                SqlDbType = SqlDbType.Decimal,
                Precision = 19,
                Scale = 4,
                Value = DBNull.Value,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction
                , "dbo.uspTransactions_GetUnsafeUserCredit @userId, @result out", userIdParameter, resultParameter);

            return (decimal)resultParameter.Value;
        }

        /// <summary>
        /// True when any ledger row is linked to this line request, i.e. it has already been
        /// charged.
        /// </summary>
        public bool ExistLineRequest(int lineRequestId)
        {
            return context.Transactions.Any(
                    x => x.LineRequest_ID == lineRequestId);
        }

        /// <summary>
        /// Line-request version of DoCalcSmsCountByUserCharge with no tax output.
        /// ApplyPaymentLineRequest calls it with useCurrentTariff false and no tariffId.
        /// </summary>
        public void DoCalcSmsCountForLineRequestPayment(int userId, bool useCurrentTariff, int? tariffId, decimal amount
            , out int unitPrice, out decimal smsCount)
        {
            SqlParameter userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            SqlParameter useCurrentTariffParameter = new SqlParameter
            {
                ParameterName = "useCurrentTariff",
                Value = useCurrentTariff
            };
            SqlParameter tariffIdParameter = new SqlParameter
            {
                ParameterName = "tariffId",
                Value = tariffId ?? (object)DBNull.Value
            };
            SqlParameter amountParameter = new SqlParameter { ParameterName = "amount", Value = amount };
            SqlParameter unitPriceParameter = new SqlParameter
            {
                ParameterName = "unitPrice",
                Value = 0,
                Direction = ParameterDirection.Output
            };
            SqlParameter resultParameter = new SqlParameter
            {
                ParameterName = "smsCount",
                SqlDbType = SqlDbType.Decimal,
                Precision = 19,
                Scale = 4,
                Value = 0,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction
                , "dbo.uspTariffs_CalcSmsCountForLineRequestPayment @userId, @useCurrentTariff, @tariffId, @amount, @unitPrice out, @smsCount out"
                , userIdParameter, useCurrentTariffParameter, tariffIdParameter, amountParameter, unitPriceParameter, resultParameter);

            unitPrice = (int)unitPriceParameter.Value;
            smsCount = (decimal)resultParameter.Value;
        }

        public string CheckUserDeletedTransactionAndRestore(int userId)
        {
            SqlParameter userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            SqlParameter resultParameter = new SqlParameter
            {
                ParameterName = "result",
                Value = 0,
                Direction = ParameterDirection.Output
            };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction
                            , "exec @result = dbo.uspTransactions_RestoreFromFact @userId", resultParameter,
                            userIdParameter);

            var result = (int)resultParameter.Value;
            switch (result)
            {
                case 1:
                    return "کاربر تراکنش حذف شده ندارد";
                case 0:
                    return "تراکنشهای حذف شده برگردانده شد";
                case -1:
                    return "بروز خطا در برگرداندن تراکشنهای حدف شده";

            }

            return string.Empty;
        }

        /// <summary>
        /// Counts FactTransactions rows where the user is either owner or other side. The single
        /// count row is read with SingleOrDefault, and the method returns true when the count is
        /// above 0.
        /// </summary>
        public bool ExistUserDeletedTransaction(int userId)
        {
            SqlParameter userIdParameter = new SqlParameter { ParameterName = "userId", Value = userId };
            string sql = "select count(ID) from dbo.FactTransactions "
                         + "where (Users_ID_Owner = @userId) or (Users_ID_OtherSide = @userId)";

            if (context.Database.SqlQuery<int>(sql, userIdParameter).SingleOrDefault() > 0)
            { return true; }

            return false;


        }
        /// <summary>
        /// Loads a user by id through the context, or null when none matches.
        /// ApplyUserElectronicCharge_New uses it to reach the parent's type and tariff chain.
        /// </summary>
        public User GetUserById(int userId)
        {
            return context.Users.Where(u => u.ID == userId).FirstOrDefault();
        }
        /// <summary>
        /// Grants gift credit after a payment that used a discount code. discountPercent of
        /// payAmount is converted to units at the user's tariff with tax, taken from the gift
        /// balance of the user's top parent (or ID 1), and added to the user's gift balance. The
        /// two sides are written as GiftCreditTransaction rows sharing discountId. A zero percent
        /// returns false at once; otherwise it retries as ApplyUserElectronicCharge does.
        /// </summary>
        public bool ApplyUserGiftCharge(User user, string discountCode, int paymentId, decimal payAmount, int discountId, decimal discountPercent,
            TransactionType paymentType, string ip)
        {
            if (discountPercent != 0)
            {
                // Example: payAmount 1,000,000 at 10 percent gives 100,000, which the tariff
                // procedure then turns into units.
                var discountGiftCreditAmount = payAmount * (discountPercent / 100);
                var userGiveGiftChargeDesc = "شارژ هدیه به مبلغ " + discountGiftCreditAmount.ToThousandSeparated(false) + " ریال طی پرداخت به مبلغ " + payAmount.ToThousandSeparated(false) + " : کد هدیه " + discountCode;
                var parentGiveGiftChargeDesc = "شارژ هدیه به مبلغ " + discountGiftCreditAmount.ToThousandSeparated(false) + " ریال طی پرداخت به مبلغ " + payAmount.ToThousandSeparated(false) + "  : کد هدیه " + discountCode;

                int taxPercent;
                int unitPrice;
                decimal smsCount;
                DoCalcSmsCountByUserCharge(user.ID, false, null, (decimal)discountGiftCreditAmount, out taxPercent, out unitPrice, out smsCount);
                userGiveGiftChargeDesc = $"{userGiveGiftChargeDesc} (با احتساب {taxPercent} درصد مالیات)";

                int reperation = 0;
                bool success = false;

                while (!success && reperation <= 5)
                {
                    try
                    {

                        using (TransactionScope scope = new TransactionScope(TransactionScopeOption.RequiresNew,
                            new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.Serializable }))
                        {
                            // Here the debited account is TopParentUserId rather than Users_ID,
                            // but the unit price on the parent row still comes from user.Parent.
                            var parentId = user.TopParentUserId ?? 1;

                            if (user.ID != 1)
                            {
                                // Returns false and leaves the loop when the top parent's gift
                                // balance cannot cover the units.
                                var giftCreditBalance = -smsCount + this.GetUserGiftCredit(parentId);
                                if (giftCreditBalance < 0)
                                {
                                    string httpUserName =
                                        "اعتبار هدیه Parsa در آستانه منفی شدن است - " +
                                        TransactionType.ElectronicCharge.GetDescription();
                                    return false;
                                }

                                int parentUnitPrice = user.Parent.ProductData.Tariff.UnitPrice;

                                var parentTransaction = new GiftCreditTransaction()
                                {
                                    TransactionType = paymentType,
                                    TransactionDateTime = DateTime.Now,
                                    SMSInOutBox_ID = null,
                                    Payments_ID = paymentId,
                                    Amount = -smsCount,
                                    GiftCredit = giftCreditBalance,
                                    Desc = parentGiveGiftChargeDesc,
                                    Users_ID_Creator = parentId,
                                    Users_ID_OtherSide = user.ID,
                                    Users_ID_Owner = parentId,
                                    DiscountId = discountId,
                                    TariffUnitPrice = parentUnitPrice,
                                    CreatorIP = ip
                                };
                                this.context.GiftCreditTransactions.Add(parentTransaction);
                            }

                            var credit = smsCount + this.GetUserGiftCredit(user.ID);
                            if (credit < 0)
                            {
                                string httpUserName =
                                    "اعتبار کاربر " + user.aspnet_User.UserName +
                                    " در آستانه منفی شدن است - " +
                                    TransactionType.ElectronicCharge.GetDescription();
                                return false;
                            }

                            // Only the user's row sets AllocatedDateTime.
                            var giftCreditTransaction = new GiftCreditTransaction()
                            {
                                TransactionType = paymentType,
                                TransactionDateTime = DateTime.Now,
                                SMSInOutBox_ID = null,
                                Payments_ID = paymentId,
                                Amount = smsCount,
                                GiftCredit = credit,
                                TariffUnitPrice = unitPrice,
                                Users_ID_Creator = parentId,
                                AllocatedDateTime = DateTime.Now,
                                Desc = userGiveGiftChargeDesc,
                                Users_ID_OtherSide = parentId,
                                DiscountId = discountId,
                                Users_ID_Owner = user.ID,
                                CreatorIP = ip
                            };
                            this.context.GiftCreditTransactions.Add(giftCreditTransaction);

                            if (this.context.SaveChanges() > 0)
                            {
                                scope.Complete();

                                success = true;
                            }

                            return success;

                        }
                    }
                    catch (Exception ex)
                    {
                        LogTransaction(paymentId, CommonHelper.GetExceptionErrorMessage(ex));
                        System.Threading.Thread.Sleep(reperation * 100 + 100);
                        reperation++;
                    }

                    if (success)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the Credit of the first ledger row owned by the user with type GiftCredit, or 0
        /// when there is none. The query has no ordering.
        /// </summary>
        public decimal GetUserProductGiftCredit(int userId)
        {
            decimal userProductGiftCredit = 0;
            var userProduct = context.Transactions.FirstOrDefault(f => f.Users_ID_Owner == userId && f.TransactionType == TransactionType.GiftCredit);
            if (userProduct != null)
                userProductGiftCredit = userProduct.Credit;
            return userProductGiftCredit;
        }

        /// <summary>
        /// Credits a reseller (parentId) with cost for a send by userId, naming the user as the
        /// other side. There is no balance check and no TariffUnitPrice is set. Exceptions
        /// propagate to the caller.
        /// </summary>
        public bool ApplyResellerChargeOnDifferenceBetweenResellerAndUserTariff(int parentId, int userId, int smsInOutBoxId, TransactionType transactionType, string ChargeDesc, decimal cost, string ip)
        {
            using (var scope = new TransactionScope(TransactionScopeOption.Required,
                new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.Serializable }))
            {
                var credit = cost + this.GetUserCredit(parentId);
                var transaction = new Transaction()
                {
                    SMSInOutBox_ID = smsInOutBoxId,
                    TransactionType = transactionType,
                    TransactionDateTime = DateTime.Now,
                    Amount = cost,
                    Credit = credit,
                    Users_ID_Creator = parentId,
                    Users_ID_LastChanger = parentId,
                    CreatorIP = ip,
                    LastChangerIP = ip,
                    CreateDateTime = DateTime.Now,
                    LastChangeDateTime = DateTime.Now,
                    Desc = ChargeDesc,
                    Users_ID_OtherSide = userId,
                    Users_ID_Owner = parentId
                };
                context.Transactions.Add(transaction);

                var result = context.SaveChanges() > 0;

                if (result)
                {
                    scope.Complete();
                }

                return result;
            }
        }
        /// <summary>
        /// Same as ApplyResellerChargeOnDifferenceBetweenResellerAndUserTariff, but the row goes to
        /// ResellerBenefitTransactions. Its Credit is still computed from GetUserCredit.
        /// </summary>
        public bool ApplyWebServiceSendBenefitToReseller(int parentId, int userId, int smsInOutBoxId, TransactionType transactionType, string ChargeDesc, decimal cost, string ip)
        {
            using (var scope = new TransactionScope(TransactionScopeOption.Required,
                new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.Serializable }))
            {
                var credit = cost + this.GetUserCredit(parentId);
                var resellerBenefitTransaction = new ResellerBenefitTransaction()
                {
                    SMSInOutBox_ID = smsInOutBoxId,
                    TransactionType = transactionType,
                    TransactionDateTime = DateTime.Now,
                    Amount = cost,
                    Credit = credit,
                    Users_ID_Creator = parentId,
                    Users_ID_LastChanger = parentId,
                    CreatorIP = ip,
                    LastChangerIP = ip,
                    CreateDateTime = DateTime.Now,
                    LastChangeDateTime = DateTime.Now,
                    Desc = ChargeDesc,
                    Users_ID_OtherSide = userId,
                    Users_ID_Owner = parentId
                };
                context.ResellerBenefitTransactions.Add(resellerBenefitTransaction);

                var result = context.SaveChanges() > 0;

                if (result)
                {
                    scope.Complete();
                }

                return result;
            }
        }

        /// <summary>
        /// True when any credit row exists for this send.
        /// </summary>
        public bool ExistSmsInOutBoxToApplyResellerBenefit(int smsInOutBoxId)
        {
            return
                context.Transactions.Any(
                    t => t.SMSInOutBox_ID == smsInOutBoxId && t.Amount > 0);
        }

        /// <summary>
        /// True when the user already owns a gift row under this discount.
        /// </summary>
        public bool DiscountCodeAlreadyUsed(int userId, int discountId)
        {
            return context.GiftCreditTransactions.Any(g => g.Users_ID_Owner == userId && g.DiscountId == discountId);
        }

        /// <summary>
        /// True when a positive RefundEntityCreditRemain row exists for this send. Both sides are
        /// compared as int in the LINQ expression.
        /// </summary>
        public bool ExistRefundCostEntity(int smsInOutBoxId)
        {
            return
                context.Transactions.Any(
                    t => t.SMSInOutBox_ID == smsInOutBoxId && (int)t.TransactionType == (int)TransactionType.RefundEntityCreditRemain && t.Amount > 0);
        }


    }
}
