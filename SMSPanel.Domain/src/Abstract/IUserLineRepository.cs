/*
 * Defines the storage contract for links between users and SMS lines, adding line-specific queries
 * and commands to IRepository<UserLine>. Paged listings return one page and report the full match
 * count through an out parameter. Lookups return UserLineInfo, UserLineList or BulkAssginLineInfo
 * projections, and most other calls are yes/no checks keyed by a user id plus a line number or id.
 * DoManageOnReceive returns the per-feature settings for an incoming message through out
 * parameters.
 */
using System.Collections.Generic;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface IUserLineRepository : IRepository<UserLine>
    {
        /// <summary>
        /// totalRecordsCount counts every match, not just the returned page, so a pager divides it
        /// by pageSize and rounds up: 45 matches at pageSize 20 give 3 pages.
        /// </summary>
        IEnumerable<UserLineList> List(int? userId, int pageNumber, int pageSize, string query, out int totalRecordsCount);

        IEnumerable<UserLineInfo> GetAssignableLines(int ownerUserId, int userId);

        /// <summary>
        /// allowReturnParentLines defaults to false, so a call that passes only userId gets false.
        /// </summary>
        IEnumerable<UserLineInfo> GetUserLines(int userId, bool allowReturnParentLines = false);

        IEnumerable<UserLineInfo> GetDedicatedUserLines(int userId, bool allowReturnDedicatedWithoutReceive);

        IEnumerable<UserLineInfo> GetDedicatedUserLinesByRoute(int userId, SMSPanel.Common.Enums.SMSRoutes smsRouteId);

        IEnumerable<UserLineList> AssginedLines(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount);

        int GetDedicatedUserLineCount(int userId);

        bool IsDeletable(int id);

        /// <summary>
        /// All editable fields go in one call. serviceLinePrice and lineSubjectId are nullable, and
        /// every other value-type argument must always be given.
        /// </summary>
        bool SaveUpdate(int id, UserLineAccessType accessType, bool isActive, bool isAssignable, bool isUseForCustomerClub, decimal? serviceLinePrice, string desc, int? lineSubjectId, int userIdLastChanger, string lastChangerIp, bool isService, bool isCommerical, string number);

        bool IsAssigned(int id);

        string GetValidateSenderNumberMessage(string number, int userId);

        bool SetUserDefaultNumber(int userId, string number);

        string GetAssignLineErrorMessage(int smsLineId, UserLineAccessType accessType);

        bool LineIsDedicated(int userId, string number);

        IEnumerable<BulkAssginLineInfo> GetDedicatedLinesForBulkAssginLine(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount);

        /// <summary>
        /// userLineIds arrives as one string holding several ids, the same shape that Delete and
        /// GetSlsSmsLineIdFromIds take.
        /// </summary>
        bool DoBulkAssginDedicatedLines(int userId, int parentUserId, string userLineIds, string ip);

        bool Delete(string ids);

        /// <summary>
        /// Each of the seven receive features gets a defineFor flag and a sender number. All except
        /// the email and push-URL transfers also get reply text, and the code reader gets two. The
        /// two transfers instead return target lists, and push-URL also returns an encoding flag.
        /// </summary>
        bool DoManageOnReceive(string fromNumber, string toNumber, string messageId, string receiveText,
            out int receiverLineOwnerUserId,
            out bool defineForSecretary, out bool defineForCodeReader, out bool defineForPoll,
            out bool defineForTransferEmail, out bool defineForTransferPushUrl,
            out bool defineForIntelligentSecretary, out bool defineForAddToPhoneBook,
            out string secretarySenderNumber, out string codeReaderSenderNumber, out string pollSenderNumber,
            out string transferEmailSenderNumber, out string transferPushUrlSenderNumber,
            out string intelligentSecretarySenderNumber, out string addToPhoneBookSenderNumber,
            out string secretaryReplyText, out string codeReaderFirstReplyText, out string codeReaderSecondReplyText,
            out string pollReplyText, out string intelligentSecretaryReplyText, out string addToPhoneBookReplyText,
            out string transferEmails, out string transferPushUrls, out bool transferPushUrlEncodeSmsContent);

        int? GetLineOwnerByNumber(string mobile, string number);

        IEnumerable<UserLineInfo> GetDedicatedServiceBaseUserLines(int userId);

        int GetServiceSmsLinePrice(int smsLineId, int userId);

        /// <summary>
        /// Overloaded with the method below, which finds the same line by smsLineId instead of by
        /// its number.
        /// </summary>
        UserLine GetServiceSmsLine(string lineNumber, int userId);

        UserLine GetServiceSmsLine(int smsLineId, int userId);

        IEnumerable<UserLineInfo> GetUserServiceLines(int userId);

        IEnumerable<UserLineInfo> GetUserBlackListSenders(int userId);

        bool CheckValidateServiceSmsLine(int userId, string number, out string message);

        void CheckForConfirmOrRejectCustomerClubContact(string lineNumber, string mobile, string keyword, out bool lineIsUseForCustomerClub);

        void AssignResellerPublicLineToUser(int resellerUserId, int userId);

        IEnumerable<UserLineList> GetUserLinesForDisplay(int userId);

        IEnumerable<BulkAssginLineInfo> GetSlsSmsLineIdFromIds(string ids);

        bool UserHasAccessToLine(int userId, string lineNumber);

        IEnumerable<UserLineInfo> GetDedicatedUserServiceLines(int userId);

        int GetLineOwnerUserId(string lineNumber);

        bool IsAssignedToThisUser(int smsLineId, int userId);

        int GetUserLineIdInsertedWithAdmin(string lineNumber);

        IEnumerable<string> GetUserLinesUseInSimcardSend(SimCardSmsProvider provider, int userId);
    }
}
