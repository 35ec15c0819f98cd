/*
 * Runs this half of the user queries on the context that the EFRepository base holds. Most members
 * call a dbo.uspUsers_ procedure: checks and updates that answer with one value go through
 * RunUserProcedure, which appends @result out and casts it back, while row results are read with
 * Database.SqlQuery and materialized with ToList. Lists of user ids travel as one table-valued
 * parameter built by UserIdsTableParameter. The other members query or change entity sets
 * directly, and their SaveChanges calls write whatever the shared context has pending, not only
 * their own change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// Second half of the user repository: the IUserRepository members from
    /// GetProductTemplatePrice to the end of the interface.
    /// </summary>
    public partial class EFUserRepository
    {
        /// <summary>
        /// The renewal price of the user's template product; 0 when the user has no template
        /// product.
        /// </summary>
        public decimal GetProductTemplatePrice(int id)
        {
            // Casting Price to decimal? lets a user with no template product, or a missing user,
            // come back as null instead of failing to materialize into a non-nullable decimal. The
            // ?? then turns that null into 0.
            return context.Users.Where(u => u.ID == id).Select(u => (decimal?)u.ProductTemplate.Price).FirstOrDefault() ?? 0;
        }

        /// <summary>
        /// Same lookup as GetUserByUinqueID. The entity comes back tracked, and the result is null
        /// when no user has the membership id.
        /// </summary>
        public User GetByAspnetUserId(Guid userId)
        {
            return context.Users.FirstOrDefault(u => u.aspnet_Users_ID == userId);
        }

        public bool UserHasForceAccessToGetDelivery(int id)
        {
            // The seed false gives @result a bit type, so the output casts back to bool.
            return RunUserProcedure("dbo.uspUsers_UserHasForceAccessToGetDelivery", false, new SqlParameter("userId", id));
        }

        /// <summary>
        /// 0 when no user has the user name.
        /// </summary>
        public int GetUserIdByUserName(string userName)
        {
            // The user name is compared as passed, without the lowering that GetByUserName applies
            // before it matches LoweredUserName.
            return context.Users.Where(u => u.aspnet_User.UserName == userName).Select(u => u.ID).FirstOrDefault();
        }

        public int GetTopParentLight(int userId)
        {
            // A seed of 0 types @result as int; the procedure must still set it.
            return RunUserProcedure("dbo.uspUsers_GetTopParentLight", 0, new SqlParameter("userId", userId));
        }

        public int ChangeUserAccountGatewayForHira(int userId)
        {
            return RunUserProcedure("dbo.uspUsers_ChangeUserAccountGatewayForHira", 0, new SqlParameter("userId", userId));
        }

        /// <summary>
        /// The procedure matches the address against the stored country IP ranges.
        /// </summary>
        public bool ClientIpIsInIran(string ip)
        {
            // A SqlParameter whose Value is null is left out of the call, so a null ip is sent as
            // DBNull to reach the procedure as NULL. The same pattern recurs for the text
            // parameters below.
            return RunUserProcedure("dbo.uspUsers_ClientIpIsInIran", false, new SqlParameter("ip", (object)ip ?? DBNull.Value));
        }

        public bool UserHasValidNumberOption(int userId)
        {
            return RunUserProcedure("dbo.uspUsers_UserHasValidNumberOption", false, new SqlParameter("userId", userId));
        }

        public bool AssignServiceLineToUserForWebService(int userId, string smsLineNumber)
        {
            return RunUserProcedure("dbo.uspUsers_AssignServiceLineToUserForWebService", false,
                new SqlParameter("userId", userId), new SqlParameter("smsLineNumber", (object)smsLineNumber ?? DBNull.Value));
        }

        public bool UserHasServiceLineForWebService(int userId, string smsLineNumber)
        {
            // Like the assign and delete calls beside it, this check takes the line number as text
            // and answers with the procedure's bit.
            return RunUserProcedure("dbo.uspUsers_UserHasServiceLineForWebService", false,
                new SqlParameter("userId", userId), new SqlParameter("smsLineNumber", (object)smsLineNumber ?? DBNull.Value));
        }

        public bool DeleteServiceLineToUserForWebService(int userId, string smsLineNumber)
        {
            return RunUserProcedure("dbo.uspUsers_DeleteServiceLineToUserForWebService", false,
                new SqlParameter("userId", userId), new SqlParameter("smsLineNumber", (object)smsLineNumber ?? DBNull.Value));
        }

        public RahyabRegisterNumber GetUserForCompleteRahyabLineInfo(int userId)
        {
            // The columns of the first row map onto the result type by name; the result is null
            // when the procedure returns no row.
            return context.Database.SqlQuery<RahyabRegisterNumber>("dbo.uspUsers_GetUserForCompleteRahyabLineInfo @userId",
                new SqlParameter("userId", userId)).FirstOrDefault();
        }

        public IEnumerable<UserTraceInfoModel> GetUserTraceInfo(string username)
        {
            return context.Database.SqlQuery<UserTraceInfoModel>("dbo.uspUsers_GetUserTraceInfo @userName",
                new SqlParameter("userName", (object)username ?? DBNull.Value)).ToList();
        }

        public string GetSlsProviceCode(string provinceName)
        {
            // This is the first column of the first row, or null when the procedure returns no
            // row.
            return context.Database.SqlQuery<string>("dbo.uspUsers_GetSlsProviceCode @provinceName",
                new SqlParameter("provinceName", (object)provinceName ?? DBNull.Value)).FirstOrDefault();
        }

        public bool UserIsInExceptedListForSendViaSimCard(int userId)
        {
            // This check and the two calls below work on one list: the check reads membership, and
            // the other two remove and add the user, each reporting the procedure's bit.
            return RunUserProcedure("dbo.uspUsers_UserIsInExceptedListForSendViaSimCard", false, new SqlParameter("userId", userId));
        }

        public bool UserRemoveFromSendSimCardExceptedList(int userId)
        {
            return RunUserProcedure("dbo.uspUsers_UserRemoveFromSendSimCardExceptedList", false, new SqlParameter("userId", userId));
        }

        public bool UserAddToSendSimCardExceptedList(int userId)
        {
            return RunUserProcedure("dbo.uspUsers_UserAddToSendSimCardExceptedList", false, new SqlParameter("userId", userId));
        }

        public IList<string> GetNotActivedUsers(int parentUserId, DateTime fromDate)
        {
            // Each row's single string column becomes one entry, in the procedure's order.
            return context.Database.SqlQuery<string>("dbo.uspUsers_GetNotActivedUsers @parentUserId, @fromDate",
                new SqlParameter("parentUserId", parentUserId), new SqlParameter("fromDate", fromDate)).ToList();
        }

        public IList<string> GetUsersHaveNotPayment(int parentUserId, DateTime fromDate)
        {
            return context.Database.SqlQuery<string>("dbo.uspUsers_GetUsersHaveNotPayment @parentUserId, @fromDate",
                new SqlParameter("parentUserId", parentUserId), new SqlParameter("fromDate", fromDate)).ToList();
        }

        public IList<string> GetUsersHaveNotTransactionsInLastSixMonth(int parentUserId)
        {
            return context.Database.SqlQuery<string>("dbo.uspUsers_GetUsersHaveNotTransactionsInLastSixMonth @parentUserId",
                new SqlParameter("parentUserId", parentUserId)).ToList();
        }

        /// <summary>
        /// A gift credit was received when a positive gift row is owned by the user; the giving
        /// and spending rows are negative.
        /// </summary>
        public bool IsUserHasReceivedGiftCredit(int userId)
        {
            return context.GiftCreditTransactions.Any(g => g.Users_ID_Owner == userId && g.Amount > 0);
        }

        public string GetUserServiceLineOrDefaultNumberForAnnouncement(int userId)
        {
            // The result is null when the procedure returns no row.
            return context.Database.SqlQuery<string>("dbo.uspUsers_GetUserServiceLineOrDefaultNumberForAnnouncement @userId",
                new SqlParameter("userId", userId)).FirstOrDefault();
        }

        public bool AccessUserToNumPadQRSetting(int userId)
        {
            // This check and the SMS tab check below read the same PhonePadUsers set and differ
            // only in productType. The SMS QR check needs only any SMSQRUsers row for the user.
            return context.PhonePadUsers.Any(p => p.UserId == userId && p.productType == ProductType.NumPadQR);
        }

        public bool AccessUserToSMSQRSetting(int userId)
        {
            return context.SMSQRUsers.Any(s => s.UserId == userId);
        }

        public bool AccessUserToSMSTabSetting(int userId)
        {
            return context.PhonePadUsers.Any(p => p.UserId == userId && p.productType == ProductType.SMStab);
        }

        public string GetUserMobileAlias(int userId)
        {
            // The result is null both when the user is missing and when the account has no mobile
            // alias.
            return context.Users.Where(u => u.ID == userId).Select(u => u.aspnet_User.MobileAlias).FirstOrDefault();
        }

        public IEnumerable<UserServiceLinePattern> GetUserPatterns(int userId)
        {
            // The patterns come back tracked by the shared context, so changing them and later
            // calling SaveChanges through any member writes the change.
            return context.UserServiceLinePatterns.Where(p => p.UserId == userId).ToList();
        }

        public UserServiceLinePattern GetUserPatternById(int id)
        {
            // This one is tracked as well; the result is null when no pattern has the id.
            return context.UserServiceLinePatterns.FirstOrDefault(p => p.ID == id);
        }

        public bool HasUserServiceLineNeedPatterns(int userId, string number)
        {
            return RunUserProcedure("dbo.uspUsers_HasUserServiceLineNeedPatterns", false,
                new SqlParameter("userId", userId), new SqlParameter("number", (object)number ?? DBNull.Value));
        }

        /// <summary>
        /// Returns the number of rows written, so 0 means nothing was saved.
        /// </summary>
        public int AddUserWebServicePattern(UserServiceLinePattern pattern)
        {
            // SaveChanges writes every pending change of the shared context, so the count can
            // include rows other than this pattern.
            context.UserServiceLinePatterns.Add(pattern);
            return context.SaveChanges();
        }

        public IEnumerable<UserServiceLinePatternListModel> GetServiceLinePatterns(UserServiceLinePatternStatus status, string query, int pageIndex, int pageSize, out int totalRecordsCount)
        {
            // The output is seeded with 0 so it is typed int. The status goes as its enum number
            // and a null query as NULL.
            var paramTotalRecordsCount = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = ParameterDirection.Output };
            var data = context.Database.SqlQuery<UserServiceLinePatternListModel>(
                "dbo.uspUsers_GetServiceLinePatterns @status, @query, @pageIndex, @pageSize, @totalRecordsCount out",
                new SqlParameter("status", (int)status), new SqlParameter("query", (object)query ?? DBNull.Value),
                new SqlParameter("pageIndex", pageIndex), new SqlParameter("pageSize", pageSize), paramTotalRecordsCount).ToList();
            // The output is filled only after the result set has been read to the end.
            totalRecordsCount = (int)paramTotalRecordsCount.Value;
            return data;
        }

        public bool UpdateServiceLinePatternStatus(int patternId, UserServiceLinePatternStatus status, int approverId, string desc = null)
        {
            // The status goes as its int and a null desc as NULL; the bit result is the
            // procedure's answer.
            return RunUserProcedure("dbo.uspUsers_UpdateServiceLinePatternStatus", false,
                new SqlParameter("patternId", patternId), new SqlParameter("status", (int)status),
                new SqlParameter("approverId", approverId), new SqlParameter("desc", (object)desc ?? DBNull.Value));
        }

        public int UpdateFirstStepServiceLinePatternStatus(int patternId, int approverId)
        {
            // Unlike the call above, this step answers with an int.
            return RunUserProcedure("dbo.uspUsers_UpdateFirstStepServiceLinePatternStatus", 0,
                new SqlParameter("patternId", patternId), new SqlParameter("approverId", approverId));
        }

        /// <summary>
        /// Returns the number of rows deleted.
        /// </summary>
        public int RemoveUserPatterns(int patternId)
        {
            // RemoveRange first loads the matching rows and then marks them deleted. A missing id
            // reaches SaveChanges with nothing to delete and returns 0, unless other changes are
            // pending.
            context.UserServiceLinePatterns.RemoveRange(context.UserServiceLinePatterns.Where(p => p.ID == patternId));
            return context.SaveChanges();
        }

        public bool EditUserPattern(UserServiceLinePattern pattern)
        {
            // Marking the entity Modified attaches it and makes SaveChanges write every mapped
            // column, so properties the caller left unset overwrite stored values. Attaching fails
            // when the context already tracks another instance with the same key, for example one
            // read through GetUserPatternById.
            context.Entry(pattern).State = EntityState.Modified;
            return context.SaveChanges() > 0;
        }

        /// <summary>
        /// dt goes as the table-valued parameter dbo.UserServiceLinePatternTableType, so its
        /// columns are those of that type; the result is the procedure's count.
        /// </summary>
        public int InsertUserWebServicePatterns(DataTable dt, int userId)
        {
            var patternsParameter = new SqlParameter
            {
                ParameterName = "patterns",
                SqlDbType = SqlDbType.Structured,
                Value = dt,
                TypeName = "dbo.UserServiceLinePatternTableType"
            };
            // The table parameter is listed before userId, so the command becomes
            // "dbo.uspUsers_InsertUserWebServicePatterns @patterns, @userId, @result out".
            return RunUserProcedure("dbo.uspUsers_InsertUserWebServicePatterns", 0, patternsParameter, new SqlParameter("userId", userId));
        }

        /// <summary>
        /// The national code is kept in SSN; 0 when no user has it.
        /// </summary>
        public int GetUserIdByNationalCode(string nationalCode)
        {
            // SSN is compared exactly as passed.
            return context.Users.Where(u => u.SSN == nationalCode).Select(u => u.ID).FirstOrDefault();
        }

        public IEnumerable<int> GetMarketingChildUsers()
        {
            // The procedure takes no parameters and returns one int per row.
            return context.Database.SqlQuery<int>("dbo.uspUsers_GetMarketingChildUsers").ToList();
        }

        public IEnumerable<SpecialUsersInfoModel> GetSpecialUsersInfo(int pageNumber, int pageSize, DateTime fromDate, DateTime toDate, decimal chargeAmountFilter)
        {
            // Paging is left to the procedure: pageNumber, pageSize and the filters pass through
            // unchanged, and the result is one materialized page.
            return context.Database.SqlQuery<SpecialUsersInfoModel>(
                "dbo.uspUsers_GetSpecialUsersInfo @pageNumber, @pageSize, @fromDate, @toDate, @chargeAmountFilter",
                new SqlParameter("pageNumber", pageNumber), new SqlParameter("pageSize", pageSize), new SqlParameter("fromDate", fromDate),
                new SqlParameter("toDate", toDate), new SqlParameter("chargeAmountFilter", chargeAmountFilter)).ToList();
        }

        public IEnumerable<SpecialUsersInfoModel> GetSpecialUsersWhoDontAnyChargeInfo(int pageNumber, int pageSize, DateTime fromDate)
        {
            return context.Database.SqlQuery<SpecialUsersInfoModel>(
                "dbo.uspUsers_GetSpecialUsersWhoDontAnyChargeInfo @pageNumber, @pageSize, @fromDate",
                new SqlParameter("pageNumber", pageNumber), new SqlParameter("pageSize", pageSize), new SqlParameter("fromDate", fromDate)).ToList();
        }

        public IEnumerable<SpecialUsersInfoModel> GetUsersWhoUseSimCardAndDontHaveCandooServiceLine(int pageNumber, int pageSize)
        {
            return context.Database.SqlQuery<SpecialUsersInfoModel>(
                "dbo.uspUsers_GetUsersWhoUseSimCardAndDontHaveCandooServiceLine @pageNumber, @pageSize",
                new SqlParameter("pageNumber", pageNumber), new SqlParameter("pageSize", pageSize)).ToList();
        }

        public void InsertUsersWhoseWebServiceMessageContainLinks(int userId)
        {
            // This runs outside a transaction and returns nothing, so any row count is dropped.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspUsers_InsertUsersWhoseWebServiceMessageContainLinks @userId", new SqlParameter("userId", userId));
        }

        public IEnumerable<int> GetUsersIdRecentlyAdded(List<int> userIdList)
        {
            // The ids go as the @userIds table; only the ids the procedure returns come back.
            return context.Database.SqlQuery<int>("dbo.uspUsers_GetUsersIdRecentlyAdded @userIds", UserIdsTableParameter(userIdList)).ToList();
        }

        public IDictionary<int, string> GetUserNames(List<int> userIdList)
        {
            // Contains becomes an IN over the ids. Ids with no user are absent from the result,
            // and a repeated id still gives one entry, since ID is the key.
            return context.Users.Where(u => userIdList.Contains(u.ID))
                .Select(u => new { u.ID, u.aspnet_User.UserName })
                .ToDictionary(u => u.ID, u => u.UserName);
        }

        public IEnumerable<VIPUserInfoModel> GetVIPUserInformation_FristPart(int pageSize, int pageIndex, int sortBy, int subUser, DateTime from, DateTime to, string searchCondition, int userDisplayType, out int totalRecourd)
        {
            // The total arrives through @totalRecord, seeded with 0 so it is typed int.
            var paramTotalRecord = new SqlParameter { ParameterName = "totalRecord", Value = 0, Direction = ParameterDirection.Output };
            var data = context.Database.SqlQuery<VIPUserInfoModel>(
                "dbo.uspUsers_GetVIPUserInformation_FristPart @pageSize, @pageIndex, @sortBy, @subUser, @from, @to, @searchCondition, @userDisplayType, @totalRecord out",
                new SqlParameter("pageSize", pageSize), new SqlParameter("pageIndex", pageIndex), new SqlParameter("sortBy", sortBy),
                new SqlParameter("subUser", subUser), new SqlParameter("from", from), new SqlParameter("to", to),
                new SqlParameter("searchCondition", (object)searchCondition ?? DBNull.Value), new SqlParameter("userDisplayType", userDisplayType),
                paramTotalRecord).ToList();
            // As in GetServiceLinePatterns, this value is valid only because ToList above has
            // already drained the rows.
            totalRecourd = (int)paramTotalRecord.Value;
            return data;
        }

        public IEnumerable<VIPUserTariffsDbModel> GetVIPUserInformation_SecoundPart(List<int> userId)
        {
            return context.Database.SqlQuery<VIPUserTariffsDbModel>("dbo.uspUsers_GetVIPUserInformation_SecoundPart @userIds",
                UserIdsTableParameter(userId)).ToList();
        }

        public IEnumerable<VIPUsersCommitment> GetVIPUsersCommitments(List<int> userId, bool fetchEvents)
        {
            // The fetchEvents flag goes as a bit beside the same table-valued id parameter.
            return context.Database.SqlQuery<VIPUsersCommitment>("dbo.uspUsers_GetVIPUsersCommitments @userIds, @fetchEvents",
                UserIdsTableParameter(userId), new SqlParameter("fetchEvents", fetchEvents)).ToList();
        }

        /// <summary>
        /// A null second range goes as NULL, and the procedure then returns the first range only.
        /// </summary>
        public IEnumerable<VIPUserChartDataModel> GetVIPUserChartData(List<int> userId, DateTime startDateTime1, DateTime endDateTime1, DateTime? startDateTime2, DateTime? endDateTime2)
        {
            return context.Database.SqlQuery<VIPUserChartDataModel>(
                "dbo.uspUsers_GetVIPUserChartData @userIds, @startDateTime1, @endDateTime1, @startDateTime2, @endDateTime2",
                UserIdsTableParameter(userId), new SqlParameter("startDateTime1", startDateTime1), new SqlParameter("endDateTime1", endDateTime1),
                new SqlParameter("startDateTime2", (object)startDateTime2 ?? DBNull.Value),
                new SqlParameter("endDateTime2", (object)endDateTime2 ?? DBNull.Value)).ToList();
        }

        public IEnumerable<int> GetUserIdListByUsernames(string[] usernames)
        {
            // Contains on the array becomes an IN. The ids come back in database order, not in the
            // order of usernames, and names with no user are skipped.
            return context.Users.Where(u => usernames.Contains(u.aspnet_User.UserName)).Select(u => u.ID).ToList();
        }

        public void InsertVIPUserCommitment(VIPUsersCommitment model)
        {
            // Each nullable member is boxed first, so a missing value goes as DBNull; UserId is
            // always sent.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspUsers_InsertVIPUserCommitment @userId, @minimumChargeOnRial, @purchaseCommitmentDesc, @eventDesc, @eventDateTime",
                new SqlParameter("userId", model.UserId),
                new SqlParameter("minimumChargeOnRial", (object)model.MinimumChargeOnRial ?? DBNull.Value),
                new SqlParameter("purchaseCommitmentDesc", (object)model.PurchaseCommitmentDesc ?? DBNull.Value),
                new SqlParameter("eventDesc", (object)model.EventDesc ?? DBNull.Value),
                new SqlParameter("eventDateTime", (object)model.EventDateTime ?? DBNull.Value));
        }

        public IEnumerable<DailyTotalChargeAmountList> DailyTotalChargeAmountList(DateTime start, DateTime end)
        {
            return context.Database.SqlQuery<DailyTotalChargeAmountList>("dbo.uspUsers_DailyTotalChargeAmountList @start, @end",
                new SqlParameter("start", start), new SqlParameter("end", end)).ToList();
        }

        /// <summary>
        /// Writes only the user's HidingToDate and returns the number of rows written; 0 when the
        /// user does not exist.
        /// </summary>
        public int SetHidingDateOnVipUser(User user)
        {
            // Find returns the copy the context already tracks when there is one, and queries the
            // database otherwise.
            var storedUser = context.Users.Find(user.ID);
            if (storedUser == null)
                return 0;

            // The passed user only carries the ID and HidingToDate; it is never attached.
            storedUser.HidingToDate = user.HidingToDate;
            // When the date already equals the stored one, nothing is marked changed and
            // SaveChanges returns 0, unless other changes are pending.
            return context.SaveChanges();
        }

        public bool AddOrUpdateUserAllowedLoginNumbers(int userId, string numbers)
        {
            return RunUserProcedure("dbo.uspUsers_AddOrUpdateUserAllowedLoginNumbers", false,
                new SqlParameter("userId", userId), new SqlParameter("numbers", (object)numbers ?? DBNull.Value));
        }

        public void InsertTestSmsNumber(string number)
        {
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                "dbo.uspUsers_InsertTestSmsNumber @number", new SqlParameter("number", (object)number ?? DBNull.Value));
        }

        public int GetObnerexLastGeneratedCustomerCode()
        {
            // With no other parameters, the command is only the procedure name followed by
            // "@result out".
            return RunUserProcedure("dbo.uspUsers_GetObnerexLastGeneratedCustomerCode", 0);
        }

        /// <summary>
        /// Runs a procedure that takes the given parameters in their order and answers through
        /// @result out; resultSeed only fixes the type of @result. The procedure must set it, or
        /// the cast of DBNull throws.
        /// </summary>
        private T RunUserProcedure<T>(string procedure, T resultSeed, params SqlParameter[] parameters)
        {
            // Example: for UserHasValidNumberOption the seed false makes @result a bit output. Its
            // one parameter, userId, gives the command "dbo.uspUsers_UserHasValidNumberOption
            // @userId, @result out".
            var resultParameter = new SqlParameter { ParameterName = "result", Value = resultSeed, Direction = ParameterDirection.Output };
            // Parameters are passed by position, so their order must match the procedure's, and
            // @result always goes last.
            var names = parameters.Select(p => "@" + p.ParameterName).Concat(new[] { "@result out" });
            // The SqlParameter array is widened to object[] to fit the params argument of
            // ExecuteSqlCommand. No transaction is opened, for writes as well as reads.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction,
                procedure + " " + string.Join(", ", names), parameters.Concat(new[] { resultParameter }).ToArray<object>());
            // Unboxing needs the output's runtime type to match T exactly: a bit gives bool and an
            // int gives int.
            return (T)resultParameter.Value;
        }

        /// <summary>
        /// The user ids as @userIds, a dbo.IntegerArrayTableType table-valued parameter with its
        /// single Id column.
        /// </summary>
        private static SqlParameter UserIdsTableParameter(IEnumerable<int> userIds)
        {
            // A single Id column matches dbo.IntegerArrayTableType. An empty list gives a table
            // with no rows, and repeated ids stay as separate rows.
            var table = new DataTable();
            table.Columns.Add("Id", typeof(int));
            foreach (var id in userIds)
            {
                table.Rows.Add(id);
            }

            return new SqlParameter
            {
                ParameterName = "userIds",
                SqlDbType = SqlDbType.Structured,
                Value = table,
                TypeName = "dbo.IntegerArrayTableType"
            };
        }
    }
}
