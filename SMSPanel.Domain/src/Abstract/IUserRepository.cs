/*
 * Defines the storage contract for user accounts on top of IRepository<User>. It covers lookups by
 * user name, domain, mobile alias, national code and GUID, plus the parent/child user hierarchy,
 * duplicate and IP checks, tariff and credit figures, approval of service-line patterns, and VIP
 * and special-user reports. Paged reports return one page and pass the overall count back through
 * an out parameter. Some calls work with the aspnet_Users and aspnet_Membership records alongside
 * the domain User.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IUserRepository : IRepository<User>
    {
        List<int> GetUsersForSendMonitioring();

        /// <summary>
        /// Uses the same paging shape as the line listings: pageNumber and pageSize pick the page,
        /// and totalRecordsCount returns the count across all pages.
        /// </summary>
        IEnumerable<UserList> List(int? userId, int? registerStatus, int pageNumber, int pageSize, string query, string filterUserName, out int totalRecordsCount);

        /// <summary>
        /// Extends List with int-coded filters and an optional date range. filterStartDate and
        /// filterEndDate are nullable, but none of the filter int arguments has a default, so every
        /// one must be passed.
        /// </summary>
        IEnumerable<UserList> AdvancedList(int? userId, int? registerStatus, int pageNumber, int pageSize, string query, string filterUserName, int filterProductId, int filterUserType, int filterTariffCategoryId, int filterTariffId, int filterUserStatus, int filterExpireStatus, int filterFindMethod, DateTime? filterStartDate, DateTime? filterEndDate, int specialType, out int totalRecordsCount);

        User GetUserByUinqueID(Guid guid);

        aspnet_Users GetAspNetUserByUinqueID(Guid guid);

        IEnumerable<SMSLine> ParentSMSLines(int userId);

        void AutoChangeUserTariffByCharge(User user, decimal amount);

        aspnet_Users FindByUserNameAndEmailAndMobile(string userEmail, string mobileAlias);

        aspnet_Users FindByMobileAlias(string mobileNumber);

        IEnumerable<aspnet_UsersList> GetUserListByMobileNumber(string mobileAlias, string domainName);

        void UpdateUserMobile(string userName, string mobileAlias);

        void UpdateUserNameAndEmail(User user);

        User GetUserByDomain(string domain);

        aspnet_Membership GetAspNetMembershipByUniqueId(Guid userId);

        User GetUserByAspnetUserName(string userName);

        /// <summary>
        /// noTracking defaults to false, so a one-argument call passes false.
        /// </summary>
        User GetByUserName(string userName, bool noTracking = false);

        bool Delete(int id);

        bool IsDeletable(int id);

        bool UserExistInChildren(int parentUserId, int childUserId);

        int GetOnlineMembersCount(int id);

        string GetUserExceptInvalidWords(int id);

        bool UserExceptInvalidWordsInsert(int id, int userIdCreator, string words, string creatorIp);

        AdminDashboard GetManagementDashboardReports(int userId);

        /// <summary>
        /// Returns a success flag and hands the range back through two out decimals. These are
        /// assigned even when the flag is false, because C# requires out parameters to be set
        /// before a normal return.
        /// </summary>
        bool GetTariffPriceRange(int userId, out decimal minTariffAmount, out decimal maxTariffAmount);

        string GetValidateUserMessage(int id);

        bool CheckDuplicateEmail(int id, string email);

        bool CheckDuplicateUserName(int id, string userName);

        bool IsValidUserLoginIP(int userId, string ip);

        bool IsValidUserWebServiceIP(int userId, string ip);

        /// <summary>
        /// Every filter except id is nullable, and UserType? and UserStatus? let callers leave the
        /// enum filters unset instead of picking a member.
        /// </summary>
        IEnumerable<string> GetUserMobileNumbersForAnnouncement(int id, UserType? userType, int? tariffCategoryId, int? tariffId, UserStatus? userStatus, int? expireStatus);

        IEnumerable<User> UsersList();

        IEnumerable<UserIdNameList> GetChildren(int userId);

        int GetTopParent(int userId);

        /// <summary>
        /// includeSelf has no default, so every caller states whether userId itself appears in the
        /// returned ordered list.
        /// </summary>
        IEnumerable<UserParentOrderedList> GetParents(int userId, bool includeSelf);

        int GetUserLevelNo(int parentUserId, int childUserId);

        /// <summary>
        /// Unlike List, paging here uses pageIndex, and startDateTime and endDateTime are required,
        /// non-nullable values.
        /// </summary>
        IEnumerable<UserOperationReport> UserOperationReport(int userId, string userNameFilter, DateTime startDateTime, DateTime endDateTime, int pageIndex, int pageSize, out int totalRecordsCount);

        /// <summary>
        /// Returns nothing directly; both values come back only through the two out strings.
        /// </summary>
        void GetPasswordAndSalt(string userName, out string password, out string passwordSalt);

        decimal GetUserTariffUnitPrice(int userId);

        IEnumerable<User> EmployeeList(int userId, int parentuserId);

        /// <summary>
        /// clientIds is one string carrying several ids, and the two enum arguments select the
        /// cartable process type and the assignment type.
        /// </summary>
        bool DoBulkAssignResponsiblePosts(int userId, string clientIds, int employeePostId, CartableProcessType activityType, CartableAssignType assignType);

        IEnumerable<UserLinePaymentReport> UserLinePaymentReport(int userId, string query, DateTime startDateTime, DateTime endDateTime, int pageIndex, int pageSize, out int totalRecordsCount);

        IEnumerable<EmployeeRankingByCustomerList> GetEmployeeRankingByCustomers(int id);

        decimal GetUserCredit(int userId);

        IEnumerable<int> GetChildrenIds(int userId);

        IEnumerable<UserInExpireStateList> GetUsersInExpireState(int id);

        decimal GetProductTemplatePrice(int id);

        User GetByAspnetUserId(Guid userId);

        bool UserHasForceAccessToGetDelivery(int id);

        int GetUserIdByUserName(string userName);

        int GetTopParentLight(int userId);

        int ChangeUserAccountGatewayForHira(int userId);

        bool ClientIpIsInIran(string ip);

        bool UserHasValidNumberOption(int userId);

        bool AssignServiceLineToUserForWebService(int userId, string smsLineNumber);

        bool UserHasServiceLineForWebService(int userId, string smsLineNumber);

        bool DeleteServiceLineToUserForWebService(int userId, string smsLineNumber);

        RahyabRegisterNumber GetUserForCompleteRahyabLineInfo(int userId);

        IEnumerable<UserTraceInfoModel> GetUserTraceInfo(string username);

        string GetSlsProviceCode(string provinceName);

        bool UserIsInExceptedListForSendViaSimCard(int userId);

        bool UserRemoveFromSendSimCardExceptedList(int userId);

        bool UserAddToSendSimCardExceptedList(int userId);

        /// <summary>
        /// These three calls return strings as IList&lt;string&gt;, filtered by parentUserId. The
        /// first two also take fromDate, and the third takes no date.
        /// </summary>
        IList<string> GetNotActivedUsers(int parentUserId, DateTime fromDate);

        IList<string> GetUsersHaveNotPayment(int parentUserId, DateTime fromDate);

        IList<string> GetUsersHaveNotTransactionsInLastSixMonth(int parentUserId);

        bool IsUserHasReceivedGiftCredit(int userId);

        string GetUserServiceLineOrDefaultNumberForAnnouncement(int userId);

        bool AccessUserToNumPadQRSetting(int userId);

        bool AccessUserToSMSQRSetting(int userId);

        bool AccessUserToSMSTabSetting(int userId);

        string GetUserMobileAlias(int userId);

        IEnumerable<UserServiceLinePattern> GetUserPatterns(int userId);

        UserServiceLinePattern GetUserPatternById(int id);

        bool HasUserServiceLineNeedPatterns(int userId, string number);

        int AddUserWebServicePattern(UserServiceLinePattern pattern);

        IEnumerable<UserServiceLinePatternListModel> GetServiceLinePatterns(UserServiceLinePatternStatus status, string query, int pageIndex, int pageSize, out int totalRecordsCount);

        /// <summary>
        /// desc defaults to null, so callers may omit it.
        /// </summary>
        bool UpdateServiceLinePatternStatus(int patternId, UserServiceLinePatternStatus status, int approverId, string desc = null);

        int UpdateFirstStepServiceLinePatternStatus(int patternId, int approverId);

        int RemoveUserPatterns(int patternId);

        bool EditUserPattern(UserServiceLinePattern pattern);

        /// <summary>
        /// Takes the patterns as a System.Data DataTable plus a separate userId, and returns an
        /// int.
        /// </summary>
        int InsertUserWebServicePatterns(DataTable dt, int userId);

        int GetUserIdByNationalCode(string nationalCode);

        IEnumerable<int> GetMarketingChildUsers();

        IEnumerable<SpecialUsersInfoModel> GetSpecialUsersInfo(int pageNumber, int pageSize, DateTime fromDate, DateTime toDate, decimal chargeAmountFilter);

        IEnumerable<SpecialUsersInfoModel> GetSpecialUsersWhoDontAnyChargeInfo(int pageNumber, int pageSize, DateTime fromDate);

        IEnumerable<SpecialUsersInfoModel> GetUsersWhoUseSimCardAndDontHaveCandooServiceLine(int pageNumber, int pageSize);

        void InsertUsersWhoseWebServiceMessageContainLinks(int userId);

        IEnumerable<int> GetUsersIdRecentlyAdded(List<int> userIdList);

        /// <summary>
        /// Returns a dictionary keyed by user id, so each id maps to at most one name, and
        /// duplicate ids in userIdList cannot produce duplicate keys.
        /// </summary>
        IDictionary<int, string> GetUserNames(List<int> userIdList);

        /// <summary>
        /// Pages with pageSize and pageIndex and returns the full count through totalRecourd. The
        /// next three VIP calls take a List&lt;int&gt; of user ids instead of paging.
        /// </summary>
        IEnumerable<VIPUserInfoModel> GetVIPUserInformation_FristPart(int pageSize, int pageIndex, int sortBy, int subUser, DateTime from, DateTime to, string searchCondition, int userDisplayType, out int totalRecourd);

        IEnumerable<VIPUserTariffsDbModel> GetVIPUserInformation_SecoundPart(List<int> userId);

        IEnumerable<VIPUsersCommitment> GetVIPUsersCommitments(List<int> userId, bool fetchEvents);

        /// <summary>
        /// The first date range is required and the second is nullable, so a call can pass one
        /// range alone.
        /// </summary>
        IEnumerable<VIPUserChartDataModel> GetVIPUserChartData(List<int> userId, DateTime startDateTime1, DateTime endDateTime1, DateTime? startDateTime2, DateTime? endDateTime2);

        IEnumerable<int> GetUserIdListByUsernames(string[] usernames);

        void InsertVIPUserCommitment(VIPUsersCommitment model);

        IEnumerable<DailyTotalChargeAmountList> DailyTotalChargeAmountList(DateTime start, DateTime end);

        int SetHidingDateOnVipUser(User user);

        bool AddOrUpdateUserAllowedLoginNumbers(int userId, string numbers);

        void InsertTestSmsNumber(string number);

        int GetObnerexLastGeneratedCustomerCode();
    }
}
