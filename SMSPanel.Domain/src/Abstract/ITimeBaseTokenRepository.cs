/*
 * Stores and fetches time-based tokens keyed by token text, user Guid, session key with token, or
 * phone number.
 */
using System;
using SMSPanel.Domain.Models;

namespace SMSPanel.Domain.Abstract
{
    public interface ITimeBaseTokenRepository : IRepository<TimeBaseToken>
    {
        void InsertUserToken(string token, Guid userId, DateTime dateTime);
        /// <summary>
        /// The longer overload also stores a session key and number, which the session-key and
        /// phone-number lookups below take.
        /// </summary>
        void InsertUserToken(string token, Guid userId, DateTime dateTime, string sessionKey, string number);

        TimeBaseToken GetTokenEntity(string token);
        TimeBaseToken GetTokenEntity(Guid userId);

        TimeBaseToken GetTokenEntity(string sessionKey, string token);
        bool CanSendRecoveryCode(Guid userId);

        bool ExistTokenKey(string tokenKey);
        TimeBaseToken GetTokenEntityByPhoneNumber(string number);
    }
}
