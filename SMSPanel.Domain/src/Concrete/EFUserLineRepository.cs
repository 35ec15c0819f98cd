/*
 * Reads and changes user-line rows, each tying an owner user (Users_ID_Owner) to an SMS line
 * (SMSLines_ID). Most methods call a dbo.uspUserLines_* stored procedure through the shared Entity
 * Framework context, and a few run LINQ directly over context.UserLines. Each procedure call
 * builds named SqlParameter objects and runs the command. It then copies the output parameters
 * into the return value or out arguments, and it reads them only after the command or the
 * materializing ToList has finished. Paged methods return one page and report the full match count
 * through an out argument, and every ExecuteSqlCommand except the one in
 * DoBulkAssginDedicatedLines passes TransactionalBehavior.EnsureTransaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using SMSPanel.Common.Enums;
using SMSPanel.Common.Extensions;
using SMSPanel.Domain.Abstract;
using SMSPanel.Domain.Enums;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// Repository for UserLine entities built on EFRepository&lt;UserLine&gt;. It declares no
    /// fields of its own and works only through the inherited context. It uses stored procedures
    /// for paged, filtered or multi-output work and LINQ for simple existence and lookup checks.
    /// </summary>
    public class EFUserLineRepository : EFRepository<UserLine>, IUserLineRepository
    {

        /// <summary>
        /// The context is handed to the base class only. Every method below reaches the database
        /// through the inherited context member, so all calls on one instance share that context.
        /// </summary>
        public EFUserLineRepository(ISmsPanelContext smsPanelContext) : base(smsPanelContext)
        {
        }

        /// <summary>
        /// Returns one page of user lines plus the number of matching rows across all pages. Paging
        /// and filtering by query happen inside the procedure; this method only forwards the values
        /// and collects the count.
        /// </summary>
        public IEnumerable<UserLineList> List(int? userId, int pageNumber, int pageSize, string query, out int totalRecordsCount)
        {
            var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId == null ? DBNull.Value : (object)userId };
            var paramPageNumber = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
            var paramPageSize = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            // A null search text is sent as an empty string, so callers may pass null and the
            // procedure never receives NULL for query.
            var paramQuery = new SqlParameter { ParameterName = "query", Value = query ?? string.Empty };
            // The starting 0 only gives the output parameter an int type, so the value read back
            // after the call can be cast to int.
            var paramTotalRecordsCount = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = ParameterDirection.Output };

            // userId may be null. A missing value is sent as SQL NULL, so how a null user is
            // treated depends on the stored procedure.
            var data = context.Database.SqlQuery<UserLineList>("dbo.uspUserLines_List @userId, @pageNumber, @pageSize, @query, @totalRecordsCount out", paramUserId, paramPageNumber, paramPageSize, paramQuery, paramTotalRecordsCount).ToList();
            // The count is read only after ToList above has consumed the whole result. SqlClient
            // fills output parameters once the reader is done, so reading earlier would still show
            // the starting 0.
            totalRecordsCount = (int)paramTotalRecordsCount.Value;

            return data;
        }

        /// <summary>
        /// Returns the user's lines as a materialized list. The allowReturnParentLines flag is
        /// forwarded unchanged, and its effect is decided by the procedure.
        /// </summary>
        public IEnumerable<UserLineInfo> GetUserLines(int userId, bool allowReturnParentLines = false)
        {
            var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId };
            var paramAllowReturnParentLines = new SqlParameter { ParameterName = "allowReturnParentLines", Value = allowReturnParentLines };

            return context.Database.SqlQuery<UserLineInfo>("dbo.uspUserLines_GetLines @userId, @allowReturnParentLines", paramUserId, paramAllowReturnParentLines).ToList();
        }

        public IEnumerable<UserLineInfo> GetAssignableLines(int ownerUserId, int userId)
        {
            var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId };
            var paramOwnerUserId = new SqlParameter { ParameterName = "ownerUserId", Value = ownerUserId };

            return context.Database.SqlQuery<UserLineInfo>("dbo.uspUserLines_GetAssignableLines @ownerUserId, @userId", paramOwnerUserId, paramUserId);
        }

        /// <summary>
        /// Whether a user line may be deleted is decided by the procedure and returned through a
        /// bit output parameter.
        /// </summary>
        public bool IsDeletable(int id)
        {
            var paramUserLineId = new SqlParameter { ParameterName = "userLineId", Value = id };
            // Value false types the output as bit. The cast at the end expects the procedure to
            // set it, because a NULL output arrives as DBNull.Value, which cannot be cast to bool.
            var paramResult = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspUserLines_IsDeletable @userLineId, @result out", paramUserLineId, paramResult);

            return (bool)paramResult.Value;
        }


        /// <summary>
        /// Updates one user line with all of its editable fields in a single procedure call and
        /// returns the procedure's result flag. A missing price or subject id goes as SQL NULL, and
        /// a null desc becomes an empty string. number and lastChangerIp are passed exactly as
        /// given.
        /// </summary>
        public bool SaveUpdate(int id, UserLineAccessType accessType, bool isActive, bool isAssignable, bool isUseForCustomerClub, decimal? serviceLinePrice, string desc, int? lineSubjectId, int userIdLastChanger, string lastChangerIp, bool isService, bool isCommerical, string number)
        {
            var paramId = new SqlParameter { ParameterName = "id", Value = id };
            // An enum value given to SqlParameter is sent as its underlying integer, so the
            // procedure receives the numeric access type.
            var paramAccessType = new SqlParameter { ParameterName = "accessType", Value = accessType };
            var paramIsActive = new SqlParameter { ParameterName = "isActive", Value = isActive };
            var paramIsAssignable = new SqlParameter { ParameterName = "isAssignable", Value = isAssignable };
            var paramIsUseForCustomerClub = new SqlParameter { ParameterName = "isUseForCustomerClub", Value = isUseForCustomerClub };
            // Example: a serviceLinePrice of null sends DBNull.Value, while 0m sends an actual
            // zero, so the procedure can tell a missing price from a price of zero.
            var paramServiceLinePrice = new SqlParameter { ParameterName = "serviceLinePrice", Value = serviceLinePrice == null ? DBNull.Value : (object)serviceLinePrice };
            var paramIsService = new SqlParameter { ParameterName = "isService", Value = isService };
            var paramIsCommerical = new SqlParameter { ParameterName = "isCommerical", Value = isCommerical };
            var paramNumber = new SqlParameter { ParameterName = "number", Value = number };
            var paramDesc = new SqlParameter { ParameterName = "desc", Value = (desc ?? string.Empty) };
            var paramLineSubjectId = new SqlParameter { ParameterName = "lineSubjectId", Value = lineSubjectId == null ? DBNull.Value : (object)lineSubjectId };
            var paramUserIdLastChanger = new SqlParameter { ParameterName = "userIdLastChanger", Value = userIdLastChanger };
            var paramLastChangerIP = new SqlParameter { ParameterName = "lastChangerIP", Value = lastChangerIp };
            var paramResult = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

            // In this text the @ names are passed to the procedure by position, so their order
            // must match the procedure's declared parameters. The order of the SqlParameter
            // arguments after the text does not matter because binding is by name.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspUserLines_Update @id, @accessType, @isActive, @isAssignable, @isUseForCustomerClub, @serviceLinePrice, @desc, @lineSubjectId, @userIdLastChanger, @lastChangerIP,@isService, @isCommerical,@number, @result out", paramId, paramAccessType, paramIsActive, paramIsAssignable, paramIsUseForCustomerClub, paramServiceLinePrice, paramDesc, paramLineSubjectId, paramUserIdLastChanger, paramLastChangerIP, paramIsService, paramIsCommerical, paramNumber, paramResult);

            return (bool)paramResult.Value;
        }

        /// <summary>
        /// True when at least one user line has UserLines_ID equal to the given id. Any is
        /// translated to an existence check in SQL, so no rows are loaded.
        /// </summary>
        public bool IsAssigned(int id)
        {
            return context.UserLines.Any(x => x.UserLines_ID == id);
        }

        /// <summary>
        /// Returns the user's dedicated lines with the flag forwarded unchanged. Like
        /// GetAssignableLines, the result is deferred and runs on enumeration.
        /// </summary>
        public IEnumerable<UserLineInfo> GetDedicatedUserLines(int userId, bool allowReturnDedicatedWithoutReceive)
        {
            var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId };
            var paramAllowReturnDedicatedWithoutReceive = new SqlParameter { ParameterName = "allowReturnDedicatedWithoutReceive", Value = allowReturnDedicatedWithoutReceive };

            return context.Database.SqlQuery<UserLineInfo>("dbo.uspUserLines_GetDedicatedLines @userId, @allowReturnDedicatedWithoutReceive", paramUserId, paramAllowReturnDedicatedWithoutReceive);
        }

        /// <summary>
        /// The route enum is cast to int explicitly, so the procedure receives the numeric route
        /// id. The result is deferred until enumerated.
        /// </summary>
        public IEnumerable<UserLineInfo> GetDedicatedUserLinesByRoute(int userId, SMSRoutes smsRouteId)
        {
            var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId };
            var paramSmsRouteId = new SqlParameter { ParameterName = "smsRouteId", Value = (int)smsRouteId };

            return context.Database.SqlQuery<UserLineInfo>("dbo.uspUserLines_GetDedicatedLinesByRoute @userId, @smsRouteId", paramUserId, paramSmsRouteId);
        }

        /// <summary>
        /// The count comes back through an int output parameter rather than a result set. That is
        /// why ExecuteSqlCommand is used and the value is read after it returns.
        /// </summary>
        public int GetDedicatedUserLineCount(int userId)
        {
            var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId };
            var paramCount = new SqlParameter { ParameterName = "count", Value = 0, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspUserLines_GetDedicatedLinesCount @userId, @count out", paramUserId, paramCount);

            return (int)paramCount.Value;
        }

        /// <summary>
        /// Handles one incoming message by sending the sender, the receiving number, the message id
        /// and the text to the procedure. The procedure reports the receiving line's owner and a
        /// flag for each feature: secretary, code reader, poll, email transfer, push URL transfer,
        /// intelligent secretary and phone book. It also returns each feature's sender number and
        /// reply text, the transfer target lists and the push encoding flag. The bool returned is
        /// the procedure's own result output.
        /// </summary>
        public bool DoManageOnReceive(string fromNumber, string toNumber, string messageId, string receiveText, out int receiverLineOwnerUserId,
            out bool defineForSecretary, out bool defineForCodeReader, out bool defineForPoll, out bool defineForTransferEmail,
            out bool defineForTransferPushUrl, out bool defineForIntelligentSecretary, out bool defineForAddToPhoneBook,
            out string secretarySenderNumber, out string codeReaderSenderNumber, out string pollSenderNumber, out string transferEmailSenderNumber,
            out string transferPushUrlSenderNumber, out string intelligentSecretarySenderNumber, out string addToPhoneBookSenderNumber,
            out string secretaryReplyText, out string codeReaderFirstReplyText, out string codeReaderSecondReplyText, out string pollReplyText,
            out string intelligentSecretaryReplyText, out string addToPhoneBookReplyText, out string transferEmails, out string transferPushUrls,
            out bool transferPushUrlEncodeSmsContent)
        {
            receiverLineOwnerUserId = 0;
            defineForSecretary = false;
            defineForCodeReader = false;
            defineForPoll = false;
            defineForTransferEmail = false;
            defineForTransferPushUrl = false;
            defineForIntelligentSecretary = false;
            defineForAddToPhoneBook = false;
            secretarySenderNumber = null;
            codeReaderSenderNumber = null;
            pollSenderNumber = null;
            transferEmailSenderNumber = null;
            transferPushUrlSenderNumber = null;
            intelligentSecretarySenderNumber = null;
            addToPhoneBookSenderNumber = null;
            secretaryReplyText = null;
            codeReaderFirstReplyText = null;
            codeReaderSecondReplyText = null;
            pollReplyText = null;
            intelligentSecretaryReplyText = null;
            addToPhoneBookReplyText = null;
            transferEmails = null;
            transferPushUrls = null;
            transferPushUrlEncodeSmsContent = false;

            // Inputs are typed NVarChar with fixed sizes. SqlClient cuts an input value longer
            // than Size down to Size, so a receive text over 1000 characters reaches the procedure
            // shortened.
            var paramFromNumber = new SqlParameter { ParameterName = "fromNumber", SqlDbType = SqlDbType.NVarChar, Size = 50, Value = fromNumber };
            var paramToNumber = new SqlParameter { ParameterName = "toNumber", SqlDbType = SqlDbType.NVarChar, Size = 50, Value = toNumber };
            var paramMessageId = new SqlParameter { ParameterName = "messageId", SqlDbType = SqlDbType.NVarChar, Size = 50, Value = messageId };
            var paramReceiveText = new SqlParameter { ParameterName = "receiveText", SqlDbType = SqlDbType.NVarChar, Size = 1000, Value = receiveText };

            // Outputs start as DBNull.Value with an explicit SqlDbType, because a null value alone
            // gives SqlClient no type to infer.
            var paramReceiverLineOwnerUserId = new SqlParameter { ParameterName = "receiverLineOwnerUserId", SqlDbType = SqlDbType.Int, Value = DBNull.Value, Direction = ParameterDirection.Output };
            var paramDefineForSecretary = new SqlParameter { ParameterName = "defineForSecretary", SqlDbType = SqlDbType.Bit, Value = DBNull.Value, Direction = ParameterDirection.Output };
            var paramDefineForCodeReader = new SqlParameter { ParameterName = "defineForCodeReader", SqlDbType = SqlDbType.Bit, Value = DBNull.Value, Direction = ParameterDirection.Output };
            var paramDefineForPoll = new SqlParameter { ParameterName = "defineForPoll", SqlDbType = SqlDbType.Bit, Value = DBNull.Value, Direction = ParameterDirection.Output };
            var paramDefineForTransferEmail = new SqlParameter { ParameterName = "defineForTransferEmail", SqlDbType = SqlDbType.Bit, Value = DBNull.Value, Direction = ParameterDirection.Output };
            var paramDefineForTransferPushUrl = new SqlParameter { ParameterName = "defineForTransferPushUrl", SqlDbType = SqlDbType.Bit, Value = DBNull.Value, Direction = ParameterDirection.Output };
            var paramDefineForIntelligentSecretary = new SqlParameter { ParameterName = "defineForIntelligentSecretary", SqlDbType = SqlDbType.Bit, Value = DBNull.Value, Direction = ParameterDirection.Output };
            var paramDefineForAddToPhoneBook = new SqlParameter { ParameterName = "defineForAddToPhoneBook", SqlDbType = SqlDbType.Bit, Value = DBNull.Value, Direction = ParameterDirection.Output };

            // Variable-length outputs need a Size, or SqlClient rejects the command. Each sender
            // number output holds at most 50 characters.
            var paramSecretarySenderNumber = new SqlParameter { ParameterName = "secretarySenderNumber", SqlDbType = SqlDbType.NVarChar, Value = DBNull.Value, Size = 50, Direction = ParameterDirection.Output };
            var paramCodeReaderSenderNumber = new SqlParameter { ParameterName = "codeReaderSenderNumber", SqlDbType = SqlDbType.NVarChar, Value = DBNull.Value, Size = 50, Direction = ParameterDirection.Output };
            var paramPollSenderNumber = new SqlParameter { ParameterName = "pollSenderNumber", SqlDbType = SqlDbType.NVarChar, Value = DBNull.Value, Size = 50, Direction = ParameterDirection.Output };
            var paramTransferEmailSenderNumber = new SqlParameter { ParameterName = "transferEmailSenderNumber", SqlDbType = SqlDbType.NVarChar, Value = DBNull.Value, Size = 50, Direction = ParameterDirection.Output };
            var paramTransferPushUrlSenderNumber = new SqlParameter { ParameterName = "transferPushUrlSenderNumber", SqlDbType = SqlDbType.NVarChar, Value = DBNull.Value, Size = 50, Direction = ParameterDirection.Output };
            var paramIntelligentSecretarySenderNumber = new SqlParameter { ParameterName = "intelligentSecretarySenderNumber", SqlDbType = SqlDbType.NVarChar, Value = DBNull.Value, Size = 50, Direction = ParameterDirection.Output };
            var paramAddToPhoneBookSenderNumber = new SqlParameter { ParameterName = "addToPhoneBookSenderNumber", SqlDbType = SqlDbType.NVarChar, Value = DBNull.Value, Size = 50, Direction = ParameterDirection.Output };

            // Reply texts allow up to 1000 characters each, as do the two transfer lists further
            // down.
            var paramSecretaryReplyText = new SqlParameter { ParameterName = "secretaryReplyText", SqlDbType = SqlDbType.NVarChar, Value = DBNull.Value, Size = 1000, Direction = ParameterDirection.Output };
            var paramCodeReaderFirstReplyText = new SqlParameter { ParameterName = "codeReaderFirstReplyText", SqlDbType = SqlDbType.NVarChar, Value = DBNull.Value, Size = 1000, Direction = ParameterDirection.Output };
            var paramCodeReaderSecondReplyText = new SqlParameter { ParameterName = "codeReaderSecondReplyText", SqlDbType = SqlDbType.NVarChar, Value = DBNull.Value, Size = 1000, Direction = ParameterDirection.Output };
            var paramPollReplyText = new SqlParameter { ParameterName = "pollReplyText", SqlDbType = SqlDbType.NVarChar, Value = DBNull.Value, Size = 1000, Direction = ParameterDirection.Output };
            var paramIntelligentSecretaryReplyText = new SqlParameter { ParameterName = "intelligentSecretaryReplyText", SqlDbType = SqlDbType.NVarChar, Value = DBNull.Value, Size = 1000, Direction = ParameterDirection.Output };
            var paramAddToPhoneBookReplyText = new SqlParameter { ParameterName = "addToPhoneBookReplyText", SqlDbType = SqlDbType.NVarChar, Value = DBNull.Value, Size = 1000, Direction = ParameterDirection.Output };

            var paramTransferEmails = new SqlParameter { ParameterName = "transferEmails", SqlDbType = SqlDbType.NVarChar, Value = DBNull.Value, Size = 1000, Direction = ParameterDirection.Output };
            var paramtransferPushUrls = new SqlParameter { ParameterName = "transferPushUrls", SqlDbType = SqlDbType.NVarChar, Value = DBNull.Value, Size = 1000, Direction = ParameterDirection.Output };
            var paramTransferPushUrlEncodeSmsContent = new SqlParameter { ParameterName = "transferPushUrlEncodeSmsContent", SqlDbType = SqlDbType.Bit, Value = DBNull.Value, Direction = ParameterDirection.Output };

            var paramResult = new SqlParameter { ParameterName = "result", SqlDbType = SqlDbType.Bit, Value = DBNull.Value, Direction = ParameterDirection.Output };

            // The @ names are passed to the procedure by position, so this order must follow its
            // declared parameters. Each output must carry the out keyword here, or its value is
            // never sent back.
            context.Database.ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspUserLines_ManageOnReceive @fromNumber, @toNumber, @messageId, @receiveText, @receiverLineOwnerUserId out, @defineForSecretary out, @defineForCodeReader out, @defineForPoll out, @defineForTransferEmail out, @defineForTransferPushUrl out, @defineForIntelligentSecretary out, @defineForAddToPhoneBook out,@secretarySenderNumber out, @codeReaderSenderNumber out, @pollSenderNumber out, @transferEmailSenderNumber out, @transferPushUrlSenderNumber out, @intelligentSecretarySenderNumber out, @addToPhoneBookSenderNumber out, @secretaryReplyText out, @codeReaderFirstReplyText out, @codeReaderSecondReplyText out, @pollReplyText out, @intelligentSecretaryReplyText out, @addToPhoneBookReplyText out, @transferEmails out, @transferPushUrls out, @transferPushUrlEncodeSmsContent out, @result out",
                paramFromNumber, paramToNumber, paramMessageId, paramReceiveText,
                paramReceiverLineOwnerUserId, paramDefineForSecretary, paramDefineForCodeReader, paramDefineForPoll, paramDefineForTransferEmail, paramDefineForTransferPushUrl, paramDefineForIntelligentSecretary, paramDefineForAddToPhoneBook, paramSecretarySenderNumber,
                paramCodeReaderSenderNumber, paramPollSenderNumber, paramTransferEmailSenderNumber, paramTransferPushUrlSenderNumber, paramIntelligentSecretarySenderNumber, paramAddToPhoneBookSenderNumber, paramSecretaryReplyText, paramCodeReaderFirstReplyText, paramCodeReaderSecondReplyText,
                paramPollReplyText, paramIntelligentSecretaryReplyText, paramAddToPhoneBookReplyText, paramTransferEmails, paramtransferPushUrls, paramTransferPushUrlEncodeSmsContent,
                paramResult);

            // Each cast expects the procedure to have set the matching output. An output left NULL
            // arrives as DBNull.Value, which these int, bool and string casts reject with
            // InvalidCastException.
            receiverLineOwnerUserId = (int)paramReceiverLineOwnerUserId.Value;
            defineForSecretary = (bool)paramDefineForSecretary.Value;
            defineForCodeReader = (bool)paramDefineForCodeReader.Value;
            defineForPoll = (bool)paramDefineForPoll.Value;
            defineForTransferEmail = (bool)paramDefineForTransferEmail.Value;
            defineForTransferPushUrl = (bool)paramDefineForTransferPushUrl.Value;
            defineForIntelligentSecretary = (bool)paramDefineForIntelligentSecretary.Value;
            defineForAddToPhoneBook = (bool)paramDefineForAddToPhoneBook.Value;
            secretarySenderNumber = (string)paramSecretarySenderNumber.Value;
            codeReaderSenderNumber = (string)paramCodeReaderSenderNumber.Value;
            pollSenderNumber = (string)paramPollSenderNumber.Value;
            transferEmailSenderNumber = (string)paramTransferEmailSenderNumber.Value;
            transferPushUrlSenderNumber = (string)paramTransferPushUrlSenderNumber.Value;
            intelligentSecretarySenderNumber = (string)paramIntelligentSecretarySenderNumber.Value;
            addToPhoneBookSenderNumber = (string)paramAddToPhoneBookSenderNumber.Value;
            secretaryReplyText = (string)paramSecretaryReplyText.Value;
            codeReaderFirstReplyText = (string)paramCodeReaderFirstReplyText.Value;
            codeReaderSecondReplyText = (string)paramCodeReaderSecondReplyText.Value;
            pollReplyText = (string)paramPollReplyText.Value;
            intelligentSecretaryReplyText = (string)paramIntelligentSecretaryReplyText.Value;
            addToPhoneBookReplyText = (string)paramAddToPhoneBookReplyText.Value;
            transferEmails = (string)paramTransferEmails.Value;
            transferPushUrls = (string)paramtransferPushUrls.Value;
            transferPushUrlEncodeSmsContent = (bool)paramTransferPushUrlEncodeSmsContent.Value;

            return (bool)paramResult.Value;
        }

        /// <summary>
        /// Looks up a line owner for a mobile and number pair. A NULL owner output is checked and
        /// turned into a null return instead of being cast, so a caller can tell that no owner was
        /// found.
        /// </summary>
        public int? GetLineOwnerByNumber(string mobile, string number)
        {
            var paramMobile = new SqlParameter { ParameterName = "mobile", Value = mobile };
            var paramNumber = new SqlParameter { ParameterName = "number", Value = number };
            // The starting 0 only types the output as int. The procedure's value, or DBNull.Value,
            // replaces it after the call.
            var paramResult = new SqlParameter { ParameterName = "result", Value = 0, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspUserLines_GetLineOwnerByNumber @mobile, @number, @result out", paramMobile, paramNumber, paramResult);

            if (paramResult.Value != DBNull.Value) return (int)paramResult.Value;

            return null;
        }

        /// <summary>
        /// The result is deferred, so the procedure runs when the caller enumerates it.
        /// </summary>
        public IEnumerable<UserLineInfo> GetDedicatedServiceBaseUserLines(int userId)
        {
            var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId };

            return context.Database.SqlQuery<UserLineInfo>("dbo.uspUserLines_GetDedicatedServiceBaseUserLines @userId", paramUserId);
        }

        /// <summary>
        /// Returns the price stored on the user's own row for this SMS line, as an int. Example: no
        /// matching row gives 0, a null ServiceLinePrice gives 0, and 12.75 gives 12 because the
        /// decimal-to-int cast drops the fraction. If several rows match, FirstOrDefault takes
        /// whichever the database returns first.
        /// </summary>
        public int GetServiceSmsLinePrice(int smsLineId, int userId)
        {
            var line = context.UserLines.FirstOrDefault(x => x.SMSLines_ID == smsLineId && x.Users_ID_Owner == userId);

            if (line == null) return 0;

            return (int)line.ServiceLinePrice.GetValueOrDefault();
        }

        /// <summary>
        /// Finds the user's row by line number and loads SMSLine through Include, so callers can
        /// read the navigation without another query. Returns null when the user owns no row for
        /// that number.
        /// </summary>
        public UserLine GetServiceSmsLine(string lineNumber, int userId)
        {
            return context.UserLines.Include(x => x.SMSLine).FirstOrDefault(x => x.SMSLine.Number == lineNumber && x.Users_ID_Owner == userId);
        }

        /// <summary>
        /// Same lookup by SMS line id without Include, so SMSLine is not loaded as part of this
        /// query.
        /// </summary>
        public UserLine GetServiceSmsLine(int smsLineId, int userId)
        {
            return context.UserLines.FirstOrDefault(x => x.SMSLines_ID == smsLineId && x.Users_ID_Owner == userId);
        }

        /// <summary>
        /// ToList runs the procedure at once, so the returned list no longer depends on the
        /// context.
        /// </summary>
        public IEnumerable<UserLineInfo> GetUserServiceLines(int userId)
        {
            var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId };

            return context.Database.SqlQuery<UserLineInfo>("dbo.uspUserLines_GetServiceLines @userId", paramUserId).ToList();
        }

        /// <summary>
        /// Uses the procedure named for black-list sender display. Its rows share the UserLineInfo
        /// shape and are materialized at once.
        /// </summary>
        public IEnumerable<UserLineInfo> GetUserBlackListSenders(int userId)
        {
            var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId };

            return context.Database.SqlQuery<UserLineInfo>("dbo.uspUserLines_GetServiceLinesForDisplayBlackListSender @userId", paramUserId).ToList();
        }

        /// <summary>
        /// Validates a number as a service line for the user. The procedure fills a message output
        /// alongside the bool result, and both come back to the caller. A null number is sent as an
        /// empty string.
        /// </summary>
        public bool CheckValidateServiceSmsLine(int userId, string number, out string message)
        {
            var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId };
            var paramNumber = new SqlParameter { ParameterName = "number", Value = (number ?? string.Empty) };
            // string.Empty types the output as NVarChar, and Size 1000 is required for a
            // variable-length output.
            var paramMessage = new SqlParameter { ParameterName = "message", Size = 1000, Value = string.Empty, Direction = ParameterDirection.Output };
            var paramResult = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspUserLines_ValidateServiceSmsLine @userId, @number, @message out, @result out", paramUserId, paramNumber, paramMessage, paramResult);

            message = (string)paramMessage.Value;
            return (bool)paramResult.Value;
        }

        /// <summary>
        /// Returns the procedure's message for using this number as a sender. The single number
        /// checked below short-circuits to an empty string without any database call. Every other
        /// number, with null sent as empty, goes to the procedure.
        /// </summary>
        public string GetValidateSenderNumberMessage(string number, int userId)
        {
            if (number == "90005196") return string.Empty;

            var paramNumber = new SqlParameter { ParameterName = "number", Value = (number ?? string.Empty) };
            // The parameter name is userIdOwner to match the SQL text, although the argument is
            // userId. The text lists @userIdOwner before @number, so that position order is what
            // the procedure receives.
            var paramUserId = new SqlParameter { ParameterName = "userIdOwner", Value = userId };
            var paramMessage = new SqlParameter { ParameterName = "message", Size = 1000, Value = string.Empty, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspUserLines_GetValidateSenderNumberMessage @userIdOwner, @number, @message out", paramUserId, paramNumber, paramMessage);

            return (string)paramMessage.Value;
        }

        /// <summary>
        /// Only accessType Dedicated is checked, and any other type returns an empty string. Both
        /// checks ignore rows owned by user 1. Example: a line with a Public row owned by user 5
        /// returns the first message at once. One with only a DedicatedWithoutReceive row returns
        /// the second message, and one with neither returns empty.
        /// </summary>
        public string GetAssignLineErrorMessage(int smsLineId, UserLineAccessType accessType)
        {
            var message = string.Empty;
            if (accessType == UserLineAccessType.Dedicated)
            {
                if (context.UserLines.Any(x => x.SMSLines_ID == smsLineId && x.Users_ID_Owner != 1 && x.AccessType == UserLineAccessType.Public))
                {
                    message = "توجه! خط عمومی بصورت اختصاصی قابل تخصیص نمی باشد";
                    return message;
                }
            }
            // This second check is reached only when the first found nothing, because a match
            // above returns early. A line with both kinds of rows therefore gets the Public
            // message.
            if (accessType == UserLineAccessType.Dedicated)
            {
                if (context.UserLines.Any(x => x.SMSLines_ID == smsLineId && x.Users_ID_Owner != 1 && x.AccessType == UserLineAccessType.DedicatedWithoutReceive))
                {
                    message = "توجه! خط اختصاصی بدون دریافت بصورت اختصاصی قابل تخصیص نمی باشد";
                }
            }
            return message;
        }

        /// <summary>
        /// Same paging contract as List, except that userId is required and always sent as a value.
        /// The count is read after ToList for the same reason.
        /// </summary>
        public IEnumerable<UserLineList> AssginedLines(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount)
        {
            var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId };
            var paramPageNumber = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
            var paramPageSize = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            var paramQuery = new SqlParameter { ParameterName = "query", Value = query ?? string.Empty };
            var paramTotalRecordsCount = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = ParameterDirection.Output };

            var data = context.Database.SqlQuery<UserLineList>("dbo.uspUserLines_AssginedLines @userId, @pageNumber, @pageSize, @query, @totalRecordsCount out", paramUserId, paramPageNumber, paramPageSize, paramQuery, paramTotalRecordsCount).ToList();
            totalRecordsCount = (int)paramTotalRecordsCount.Value;

            return data;
        }

        /// <summary>
        /// Asks the procedure to set the user's default number and returns its result flag. A null
        /// number is sent as an empty string.
        /// </summary>
        public bool SetUserDefaultNumber(int userId, string number)
        {
            var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId };
            var paramNumber = new SqlParameter { ParameterName = "number", Value = (number ?? string.Empty) };
            var paramResult = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspUserLines_SetDefaultNumber @userId, @number, @result out", paramUserId, paramNumber, paramResult);

            return (bool)paramResult.Value;
        }

        /// <summary>
        /// Whether the number is a dedicated line of this user is answered by the procedure through
        /// a bit output. The number is passed as given.
        /// </summary>
        public bool LineIsDedicated(int userId, string number)
        {
            var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId };
            var paramNumber = new SqlParameter { ParameterName = "number", Value = number };
            var paramResult = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspUserLines_LineIsDedicated @userId, @number, @result out", paramUserId, paramNumber, paramResult);

            return (bool)paramResult.Value;
        }

        /// <summary>
        /// Same paging contract as List, returning rows in the BulkAssginLineInfo shape. The total
        /// count is again read after ToList.
        /// </summary>
        public IEnumerable<BulkAssginLineInfo> GetDedicatedLinesForBulkAssginLine(int userId, int pageNumber, int pageSize, string query, out int totalRecordsCount)
        {
            var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId };
            var paramPageNumber = new SqlParameter { ParameterName = "pageNumber", Value = pageNumber };
            var paramPageSize = new SqlParameter { ParameterName = "pageSize", Value = pageSize };
            var paramQuery = new SqlParameter { ParameterName = "query", Value = query ?? string.Empty };
            var paramTotalRecordsCount = new SqlParameter { ParameterName = "totalRecordsCount", Value = 0, Direction = ParameterDirection.Output };

            var data = context.Database.SqlQuery<BulkAssginLineInfo>("dbo.uspUserLines_GetDedicatedLinesForBulkAssginLine @userId, @pageNumber, @pageSize, @query, @totalRecordsCount out", paramUserId, paramPageNumber, paramPageSize, paramQuery, paramTotalRecordsCount).ToList();
            totalRecordsCount = (int)paramTotalRecordsCount.Value;

            return data;
        }

        /// <summary>
        /// Sends userId, parentUserId, the ids held in one string, and ip to the procedure in a
        /// single call. The string's format must match what the procedure parses. This is the only
        /// ExecuteSqlCommand here without an explicit TransactionalBehavior, so it uses the
        /// context's default.
        /// </summary>
        public bool DoBulkAssginDedicatedLines(int userId, int parentUserId, string userLineIds, string ip)
        {
            var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId };
            var paramParentUserId = new SqlParameter { ParameterName = "parentUserId", Value = parentUserId };
            var paramUserLineIds = new SqlParameter { ParameterName = "userLineIds", Value = userLineIds };
            var paramIP = new SqlParameter { ParameterName = "ip", Value = ip };
            var paramResult = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand("dbo.uspUserLines_BulkAssginDedicatedLines @userId, @parentUserId, @userLineIds, @ip, @result out", paramUserId, paramParentUserId, paramUserLineIds, paramIP, paramResult);

            return (bool)paramResult.Value;
        }

        /// <summary>
        /// Deletes the user lines listed in the single ids string and returns the procedure's
        /// result flag. How the string is split is up to the procedure.
        /// </summary>
        public bool Delete(string ids)
        {
            var paramIds = new SqlParameter { ParameterName = "ids", Value = ids };
            var paramResult = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspUserLines_Delete @ids, @result out", paramIds, paramResult);

            return (bool)paramResult.Value;
        }

        /// <summary>
        /// Forwards an inbound keyword for the line and mobile to the customer-club procedure.
        /// lineIsUseForCustomerClub reports the flag that the procedure sets for the line.
        /// </summary>
        public void CheckForConfirmOrRejectCustomerClubContact(string lineNumber, string mobile, string keyword, out bool lineIsUseForCustomerClub)
        {
            // The keyword is first passed through ConverNumbersToLatin, then CR and LF are
            // replaced with spaces and the ends trimmed. Example: "ok\r\n" becomes "ok", while
            // "a\r\nb" becomes "a  b" with two inner spaces, because inner breaks are replaced,
            // not removed.
            keyword = keyword.ConverNumbersToLatin().Replace('\r', ' ').Replace('\n', ' ').Trim();

            var paramLineNumber = new SqlParameter { ParameterName = "lineNumber", Value = lineNumber };
            var paramMobile = new SqlParameter { ParameterName = "mobile", Value = mobile };
            var paramKeyword = new SqlParameter { ParameterName = "keyword", Value = keyword };

            var paramLineIsUseForCustomerClub = new SqlParameter { ParameterName = "lineIsUseForCustomerClub", Value = false, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspUserLines_CheckForConfirmOrRejectCustomerClubContact @lineNumber, @mobile, @keyword, @lineIsUseForCustomerClub out", paramLineNumber, paramMobile, paramKeyword, paramLineIsUseForCustomerClub);

            lineIsUseForCustomerClub = (bool)paramLineIsUseForCustomerClub.Value;
        }

        /// <summary>
        /// The procedure has no output or result parameter. The caller learns only that no
        /// exception was thrown.
        /// </summary>
        public void AssignResellerPublicLineToUser(int resellerUserId, int userId)
        {
            var paramResellerUserId = new SqlParameter { ParameterName = "resellerUserId", Value = resellerUserId };
            var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspUserLines_AssignResellerPublicLineToUser @resellerUserId, @userId", paramResellerUserId, paramUserId);

        }

        /// <summary>
        /// Rows come back in the UserLineList shape and are materialized at once.
        /// </summary>
        public IEnumerable<UserLineList> GetUserLinesForDisplay(int userId)
        {
            var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId };

            return context.Database.SqlQuery<UserLineList>("dbo.uspUserLines_GetUserLinesForDisplay @userId", paramUserId).ToList();
        }

        /// <summary>
        /// Maps the ids string to BulkAssginLineInfo rows through the procedure. The result is
        /// deferred and runs on enumeration.
        /// </summary>
        public IEnumerable<BulkAssginLineInfo> GetSlsSmsLineIdFromIds(string ids)
        {
            var paramIds = new SqlParameter { ParameterName = "ids", Value = ids };

            return context.Database.SqlQuery<BulkAssginLineInfo>("dbo.uspUserLines_GetSlsSmsLineIdFromIds @ids", paramIds);
        }

        /// <summary>
        /// The procedure answers the access check through a bit output, read after the command
        /// finishes.
        /// </summary>
        public bool UserHasAccessToLine(int userId, string lineNumber)
        {
            var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId };
            var paramLineNumber = new SqlParameter { ParameterName = "lineNumber", Value = lineNumber };
            var paramResult = new SqlParameter { ParameterName = "result", Value = false, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspUserLines_UserHasAccessToLine @userId, @lineNumber, @result out", paramUserId, paramLineNumber, paramResult);

            return (bool)paramResult.Value;
        }

        /// <summary>
        /// Deferred like the other non-materialized queries, so the procedure runs on enumeration.
        /// </summary>
        public IEnumerable<UserLineInfo> GetDedicatedUserServiceLines(int userId)
        {
            var paramUserId = new SqlParameter { ParameterName = "userId", Value = userId };

            return context.Database.SqlQuery<UserLineInfo>("dbo.uspUserLines_GetDedicatedServiceLines @userId", paramUserId);
        }

        /// <summary>
        /// Returns the owner's id for a line number. There is no DBNull check here, unlike
        /// GetLineOwnerByNumber, so the procedure must always set the output.
        /// </summary>
        public int GetLineOwnerUserId(string lineNumber)
        {
            var paramLineNumber = new SqlParameter { ParameterName = "lineNumber", Value = lineNumber };
            var paramLineOwnerUserId = new SqlParameter { ParameterName = "lineOwnerUserId", Value = 0, Direction = ParameterDirection.Output };

            context.Database.ExecuteSqlCommand(TransactionalBehavior.EnsureTransaction, "dbo.uspUserLines_GetLineOwnerUserId @lineNumber, @lineOwnerUserId out", paramLineNumber, paramLineOwnerUserId);

            return (int)paramLineOwnerUserId.Value;
        }

        /// <summary>
        /// True when the user owns at least one row for the SMS line. It uses the same predicate as
        /// GetServiceSmsLine(int, int) but asks only for existence.
        /// </summary>
        public bool IsAssignedToThisUser(int smsLineId, int userId)
        {
            return context.UserLines.Any(x => x.SMSLines_ID == smsLineId && x.Users_ID_Owner == userId);
        }

        /// <summary>
        /// Returns the id of a row for this line number whose UserLines_ID is null. FirstOrDefault
        /// on the projected int yields 0 when no row matches, so 0 means none was found.
        /// </summary>
        public int GetUserLineIdInsertedWithAdmin(string lineNumber)
        {
            return context.UserLines.Where(u => u.SMSLine.Number == lineNumber && u.UserLines_ID == null).Select(u => u.ID).FirstOrDefault();
        }

        /// <summary>
        /// Chooses the route id set by provider: PMeli uses 126, and every other provider value
        /// uses 115. It then returns the numbers of the user's lines on those routes.
        /// </summary>
        public IEnumerable<string> GetUserLinesUseInSimcardSend(SimCardSmsProvider smsProvider, int userId)
        {
            int[] hiGSMLineProviders = { 115 };
            int[] pmeliLineProviders = { 126 };

            var lineProviders = smsProvider == SimCardSmsProvider.PMeli ? pmeliLineProviders : hiGSMLineProviders;

            // Contains over the local array is translated by Entity Framework into an SQL IN list,
            // and the SMSLine navigation is joined in the same query. The filtering happens in the
            // database, and ToList returns only the numbers.
            return context.UserLines.Where(ul => ul.Users_ID_Owner == userId && lineProviders.Contains(ul.SMSLine.SMSRoutes_ID)).Select(u => u.SMSLine.Number).ToList();
        }
    }
}
