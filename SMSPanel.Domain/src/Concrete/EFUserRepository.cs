/*
 * Keeps the panel's users together with their aspnet_Users and aspnet_Membership accounts, using
 * the context that the EFRepository base holds. Plain lookups and the few in-place edits go
 * through the context's sets. Procedure calls use Database.SqlQuery for rows and ExecuteSqlCommand
 * with output parameters for single answers, with bit answers going through
 * ExecuteResultProcedure; only the dashboard reads through Dapper on its own connection. Name and
 * email matches lower the input and compare it with the stored lowered columns. Paged lists report
 * their total either through an output parameter read after the rows or from the first row's
 * count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Helpers;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// Panel users and their membership records. Plain lookups go through the context's sets;
    /// the rest runs through the dbo.uspUsers_ procedures. The members from GetProductTemplatePrice
    /// on are in EFUserRepository.Part2.cs.
    /// </summary>
    public partial class EFUserRepository : EFRepository<User>, IUserRepository
    {
        public EFUserRepository(ISmsPanelContext smsPanelContext)
            : base(smsPanelContext)
        {
        }

        public List<int> GetUsersForSendMonitioring()
        {
            // One int per row, in the order the procedure returns them.
            return context.Database.SqlQuery<int>("dbo.uspUsers_GetUsersForSendMonitioring").ToList();
        }

        public IEnumerable<UserList> List(int? userId, int? registerStatus, int pageNumber, int pageSize, string query, string filterUserName, out int totalRecordsCount)
        {
            // The output is seeded with 0 so it is typed int, and it stays 0 until the rows have
            // been read.
            var totalRecordsCountPrm = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = ParameterDirection.Output };

            // Missing ids go as NULL, but both text filters go trimmed and never as NULL: null
            // becomes "", and "  ali " becomes "ali".
            var result = context.Database.SqlQuery<UserList>(
                "dbo.uspUsers_List @userId, @registerStatus, @pageNumber, @pageSize, @query, @filterUserName, @totalRecordsCount out",
                new SqlParameter { ParameterName = "userId", Value = (object)userId ?? DBNull.Value },
                new SqlParameter { ParameterName = "registerStatus", Value = (object)registerStatus ?? DBNull.Value },
                new SqlParameter { ParameterName = "pageNumber", Value = pageNumber },
                new SqlParameter { ParameterName = "pageSize", Value = pageSize },
                new SqlParameter { ParameterName = "query", Value = (query ?? string.Empty).Trim() },
                new SqlParameter { ParameterName = "filterUserName", Value = (filterUserName ?? string.Empty).Trim() },
                totalRecordsCountPrm).ToList();

            // The output is readable only after the rows have been read.
            totalRecordsCount = (int)totalRecordsCountPrm.Value;
            return result;
        }

        public IEnumerable<UserList> AdvancedList(int? userId, int? registerStatus, int pageNumber, int pageSize, string query, string filterUserName, int filterProductId, int filterUserType, int filterTariffCategoryId, int filterTariffId, int filterUserStatus, int filterExpireStatus, int filterFindMethod, DateTime? filterStartDate, DateTime? filterEndDate, int specialType, out int totalRecordsCount)
        {
            var totalRecordsCountPrm = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = ParameterDirection.Output };

            // The two dates carry an explicit DateTime type, so a missing date reaches the
            // procedure as a typed NULL. The int filters, 0 included, pass through unchanged.
            var result = context.Database.SqlQuery<UserList>(
                "dbo.uspUsers_AdvancedList @userId, @registerStatus, @pageNumber, @pageSize, @query, @filterUserName, @filterProductId, @filterUserType, @filterTariffCategoryId, @filterTariffId, @filterUserStatus, @filterExpireStatus, @filterFindMethod, @filterStartDate, @filterEndDate, @specialType, @totalRecordsCount out",
                new SqlParameter { ParameterName = "userId", Value = (object)userId ?? DBNull.Value },
                new SqlParameter { ParameterName = "registerStatus", Value = (object)registerStatus ?? DBNull.Value },
                new SqlParameter { ParameterName = "pageNumber", Value = pageNumber },
                new SqlParameter { ParameterName = "pageSize", Value = pageSize },
                new SqlParameter { ParameterName = "query", Value = (query ?? string.Empty).Trim() },
                new SqlParameter { ParameterName = "filterUserName", Value = (filterUserName ?? string.Empty).Trim() },
                new SqlParameter { ParameterName = "filterProductId", Value = filterProductId },
                new SqlParameter { ParameterName = "filterUserType", Value = filterUserType },
                new SqlParameter { ParameterName = "filterTariffCategoryId", Value = filterTariffCategoryId },
                new SqlParameter { ParameterName = "filterTariffId", Value = filterTariffId },
                new SqlParameter { ParameterName = "filterUserStatus", Value = filterUserStatus },
                new SqlParameter { ParameterName = "filterExpireStatus", Value = filterExpireStatus },
                new SqlParameter { ParameterName = "filterFindMethod", Value = filterFindMethod },
                new SqlParameter { ParameterName = "filterStartDate", SqlDbType = SqlDbType.DateTime, Value = (object)filterStartDate ?? DBNull.Value },
                new SqlParameter { ParameterName = "filterEndDate", SqlDbType = SqlDbType.DateTime, Value = (object)filterEndDate ?? DBNull.Value },
                new SqlParameter { ParameterName = "specialType", Value = specialType },
                totalRecordsCountPrm).ToList();

            // As in List, the total is valid only after ToList has drained the rows.
            totalRecordsCount = (int)totalRecordsCountPrm.Value;
            return result;
        }

        public User GetUserByUinqueID(Guid guid)
        {
            // Same lookup as GetByAspnetUserId; the result is null when no user carries the
            // membership id.
            return context.Users.FirstOrDefault(x => x.aspnet_Users_ID == guid);
        }

        public aspnet_Users GetAspNetUserByUinqueID(Guid guid)
        {
            // This finds the account row itself; the result is null when no account has the id.
            return context.aspnet_Users.FirstOrDefault(x => x.UserId == guid);
        }

        /// <summary>
        /// The lines assigned to the user's parent.
        /// </summary>
        public IEnumerable<SMSLine> ParentSMSLines(int userId)
        {
            // Example: for user 5 whose parent is 2, a line qualifies when some UserLines row
            // links it to owner 2. A user id with no matching user yields an empty list, and the
            // whole filter runs as one SQL query.
            return context.SMSLines
                          .Where(l => context.UserLines.Any(x => x.SMSLines_ID == l.ID &&
                                                                 context.Users.Any(u => u.ID == userId && u.Users_ID == x.Users_ID_Owner)))
                          .ToList();
        }

        public void AutoChangeUserTariffByCharge(User user, decimal amount)
        {
            // No TransactionalBehavior is given, so EF's default wraps this call in a transaction,
            // unlike the other procedure calls here. The amount is typed as decimal(19,4).
            context.Database.ExecuteSqlCommand("dbo.uspUsers_AutoChangeUserTariffByCharge @userId, @amount",
                new SqlParameter { ParameterName = "userId", Value = user.ID },
                new SqlParameter { ParameterName = "amount", SqlDbType = SqlDbType.Decimal, Precision = 19, Scale = 4, Value = amount });
        }

        /// <summary>
        /// The account whose user name or email is userEmail and whose mobile is mobileAlias.
        /// </summary>
        public aspnet_Users FindByUserNameAndEmailAndMobile(string userEmail, string mobileAlias)
        {
            // A null email becomes "", so it can match only accounts whose stored lowered name or
            // email is empty.
            var lowered = (userEmail ?? string.Empty).ToLower();
            // MobileAlias is compared exactly as passed, while the user name and email are
            // compared in lowered form.
            return context.aspnet_Users.FirstOrDefault(x => x.MobileAlias == mobileAlias &&
                                                            (x.LoweredUserName == lowered || x.aspnet_Membership.LoweredEmail == lowered));
        }

        public aspnet_Users FindByMobileAlias(string mobileNumber)
        {
            // There is no ordering, so when more than one account has the alias, which one comes
            // back is not fixed.
            return context.aspnet_Users.FirstOrDefault(x => x.MobileAlias == mobileNumber);
        }

        public IEnumerable<aspnet_UsersList> GetUserListByMobileNumber(string mobileAlias, string domainName)
        {
            // Nulls go to the procedure as empty strings, not as NULL.
            return context.Database.SqlQuery<aspnet_UsersList>("dbo.uspUsers_GetUserListByMobileNumber @mobileAlias, @domainName",
                new SqlParameter { ParameterName = "mobileAlias", Value = mobileAlias ?? string.Empty },
                new SqlParameter { ParameterName = "domainName", Value = domainName ?? string.Empty }).ToList();
        }

        public void UpdateUserMobile(string userName, string mobileAlias)
        {
            // userName must not be null, and Single throws unless exactly one account has the
            // lowered name.
            var lowered = userName.ToLower();
            var aspnetUser = context.aspnet_Users.Single(x => x.LoweredUserName == lowered);
            aspnetUser.MobileAlias = mobileAlias;
            // This saves every pending change on the shared context, not only the alias.
            context.SaveChanges();
        }

        /// <summary>
        /// Writes the user's ___UserName and ___Email to the membership account of the user.
        /// </summary>
        public void UpdateUserNameAndEmail(User user)
        {
            // Include loads the membership row together with the account so its email can be set.
            // Single throws unless exactly one account has the id.
            var aspnetUser = context.aspnet_Users.Include(x => x.aspnet_Membership).Single(x => x.UserId == user.aspnet_Users_ID);
            aspnetUser.UserName = user.___UserName;
            // ___UserName must not be null, or ToLower throws, whereas a null ___Email only leaves
            // LoweredEmail null.
            aspnetUser.LoweredUserName = user.___UserName.ToLower();
            aspnetUser.aspnet_Membership.Email = user.___Email;
            aspnetUser.aspnet_Membership.LoweredEmail = user.___Email?.ToLower();
            context.SaveChanges();
        }

        /// <summary>
        /// The owner of the domain.
        /// </summary>
        public User GetUserByDomain(string domain)
        {
            // Users and domains are joined in one query; the result is null when no domain row has
            // the name.
            return context.Users.FirstOrDefault(u => context.Domains.Any(d => d.DomainName == domain && d.Users_ID_Owner == u.ID));
        }

        public aspnet_Membership GetAspNetMembershipByUniqueId(Guid userId)
        {
            return context.aspnet_Membership.FirstOrDefault(x => x.UserId == userId);
        }

        public User GetUserByAspnetUserName(string userName)
        {
            // This delegates with tracking on, so the returned user can be changed and saved
            // through the context.
            return GetByUserName(userName);
        }

        public User GetByUserName(string userName, bool noTracking = false)
        {
            // A null userName throws here.
            var lowered = userName.ToLower();
            // With noTracking the user is not attached, so later SaveChanges calls do not write
            // changes made to it.
            var users = noTracking ? context.Users.AsNoTracking() : context.Users;
            return users.FirstOrDefault(x => x.aspnet_User.LoweredUserName == lowered);
        }

        public new bool Delete(int id)
        {
            // The new modifier hides the base Delete, so a caller holding an EFRepository<User>
            // reference runs the base method instead of this procedure.
            return ExecuteResultProcedure("dbo.uspUsers_Delete @userId, @result out", true, new SqlParameter { ParameterName = "userId", Value = id });
        }

        public bool IsDeletable(int id)
        {
            return ExecuteResultProcedure("dbo.uspUsers_IsDeletable @userId, @result out", false, new SqlParameter { ParameterName = "userId", Value = id });
        }

        public bool UserExistInChildren(int parentUserId, int childUserId)
        {
            return ExecuteResultProcedure("dbo.uspUsers_UserExistInChildren @parentUserId, @childUserId, @result out", false,
                new SqlParameter { ParameterName = "parentUserId", Value = parentUserId },
                new SqlParameter { ParameterName = "childUserId", Value = childUserId });
        }

        public int GetOnlineMembersCount(int id)
        {
            // The output is seeded with 0 so it is typed int; the procedure must set it, or the
            // cast fails.
            var resultPrm = new SqlParameter { ParameterName = "result", Value = 0, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspUsers_GetOnlineMembersCount @userId, @result out",
                new SqlParameter { ParameterName = "userId", Value = id }, resultPrm);
            return (int)resultPrm.Value;
        }

        public string GetUserExceptInvalidWords(int id)
        {
            // Size -1 makes the output nvarchar(max). It starts as DBNull, and a NULL answer comes
            // back as null through the as cast.
            var wordsPrm = new SqlParameter { ParameterName = "words", SqlDbType = SqlDbType.NVarChar, Size = -1, Value = DBNull.Value, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspUsers_GetUserExceptInvalidWords @userId, @words out",
                new SqlParameter { ParameterName = "userId", Value = id }, wordsPrm);
            return wordsPrm.Value as string;
        }

        public bool UserExceptInvalidWordsInsert(int id, int userIdCreator, string words, string creatorIp)
        {
            // A null words or creatorIp goes to the procedure as an empty string.
            return ExecuteResultProcedure("dbo.uspUsers_UserExceptInvalidWordsInsert @userId, @userIdCreator, @words, @creatorIp, @result out", true,
                new SqlParameter { ParameterName = "userId", Value = id },
                new SqlParameter { ParameterName = "userIdCreator", Value = userIdCreator },
                new SqlParameter { ParameterName = "words", Value = words ?? string.Empty },
                new SqlParameter { ParameterName = "creatorIp", Value = creatorIp ?? string.Empty });
        }

        /// <summary>
        /// The counters come from the procedure; LoggedInUser is the user itself.
        /// </summary>
        public AdminDashboard GetManagementDashboardReports(int userId)
        {
            AdminDashboard result;
            // Dapper runs on a separate connection taken from Helper and disposed when the block
            // ends, outside the EF context and any transaction it has open.
            using (var cn = Helper.GetSmsPanelSqlDbConnection())
            {
                // The anonymous object becomes @userId. When the procedure returns no row, a new
                // AdminDashboard with default counters takes its place.
                result = cn.QueryFirstOrDefault<AdminDashboard>("dbo.uspUsers_GetManagementDashboardReports", new { userId },
                             commandType: CommandType.StoredProcedure, commandTimeout: Helper.SqlCommandTimeout) ?? new AdminDashboard();
            }

            // The user is loaded through the base's GetByID after the Dapper connection has
            // closed.
            result.LoggedInUser = GetByID(userId);
            return result;
        }

        public bool GetTariffPriceRange(int userId, out decimal minTariffAmount, out decimal maxTariffAmount)
        {
            // Both amounts are typed decimal(19,4) and start as DBNull, so the procedure can leave
            // them NULL.
            var minPrm = new SqlParameter { ParameterName = "minTariffAmount", SqlDbType = SqlDbType.Decimal, Precision = 19, Scale = 4, Value = DBNull.Value, Direction = ParameterDirection.Output };
            var maxPrm = new SqlParameter { ParameterName = "maxTariffAmount", SqlDbType = SqlDbType.Decimal, Precision = 19, Scale = 4, Value = DBNull.Value, Direction = ParameterDirection.Output };
            // The output is seeded with false so @result is typed bit.
            var resultPrm = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspUsers_GetTariffPriceRange @userId, @minTariffAmount out, @maxTariffAmount out, @result out",
                new SqlParameter { ParameterName = "userId", Value = userId }, minPrm, maxPrm, resultPrm);

            // A user with no range gets NULL amounts, read as 0.
            minTariffAmount = (minPrm.Value as decimal?) ?? 0M;
            maxTariffAmount = (maxPrm.Value as decimal?) ?? 0M;
            // Unlike the amounts, @result has no NULL fallback, so the procedure must set it.
            return (bool)resultPrm.Value;
        }

        /// <summary>
        /// An empty message means the user passed validation.
        /// </summary>
        public string GetValidateUserMessage(int id)
        {
            // Size 1000 caps the returned message at that many characters.
            var messagePrm = new SqlParameter { ParameterName = "message", Size = 1000, Value = string.Empty, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspUsers_GetValidateUserMessage @userId, @message out",
                new SqlParameter { ParameterName = "userId", Value = id }, messagePrm);
            // A NULL message comes back as DBNull, which the as cast turns into null and ?? turns
            // into "".
            return messagePrm.Value as string ?? string.Empty;
        }

        /// <summary>
        /// True when another user (not id) already has the email.
        /// </summary>
        public bool CheckDuplicateEmail(int id, string email)
        {
            // Leaving out id lets a user keep its own email while being edited. A null email is
            // checked as "" against the lowered emails.
            var lowered = (email ?? string.Empty).ToLower();
            return context.Users.Any(x => x.ID != id && x.aspnet_User.aspnet_Membership.LoweredEmail == lowered);
        }

        /// <summary>
        /// True when another user (not id) already has the user name.
        /// </summary>
        public bool CheckDuplicateUserName(int id, string userName)
        {
            // Example: user 7 renaming to "Ali" counts as a duplicate only when another user's
            // lowered name is "ali".
            var lowered = (userName ?? string.Empty).ToLower();
            return context.Users.Any(x => x.ID != id && x.aspnet_User.LoweredUserName == lowered);
        }

        public bool IsValidUserLoginIP(int userId, string ip)
        {
            // A null ip goes to the procedure as "", not as NULL.
            return ExecuteResultProcedure("dbo.uspUsers_IsValidUserLoginIP @userId, @ip, @result out", false,
                new SqlParameter { ParameterName = "userId", Value = userId },
                new SqlParameter { ParameterName = "ip", Value = ip ?? string.Empty });
        }

        public bool IsValidUserWebServiceIP(int userId, string ip)
        {
            return ExecuteResultProcedure("dbo.uspUsers_IsValidUserWebServiceIP @userId, @ip, @result out", false,
                new SqlParameter { ParameterName = "userId", Value = userId },
                new SqlParameter { ParameterName = "ip", Value = ip ?? string.Empty });
        }

        public IEnumerable<string> GetUserMobileNumbersForAnnouncement(int id, UserType? userType, int? tariffCategoryId, int? tariffId, UserStatus? userStatus, int? expireStatus)
        {
            // Enum filters go as their int values, and every missing filter goes as a NULL typed
            // Int.
            return context.Database.SqlQuery<string>(
                "dbo.uspUsers_GetUserMobileNumbersForAnnouncement @userId, @userType, @tariffCategoryId, @tariffId, @userStatus, @expireStatus",
                new SqlParameter { ParameterName = "userId", Value = id },
                new SqlParameter { ParameterName = "userType", SqlDbType = SqlDbType.Int, Value = userType.HasValue ? (object)(int)userType.Value : DBNull.Value },
                new SqlParameter { ParameterName = "tariffCategoryId", SqlDbType = SqlDbType.Int, Value = (object)tariffCategoryId ?? DBNull.Value },
                new SqlParameter { ParameterName = "tariffId", SqlDbType = SqlDbType.Int, Value = (object)tariffId ?? DBNull.Value },
                new SqlParameter { ParameterName = "userStatus", SqlDbType = SqlDbType.Int, Value = userStatus.HasValue ? (object)(int)userStatus.Value : DBNull.Value },
                new SqlParameter { ParameterName = "expireStatus", SqlDbType = SqlDbType.Int, Value = (object)expireStatus ?? DBNull.Value }).ToList();
        }

        public IEnumerable<User> UsersList()
        {
            // The DbSet is returned typed as IEnumerable, so any filtering by the caller runs in
            // memory after enumeration has loaded every user.
            return context.Users;
        }

        /// <summary>
        /// The direct sub-users of the user.
        /// </summary>
        public IEnumerable<UserIdNameList> GetChildren(int userId)
        {
            // The rows are not tracked and are ordered by user name; only the id and name leave
            // the database.
            return context.Users.AsNoTracking()
                          .Where(x => x.Users_ID == userId)
                          .OrderBy(x => x.aspnet_User.UserName)
                          .Select(x => new UserIdNameList { UserId = x.ID, UserName = x.aspnet_User.UserName })
                          .ToList();
        }

        public int GetTopParent(int userId)
        {
            // The output is seeded with 0 so it is typed int.
            var resultPrm = new SqlParameter { ParameterName = "result", Value = 0, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspUsers_GetTopParent @userId, @result out",
                new SqlParameter { ParameterName = "userId", Value = userId }, resultPrm);
            return (int)resultPrm.Value;
        }

        public IEnumerable<UserParentOrderedList> GetParents(int userId, bool includeSelf)
        {
            // The rows come back in the procedure's order, and includeSelf goes as a bit.
            return context.Database.SqlQuery<UserParentOrderedList>("dbo.uspUsers_GetParents @userId, @includeSelf",
                new SqlParameter { ParameterName = "userId", Value = userId },
                new SqlParameter { ParameterName = "includeSelf", Value = includeSelf }).ToList();
        }

        public int GetUserLevelNo(int parentUserId, int childUserId)
        {
            // The output is seeded with 0 so it is typed int.
            var resultPrm = new SqlParameter { ParameterName = "result", Value = 0, Direction = ParameterDirection.Output };
            context.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, "dbo.uspUsers_GetUserLevelNo @parentUserId, @childUserId, @result out",
                new SqlParameter { ParameterName = "parentUserId", Value = parentUserId },
                new SqlParameter { ParameterName = "childUserId", Value = childUserId }, resultPrm);
            return (int)resultPrm.Value;
        }

        /// <summary>
        /// Every row repeats the full count, so the first row gives the total.
        /// </summary>
        public IEnumerable<UserOperationReport> UserOperationReport(int userId, string userNameFilter, DateTime startDateTime, DateTime endDateTime, int pageIndex, int pageSize, out int totalRecordsCount)
        {
            // This procedure has no output count; the total comes with each row instead.
            var result = context.Database.SqlQuery<UserOperationReport>(
                "dbo.uspUsers_UserOperationReport @userId, @userNameFilter, @startDateTime, @endDateTime, @pageIndex, @pageSize",
                new SqlParameter { ParameterName = "userId", Value = userId },
                new SqlParameter { ParameterName = "userNameFilter", Value = (userNameFilter ?? string.Empty).Trim() },
                new SqlParameter { ParameterName = "startDateTime", Value = startDateTime },
                new SqlParameter { ParameterName = "endDateTime", Value = endDateTime },
                new SqlParameter { ParameterName = "pageIndex", Value = pageIndex },
                new SqlParameter { ParameterName = "pageSize", Value = pageSize }).ToList();

            // An empty page, for example one past the end, has no first row and gives a total of
            // 0.
            totalRecordsCount = result.Select(x => x.TotalRecordsCount).FirstOrDefault();
            return result;
        }

        /// <summary>
        /// Both are null when no account has the user name.
        /// </summary>
        public void GetPasswordAndSalt(string userName, out string password, out string passwordSalt)
        {
            // A null userName throws here.
            var lowered = userName.ToLower();
            // The rows are not tracked, and only the two columns are read.
            var membership = context.aspnet_Membership.AsNoTracking()
                                    .Where(x => x.aspnet_Users.LoweredUserName == lowered)
                                    .Select(x => new { x.Password, x.PasswordSalt })
                                    .FirstOrDefault();
            password = membership?.Password;
            passwordSalt = membership?.PasswordSalt;
        }

        /// <summary>
        /// The unit price of the tariff of the user's product.
        /// </summary>
        public decimal GetUserTariffUnitPrice(int userId)
        {
            // FirstOrDefault on the projected decimal gives 0 when no user has the id.
            return context.Users.Where(x => x.ID == userId).Select(x => x.ProductData.Tariff.UnitPrice).FirstOrDefault();
        }

        public IEnumerable<User> EmployeeList(int userId, int parentuserId)
        {
            // Users.SqlQuery builds tracked User entities, so the procedure's columns must cover
            // the User mapping.
            return context.Users.SqlQuery("dbo.uspUsers_EmployeeList @userId, @parentUserId",
                new SqlParameter { ParameterName = "userId", Value = userId },
                new SqlParameter { ParameterName = "parentUserId", Value = parentuserId }).ToList();
        }

        public bool DoBulkAssignResponsiblePosts(int userId, string clientIds, int employeePostId, CartableProcessType activityType, CartableAssignType assignType)
        {
            // clientIds goes as one string, "" when it is null, and the two enums go as their int
            // values.
            return ExecuteResultProcedure("dbo.uspUsers_DoBulkAssignResponsiblePosts @userId, @clientIds, @employeePostId, @activityType, @assignType, @result out", true,
                new SqlParameter { ParameterName = "userId", Value = userId },
                new SqlParameter { ParameterName = "clientIds", Value = clientIds ?? string.Empty },
                new SqlParameter { ParameterName = "employeePostId", Value = employeePostId },
                new SqlParameter { ParameterName = "activityType", Value = (int)activityType },
                new SqlParameter { ParameterName = "assignType", Value = (int)assignType });
        }

        /// <summary>
        /// Every row repeats the full count, so the first row gives the total.
        /// </summary>
        public IEnumerable<UserLinePaymentReport> UserLinePaymentReport(int userId, string query, DateTime startDateTime, DateTime endDateTime, int pageIndex, int pageSize, out int totalRecordsCount)
        {
            var result = context.Database.SqlQuery<UserLinePaymentReport>(
                "dbo.uspUsers_UserLinePaymentReport @userId, @query, @startDateTime, @endDateTime, @pageIndex, @pageSize",
                new SqlParameter { ParameterName = "userId", Value = userId },
                new SqlParameter { ParameterName = "query", Value = (query ?? string.Empty).Trim() },
                new SqlParameter { ParameterName = "startDateTime", Value = startDateTime },
                new SqlParameter { ParameterName = "endDateTime", Value = endDateTime },
                new SqlParameter { ParameterName = "pageIndex", Value = pageIndex },
                new SqlParameter { ParameterName = "pageSize", Value = pageSize }).ToList();

            // The total is 0 when the page is empty.
            totalRecordsCount = result.Select(x => x.TotalRecordsCount).FirstOrDefault();
            return result;
        }

        public IEnumerable<EmployeeRankingByCustomerList> GetEmployeeRankingByCustomers(int id)
        {
            return context.Database.SqlQuery<EmployeeRankingByCustomerList>("dbo.uspUsers_GetEmployeeRankingByCustomers @userId",
                new SqlParameter { ParameterName = "userId", Value = id }).ToList();
        }

        /// <summary>
        /// Through dbo.uspTransactions_GetUserCredit, as Helper.GetUserCredit calls it.
        /// </summary>
        public decimal GetUserCredit(int userId)
        {
            // This delegates to Helper and does not go through this repository's context.
            return Helper.GetUserCredit(userId);
        }

        /// <summary>
        /// The ids of the direct sub-users of the user.
        /// </summary>
        public IEnumerable<int> GetChildrenIds(int userId)
        {
            // There is no AsNoTracking, but only ids are projected, so nothing is tracked.
            return context.Users.Where(x => x.Users_ID == userId).Select(x => x.ID).ToList();
        }

        public IEnumerable<UserInExpireStateList> GetUsersInExpireState(int id)
        {
            return context.Database.SqlQuery<UserInExpireStateList>("dbo.uspUsers_GetUsersInExpireState @userId",
                new SqlParameter { ParameterName = "userId", Value = id }).ToList();
        }

        /// <summary>
        /// Runs a procedure whose last parameter is the bit @result out and returns it. Writes run
        /// in a transaction; checks do not.
        /// </summary>
        private bool ExecuteResultProcedure(string sql, bool isWrite, params SqlParameter[] parameters)
        {
            // The output is seeded with false so it is a bit that casts back to bool. The
            // procedure must set it, since DBNull would fail the cast.
            var resultPrm = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };
            // EnsureTransaction opens a transaction for writes when none is active.
            context.Database.ExecuteSqlCommand(isWrite ? TransactionalBehavior.EnsureTransaction : TransactionalBehavior.DoNotEnsureTransaction,
                sql, parameters.Concat(new[] { resultPrm }).ToArray<object>());
            return (bool)resultPrm.Value;
        }
    }
}
