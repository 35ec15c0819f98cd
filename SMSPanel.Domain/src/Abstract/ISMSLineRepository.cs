/*
 * Declares SMSLine data access: listing by user and query, duplicate and deletability checks, and
 * an insert from raw fields. It also covers lookups and flag checks by sender number or line id,
 * route-dedicated lines, operator prefixes, and sender resolution for an outbox message.
 */
using SMSPanel.Domain.Models;
using System.Collections.Generic;

namespace SMSPanel.Domain.Abstract
{
    public interface ISMSLineRepository : IRepository<SMSLine>
    {
        /// <summary>
        /// Two-argument overload; the inherited List(int userId) stays available alongside it.
        /// </summary>
        IEnumerable<SMSLine> List(int userId, string query);

        bool CheckNumberIsDuplicate(int id, string numbers);

        bool IsDeletable(int id);

        /// <summary>
        /// Takes the line's fields directly instead of an SMSLine entity, with numbers as one
        /// string and smsLineSubjectId nullable.
        /// </summary>
        bool SaveInsert(int userIdCreator, string numbers, bool isActive, bool hasDeliveryReport, bool isService, int smsRoutesId, string desc, string creatorIp, int? smsLineSubjectId);

        bool HasDeliveryReport(string senderNumber);

        bool LineExists(string senderNumber);

        SMSLine GetByNumber(string lineNumber);

        /// <summary>
        /// Overloaded on string lineNumber and int lineId, so a string argument and an int argument
        /// reach different implementations.
        /// </summary>
        bool IsServiceLine(string lineNumber);

        bool IsServiceLine(int lineId);

        int GetSimcardLineId();

        bool SenderLineHasAutoConfirmPermission(string number);

        bool IsUsedForCustomerClub(string lineNumber);

        bool HasCandooLineExceptPublicLine(int userId);

        List<string> GetDedicatedLinesByRoute(int routeId);

        /// <summary>
        /// Identifies the line by its number string and returns an int.
        /// </summary>
        int UpdateSMSLineProperties(bool isService, bool isCommericalUsage, string number);

        /// <summary>
        /// Returns the sender number and sets isSwapOperatorAccount through an out parameter.
        /// </summary>
        string GetSenderNumberInfo(int smsInOutBoxId, out bool isSwapOperatorAccount);

        IEnumerable<OperatorPrefix> GetOperatorPrefixes();
    }
}
